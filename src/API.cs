/*
 * Holds static helpers for a Windows Forms program: Win32 imports to read and write INI profile
 * values and to peek and dispatch queued window messages, a recursive walk of a control tree, and
 * conversions between bytes, hex text, binary text and integers. The INI string reader wraps the
 * imported profile call with a fixed buffer and trims the result. The hex formatters pad by
 * putting zeros in front and then cut the text with Right. RollRight shifts a number by turning it
 * into binary text with DecToBin, cutting that text with Left and reading it back with BinToDec.
 * The three-argument Mid, Left and Right take 1-based positions and return an empty string instead
 * of throwing for null or negative input.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;


namespace NORDATRO
{
    public static class API
    {
        [DllImport("advapi32.dll")]
        private static extern int OpenProcessToken(int nProcessHandle, int nDisiredAccess, int nTokenHandle);
        [DllImport("kernel32.dll")]
        private static extern int GetCurrentProcess();
        [DllImport("kernel32.dll")]
        private static extern int GetLastError();
        /// <summary>
        /// No CharSet is given, so strings are marshalled as ANSI and the call binds to the ANSI
        /// export; lpReturnString receives at most nSize characters including the terminating null,
        /// and the return value is the count copied, not counting that null.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        public static extern uint GetPrivateProfileString(
           string lpAppName,        // セクション名
           string lpKeyName,        // キー名
           string lpDefault,        // 既定の文字列
           StringBuilder lpReturnString,	// 取得した文字列
           uint nSize,              // 取得するバッファのサイズ
           string lpFileName        // 設定ファイル名
           );
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern uint GetPrivateProfileStringByByteArray(
           string lpAppName,        // セクション名
           string lpKeyName,        // キー名
           string lpDefault,        // 既定の文字列
           byte[] lpReturnString,	// 取得した文字列
           uint nSize,              // 取得するバッファのサイズ
           string lpFileName        // 設定ファイル名
           );
        /// <summary>
        /// Returns nDefault when the section or key is absent from the file.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        public static extern int GetPrivateProfileInt(
           string lpAppName,        // セクション名
           string lpKeyName,        // キー名
           int nDefault,              // 既定の値
           string lpFileName        // 設定ファイル名
           );
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        public static extern uint WritePrivateProfileString(
           string lpAppName,        // セクション名
           string lpKeyName,        // キー名
           string lpString,        // 追加する文字列
           string lpFileName        // 設定ファイル名
           );
        [DllImport("User32.dll", SetLastError = true)] 
        private static extern bool ExitWindowsEx(int flag, int reserved);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);
        /// <summary>
        /// Mirrors the Win32 MSG record field for field, relying on the sequential layout a C#
        /// struct gets by default; PeekMessageEx fills it by reference.
        /// </summary>
        public struct MSG
        {
            public int HWnd;
            public int Msg;
            public int WParam;
            public int LParam;
            public int Time;
            public POINTAPI Pt;
        }
        public struct POINTAPI
        {
            public int x;
            public int y;
        }
        public enum PeekMsgOption
        {
            /// <summary>
            /// PM_NOREMOVE leaves the message in the queue so a later peek sees it again; PM_REMOVE
            /// takes it out of the queue.
            /// </summary>
            PM_NOREMOVE = 0x00000000,
            PM_REMOVE = 0x00000001
        }
        /// <summary>
        /// Win32 message numbers, usable as the min and max filter arguments of PeekMessageEx to
        /// peek at only paint or only timer messages.
        /// </summary>
        public static int WM_PAINT   = 0xF;
        public static int WM_TIMER   = 0x113;

        /// <summary>実行しているプロセスIDを取得する</summary>
        /// <returns>実行しているプロセスID</returns>
        public static int GetCurrentPID()
        {
            return Process.GetCurrentProcess().Id;
        }

        /// <summary>シャットダウンは行わず常にfalseを返す</summary>
        /// <returns>false</returns>
        public static bool SystemShutdown()
        {
            return false;
        }

        /// <summary>iniファイルの指定したセクション、パラメータを取得する</summary>
        /// <param name="szApp">セクション名</param>
        /// <param name="szKey">パラメータ名</param>
        /// <param name="szDefault">デフォルト設定値</param>
        /// <param name="szFile">iniファイルパス</param>
        public static string GetPrivateProfileStringEx(string szApp, string szKey, string szDefault, string szFile)
        {
            // The buffer holds 256 characters, so the API copies at most 255 plus a terminating
            // null and a longer stored value comes back cut off.
            StringBuilder InfoData = new StringBuilder(256);
            // 値が見つからない場合はデフォルト設定値を取得する
            GetPrivateProfileString(szApp, szKey, szDefault, InfoData, 256, szFile);

            // Leading and trailing whitespace is removed from whichever string came back, so a
            // default of " abc " is returned as "abc".
            return InfoData.ToString().Trim();
        }

        /// <summary>
        /// Collects every descendant of top in depth-first pre-order, each control followed by all
        /// of its own children before its next sibling; top itself is left out. For a form holding
        /// a Panel that holds a Button, followed by a Label, the result is Panel, Button, Label.
        /// </summary>
        public static Control[] GetAllControls(Control top)
        {
            ArrayList allControls = new ArrayList();
            foreach (Control c in top.Controls)
            {
                allControls.Add(c);
                allControls.AddRange(GetAllControls(c));
            }
            // Passing the element type makes ToArray build a real Control[] instead of object[],
            // so the cast succeeds; a control with no children gives an empty array.
            return (Control[])allControls.ToArray(typeof(Control));
        }


        //==========================================================================================
        //
        //  メッセージング
        //
        //  <referinfo>
        //   USER32.DLL
        //==========================================================================================
#region API_MESSAGING
        public static bool PeekMessageEx(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg)
        {
            // Returns true when a message for hwnd within the filter range was found, and lpMsg
            // then holds that message.
            return PeekMessage(ref lpMsg, hwnd, wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
        }
        public static int DispatchMessageEx(ref MSG lpMsg)
        {
            return DispatchMessage(ref lpMsg);
        }
#endregion
        //==========================================================================================
        //
        //  コンバート
        //
        //==========================================================================================

#region API_変換

        /// <summary>１バイトのバイナリーデータを文字列データに変換する</summary>
        /// <returns>文字との変換</returns>
        public static string ConvByteToString(byte bytData)
        {
            // Wraps the byte in a one-element array so the array overload does the decoding and
            // the NUL replacement.
            byte[] bytDatas = new byte[1];
            bytDatas[0] = bytData;

            return ConvByteToString(bytDatas);
        }
        /// <summary>任意のバイナリーデータを文字列データに変換する</summary>
        /// <returns>文字との変換</returns>
        public static string ConvByteToString(byte[] bytDatas)
        {
            string szValue;

            // ASCII decoding gives one character per byte; bytes 0x80 and above cannot be
            // represented and come out as '?' under the default decoder fallback.
            szValue = Encoding.GetEncoding("ASCII").GetString(bytDatas);
            // Each NUL becomes the digit character '0', so {0x41, 0x00, 0x42} gives "A0B".
            szValue = szValue.Replace("\0", "0");

            return szValue;
        }

        /// <summary>１６進HEX文字列を整数に変換する</summary>
        /// <param name="szHexValue">１６進HEX文字列</param>
        /// <returns>整数値</returns>
        public static int ConvHexToInt(string szHexValue)
        {
            try
            {
                // Accepts an optional 0x prefix and digits in either case; eight-digit values from
                // 80000000 upward wrap to negative, so "FFFFFFFF" gives -1.
                return Convert.ToInt32(szHexValue, 16);
            }
            catch
            {
                // Text that is not valid hex, or that needs more than 32 bits, gives 0, the same
                // result as a real "0".
                return 0;
            }
        }

        /// <summary>short型整数を１６進を表す文字列に変換する</summary>
        /// <param name="nValue">short型整数</param>
        /// <returns>１６進HEX文字列</returns>
        public static string ConvShortToHex(short nValue)
        {
            // No padding and lower-case digits, so 10 gives "a"; a negative value gives its 16-bit
            // two's complement, so -1 gives "ffff".
            return Convert.ToString(nValue, 16);
        }

        public static string ToHex(uint nValue, int mojiLen=4)
        {
            // Eight zeros go in front, Right keeps the last mojiLen characters and the result is
            // upper-cased. For 0x1A with the default 4, "000000001a" becomes "001A". Digits beyond
            // mojiLen are dropped from the left, so 0x12345 gives "2345"; a mojiLen of 0 or less
            // gives an empty string.
            return Right("00000000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
        }

        public static string ShortToHex(short nValue, int mojiLen = 4)
        {
            // Only four zeros go in front, so a wider mojiLen does not reach full width: 0x1A with
            // 8 gives "00001A". A negative value keeps its last four digits, so -1 gives "FFFF".
            return Right("0000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
        }
#endregion

        //==========================================================================================
        //
        //  文字列関連
        //
        //==========================================================================================

#region API_文字列関連

        /// <summary>
        /// 文字列の指定位置から指定した文字数を取り出す。
        /// </summary>
        /// <param name="szValue">任意の文字列</param>
        /// <param name="nStart">指定開始位置</param>
        /// <param name="nLength">取り出す文字数</param>
        /// <returns>開始地点から取り出した文字列</returns> 
        public static string Mid(string szValue, int nStart, int nLength)
        {
            // 開始位置が０以下の場合はエラー
            if (nStart <= 0) return String.Empty;
            // 取り出す文字数が０未満の場合はエラー
            if (nLength < 0) return String.Empty;
            // 開始位置が文字列の最後の文字より大きい場合
            if (szValue == null || szValue.Length < nStart) return String.Empty;
            // 最大文字数が見付けた文字列より大きい場合
            if (szValue.Length < nStart + nLength)
                return szValue.Substring(nStart - 1);

            // 文字列
            return szValue.Substring(nStart - 1, nLength);

        }

        /// <summary>
        /// 文字列の指定位置から最後までを取り出す。
        /// </summary>
        /// <param name="szValue">任意の文字列</param>
        /// <param name="nStart">指定開始位置</param>
        /// <returns>開始地点から取り出した文字列</returns>
        public static string Mid(string szValue, int nStart)
        {
            // 任意の文字列から指定した位置から抽出した文字列を取得する
            return Mid(szValue, nStart, szValue.Length);
        }

        /// <summary>
        /// 文字列を左から指定した数だけ取得する
        /// </summary>
        /// <param name="szValue">任意の文字列</param>
        /// <param name="nLength">取得する文字数</param>
        /// <returns>左から取り出した文字列</returns>
        public static string Left(string szValue, int nLength)
        {
            // 文字列がない場合はエラー
            if (szValue == null) return String.Empty;

            // 取り出す文字数が０未満の場合はエラー
            if (nLength < 0) return String.Empty;

            // 取り出す文字数が文字列の長さ以上の場合
            if (szValue.Length <= nLength) return szValue;

            // 文字列
            return szValue.Substring(0, nLength);

        }

        /// <summary>
        /// 文字列を右から指定した数だけ取得する
        /// </summary>
        /// <param name="szValue">任意の文字列</param>
        /// <param name="nLength">取得する文字数</param>
        /// <returns>右から取り出した文字列</returns>
        public static string Right(string szValue, int nLength)
        {
            // 文字列がない場合はエラー
            if (szValue == null) return String.Empty;

            // 取り出す文字数が０未満の場合はエラー
            if (nLength < 0) return String.Empty;

            // 取り出す文字数が文字列の長さ以上の場合
            if (szValue.Length <= nLength) return szValue;

            // 文字列
            return szValue.Substring(szValue.Length - nLength, nLength);

        }


        #endregion

        //=======================================================
        //
        // 演算処理
        //
        //=======================================================
        #region 演算処理
        public static string DecToBin(long szValue)
        {
            // The binary digits are built as a string, lowest bit last, so 6 becomes "110". Zero
            // and negative input give "0".
            string result = "";
            // value decides how many passes run and szValue supplies each digit; both are halved
            // on every pass, so they stay equal and each pass adds one bit.
            long value = szValue;

            while (value > 0)
            {
                result = (szValue % 2).ToString() + result;
                szValue = szValue / 2;

                value = value / 2;
            }

            return result == "" ? "0" : result;
        }

        /// <summary>
        /// Reads a string of '0' and '1' characters as an unsigned binary number, the inverse of
        /// DecToBin for positive values.
        /// </summary>
        public static long BinToDec(string szValue)
        {
            long result = 0;
            int nPos = 10;
            int nDigit;
            long nWeight = 1;
            int cnt = 1;

            // The digits are taken from the right end of the string, one at a time, so a string
            // of any length is read.
            nPos = szValue.Length;
            // An empty string skips the loop and gives 0; a null string throws when its Length is
            // read just above.
            while (nPos > 0)
            {
                // Each character's code minus '0' is used as the digit without a range check, so a
                // '2' adds twice its place weight.
                nDigit = szValue[nPos - 1] - '0';
                // The weight stays 1 for the rightmost digit and doubles for each digit further
                // left. For "110" that gives 0×1, then 1×2, then 1×4, for a total of 6.
                if (cnt != 1) nWeight = nWeight * 2;
                result = result + (nDigit * nWeight);
                cnt = cnt + 1;
                nPos = nPos - 1;
            }

            return result;
        }

        /// <summary>
        /// Shifts a value right by n bits by dropping the last n binary digits of its text form,
        /// which gives the same result as Value &gt;&gt; n for non-negative Value. For 13 ("1101")
        /// and n = 2, Left keeps "11", which reads back as 3. Any negative Value becomes "0" in
        /// DecToBin, so the result is 0.
        /// </summary>
        public static long RollRight(long Value, byte n)
        {
            string szBin;
            long wrkKekka;

            //2進数に変換
            szBin = DecToBin(Value);

            //Rollを行う
            if (n < szBin.Length)
            {
                //Rollする必要あり
                szBin = Left(szBin, szBin.Length - n);
                // The condition above leaves at least one digit for Left to keep; when n reaches
                // the digit count, every bit is shifted out and the else branch gives 0 directly.
                wrkKekka = BinToDec(szBin);
            }
            else
            {
                //Rollする必要なし
                wrkKekka = 0;
            }

            return wrkKekka;     // 結果
        }
        #endregion

        public static void CallLog(String szClassName, String szMethod)
        {

            return;
        }
    }
}
