using System;
using System.Collections.Generic;
using System.Globalization;

namespace NORDATRO
{
    /// <summary>
    /// Hexファイル解析クラス
    /// </summary>
    /// <remarks>
    /// Reads an Intel-HEX file one line at a time. Each data record (type 00) becomes one
    /// HexLoadData with its absolute address, its data as upper-case hex text and its byte count,
    /// in the order of the file. A line that is not a valid record adds an entry to ParseErrorInfo.
    /// </remarks>
    public class HexFileParser
    {
        #region 定数
        private const int REC_DATA = 0x00;          // データレコード
        private const int REC_EXT_SEGMENT = 0x02;   // 拡張セグメントアドレスレコード
        private const int REC_EXT_LINEAR = 0x04;    // 拡張リニアアドレスレコード
        #endregion

        #region プロパティ
        /// <summary>
        /// 取得したデータレコード（ファイルの順）
        /// </summary>
        public List<HexLoadData> HexData
        {
            get { return _hexData; }
        }

        /// <summary>
        /// 解析エラー情報（1行につき1件）
        /// </summary>
        public List<string> ParseErrorInfo
        {
            get { return _parseErrorInfo; }
        }
        #endregion

        #region メンバー変数
        private List<HexLoadData> _hexData = new List<HexLoadData>();
        private List<string> _parseErrorInfo = new List<string>();
        // 02/04レコードで決まるベースアドレス
        private int _baseAddress = 0;
        #endregion

        /// <summary>
        /// 解析情報をクリアする
        /// </summary>
        public void clearParseInfo()
        {
            _hexData.Clear();
            _parseErrorInfo.Clear();
            _baseAddress = 0;
        }

        /// <summary>
        /// 1行解析する
        /// </summary>
        /// <param name="index">行番号（エラー情報の表示用）</param>
        /// <param name="line">Hexファイルの1行 ":LLAAAATT...CC"</param>
        public void parseLine(int index, string line)
        {
            line = line.Trim();
            if (line.Length == 0) return;   // 空行はレコードではない

            #region 書式チェック
            if (line[0] != ':')
            {
                _parseErrorInfo.Add(string.Format("{0}: start character", index));
                return;
            }

            // ':' の後は偶数桁の16進数で、LL AAAA TT CC の5バイト以上
            string body = line.Substring(1);
            if (body.Length % 2 != 0 || body.Length < 10)
            {
                _parseErrorInfo.Add(string.Format("{0}: length", index));
                return;
            }

            byte[] bytes = new byte[body.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(body.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    _parseErrorInfo.Add(string.Format("{0}: hex", index));
                    return;
                }
            }

            int size = bytes[0];
            if (bytes.Length != size + 5)
            {
                _parseErrorInfo.Add(string.Format("{0}: length", index));
                return;
            }

            // 全バイトの合計の下位8ビットが0になること（CCは2の補数）
            int sum = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                sum += bytes[i];
            }
            if ((sum & 0xFF) != 0)
            {
                _parseErrorInfo.Add(string.Format("{0}: checksum", index));
                return;
            }
            #endregion

            int address = (bytes[1] << 8) | bytes[2];
            int type = bytes[3];

            // 拡張アドレスレコードのデータは2バイト
            if ((type == REC_EXT_SEGMENT || type == REC_EXT_LINEAR) && size != 2)
            {
                _parseErrorInfo.Add(string.Format("{0}: length", index));
                return;
            }

            #region レコード種別
            switch (type)
            {
                case REC_DATA:
                    HexLoadData data = new HexLoadData();
                    data.Offset = _baseAddress + address;
                    data.Data = body.Substring(8, size * 2).ToUpper();
                    data.Size = size;
                    _hexData.Add(data);
                    break;
                case REC_EXT_SEGMENT:
                    // ベース = セグメント × 16
                    _baseAddress = ((bytes[4] << 8) | bytes[5]) << 4;
                    break;
                case REC_EXT_LINEAR:
                    // ベース = 上位16ビット
                    _baseAddress = ((bytes[4] << 8) | bytes[5]) << 16;
                    break;
                default:
                    // 01(終了)、03、05(開始アドレス) はデータを持たない
                    break;
            }
            #endregion
        }
    }
}
