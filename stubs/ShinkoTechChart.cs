// Stand-in for the outside chart library ShinkoTechChart (Graph, LimitMode, GraphSystemInfor and its data
// classes), which is not available here. Written from its callers in src/ (formMain.MenusAndRefresh.cs,
// formMain.ResizeAndGraph.cs, formMain.MenusAndCellEdit.cs): it keeps the settings and values it is given
// and draws nothing (formMain_Load removes the graph tab). GraphSystemInfor is saved to and loaded from XML;
// while MyGraphSystemInfor.Online is true, each round of channel values is appended to a CSV log file in the
// logging folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ShinkoTechChart
{
    /// <summary>
    /// スケール範囲の決め方
    /// </summary>
    public enum LimitMode
    {
        _User,      // 呼出し側が設定したスケールを使用
    }

    /// <summary>
    /// グラフ (no drawing; keeps the values and writes the log)
    /// </summary>
    public class Graph : UserControl
    {
        #region フィールド
        /// <summary>チャンネル毎の設定値と現在値</summary>
        private class ChanelValue
        {
            public int ScalLow;
            public int ScalHigh;
            public byte DecimalPoint;
            public string Unit = "";
            public string Value = "";
        }

        private Dictionary<int, SortedDictionary<int, ChanelValue>> _values = new Dictionary<int, SortedDictionary<int, ChanelValue>>();
        private Dictionary<int, int> _lastChanel = new Dictionary<int, int>();     // 機器毎の前回SetValueチャンネル
        private Dictionary<int, DateTime> _roundTime = new Dictionary<int, DateTime>();      // 機器毎の周回開始時刻
        private Dictionary<int, bool> _roundOnline = new Dictionary<int, bool>();           // 周回開始時に記録中か
        private string _loggingPath = "";
        private string _xmlSaveFolderPath = "";
        #endregion

        public Graph()
        {
            MyGraphSystemInfor = new GraphSystemInfor();
        }

        #region プロパティ
        public GraphSystemInfor MyGraphSystemInfor { get; set; }
        public bool DebugMode { get; set; }
        public LimitMode GraphLimitMode { get; set; }
        #endregion

        #region 設定
        /// <summary>ログ保存フォルダ</summary>
        public void SetLoggingPath(string path) { _loggingPath = path ?? ""; }
        /// <summary>XML保存フォルダ</summary>
        public void SetXmlSaveFolderPath(string path) { _xmlSaveFolderPath = path ?? ""; }
        public void InitializeUI() { }
        public void StartChart(bool start) { }

        public void SetScalLow(int device, int chanel, int raw) { GetChanel(device, chanel).ScalLow = raw; }
        public void SetScalHigh(int device, int chanel, int raw) { GetChanel(device, chanel).ScalHigh = raw; }
        public void SetDecimalPoint(int device, int chanel, byte digit) { GetChanel(device, chanel).DecimalPoint = digit; }
        public void SetUnit(int device, int chanel, string unit) { GetChanel(device, chanel).Unit = unit ?? ""; }

        private ChanelValue GetChanel(int device, int chanel)
        {
            if (!_values.ContainsKey(device)) _values[device] = new SortedDictionary<int, ChanelValue>();
            if (!_values[device].ContainsKey(chanel)) _values[device][chanel] = new ChanelValue();
            return _values[device][chanel];
        }
        #endregion

        #region データ
        /// <summary>現在値(生値)</summary>
        public void SetValue(int device, int chanel, int raw)
        {
            ChanelValue cv = GetChanel(device, chanel);
            StoreValue(device, chanel, (raw / Math.Pow(10, cv.DecimalPoint)).ToString("F" + cv.DecimalPoint, CultureInfo.InvariantCulture));
        }

        /// <summary>現在値 ("" = データなし)</summary>
        public void SetValue(int device, int chanel, string value)
        {
            StoreValue(device, chanel, value ?? "");
        }

        /// <summary>
        /// Keeps the value. A value for a channel lower than or equal to the previous one of the
        /// device starts a new round; the finished round is written to the log first if logging
        /// (Online) was on when it started.
        /// </summary>
        private void StoreValue(int device, int chanel, string value)
        {
            if (!_lastChanel.ContainsKey(device) || chanel <= _lastChanel[device])
            {
                if (_roundOnline.ContainsKey(device) && _roundOnline[device]) WriteLog(device);
                _roundTime[device] = DateTime.Now;
                _roundOnline[device] = MyGraphSystemInfor != null && MyGraphSystemInfor.Online;
            }
            _lastChanel[device] = chanel;
            GetChanel(device, chanel).Value = value;
        }

        /// <summary>
        /// One CSV line "time,device,value of each channel" in &lt;logging folder&gt;\yyyyMMdd.csv; a new
        /// file starts with a header line. Errors are ignored (the caller runs on every timer tick).
        /// </summary>
        private void WriteLog(int device)
        {
            try
            {
                Directory.CreateDirectory(_loggingPath);
                string file = Path.Combine(_loggingPath, _roundTime[device].ToString("yyyyMMdd") + ".csv");
                StringBuilder sb = new StringBuilder();
                if (!File.Exists(file))
                {
                    sb.Append("Time,Device");
                    List<DeviceInfor> devices = MyGraphSystemInfor.MySystemParamater.DeviceInforList;
                    foreach (KeyValuePair<int, ChanelValue> kv in _values[device])
                    {
                        bool named = device < devices.Count && kv.Key < devices[device].ChanelInforList.Count;
                        sb.Append(',').Append(named ? devices[device].ChanelInforList[kv.Key].ChanelName : "CH" + kv.Key);
                        sb.Append('[').Append(kv.Value.Unit).Append(']');
                    }
                    sb.AppendLine();
                }
                sb.Append(_roundTime[device].ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)).Append(',').Append(device + 1);
                foreach (KeyValuePair<int, ChanelValue> kv in _values[device])
                {
                    sb.Append(',').Append(kv.Value.Value);
                }
                sb.AppendLine();
                File.AppendAllText(file, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// グラフシステム情報 (saved as XML)
    /// </summary>
    public class GraphSystemInfor
    {
        public SystemParamater MySystemParamater { get; set; } = new SystemParamater();

        /// <summary>記録中</summary>
        [XmlIgnore]
        public bool Online { get; set; }

        /// <summary>XMLRead で保存ファイルを読込んだ</summary>
        [XmlIgnore]
        public bool SystemFileExists { get; set; }

        /// <summary>
        /// 読込み. Loads the file into this object; file "" means GraphSystemInfor.xml.
        /// SystemFileExists tells whether a saved file was loaded.
        /// </summary>
        public void XMLRead(string folder, string file)
        {
            SystemFileExists = false;
            try
            {
                string path = Path.Combine(folder, file == "" ? "GraphSystemInfor.xml" : file);
                if (!File.Exists(path)) return;
                using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
                {
                    GraphSystemInfor read = (GraphSystemInfor)new XmlSerializer(typeof(GraphSystemInfor)).Deserialize(sr);
                    MySystemParamater = read.MySystemParamater;
                }
                SystemFileExists = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存. Writes this object to folder\file ("" means GraphSystemInfor.xml).
        /// </summary>
        public void XMLWrite(string folder, string file)
        {
            try
            {
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, file == "" ? "GraphSystemInfor.xml" : file);
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8))
                {
                    new XmlSerializer(typeof(GraphSystemInfor)).Serialize(sw, this);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// システムパラメータ
    /// </summary>
    public class SystemParamater
    {
        public string Title { get; set; } = "";
        public int DeviceNoMax { get; set; }
        public int ChanelNoMax { get; set; }
        public int DeviceConnect { get; set; }
        public ChartInfor MyChartInfor { get; set; } = new ChartInfor();
        public List<DeviceInfor> DeviceInforList { get; set; } = new List<DeviceInfor>();
        public List<GraphChanelInfor> GraphChanelInforList { get; set; } = new List<GraphChanelInfor>();

        public void AddDevice(DeviceInfor device) { DeviceInforList.Add(device); }
        public void RemoveGraphChanel() { GraphChanelInforList.Clear(); }
        public void AddGraphChanel(GraphChanelInfor chanel) { GraphChanelInforList.Add(chanel); }
    }

    /// <summary>
    /// チャート情報(サンプリング)
    /// </summary>
    public class ChartInfor
    {
        public int SampleMode { get; set; }
        /// <summary>サンプル時間</summary>
        public int SampleTime { get; set; }

        public void SetSampleMode(int mode) { SampleMode = mode; }
    }

    /// <summary>
    /// 機器情報
    /// </summary>
    public class DeviceInfor
    {
        private bool _online;

        public DeviceInfor() { }
        public DeviceInfor(string name, List<ChanelInfor> chanels)
        {
            DeviceName = name;
            ChanelInforList = chanels ?? new List<ChanelInfor>();
        }

        public string DeviceName { get; set; } = "";
        public bool Visible { get; set; }
        public List<ChanelInfor> ChanelInforList { get; set; } = new List<ChanelInfor>();

        public bool GetOnline() { return _online; }
        /// <summary>機器と全チャンネルのオンライン設定</summary>
        public void SetOnlineAll(bool online)
        {
            _online = online;
            foreach (ChanelInfor ch in ChanelInforList) ch.SetOnline(online);
        }
    }

    /// <summary>
    /// チャンネル情報
    /// </summary>
    public class ChanelInfor
    {
        private bool _online;

        public ChanelInfor() { }
        public ChanelInfor(string name, string unit)
        {
            ChanelName = name;
            Unit = unit;
        }

        public string ChanelName { get; set; } = "";
        public string Unit { get; set; } = "";
        public double LowLimit { get; set; }
        public double HighLimit { get; set; }
        public byte DecimalPoint { get; set; }

        public bool GetOnline() { return _online; }
        public void SetOnline(bool online) { _online = online; }
    }

    /// <summary>
    /// グラフ表示チャンネル情報
    /// </summary>
    public class GraphChanelInfor
    {
        public int DeviceSelected { get; set; }
        public int ChanelSelected { get; set; }
        public double LowAxis { get; set; }
        public double HighAxis { get; set; }
    }
}
