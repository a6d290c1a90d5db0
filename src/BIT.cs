/*
 * Defines one named mask per bit of a 16-bit word, B0 through B15, where each constant is 1
 * shifted left by its bit number.
 */
namespace NORDATRO
{
    /// <summary>
    /// Ｂｉｔクラス
    /// </summary>
    /// <remarks>
    /// Ｂｉｔクラスです。
    /// </remarks>
    public class BIT
    {
        public const ushort B0 = 0x0001;
        public const ushort B1 = 0x0002;
        public const ushort B2 = 0x0004;
        public const ushort B3 = 0x0008;
        public const ushort B4 = 0x0010;
        public const ushort B5 = 0x0020;
        public const ushort B6 = 0x0040;
        public const ushort B7 = 0x0080;
        public const ushort B8 = 0x0100;
        public const ushort B9 = 0x0200;
        public const ushort B10 = 0x0400;
        public const ushort B11 = 0x0800;
        public const ushort B12 = 0x1000;
        public const ushort B13 = 0x2000;
        public const ushort B14 = 0x4000;
        /// <summary>
        /// Combine masks with | and test them with &amp;: (value &amp; (B0 | B15)) != 0 is true
        /// when bit 0 or bit 15 is set.
        /// </summary>
        public const ushort B15 = 0x8000;
    }
}
