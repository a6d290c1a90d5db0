/*
 * Enumerates communication result codes, read list kinds, heater, input, output and PID types, and
 * file and thread states, plus zero-based channel numbers and display-slot offsets.
 */
namespace NORDATRO
{
    /// <summary>
    /// 通信署理結果
    /// </summary>
    /// <remarks>
    /// 通信結果用
    /// </remarks>
    public enum Ecst
    {
        /// <summary>
        /// _NG is fixed at 99, while the codes after _OK count up from 0, so _NonCmd is 1 and
        /// _ErrorEnd is 9, and no code collides with _NG.
        /// </summary>
        _NG = 99,
        _OK = 0,
        _NonCmd,
        _NonItem,
        _OutRange,
        _ATStat,
        _KeyStat,
        _NonRespon,
        _chksum,
        _ReSendRequest,
        _ErrorEnd
    }

    /// <summary>
    ///  読出し種別
    /// </summary>
    public enum EListType
    {
        _AllRD = 0,
        _CH1RD,
        _CH2RD,
        _CH3RD,
        _CH4RD,
        _OnlineRD,
        _InputRD,
        _UpSclRD,
        _DnSclRD,
        _Alm1RD,
        _Alm2RD,
        _Alm3RD,
        _Alm4RD,
        _WRITEALL,
        /// <summary>
        /// No member has the value 14: _WRITEALL is 13 and _OneKmk is forced to 15, so each later
        /// member is one higher than its position; _PID is 16 and _ControlAllowProbihite is 28.
        /// </summary>
        _OneKmk = 15,
        _PID,
        _TaniCFRD,
        _SeigyoDousa,
        _IDTen,
        _SIF,
        _AutoManuChange,
        _SeigyoONOFF,
        _EventInType,
        _InputFunc,
        _OutFunc,
        _Expansion,
		_WRITEALL_QTC1_2CH,
        _ControlAllowProbihite,
    }

    /// <summary>
    /// ヘータタイプ
    /// </summary>
    public enum HEATERTYPE
    {
        _None = 0,
        _1Phase20A,
        _1Phase100A,
        _3Phase20A,
        _3Phase100A
    }

    /// <summary>
    /// ファイル区分
    /// </summary>
    public enum ERDFs
    {
        _NoneFile = 0,
        _ReadFile,
        _QTCFile,
        _CopyData,
        _ScreenSettingValue
    }

    /// <summary>
    /// スレッド状態
    /// </summary>
    public enum EThreadState
    {
        Processing = 0,
        End,
        Abort,
    }

    /// <summary>
    /// PID値を格納
    /// </summary>
    public enum EPID
    {
        _OnOff = 0,
        _P,
        _PI,
        _PD,
        _PID,
        _I
    }

    /// <summary>
    /// 入力タイプ
    /// </summary>
    public enum INPUTTYPE
    {
        _M = 0,
        _A,
        _V
    }

    /// <summary>
    /// 出力タイプ
    /// </summary>
    public enum OUTTYPE
    {
        _Relay = 0,
        _SSR,
        _OpenCollector,
        _Triac,
        _DC420mA,
        _DC020mA,
        _DC01V,
        _DC05V,
        _DC15V,
        _DC010V
    }

    /// <summary>
    /// 取得状態
    /// </summary>
    public enum ECState
    {
        END = 0,
        READ,
        SHOW,
    }

    #region 表示チャネル用
    /// <summary>
    /// 表示チャネル 0いち基準
    /// </summary>
    public static class CHANEL_INDEX
    {
        /// <summary>
        /// These are offsets within one channel's four slots; CHANNELNo.CH2 * 4 + CHANEL_INDEX.SV
        /// gives 1 * 4 + 2 = 6, which equals CHANEL_INDEX_CHNo.SV_CH2.
        /// </summary>
        public const int PV_Dif = 0;
        public const int PV_True = 1;
        public const int SV = 2;
        public const int MV = 3;
    }
    #endregion
    #region _CH用

    public static class CHANNELNo
    {
        /// <summary>
        /// The channel numbers are zero-based, so CH1 is 0 even though its name counts from 1.
        /// </summary>
        public const int CH1 = 0;
        public const int CH2 = 1;
        public const int CH3 = 2;
        public const int CH4 = 3;
    }
    #endregion

}
