/*
 * Holds fixed integer indices: the flat positions of per-channel data for four channels, and a
 * numbered identifier for each node.
 */
namespace NORDATRO
{
    /// <summary>
    /// ノード ChNo順定義
    /// </summary>
    public static class CHANEL_INDEX_CHNo
    {
        //PVdif　PVtrue　SV　MV
        public const int PV_Dif_CH1 = 0;
        public const int PV_True_CH1 = 1;
        public const int SV_CH1 = 2;
        public const int MV_CH1 = 3;
        public const int PV_Dif_CH2 = 4;
        public const int PV_True_CH2 = 5;
        public const int SV_CH2 = 6;
        public const int MV_CH2 = 7;
        public const int PV_Dif_CH3 = 8;
        public const int PV_True_CH3 = 9;
        public const int SV_CH3 = 10;
        public const int MV_CH3 = 11;
        public const int PV_Dif_CH4 = 12;
        public const int PV_True_CH4 = 13;
        public const int SV_CH4 = 14;
        public const int MV_CH4 = 15;
    }

    /// <summary>
    /// ノード番号定義
    /// </summary>
    public static class NodeName
    {
        /// <summary>
        /// The twelve node numbers cover 0 through 11 once each, but they are not declared in
        /// numeric order.
        /// </summary>
        public const short _Monitor = 0;
        public const short _Unten = 6;
        public const short _Control = 7;
        public const short _Alarm = 8;
        public const short _Input = 1;
        public const short _Output = 9;
        public const short _BasicSet = 2;
        public const short _Kakuchou = 10;
        public const short _Option = 3;
        public const short _DetailSet = 11;
        public const short _ErrorHistory = 4;
        public const short _ProductAbout = 5;
    }
}
