/*
 * Stores one item's fixed attributes: its communication code, setting and unit bits, range limits
 * and default, all assigned once in the constructor.
 */
using System;

namespace NORDATRO
{
    /// <summary>
    /// Item共通情報クラス
    /// </summary>
    /// <remarks>
    /// Item共通情報クラスです。
    /// </remarks>
    public class ItemCommonInfo
    {
        public UInt16   nCom;       // 通信コード
        public int      SetBit;     // 設定ビット
        public int      UnitBit;    // 単位ビット
        public ushort MaxValue;   // 最大値
        public short  MinValue;   // 最小値
        public short  Def;        // デフォルト

        /// <summary>
        /// The arguments take min before max; MaxValue is a ushort (0 to 65535), while MinValue and
        /// Def are shorts (-32768 to 32767).
        /// </summary>
        public ItemCommonInfo(UInt16 sznCom,int szSetBit,int szUnitBit,
                        short fMin,UInt16 fMax,short sDef)
        {
            nCom = sznCom;
            SetBit = szSetBit;
            UnitBit = szUnitBit;
            MinValue = fMin;
            MaxValue = fMax;
            Def = sDef;
        }
    }
}
