/*
 * Declares the online status states, the communication protocol codes, and small enums for option,
 * connection target and state-flag values used across the program.
 */
namespace NORDATRO
{
    internal class Define
    {
    }

    #region 列挙型
    /// <summary>
    /// オンライン状態
    /// </summary>
    /// <remarks>
    /// オンライン状態を示す列挙型です。
    /// </remarks>
    public enum OnlineStatus
    {
        /// <summary>
        /// Only _Online is given a value; the others follow as 1 through 4, so _ParaEdit is 4.
        /// </summary>
        _Online = 0,
        _Offline,
        _OnlinetoOfflineDuring,
        _OfflineToOnlineDuring,
        _ParaEdit
    }

    /// <summary>
    /// 通信プロトコル（OCK.Com.Protocol）
    /// </summary>
    public static class CProtocol
    {
        public const int CP_SHINKO = 1;
        public const int CP_MODBUS_ASCII = 2;
        public const int CP_MODBUS_RTU = 3;
    }

    /// <summary>
    /// 通信オプション・イベントオプション（形式変更）
    /// </summary>
    public enum CommunnicationF { NO = 0, YES }
    public enum OutputEventenF { NoOPT = 0, InputEvent, OutputEvent }

    /// <summary>
    /// 他機種ユニット用の項目番号・状態（本機にはない項目：どの項目番号とも一致しない値）
    /// </summary>
    public enum E_CONN { ID = 1000, RIp, RxMod, VTURef, TXTyp, VTUMod, TXMod, AutoSteCmd }
    public enum EConnectTarget { ReceiverMaster = 1, ReceiverStandby }
    public enum EMultiOffOn { _Enable = 1, _Wave }
    public enum E_TX { OUTPUT_ADJUSTMENT_WITH_CONTROL = 1 }
    public enum E_BLE { OffLine = 0, OnLine }
    public enum EMonitorNodeType { _VTU = 99 }
    public enum EFrameCount { _4 = 4 }
    /// <summary>
    /// _Online equals BIT.B0, so it can be tested against a status word with &amp; in the same way
    /// as the BIT masks.
    /// </summary>
    public enum EStateFlag { _Online = 0x0001 }
    #endregion

}
