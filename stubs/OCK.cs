// Stand-in for the settings object of the outside communication library
// (Shinko.Communication.OCKCLibrary.TemperatureController.OCKC, the type of TaskMgr.OCK), which is not
// available here. Written from its callers in src/: plain settings, every part created by the constructor.
using System.IO.Ports;

namespace Shinko.Communication.OCKCLibrary.TemperatureController
{
    /// <summary>
    /// 通信・表示設定 (communication settings, protocol codes and per-channel display data).
    /// </summary>
    public class OCKC
    {
        public ComSetting Com = new ComSetting();           // 通信設定
        public ProtocolCode Protocol = new ProtocolCode();  // プロトコルコード
        public UDSInfo UDS = new UDSInfo();                 // チャンネル毎の表示情報
        public int ConnectNo;                               // 機器番号
        public int ConnectCnt;                              // 接続台数
        public int MainSelectEqNo;                          // 選択中の機器番号
    }

    /// <summary>
    /// 通信設定
    /// </summary>
    public class ComSetting
    {
        public string Port = "";        // ポート名
        public int Protocol;            // プロトコル
        public string Speed = "";       // 通信速度
        public Parity Parity;           // パリティ
        public string Databit = "";     // データビット
        public StopBits Stopbit;        // ストップビット
        public short TimeOut;           // 応答待ち時間(ms)
        public short Sendwait;          // 送信前待ち時間(ms)
    }

    /// <summary>
    /// プロトコルコード (filled by TaskMgr.Protocol_Update)
    /// </summary>
    public class ProtocolCode
    {
        public string SubCode = "";         // サブコマンド
        public string ReadCode = "";        // 読出し
        public string BlkReadCode = "";     // ブロック読出し
        public string WriteCode = "";       // 書込み
        public string BlkWriteCode = "";    // ブロック書込み
        public string Datanum = "";         // データ数(単一読出し/書込み)
    }

    /// <summary>
    /// チャンネル毎の表示情報 (index 0..3 = CH1..CH4, filled by TaskMgr.ParaCheck)
    /// </summary>
    public class UDSInfo
    {
        public short[] Digit = new short[4];        // 小数点位置
        public short[] DnShow = new short[4];       // 表示下限(生値)
        public short[] UpShow = new short[4];       // 表示上限(生値)
        public short[] Sensor = new short[4];       // 入力レンジ
        public bool[] IsCorFInput = new bool[4];    // ℃/℉入力
        public bool[] IsDCInput = new bool[4];      // 直流入力
    }
}
