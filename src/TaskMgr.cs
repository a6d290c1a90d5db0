/*
 * Keeps the state that screens and worker threads share: the serial port objects, status and error
 * flags, the value dictionaries, and the item tables. The constructor expands KmkSpec into
 * per-item arrays and register addresses. GetItemList and AddRun turn item ranges into ComRWInf
 * blocks, and ItemKeys turns those blocks back into dictionary keys for copying, saving and range
 * clamping. ParaCheck derives each channel's range, decimals and unit from DataRD, and GetDigit,
 * MakeUnit, MakeRange, MakeText and GetDataOffline use that result. The dictionaries stay null
 * until CreateDictionary runs, so methods that index DataRD directly throw before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Shinko.Communication.OCKCLibrary.TemperatureController;

namespace NORDATRO
{
    /// <summary>
    /// 通信エラーリスト（ダウンロード時に設定不可となった項目）
    /// </summary>
    public class ComErrorList
    {
        /// <summary>
        /// All four arrays are allocated with the same length, Common.MaxKmkCount_KakuKmkDownload,
        /// so an index that is valid for one of them is valid for the other three.
        /// </summary>
        public UInt16[] KmkIndex = new UInt16[Common.MaxKmkCount_KakuKmkDownload];
        public UInt16[] CHIndex = new UInt16[Common.MaxKmkCount_KakuKmkDownload];
        public Ecst[] ErrorIndex = new Ecst[Common.MaxKmkCount_KakuKmkDownload];
        public UInt16[] MemoStrIndex = new UInt16[Common.MaxKmkCount_KakuKmkDownload];
    }

    /// <summary>
    /// タスク管理クラス：通信・データ・状態をまとめて各画面とスレッドに渡す
    /// </summary>
    public class TaskMgr
    {
        #region 通信
        /// <summary>
        /// Starts null. While it stays null, LoadComSet returns without doing anything and
        /// Monitor_end skips closing it.
        /// </summary>
        public ShinkoComm_V205.STDComm QTCCom = null;       // 通常通信ポート
        /// <summary>
        /// Created in the constructor with this instance. Monitor_end closes it without a null
        /// check, and DataUpdate_ComErrMk uses its Mkchecksum.
        /// </summary>
        public QTCDataUpdateCom DataUpdateCom;              // ファームウェア更新用ポート
        public ComCheck Sendcomm;                           // 送受信
        public OCKC OCK = new OCKC();                       // 通信条件・表示情報
        /// <summary>
        /// Cleared by LoadComSet and by Monitor_end right after the port is closed.
        /// </summary>
        public bool ComPortOpen = false;
        public bool ComUpdate_ComPortOpen = false;
        /// <summary>
        /// Set by LoadComSet through ComHandleChk. It is true only when the configured port name is
        /// among the ports that the system currently lists.
        /// </summary>
        public bool ComPortHandle = false;
        public bool Live = false;
        public bool DataConnect = false;
        public int DeviceTimeout = 1000;
        public short ReadPRSNo = 0;
        #endregion

        #region 機種コード（PRS番号）・ファームウェア更新
        public short QTCPRSNo = 3101;
        public short QTCPRSNo_T3174 = 3174;
        public short QTCPRSNo_USB = Common.PRSNo_USB;
        /// <summary>
        /// Always one above Common.PRSNo_USB.
        /// </summary>
        public short QTCPRSNo_USB_T3174 = Common.PRSNo_USB + 1;
        public string QTCPRSNo_Hex = "0C66";                // QTCPRSNo_T3174の16進表記
        public int HexStartWriteAddrNo = 0x1000;            // 書込み開始アドレス
        /// <summary>
        /// Computed once, when the object is constructed, from the application start folder.
        /// </summary>
        public string VersionDatFilePath = Path.Combine(Path.Combine(Application.StartupPath, Common.VersionFolder), Common.VersionFile);
        public string NewVersionStr = null;
        public string UpdateVerNoStr = null;
        public string UpdateVerHexFile = null;
        public bool QTCSameVerUpdateFlg = false;
        #endregion

        #region エラー
        /// <summary>
        /// Both arrays have a fixed size of 1000 flags, which does not depend on any Common
        /// constant.
        /// </summary>
        public bool[] ComunicationError = new bool[1000];
        public bool[] ReadOptionError = new bool[1000];
        public bool ReadError = false;
        public bool WriteError = false;
        public bool Download_WriteError = false;
        public bool DownloadloadComunicationError = false;
        public bool UploadComunicationError = false;
        public ComErrorList ComErrorLst = new ComErrorList();
        public ushort ComErrorNo = 0;
        #endregion

        #region 状態
        public OnlineStatus OnlineStat = OnlineStatus._Offline;
        /// <summary>
        /// Chooses which dictionary DatFileSaveProc writes. For any state that the switch there
        /// does not name, DataRD is saved.
        /// </summary>
        public ERDFs RDFStat = ERDFs._NoneFile;
        public bool ReadStat = false;
        /// <summary>
        /// ThreadReadStart sets Processing. The completion handler sets End or Abort, and
        /// ReadCancel sets Abort.
        /// </summary>
        public EThreadState ThreadReadState = EThreadState.End;
        public double _dProgressValue = 0;
        #endregion

        #region データ
        /// <summary>
        /// All of these are null until CreateDictionary replaces them with new dictionaries. Their
        /// keys come from Common.GetDicKey(item, channel).
        /// </summary>
        public Dictionary<string, short> DataRD, DataRead, DataDefaut, DataCopy, DataTemporary, DataTemporary1, DataScreenSetting;
        public Dictionary<string, bool> DataEmpty;
        #endregion

        #region 状態フラグ・オプション情報
        /// <summary>
        /// There is one entry per channel, indexed 0 to 3. ATEndCheck reads bit B1 and the
        /// control-allowed check reads bit B3.
        /// </summary>
        public StateMgr[] Mon1_StateFlag = { new StateMgr(), new StateMgr(), new StateMgr(), new StateMgr() };
        public StateMgr[] Mon2_StateFlag = { new StateMgr(), new StateMgr(), new StateMgr(), new StateMgr() };
        public StateMgr Option_InforFlag = new StateMgr();
        public StateMgr CheckOption_InforFlag = new StateMgr();
        public StateMgr EventOptionFlag = new StateMgr();
        public StateMgr CommunnicationFlag = new StateMgr();
        /// <summary>
        /// ParaCheck reads InPutTypeFlag[ch] to choose between the built-in sensor range table and
        /// the scaling items 44/45.
        /// </summary>
        public short[] OutPutTypeFlag = new short[Common.MaxCHCount];
        public short[] InPutTypeFlag = new short[Common.MaxCHCount];
        public short HeaterTypeFlag = 0;
        public bool QTC1CH4Flg = true;
        public string RD_VER_number_text = "";
        #endregion

        #region 画面更新要求・選択
        public bool ComboxUpdateDataFlg = false;
        /// <summary>
        /// Set by ATEndCheck and by the control-allowed check whenever their watched bit changes.
        /// </summary>
        public bool SubDispUpdateReq = false;
        public bool DispUpdateReq_CH2or4_TorD = false;
        public bool FormErrorUpdateReq = false;
        /// <summary>
        /// Set by SettingProc only when the setting dialog closes with OK.
        /// </summary>
        public bool UpdateDatagridViewReq = false;
        public bool UpdateSIFModuleNoFlg = false;
        public bool UpdateSetValueInMonitorGroupFlg = false;
        public bool MainDispEnable = true;
        public bool ForceEnd = false;
        public bool StatusReadedFlg = false;
        public bool USBModeConfirmedFlg = false;
        public bool USBModeDisplayedFlg = false;
        public bool SynchronizationSetFlg = false;
        public bool ReReadQTC1_2or4CH_Flg = false;
        public bool ReReadQTC1_SpecOrStandard_Flg = false;
        public short SelectedNodeNo = 0;
        #endregion

        #region ファイル・設定
        public SystemXML SystemXML { get; }
        public string[] EqNames = new string[Common.MaxEqCount];
        public string LoggingDir, SetDataDir, SIFDataDir;
        public string MonitorVer = "";
        public List<Int16> RunItemArr = new List<Int16>();
        #endregion

        #region グラフ
        public ShinkoTechChart.GraphSystemInfor _graphSystemInfor;
        public short[] Chart_Range_No = new short[Common.MaxCHCount];
        public bool[] Chart_Range_Tani = new bool[Common.MaxCHCount];
        public bool[] Chart_Range_DC = new bool[Common.MaxCHCount];
        public short[] Chart_DnShow = new short[Common.MaxCHCount];
        public short[] Chart_UpShow = new short[Common.MaxCHCount];
        #endregion

        #region 項目テーブル
        // 単位種別
        private const int U_NONE = 0;   // 整数（単位なし）
        /// <summary>
        /// These unit codes are stored per item in _unitKmk. U_TEMP and U_BIAS take their decimals
        /// and unit from the channel's input range. U_PCT and U_SEC1 always have one decimal. Only
        /// U_TEMP also takes its settable range from the channel.
        /// </summary>
        private const int U_TEMP = 1;   // 温度（入力レンジの小数点・単位）
        private const int U_BIAS = 2;   // 温度差（入力レンジの小数点・単位）
        private const int U_PCT = 3;    // ％（小数点1桁）
        private const int U_SEC1 = 4;   // 秒（小数点1桁）
        /// <summary>
        /// U_TIME is the only unit for which SettingProc opens the dialog in TIME mode. GetDigit
        /// gives it no decimals, and MakeUnit shows "s".
        /// </summary>
        private const int U_TIME = 5;   // 秒（分：秒で設定）

        // 項目仕様 { 先頭, 最後, CH毎(1), 単位種別, 最小, 最大, 初期値, 書込可(1) }
        private static readonly int[][] KmkSpec =
        {
            new[] {   0,   0, 0, U_NONE, -32768, 65535, 3174, 0 },   // 機種コード
            new[] {   1,   1, 0, U_NONE, 0, 9999, 0, 1 },
            new[] {   2,   2, 0, U_NONE, 0, 65535, 4, 0 },           // オプション情報（4：4CH）
            new[] {   3,   3, 0, U_NONE, 0, 9999, 0, 1 },
            new[] {   4,   9, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  10,  10, 1, U_TEMP, -1999, 9999, 100, 1 },      // SV
            new[] {  11,  12, 1, U_NONE, 0, 1, 0, 1 },               // イベント入力／出力状態
            new[] {  13,  14, 1, U_NONE, 0, 1, 0, 1 },               // 運転
            new[] {  15,  15, 0, U_NONE, 0, 1, 0, 1 },               // バーンアウト
            new[] {  16,  16, 1, U_NONE, 0, 1, 0, 1 },               // 運転
            new[] {  17,  20, 1, U_NONE, 0, 12, 0, 1 },              // 警報種類
            new[] {  21,  23, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  24,  24, 1, U_NONE, 0, 1, 0, 1 },               // 加熱冷却
            new[] {  25,  30, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  31,  31, 1, U_NONE, 0, 2, 0, 1 },               // 拡張
            new[] {  32,  34, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  35,  35, 1, U_NONE, 0, 1, 0, 1 },
            new[] {  36,  36, 1, U_NONE, 0, 4, 0, 1 },
            new[] {  37,  37, 1, U_NONE, 0, 1, 0, 1 },
            new[] {  38,  40, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  41,  41, 1, U_NONE, 0, 1, 0, 1 },               // 運転
            new[] {  42,  42, 1, U_NONE, 0, 14, 0, 1 },              // 入力種類
            new[] {  43,  43, 1, U_NONE, 0, 1, 0, 1 },               // 単位 ℃/℉
            new[] {  44,  44, 1, U_TEMP, -1999, 9999, -200, 1 },     // スケーリング下限
            new[] {  45,  45, 1, U_TEMP, -1999, 9999, 1370, 1 },     // スケーリング上限
            new[] {  46,  46, 1, U_NONE, 0, 2, 0, 1 },               // サンプリング周期
            new[] {  47,  47, 1, U_SEC1, 0, 1000, 0, 1 },            // PVフィルタ
            new[] {  48,  48, 1, U_BIAS, -1000, 1000, 0, 1 },        // センサ補正
            new[] {  49,  49, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  50,  50, 1, U_PCT, 0, 1000, 100, 1 },           // 比例帯
            new[] {  51,  52, 1, U_TIME, 0, 5999, 200, 1 },          // 積分・微分時間
            new[] {  53,  53, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  54,  54, 1, U_NONE, 0, 4, 4, 1 },               // PID種別
            new[] {  55,  68, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  69,  85, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  86,  86, 1, U_NONE, 1, 9999, 1, 1 },
            new[] {  87,  89, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  90,  92, 0, U_NONE, 0, 9999, 0, 1 },
            new[] {  93,  93, 1, U_NONE, 0, 1, 0, 1 },
            new[] {  94,  94, 1, U_NONE, 0, 9999, 0, 1 },
            new[] {  95,  99, 1, U_NONE, 0, 1, 0, 1 },
            new[] { 100, 100, 1, U_TEMP, -1999, 9999, 25, 0 },       // PV
            new[] { 101, 101, 1, U_PCT, 0, 1000, 0, 0 },             // MV
            new[] { 102, 102, 1, U_TEMP, -1999, 9999, 100, 0 },      // 実行SV
            new[] { 103, 104, 1, U_NONE, 0, 65535, 0, 0 },           // 状態フラグ1・2
            new[] { 105, 107, 1, U_NONE, 0, 9999, 0, 0 },            // エラー履歴
            new[] { 108, 108, 1, U_TEMP, -1999, 9999, 25, 0 },
            new[] { 109, 134, 1, U_NONE, 0, 9999, 0, 0 },
            new[] { 135, 135, 1, U_NONE, 0, 9, 0, 0 },               // 出力種類
            new[] { 136, 136, 1, U_NONE, 0, 2, 0, 0 },               // 入力種別
            new[] { 137, 137, 1, U_NONE, 0, 9999, 1, 0 },
            new[] { 138, 138, 0, U_NONE, 0, 1, 1, 0 },               // 通信オプション
            new[] { 139, 139, 0, U_NONE, 0, 0, 0, 0 },               // 配線方式
            new[] { 140, 140, 0, U_NONE, 0, 2, 0, 0 },               // ヒータ断線警報
            new[] { 141, 141, 0, U_NONE, 0, 2, 0, 0 },               // イベントオプション
            new[] { 142, 143, 0, U_NONE, 0, 65535, 0x0100, 0 },      // バージョン
            new[] { 144, 144, 0, U_NONE, 0, 65535, 0x2601, 0 },      // 製造年月
            new[] { 145, 145, 1, U_NONE, 0, 65535, 0, 0 },
            new[] { 146, 146, 0, U_NONE, 0, 65535, 1, 0 },           // シリアル番号
            new[] { 147, 147, 1, U_NONE, 0, 1, 0, 1 },
            new[] { 148, 151, 1, U_NONE, 0, 65535, 0, 1 },           // 32bit項目（上位・下位）
            new[] { 152, 153, 0, U_NONE, 0, 1, 0, 1 },               // 設定値変更フラグクリア
            new[] { 154, 154, 0, U_NONE, 0, 16, 0, 1 },              // SIFモジュール数
            new[] { 155, 170, 0, U_NONE, 0, 99, 0, 1 },              // SIF局番
        };

        // ノード・行 → 項目番号
        private static readonly ushort[][] NodeKmk =
        {
            new ushort[] { 100, 101, 103, 104, 102, 10, 11, 12 },
            new ushort[] { 42, 43, 44, 45, 46, 47, 48 },
            new ushort[] { 148, 150 },
            new ushort[] { 15 },
            new ushort[] { 105, 106, 107, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125 },
            new ushort[] { 137, 135, 136, 146, 138, 139, 140, 141, 142, 144, 143, 145 },
            new ushort[] { 13, 14, 16, 41 },
            new ushort[] { 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68 },
            new ushort[] { 17, 18, 19, 20, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86 },
            new ushort[] { 24, 25, 26, 27, 28, 29, 30 },
            new ushort[] { 31, 32, 33, 34, 35, 36, 37, 38, 39, 40 },
            new ushort[] { 49, 152, 153, 87, 93, 88, 89, 94, 95, 96, 97, 98, 99, 147, 1, 3 },
        };

        // コンボボックスの項目番号 → リソース接頭辞
        private static readonly Dictionary<int, string> SelectText = new Dictionary<int, string>
        {
            { 11, "EventInStatus_" }, { 12, "EventOutStatus_" }, { 42, "InputM_" }, { 43, "Tani_" }, { 46, "Samp_" },
            { 135, "OutputType_" }, { 136, "InputTypeMAV_" }, { 138, "ComOptionYN_" }, { 139, "HaisenType_" },
            { 140, "HeaterType_" }, { 141, "EventOption_" }, { 13, "OutOnOff_" }, { 14, "AT_" }, { 16, "EventOut_" },
            { 41, "AutoManu_" }, { 54, "PIDType_" }, { 17, "keihou_" }, { 18, "keihou_" }, { 19, "keihou_" },
            { 20, "keihou_" }, { 24, "HeatCool_" }, { 31, "Expansion_" }, { 35, "TempUpRendo_" }, { 36, "ChMaster_" },
            { 37, "TempUpYesNo_" }, { 93, "ATMode_" }, { 94, "keihou_0set_" }, { 95, "keihou_0set_" },
            { 96, "keihou_0set_" }, { 97, "keihou_0set_" }, { 98, "IDTenPosition_" }, { 99, "PowerOff_" },
            { 147, "ChYesNo_" }, { 1, "OutCH_" }, { 3, "Memori_" },
        };

        // 入力種類（ｍＶ）ごとのレンジ ℃ { 下限, 上限, 小数点 }
        private static readonly short[][] SensorRange =
        {
            new short[] { -200, 1370, 0 }, new short[] { -1999, 4000, 1 }, new short[] { -200, 1000, 0 },
            new short[] { 0, 1760, 0 }, new short[] { 0, 1760, 0 }, new short[] { 0, 1820, 0 },
            new short[] { -200, 800, 0 }, new short[] { -1999, 4000, 1 }, new short[] { -200, 1300, 0 },
            new short[] { 0, 1390, 0 }, new short[] { 0, 2315, 0 }, new short[] { -1999, 8500, 1 },
            new short[] { -200, 850, 0 }, new short[] { -1999, 5000, 1 }, new short[] { -200, 500, 0 },
        };

        /// <summary>
        /// Both arrays are indexed by item number and filled by the constructor. Com_Kmk holds the
        /// register address as four upper-case hex digits, and Com_Skc holds the initial value from
        /// KmkSpec. Items that KmkSpec does not cover keep null and 0.
        /// </summary>
        public string[] Com_Kmk = new string[Common.MaxAdrCount];
        public short[] Com_Skc = new short[Common.MaxAdrCount];
        /// <summary>
        /// Each entry carries the item number, the writable flag, the unit code, the minimum, the
        /// maximum and the initial value. MakeRange and MakeText read the minimum and maximum from
        /// here.
        /// </summary>
        public ItemCommonInfo[] KmkInfo = new ItemCommonInfo[Common.MaxAdrCount];
        /// <summary>
        /// Has 12 entries, the same count as the rows of NodeKmk.
        /// </summary>
        public ushort[] GroupNodekmkNo = { Common.MonitorkmkNo, Common.InputkmkNo, Common.HyojunkmkNo, Common.OptionkmkNo,
                                           Common.ErrorRirekikmkNo, Common.InforkmkNo, Common.MonitorUntenkmkNo, Common.ControlkmkNo,
                                           Common.AlarmkmkNo, Common.OutputkmkNo, Common.KakuchoukmkNo, Common.ShousaikmkNo };
        /// <summary>
        /// True for per-channel items. This flag sets the register stride in the constructor,
        /// splits AddRun blocks, expands WRITEALL entries per channel, and decides whether a grid
        /// column is used as the channel.
        /// </summary>
        private bool[] _chKmk = new bool[Common.MaxAdrCount];
        /// <summary>
        /// Only the WRITEALL list uses this flag, to skip items that cannot be written.
        /// </summary>
        private bool[] _writeKmk = new bool[Common.MaxAdrCount];
        private int[] _unitKmk = new int[Common.MaxAdrCount];
        #endregion

        #region スレッド
        /// <summary>
        /// Holds only the newest read thread. ReadCancel can stop only that thread.
        /// </summary>
        private ThreadRead _readThread = null;
        private ThreadRegularReading _regularThread = null;
        /// <summary>
        /// These arrays keep the last seen bit for each channel, so ATEndCheck and the
        /// control-allowed check can react to changes instead of levels. Both start false.
        /// </summary>
        private bool[] _atRunning = new bool[Common.MaxCHCount];
        private bool[] _controlAllowed = new bool[Common.MaxCHCount];
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TaskMgr()
        {
            SystemXML = new SystemXML();
            // Both helper objects receive this instance, so they can reach the shared state,
            // including SystemXML, which is set just before them.
            Sendcomm = new ComCheck(this);
            DataUpdateCom = new QTCDataUpdateCom(this);

            // 項目テーブル：レジスタはCH毎項目が4つ（CH1～4）、その他は1つずつ連続
            int reg = 0;
            // The register counter accumulates in table order. The ranges in KmkSpec cover every
            // item from 0 to 170 exactly once, so Common.MaxAdrCount must exceed 170. Inserting an
            // item in the middle shifts the register address of every item after it.
            foreach (int[] spec in KmkSpec)
            {
                for (int n = spec[0]; n <= spec[1]; n++)
                {
                    _chKmk[n] = spec[2] == 1;
                    _unitKmk[n] = spec[3];
                    _writeKmk[n] = spec[7] == 1;
                    // The casts fit the table values: minimums down to -32768 fit short, and
                    // maximums up to 65535 fit ushort.
                    KmkInfo[n] = new ItemCommonInfo((ushort)n, spec[7], spec[3], (short)spec[4], (ushort)spec[5], (short)spec[6]);
                    Com_Skc[n] = (short)spec[6];
                    // Worked example: items 0 to 3 are not per-channel and get 0000 to 0003.
                    // Per-channel items 4 to 9 then get 0004, 0008, 000C, 0010, 0014 and 0018.
                    // Item 10 gets 001C, because each per-channel item reserves four registers.
                    Com_Kmk[n] = reg.ToString("X4");
                    reg += _chKmk[n] ? 4 : 1;
                }
            }
        }

        #region 通信
        /// <summary>
        /// 機器アドレス（16進文字）
        /// </summary>
        public string GetEqAddr(int nEqNo)
        {
            // Only the low 8 bits are kept, so 5 gives "05" and 300 (0x12C) gives "2C".
            return (nEqNo & 0xFF).ToString("X2");
        }

        /// <summary>
        /// ポートの存在確認
        /// </summary>
        public bool ComHandleChk(string szPort)
        {
            // Uses Array.IndexOf with default string equality, so the match is exact and
            // case-sensitive: "COM3" does not match "com3".
            return Array.IndexOf(SerialPort.GetPortNames(), szPort) >= 0;
        }

        /// <summary>
        /// プロトコルのコマンドコード更新（Modbus RTU）
        /// </summary>
        public void Protocol_Update(bool bFlg)
        {
            // The codes are fixed to the Modbus function codes 03 (read), 06 (write one register)
            // and 10 hex (write several registers), with a quantity of one register.
            OCK.Protocol.SubCode = "";
            OCK.Protocol.ReadCode = "03";
            OCK.Protocol.BlkReadCode = "03";
            OCK.Protocol.WriteCode = "06";
            OCK.Protocol.BlkWriteCode = "10";
            OCK.Protocol.Datanum = "0001";
        }

        /// <summary>
        /// 通信条件を通信ポートに設定する
        /// </summary>
        public void LoadComSet(int nProtocol, string szPort, string szSpeed, Parity parity, string szDatabit, StopBits stopbit, short sTimeOut, short sSendWait)
        {
            // The port is closed and ComPortOpen is cleared before the new settings are applied.
            // The caller must reopen the port before communicating again.
            if (QTCCom == null) return;
            QTCCom.PortClose();
            ComPortOpen = false;
            QTCCom.Port = szPort;
            // int.Parse throws on a non-numeric speed or data-bit text. The port then stays
            // closed, with only the earlier properties changed.
            QTCCom.BaudRate = int.Parse(szSpeed);
            QTCCom.Parity = parity;
            QTCCom.DataBits = int.Parse(szDatabit);
            QTCCom.StopBits = stopbit;
            QTCCom.TimeOut = sTimeOut;
            ComPortHandle = ComHandleChk(szPort);
        }

        /// <summary>
        /// 受信電文の判定（Modbus RTU）
        /// </summary>
        public Ecst ComErrMk(int nEqNo, string szReply)
        {
            // An empty reply means no response. A reply must hold at least five bytes (ten hex
            // characters), the size of a Modbus exception frame, and an even character count.
            if (string.IsNullOrEmpty(szReply)) return Ecst._NonRespon;
            if (szReply.Length < 10 || szReply.Length % 2 != 0) return Ecst._NG;
            byte[] frame = new byte[szReply.Length / 2];
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = (byte)API.ConvHexToInt(szReply.Substring(i * 2, 2));
            }
            // The CRC covers every byte except the last two, which hold it low byte first. For
            // example, trailing bytes 85 0F must equal a computed CRC of 0x0F85.
            int n = frame.Length - 2;
            if (ShinkoComm_V205.STDComm.Crc16(frame, n) != (frame[n] | (frame[n + 1] << 8))) return Ecst._chksum;
            // A clear high bit in the function byte marks a normal response. Otherwise the third
            // byte is the Modbus exception code, which the switch below maps to Ecst values.
            if ((frame[1] & 0x80) == 0) return Ecst._OK;
            switch (frame[2])
            {
                case 1: return Ecst._NonCmd;
                case 2: return Ecst._NonItem;
                case 3: return Ecst._OutRange;
                case 4: return Ecst._ATStat;
                case 6: return Ecst._KeyStat;
                default: return Ecst._NG;
            }
        }

        /// <summary>
        /// ファームウェア更新の受信電文の判定
        /// </summary>
        public Ecst DataUpdate_ComErrMk(string szReply)
        {
            // A reply must start with "FF" and have at least 8 characters. The checksum is taken
            // over everything between the leading "FF" and the last two characters, and it is
            // compared as text with those last two characters.
            if (string.IsNullOrEmpty(szReply)) return Ecst._NonRespon;
            if (szReply.Length < 8 || !szReply.StartsWith("FF")) return Ecst._NG;
            string body = szReply.Substring(2, szReply.Length - 4);
            if (DataUpdateCom.Mkchecksum(body) != szReply.Substring(szReply.Length - 2)) return Ecst._chksum;
            // Characters 4 and 5 are the status: "EE" asks for a resend, "FF" ends with an error,
            // and any other pair counts as success. For example, "FF01EE.." gives _ReSendRequest.
            switch (szReply.Substring(4, 2))
            {
                case "EE": return Ecst._ReSendRequest;
                case "FF": return Ecst._ErrorEnd;
                default: return Ecst._OK;
            }
        }
        #endregion

        #region データ
        /// <summary>
        /// データ辞書作成（全項目×CH0～4）
        /// </summary>
        public void CreateDictionary()
        {
            // Each call discards all earlier contents. Any code still holding a reference to an
            // old dictionary keeps the old values.
            DataRD = new Dictionary<string, short>();
            DataRead = new Dictionary<string, short>();
            DataDefaut = new Dictionary<string, short>();
            DataCopy = new Dictionary<string, short>();
            DataTemporary = new Dictionary<string, short>();
            DataTemporary1 = new Dictionary<string, short>();
            DataScreenSetting = new Dictionary<string, short>();
            DataEmpty = new Dictionary<string, bool>();
            for (ushort n = 0; n < Common.MaxAdrCount; n++)
            {
                // Channel 0 through Common.MaxCHCount inclusive gets a key for every item,
                // including per-channel items. DataRD, DataDefaut, DataCopy and DataTemporary
                // start at the item's initial value, DataRead, DataTemporary1 and
                // DataScreenSetting start at 0, and DataEmpty starts true.
                for (int ch = 0; ch <= Common.MaxCHCount; ch++)
                {
                    string key = Common.GetDicKey(n, ch);
                    DataRD[key] = Com_Skc[n];
                    DataRead[key] = 0;
                    DataDefaut[key] = Com_Skc[n];
                    DataCopy[key] = Com_Skc[n];
                    DataTemporary[key] = Com_Skc[n];
                    DataTemporary1[key] = 0;
                    DataScreenSetting[key] = 0;
                    DataEmpty[key] = true;
                }
            }
        }

        /// <summary>
        /// 項目リストのキーをコピー
        /// </summary>
        public void DictionaryCopy(Dictionary<string, short> src, Dictionary<string, short> dst, List<ComRWInf> lstItems)
        {
            // Keys missing from dst are added. A key missing from src throws KeyNotFoundException.
            foreach (string key in ItemKeys(lstItems))
            {
                dst[key] = src[key];
            }
        }

        /// <summary>
        /// 項目リストが表すキー（DataNo 0：1項目、CH0：連続項目、その他：項目×CH1～4）
        /// </summary>
        internal static List<string> ItemKeys(List<ComRWInf> lstItems)
        {
            // A DataNo of 0 gives one key, with hundredsDigit as the channel. A channel of 0 gives
            // DataNo consecutive items on channel 0. Otherwise DataNo/4 items are each expanded to
            // channels 1 to Common.MaxCHCount. For example, {nCom 42, hundredsDigit 1, DataNo 28}
            // gives items 42 to 48 on every channel.
            List<string> keys = new List<string>();
            foreach (ComRWInf item in lstItems)
            {
                if (item.DataNo == 0)
                    keys.Add(Common.GetDicKey(item.nCom, item.hundredsDigit));
                else if (item.hundredsDigit == 0)
                    for (int j = 0; j < item.DataNo; j++) keys.Add(Common.GetDicKey((ushort)(item.nCom + j), 0));
                else
                    for (int j = 0; j < item.DataNo / 4; j++)
                        for (int k = 1; k <= Common.MaxCHCount; k++) keys.Add(Common.GetDicKey((ushort)(item.nCom + j), k));
            }
            return keys;
        }

        /// <summary>
        /// オフライン時、変更に依存する値を再計算する（DataTemporary）
        /// </summary>
        public void GetDataOffline(EListType type, int nCH, int nOpt)
        {
            // Only the input list with channels 1 to 4 is handled. ParaCheck recomputes the range
            // from DataRD, not from DataTemporary.
            if (type != EListType._InputRD || nCH < 1 || nCH > 4) return;
            ParaCheck(nCH - 1);
            // 入力レンジが変わったら温度項目をレンジ内に収める
            foreach (string key in ItemKeys(GetItemList(EListType._InputRD)))
            {
                // Relies on the key starting with the item number in four decimal digits. The
                // comparison with GetDicKey keeps only keys for channel nCH.
                ushort n = ushort.Parse(key.Substring(0, 4));
                if (_unitKmk[n] != U_TEMP || key != Common.GetDicKey(n, nCH)) continue;
                // Temperature items (10, 44 and 45 in this list) are clamped to the channel's
                // range. For example, with an upper limit of 1370, a temporary value of 1500
                // becomes 1370.
                DataTemporary[key] = Math.Max(OCK.UDS.DnShow[nCH - 1], Math.Min(OCK.UDS.UpShow[nCH - 1], DataTemporary[key]));
            }
        }
        #endregion

        #region 項目リスト
        /// <summary>
        /// 読み書きする項目のリスト
        /// </summary>
        public List<ComRWInf> GetItemList(EListType type, uint opt = 0)
        {
            // Any list type that the switch does not name returns an empty list.
            List<ComRWInf> lst = new List<ComRWInf>();
            switch (type)
            {
                case EListType._AllRD:
                    AddRun(lst, 0, 170);
                    break;
                case EListType._OnlineRD:
                    AddRun(lst, 0, 89);
                    // Items 90 to 92 are listed one by one with no DataNo, so ItemKeys treats each
                    // as a single channel-0 key. Items 100 to 102 and 105 to 134 are not in this
                    // list.
                    for (ushort n = 90; n <= 92; n++) lst.Add(new ComRWInf { nCom = n, TimeOut = 300 });
                    AddRun(lst, 93, 99);
                    AddRun(lst, 103, 104);
                    AddRun(lst, 135, 170);
                    break;
                case EListType._WRITEALL:
                case EListType._WRITEALL_QTC1_2CH:
                    // 1項目1CHずつ書込む（設定不可の値はその項目・CHだけが失敗する）
                    bool b2CH = type == EListType._WRITEALL_QTC1_2CH;
                    for (ushort n = 0; n < Common.MaxAdrCount; n++)
                    {
                        // Only writable items are listed, and items 100 to 134 are always skipped.
                        // Per-channel items get one entry per channel: up to Common.MaxCHCount_2CH
                        // for the 2CH variant, otherwise up to Common.MaxCHCount.
                        if (!_writeKmk[n] || (n >= 100 && n < 135)) continue;
                        if (!_chKmk[n])
                            lst.Add(new ComRWInf { nCom = n, TimeOut = 300 });
                        else
                            for (ushort ch = 1; ch <= (b2CH ? Common.MaxCHCount_2CH : Common.MaxCHCount); ch++)
                                lst.Add(new ComRWInf { nCom = n, hundredsDigit = ch, TimeOut = 300, Ch24Flg = b2CH });
                    }
                    break;
                case EListType._InputRD:
                    // Item 10 is read on its own, followed by the block of items 42 to 48.
                    AddRun(lst, 10, 10);
                    AddRun(lst, 42, 48);
                    break;
                case EListType._PID:
                    AddRun(lst, 50, 68);
                    break;
                case EListType._SIF:
                    AddRun(lst, 154, 170);
                    break;
            }
            return lst;
        }

        /// <summary>
        /// 項目範囲を連続するブロック（最大10項目）に分けて追加する
        /// </summary>
        private void AddRun(List<ComRWInf> lst, int nFrom, int nTo)
        {
            // A block grows while the next item has the same per-channel flag, up to 10 items.
            // Example for 0 to 89: {0, DataNo 4}, then {4, DataNo 40} for items 4 to 13, then {14,
            // DataNo 4}, then {15, DataNo 1}. When nFrom is greater than nTo, nothing is added.
            int n = nFrom;
            while (n <= nTo)
            {
                int m = n;
                while (m + 1 <= nTo && m + 1 - n < 10 && _chKmk[m + 1] == _chKmk[n]) m++;
                int count = m - n + 1;
                lst.Add(new ComRWInf
                {
                    nCom = (ushort)n,
                    hundredsDigit = (ushort)(_chKmk[n] ? 1 : 0),
                    DataNo = (short)(_chKmk[n] ? count * 4 : count),
                    TimeOut = 300
                });
                n = m + 1;
            }
        }

        /// <summary>
        /// 書込み後に再読み出しするリストの種別
        /// </summary>
        public EListType GetEListType(ushort nCom)
        {
            // Writing an input type, unit or scaling limit (42 to 45) re-reads the whole input
            // list, because these items change other values' range. Items 46 to 48 re-read only
            // themselves.
            if (nCom == 42 || nCom == 43 || nCom == 44 || nCom == 45) return EListType._InputRD;
            return EListType._OneKmk;
        }

        /// <summary>
        /// グリッドのセル（ノード・行）から項目番号
        /// </summary>
        public int GetComNoFromDatagridviewcell(int nNode, int nRow, int nCol)
        {
            // nCol is not used. A node of 12 or more, or a row past that node's list, throws. For
            // example, node 1, row 2 gives item 44.
            return NodeKmk[nNode][nRow];
        }

        /// <summary>
        /// CH番号（CHなし項目は0）
        /// </summary>
        public int GetHundredDigitFromDatagridviewcell(ushort nCom, int nCol)
        {
            // For per-channel items the column number is used directly as the channel. Other items
            // always use channel 0.
            return _chKmk[nCom] ? nCol : 0;
        }

        /// <summary>
        /// コンボボックスのリソース接頭辞
        /// </summary>
        public string GetResourceSelectTextFromComNo(int nCom)
        {
            string szText;
            // An item that is not in SelectText yields just "Select_Main_". Item 43 yields
            // "Select_Main_Tani_".
            return "Select_Main_" + (SelectText.TryGetValue(nCom, out szText) ? szText : "");
        }
        #endregion

        #region 表示・範囲
        /// <summary>
        /// CH情報（入力レンジ・単位・小数点）を更新する
        /// </summary>
        public void ParaCheck(int ch)
        {
            // ch is zero-based. Item 42 (input type) and item 43, where 1 selects ℉, are read from
            // DataRD for channel ch+1.
            if (ch < 0 || ch > 3 || DataRD == null) return;
            short sensor = DataRD[Common.GetDicKey(42, ch + 1)];
            bool bF = DataRD[Common.GetDicKey(43, ch + 1)] == 1;
            // For example, an input-type flag of 1 with sensor 3 gives 103.
            OCK.UDS.Sensor[ch] = (short)(InPutTypeFlag[ch] * 100 + sensor);
            if (InPutTypeFlag[ch] == (short)INPUTTYPE._M)
            {
                // The sensor index is clamped into the table, so 20 uses entry 14 and -1 uses
                // entry 0.
                short[] range = SensorRange[Math.Max(0, Math.Min(SensorRange.Length - 1, sensor))];
                int scale = (int)Math.Pow(10, range[2]);
                OCK.UDS.Digit[ch] = range[2];
                // The ℉ limits are computed in raw units, with integer division. For sensor 1
                // {-1999, 4000, 1} the scale is 10, so the lower limit is -3598 + 320 = -3278 and
                // the upper is 7200 + 320 = 7520. Only the upper limit is capped at 9999; sensor
                // 11 would give 15620 and is capped.
                OCK.UDS.DnShow[ch] = (short)(bF ? range[0] * 9 / 5 + 32 * scale : range[0]);
                OCK.UDS.UpShow[ch] = (short)(bF ? Math.Min(range[1] * 9 / 5 + 32 * scale, 9999) : range[1]);
                OCK.UDS.IsCorFInput[ch] = bF;
                OCK.UDS.IsDCInput[ch] = false;
            }
            else
            {
                OCK.UDS.Digit[ch] = 0;
                // For other input types the range is taken from the scaling items 44 and 45, with
                // no decimals and no unit.
                OCK.UDS.DnShow[ch] = DataRD[Common.GetDicKey(44, ch + 1)];
                OCK.UDS.UpShow[ch] = DataRD[Common.GetDicKey(45, ch + 1)];
                OCK.UDS.IsCorFInput[ch] = false;
                OCK.UDS.IsDCInput[ch] = true;
            }
        }

        /// <summary>
        /// 項目の小数点桁数
        /// </summary>
        public int GetDigit(int ch1, int nCom)
        {
            switch (_unitKmk[nCom])
            {
                case U_TEMP:
                case U_BIAS:
                    // The one-based channel is clamped to 1–4 before indexing, so 0 uses the first
                    // channel and 7 uses the fourth.
                    return OCK.UDS.Digit[Math.Max(1, Math.Min(4, ch1)) - 1];
                case U_PCT:
                case U_SEC1:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 項目の単位
        /// </summary>
        public string MakeUnit(int ch1, int nCom)
        {
            int ch = Math.Max(1, Math.Min(4, ch1)) - 1;
            switch (_unitKmk[nCom])
            {
                case U_TEMP:
                case U_BIAS:
                    // DC input shows no unit. Otherwise ℉ or ℃ is chosen by the flag that
                    // ParaCheck set.
                    return OCK.UDS.IsDCInput[ch] ? "" : (OCK.UDS.IsCorFInput[ch] ? "℉" : "℃");
                case U_PCT:
                    return "%";
                case U_SEC1:
                case U_TIME:
                    return "s";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 設定範囲（生データ単位）
        /// </summary>
        public RANGE MakeRange(int nEqNo, int ch1, int nCom)
        {
            RANGE range = new RANGE();
            int ch = Math.Max(1, Math.Min(4, ch1)) - 1;
            range.Digit = (short)GetDigit(ch1, nCom);
            // Only U_TEMP uses the channel's range. U_BIAS keeps KmkInfo's -1000 to 1000 limits,
            // although its decimals still follow the channel.
            if (_unitKmk[nCom] == U_TEMP)
            {
                range.Lower = OCK.UDS.DnShow[ch];
                range.Upper = OCK.UDS.UpShow[ch];
            }
            else
            {
                range.Lower = KmkInfo[nCom].MinValue;
                range.Upper = KmkInfo[nCom].MaxValue;
            }
            return range;
        }

        /// <summary>
        /// 表示用テキスト
        /// </summary>
        public string MakeText(int digitCh, int nCom, int keyCh)
        {
            // Items 148 and 150 are the upper words of 32-bit pairs and are formatted together
            // with the next item.
            if (nCom == 148 || nCom == 150) return MakeTextForHighLowByte(digitCh, nCom, keyCh);
            short value = DataRD[Common.GetDicKey((ushort)nCom, keyCh)];
            int digit = GetDigit(digitCh, nCom);
            // Items with a minimum of 0 and a maximum above 32767 are shown unsigned, so a raw -1
            // shows as 65535. Otherwise the value is scaled, so 1234 with one decimal gives
            // "123.4".
            if (KmkInfo[nCom].MinValue >= 0 && KmkInfo[nCom].MaxValue > short.MaxValue)
                return ((ushort)value).ToString();
            return (value / Math.Pow(10, digit)).ToString("F" + digit);
        }

        /// <summary>
        /// 32bit項目（上位・下位ワード）のテキスト
        /// </summary>
        public string MakeTextForHighLowByte(int ch, int nCom, int keyCh)
        {
            // Both words are treated as unsigned. High 1 and low 2 give 65538, and the largest
            // result still fits in uint.
            uint high = (ushort)DataRD[Common.GetDicKey((ushort)nCom, keyCh)];
            uint low = (ushort)DataRD[Common.GetDicKey((ushort)(nCom + 1), keyCh)];
            return (high * 65536 + low).ToString();
        }

        /// <summary>
        /// バージョン表示（V1.00）
        /// </summary>
        public string MakeTextToHexVersion(int nCom)
        {
            // The value is read from channel 0 and padded to four hex digits. The first pair is
            // converted to a decimal major number and the last pair is kept as hex text, so 0x0100
            // gives "V1.00" and 0x0A05 gives "V10.05".
            string hex = API.Right("0000" + API.ConvShortToHex(DataRD[Common.GetDicKey((ushort)nCom, 0)]), 4);
            return "V" + Convert.ToInt32(hex.Substring(0, 2), 16) + "." + hex.Substring(2, 2);
        }

        /// <summary>
        /// 年月表示（2026/01）
        /// </summary>
        public string MakeTextToHexYearMonth(int nCom)
        {
            string hex = API.Right("0000" + API.ConvShortToHex(DataRD[Common.GetDicKey((ushort)nCom, 0)]), 4);
            // The hex digits are used directly as year and month digits, without decimal
            // conversion, with "20" placed in front.
            return "20" + hex.Substring(0, 2) + "/" + hex.Substring(2, 2);
        }
        #endregion

        #region スレッド
        /// <summary>
        /// 項目リストの読み出し開始
        /// </summary>
        public void ThreadReadStart(int nEqNo, List<ComRWInf> lstItems, bool bLoadingDisp, bool bReloadAfterWrite)
        {
            ThreadRead thread = new ThreadRead(this);
            // A new thread object is created on every call. Only the newest one stays reachable
            // for ReadCancel.
            thread.SetParameter(nEqNo, lstItems, bReloadAfterWrite);
            thread.LoadingDisp = bLoadingDisp;
            // The handler is attached and the state set to Processing before ReadStart. That way a
            // completion that arrives quickly still overwrites Processing with End or Abort.
            thread.OnComplete += (sender, e) => ThreadReadState = thread.Abort ? EThreadState.Abort : EThreadState.End;
            _readThread = thread;
            ThreadReadState = EThreadState.Processing;
            thread.ReadStart();
        }

        /// <summary>
        /// 読み出し中止
        /// </summary>
        public void ReadCancel(int nEqNo, EListType type)
        {
            // Abort is requested only while a read is in progress, but the reference is always
            // cleared.
            if (_readThread != null && ThreadReadState == EThreadState.Processing)
            {
                _readThread.ReadAbort();
                ThreadReadState = EThreadState.Abort;
            }
            _readThread = null;
        }

        /// <summary>
        /// 定期読み出し開始
        /// </summary>
        public void ThreadRegularReadingStart()
        {
            // Any running periodic reader is stopped first, so only one periodic reader exists at
            // a time.
            ThreadRegularReadingEnd();
            _regularThread = new ThreadRegularReading(this);
            _regularThread.ProcStart();
        }

        /// <summary>
        /// 定期読み出し終了
        /// </summary>
        public void ThreadRegularReadingEnd()
        {
            // Does nothing when no periodic reader exists, so callers can invoke it
            // unconditionally.
            if (_regularThread == null) return;
            _regularThread.ProcEnd();
            _regularThread = null;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Monitor_end()
        {
            // Both reading threads are stopped before either port is closed, and Live is cleared
            // between the two steps.
            ThreadRegularReadingEnd();
            ReadCancel(OCK.ConnectNo, EListType._OnlineRD);
            Live = false;
            if (QTCCom != null) QTCCom.PortClose();
            ComPortOpen = false;
            DataUpdateCom.PortClose();
            ComUpdate_ComPortOpen = false;
        }

        /// <summary>
        /// オートチューニング終了でPIDを再読み出しする（定期読み出しスレッドから）
        /// </summary>
        public void ATEndCheck(int ch)
        {
            // Only the change from bit B1 on to off triggers a re-read. The PID list for items 50
            // to 68 becomes two blocks, {50, DataNo 40} and {60, DataNo 36}, so two reads are
            // made.
            bool bAT = Mon1_StateFlag[ch].BitONCheck(BIT.B1);
            if (_atRunning[ch] && !bAT)
            {
                foreach (ComRWInf item in GetItemList(EListType._PID))
                {
                    Sendcomm.OneItemRead(OCK.ConnectNo, item.nCom, item.hundredsDigit, item.DataNo, item.Ch24Flg);
                }
                SubDispUpdateReq = true;
            }
            _atRunning[ch] = bAT;
        }

        /// <summary>
        /// イベント入力による制御許可／禁止の変化で画面を更新する
        /// </summary>
        public void ControlAllowed_ProhibitedStatusChagedInEventInputMode_Check(int ch)
        {
            // Any change of bit B3, in either direction, requests a screen update. Because the
            // stored state starts false, the first call with the bit on also triggers one.
            bool bAllowed = Mon1_StateFlag[ch].BitONCheck(BIT.B3);
            if (_controlAllowed[ch] != bAllowed) SubDispUpdateReq = true;
            _controlAllowed[ch] = bAllowed;
        }
        #endregion

        #region 画面・ファイル
        /// <summary>
        /// テンキー画面で設定する
        /// </summary>
        public void SettingProc(int nEqNo, int nRow, int nCol, Form owner)
        {
            // The item comes from the currently selected node and the clicked row. Items 148 and
            // 150 return before any dialog opens.
            ushort nCom = (ushort)GetComNoFromDatagridviewcell(SelectedNodeNo, nRow, nCol);
            // 32bit項目はグリッドに直接入力する（2ワード書込み）
            if (nCom == 148 || nCom == 150) return;
            ushort hd = (ushort)GetHundredDigitFromDatagridviewcell(nCom, nCol);
            using (formSettingDisp dlg = new formSettingDisp(this))
            {
                dlg.EqNo = nEqNo;
                dlg.CHNo = hd;
                dlg.nCom = nCom;
                dlg.hundredsDigit = hd;
                // The dialog receives the channel (0 for items without channels) and the current
                // value from DataRD.
                dlg.DispMode = _unitKmk[nCom] == U_TIME ? formSettingDisp.EDispMode.TIME : formSettingDisp.EDispMode.VALUE;
                dlg.CurrentValue = DataRD[Common.GetDicKey(nCom, hd)];
                // Only OK requests a grid refresh. The using block disposes the dialog in every
                // case.
                if (dlg.ShowDialog(owner) == DialogResult.OK) UpdateDatagridViewReq = true;
            }
        }

        /// <summary>
        /// 設定データファイル保存
        /// </summary>
        public void DatFileSaveProc(string szFileName)
        {
            // 表示中のデータ（読み出し元）を保存する
            Dictionary<string, short> src = DataRD;
            // The four named states pick their own dictionary. Any other state saves DataRD.
            switch (RDFStat)
            {
                case ERDFs._NoneFile: src = DataDefaut; break;
                case ERDFs._ReadFile: src = DataRead; break;
                case ERDFs._CopyData: src = DataCopy; break;
                case ERDFs._ScreenSettingValue: src = DataScreenSetting; break;
            }
            List<string> lines = new List<string> { "1.0.0.1" };
            foreach (string key in ItemKeys(GetItemList(EListType._OnlineRD)))
            {
                lines.Add(key + "," + src[key]);
            }
            File.WriteAllLines(szFileName, lines.ToArray());
        }

        /// <summary>
        /// 画面印刷
        /// </summary>
        public void Printset(Form owner)
        {
            // 画面に表示されている主画面をそのまま写す（閉じたメニューを描き直してから）
            Application.DoEvents();
            // Refresh repaints the form first, so the screen capture below does not contain
            // leftover menus.
            owner.Refresh();
            Bitmap bmp = new Bitmap(owner.Width, owner.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The bitmap copies whatever pixels are on screen at owner.Location, including any
                // window lying over the form. That position matches the form only when it is a
                // top-level window.
                g.CopyFromScreen(owner.Location, Point.Empty, owner.Size);
            }
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dlg = new PrintDialog())
            {
                doc.DocumentName = owner.Text;
                doc.PrintPage += (sender, e) =>
                {
                    Rectangle area = e.MarginBounds;
                    // The scale never exceeds 1, so the image is only ever shrunk. For example, a
                    // 1600-pixel-wide bitmap on an 800-pixel margin area prints at 0.5.
                    float scale = Math.Min(1f, Math.Min((float)area.Width / bmp.Width, (float)area.Height / bmp.Height));
                    e.Graphics.DrawImage(bmp, area.Left, area.Top, bmp.Width * scale, bmp.Height * scale);
                };
                dlg.Document = doc;
                try
                {
                    // Nothing prints if the dialog is cancelled. Exceptions from printing are
                    // shown in a message box instead of propagating.
                    if (dlg.ShowDialog(owner) == DialogResult.OK) doc.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.msg000);
                }
            }
            // The bitmap is disposed only after the print dialog and document are done with it.
            bmp.Dispose();
        }
        #endregion
    }
}
