using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace NORDATRO
{
    /// <summary>
    /// 通信条件自動検索画面
    /// </summary>
    /// <remarks>
    /// Tries every port present with every speed, data bit/parity, stop bit and device number that
    /// the communication settings offer, and stops at the first controller whose model matches
    /// (ConnectChk = 2). OK leaves the settings found in OCK.Com and OCK.ConnectNo (the caller saves
    /// them); Cancel means nothing answered or the user cancelled (the caller reloads the saved
    /// settings). The search runs on its own thread, the only user of the port meanwhile (the
    /// menu is disabled while online).
    /// </remarks>
    public partial class formComAutoSearch : Form
    {
        #region 定数
        // 通信設定画面と同じ選択肢
        private static readonly string[] SpeedList = new string[] { "9600", "19200", "38400", "57600" };
        private static readonly string[] DatabitParityList = new string[] { "8 none", "8 even", "8 odd" };
        private static readonly Parity[] ParityList = new Parity[] { Parity.None, Parity.Even, Parity.Odd };
        private static readonly string[] StopbitList = new string[] { "1", "2" };
        private static readonly StopBits[] StopBitsList = new StopBits[] { StopBits.One, StopBits.Two };
        // 機器番号 1～16（通信設定画面の選択肢）
        private const int DeviceNoMax = 16;
        // 検索中の応答待ち時間(ms)。ConnectChkは最大4回送信する。
        private const short SearchTimeOut = 50;
        #endregion

        #region メンバー変数
        private TaskMgr _task = null;
        private Thread _thread = null;
        private volatile bool _bAbort = false;
        private bool _bSearching = false;
        #endregion

        #region コンストラクタ
        public formComAutoSearch(TaskMgr task)
        {
            InitializeComponent();
            InitLang_formComAutoSearch();
            _task = task;
        }
        #endregion

        #region 初期表示設定
        private void InitLang_formComAutoSearch()
        {
            this.Text = Properties.Resources.ComAutoSearch_000_formComAutoSearch;
            lblMsg.Text = Properties.Resources.ComAutoSearch_001_lblMsg;
            lblCondition.Text = "";
            btnCancel.Text = Properties.Resources.SettingDisp_004_cmdCancel;
        }
        #endregion

        #region 表示・終了
        /// <summary>
        /// The search starts once the window is shown, so progress can be posted to it.
        /// </summary>
        private void formComAutoSearch_Shown(object sender, EventArgs e)
        {
            _bSearching = true;
            _thread = new Thread(new ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The try in progress is finished first; SearchEnd then closes the window.
            _bAbort = true;
            btnCancel.Enabled = false;
        }

        private void formComAutoSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bSearching)
            {
                // Closed with the close box while searching: it acts as Cancel.
                e.Cancel = true;
                _bAbort = true;
                btnCancel.Enabled = false;
            }
        }

        /// <summary>
        /// 進捗表示（UIスレッド）
        /// </summary>
        private void ShowProgress(int count, int total, string condition)
        {
            pgrSearch.Maximum = Math.Max(total, 1);
            pgrSearch.Value = Math.Min(count, pgrSearch.Maximum);
            lblCondition.Text = condition;
        }

        /// <summary>
        /// 検索終了（UIスレッド）
        /// </summary>
        private void SearchEnd(bool bFound)
        {
            _bSearching = false;
            if (!bFound && !_bAbort)
            {
                MessageBox.Show(Properties.Resources.ComAutoSearch_003_NotFound, Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            this.DialogResult = bFound ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 検索スレッド
        /// <summary>
        /// Returns the choices starting with the one in use, so the settings saved are tried first.
        /// </summary>
        private static int[] OrderFrom(int count, int first)
        {
            int[] order = new int[count];
            if (first < 0) first = 0;
            for (int i = 0; i < count; i++)
            {
                order[i] = (first + i) % count;
            }
            return order;
        }

        //スレッド本体
        private void ThreadMethod()
        {
            bool bFound = false;
            int saveConnectNo = _task.OCK.ConnectNo;

            try
            {
                // 検索するポート（使用中のポートを先頭に）
                List<string> ports = new List<string>(SerialPort.GetPortNames());
                ports.Sort();
                if (ports.Remove(_task.OCK.Com.Port))
                {
                    ports.Insert(0, _task.OCK.Com.Port);
                }

                int[] speeds = OrderFrom(SpeedList.Length, Array.IndexOf(SpeedList, _task.OCK.Com.Speed));
                int[] parities = OrderFrom(ParityList.Length, Array.IndexOf(ParityList, _task.OCK.Com.Parity));
                int[] stopbits = OrderFrom(StopBitsList.Length, Array.IndexOf(StopBitsList, _task.OCK.Com.Stopbit));
                int[] devices = OrderFrom(DeviceNoMax, saveConnectNo - 1);

                int total = ports.Count * speeds.Length * parities.Length * stopbits.Length * devices.Length;
                int count = 0;

                foreach (string port in ports)
                {
                    foreach (int sp in speeds)
                    {
                        foreach (int pa in parities)
                        {
                            foreach (int st in stopbits)
                            {
                                foreach (int dv in devices)
                                {
                                    if (_bAbort || bFound) break;

                                    int no = dv + 1;
                                    count++;
                                    string condition = string.Format(Properties.Resources.ComAutoSearch_002_lblCondition,
                                                                     port, SpeedList[sp], DatabitParityList[pa], StopbitList[st], no);
                                    BeginInvoke(new Action<int, int, string>(ShowProgress), count, total, condition);

                                    // One try: the port set up with a short timeout, then the model check
                                    // at this device number (ConnectChk addresses OCK.ConnectNo).
                                    _task.OCK.ConnectNo = no;
                                    _task.LoadComSet(_task.OCK.Com.Protocol, port, SpeedList[sp], ParityList[pa], "8",
                                                     StopBitsList[st], SearchTimeOut, _task.OCK.Com.Sendwait);
                                    if (_task.Sendcomm.ConnectChk(no) == 2)
                                    {
                                        // 見つかった条件を設定する
                                        _task.OCK.Com.Port = port;
                                        _task.OCK.Com.Speed = SpeedList[sp];
                                        _task.OCK.Com.Parity = ParityList[pa];
                                        _task.OCK.Com.Databit = "8";
                                        _task.OCK.Com.Stopbit = StopBitsList[st];
                                        bFound = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            try
            {
                if (!bFound)
                {
                    _task.OCK.ConnectNo = saveConnectNo;
                }
                // The port is left closed with the settings in OCK and its usual timeout.
                _task.LoadComSet(_task.OCK.Com.Protocol, _task.OCK.Com.Port, _task.OCK.Com.Speed, _task.OCK.Com.Parity,
                                 _task.OCK.Com.Databit, _task.OCK.Com.Stopbit, _task.OCK.Com.TimeOut, _task.OCK.Com.Sendwait);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            BeginInvoke(new Action<bool>(SearchEnd), bFound);
        }
        #endregion
    }
}
