/*
 * Holds one block of hex file data: its text, its write start address and its size, each behind a
 * plain get and set property.
 */
namespace NORDATRO
{
    /// <summary>
    /// Hexファイル取得用データクラス
    /// </summary>
    /// <remarks>
    /// Hexファイル取得用データクラスです。
    /// </remarks>
    public class HexLoadData
    {
        public int Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }                        //書き込み開始アドレス

        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }                   // data内容

        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }              // サイズ

        private int _Offset;
        private string _Data;
        private int _Size;

        /// <summary>
        /// Data starts as an empty string rather than null; Size is not set here and keeps the int
        /// default of 0.
        /// </summary>
        public HexLoadData()
        {
            _Offset = 0;
            _Data = "";
        }


    }
}
