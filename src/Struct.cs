/*
 * Declares value-type records for read and write communication requests, for a numeric range with
 * a digit count, and for a control's position, size, font and text.
 */
using System;

namespace NORDATRO
{
    /// <summary>
    /// 通信時必要情報構造体
    /// </summary>
    /// <remarks>
    /// 通信時必要情報用です
    /// </remarks>
    public struct ComRWInf
    {
        public UInt16 nCom;
        public ushort hundredsDigit;
        public short DataNo;
        public short TimeOut;
        public bool Ch24Flg;

    }

    /// <summary>
    /// 書込構造体
    /// </summary>
    /// <remarks>
    /// 書込用です
    /// </remarks>
    public struct ComWriteInf
    {
        /// <summary>
        /// Repeats the first four fields of ComRWInf but carries the data to write as a string; in
        /// a default instance szData is null.
        /// </summary>
        public UInt16 nCom;
        public ushort hundredsDigit;
        public short DataNo;
        public short TimeOut;
        public string szData;
    }

    /// <summary>
    /// RANGE構造体
    /// </summary>
    /// <remarks>
    /// RANGE構造体です
    /// </remarks>
    public struct RANGE
    {
        public float Lower;
        public float Upper;
        public short Digit;
    }
    /// <summary>
    /// SWCコントロール位置用構造体
    /// </summary>
    public struct ControlPositionType
    {
        public float Left;
        public float Top;
        public float Width;
        public float Height;
        public float FontSize;
        public string FontName;
        public Int64 Fontcolor;
        public System.Drawing.FontStyle FontStyle;
        public string TextAlign;
        public string Text;
        public string Shape;
        public float order;
        public string Name;
        /// <summary>
        /// Copying this struct copies only the Font reference, so every copy shares the same Font
        /// object.
        /// </summary>
        public System.Drawing.Font Font;
    }
}
