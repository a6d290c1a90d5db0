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
        /// _Online is 0, so an unassigned OnlineStatus field reads as online, not offline.
        /// </summary>
        _Online = 0,
        _Offline,
        _OnlinetoOfflineDuring,
        _OfflineToOnlineDuring
    }
    #endregion

}
