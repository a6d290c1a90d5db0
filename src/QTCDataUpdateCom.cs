/*
 * Drives a serial link that talks in hex-text frames. RWComm builds a frame from hex fields and a
 * checksum from Mkchecksum, and SendComm turns that text into bytes, writes them and polls the
 * port until a reply starting with byte FF and a matching count byte arrives or the timeout runs
 * out. GetNData then picks data bytes out of that reply. Port settings sit in private fields and
 * reach mcomm through QTCDataUpdate_LoadComSet, UpdateComPropertyToSerialComPort or PortOpen;
 * LoadComSet leaves the port closed, so PortOpen has to succeed before RWComm, or the write throws
 * and RWComm returns an empty string. Receive progress is kept in the static BuffStat, which every
 * instance shares.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.VisualBasic; // Information.Err

namespace NORDATRO
{
    public class QTCDataUpdateCom
    {
        /// <summary>
        /// Holds the ESC, CR and LF control byte values as ints.
        /// </summary>
        public struct CONST
        {
            public const int ESC = 0x1B;     // ASCII 27 : ESC             
            public const int MdCR = 0x0D;   // 改行  CR 0x0D
            public const int MdLF = 0x0A;   // 改行  LF 0x0A
        }
        /// <summary>
        /// Bit 0 is set once the first chunk of a reply is stored in _rxbff, and bit 1 once the
        /// reply is complete; SendComm clears both before each send.
        /// </summary>
        private static int BuffStat;
        /// <summary>
        /// Reply collected so far, as uppercase hex text with two characters per received byte.
        /// </summary>
        private string _rxbff;
        /// <summary>
        /// Length in characters of _rxbff, kept in step with it as chunks arrive.
        /// </summary>
        private int _rxpo;

        /// <summary>
        /// The defaults below stay in the fields only; mcomm keeps its own settings until a method
        /// copies the fields onto it. _sendWait stays 0 until QTCDataUpdate_LoadComSet sets it.
        /// </summary>
        public QTCDataUpdateCom(TaskMgr task)
        {
            _task = task;

            _port = "COM1";          // 既定値
            _speed = "57600";
            _parity = System.IO.Ports.Parity.Even;
            _databit = "8";
            _stopbit = System.IO.Ports.StopBits.One;
            _inputBufSize = 4000;
            _outputBufSize = 4000;
            _retry = 1;
            _timeOut = 2000;
        }

        private string _port;
        private string _speed;
        private System.IO.Ports.Parity _parity;
        private string _databit;
        private System.IO.Ports.StopBits _stopbit;
        private int _inputBufSize;
        private int _outputBufSize;
        private int _retry; // 送信リトライ回数
        /// <summary>
        /// Milliseconds, used both as mcomm's write timeout and as the reply wait in SendComm.
        /// </summary>
        private int _timeOut;
        private int _sendWait;

        /// <summary>
        /// _strSend holds the last frame RWComm built; _strReci holds the last reply, which
        /// GetNData falls back to when given null.
        /// </summary>
        private string _strSend;
        private string _strReci;

        // インスタンス生成
        private TaskMgr _task = null;     // 追加 TELRELOR101M用
        System.Text.Encoding encSjis = System.Text.Encoding.GetEncoding("shift-jis"); // 通信時の日本語使用
        System.Text.Encoding enc437 = System.Text.Encoding.GetEncoding("437"); // CameraSetting応答時
        System.Text.Encoding encUni = System.Text.Encoding.GetEncoding("utf-16"); // 通信時の日本語使用

        /// <summary>
        /// Every open, close, read and write in the class goes through this one port object.
        /// </summary>
        public System.IO.Ports.SerialPort mcomm = new System.IO.Ports.SerialPort();  // コントロール mcomm 用

        // セッターゲッター
        public void QTCDataUpdate_LoadComSet(string Port, string Speed, System.IO.Ports.Parity Parity, string Databit, System.IO.Ports.StopBits Stopbit, Int16 Timeout, Int16 Sendwait)
        {
            // Stores the new settings, pushes them onto mcomm, closing it first if open, and
            // leaves the port closed. Speed and Databit must be numeric text, or Convert.ToInt32
            // throws and control goes to the catch.
            try
            {
                if (this._parity != Parity) this._parity = Parity;
                if (this._speed != Speed) this._speed = Speed;
                if (this._databit != Databit) this._databit = Databit;
                if (this._stopbit != Stopbit) this._stopbit = Stopbit;
                this._timeOut = Timeout;
                this._sendWait = Sendwait;

                this._port = Port;

                UpdateComPropertyToSerialComPort();
                PortClose();
            }
            catch (Exception ex)
            {
                var e = ex.Message;
                // Only when Information.Err() reports 8012 is the port opened and closed once; any
                // other failure is swallowed, leaving the fields already changed.
                if (Information.Err().Number == 8012) // 未だ開かれていない場合
                {
                    PortOpen();
                    PortClose();
                }
            }
        }
        public string Port
        {
            set { _port = value; }
            get { return _port; }
        }
        public string Speed
        {
            set { _speed = value; }
            get { return _speed; }
        }
        public string Databit
        {
            set { _databit = value; }
            get { return _databit; }
        }
        public System.IO.Ports.Parity Parity
        {
            set { _parity = value; }
            get { return _parity; }
        }

        public System.IO.Ports.StopBits StopBit
        {
            set { _stopbit = value; }
            get { return _stopbit; }
        }
        public int Retry
        {
            set { _retry = value; }
            get { return _retry; }
        }
        public int TimeOut
        {
            set { _timeOut = value; }
            get { return _timeOut; }
        }
        /// <summary>
        /// Read-only view of the last frame built by RWComm, as hex text including header and
        /// checksum.
        /// </summary>
        public string readOutputBuffer
        {
            get { return _strSend; }
        }


        // ****************************** メソッド *****************************
        // シリアルポート更新。モードを変えるときもコレを呼ぶ
        public void UpdateComPropertyToSerialComPort()
        {
            // Closing first is needed because SerialPort rejects a PortName change while open; the
            // method does not reopen the port.
            if (mcomm.IsOpen)
            {
                mcomm.Close();
                _task.ComUpdate_ComPortOpen = false; // 遠隔モード開始時のクローズ重複対応
            }
            mcomm.PortName = _port;
            mcomm.BaudRate = System.Convert.ToInt32(_speed);
            mcomm.Parity = _parity;
            mcomm.DataBits = System.Convert.ToInt32(_databit);
            mcomm.StopBits = _stopbit;
            mcomm.Handshake = System.IO.Ports.Handshake.None;
            mcomm.ReadBufferSize = _inputBufSize;
            mcomm.WriteBufferSize = _outputBufSize;
        }

        // シリアルポート　オープン ＊＊呼出し元にユーザメッセージあり　多重エラーメッセージに注意
        public bool PortOpen()
        {
            // Re-applies every setting from the fields before opening, so changes made through the
            // properties take effect here. Any exception, such as a busy or unknown port or
            // non-numeric Speed, yields false, and unlike UpdateComPropertyToSerialComPort the
            // task flag is not touched.
            try
            {
                if (mcomm.IsOpen)
                {
                    mcomm.Close();
                }
                mcomm.PortName = _port;
                mcomm.BaudRate = System.Convert.ToInt32(_speed);
                mcomm.Parity = _parity;
                mcomm.DataBits = System.Convert.ToInt32(_databit);
                mcomm.StopBits = _stopbit;
                mcomm.Handshake = System.IO.Ports.Handshake.None;
                mcomm.ReadBufferSize = _inputBufSize;
                mcomm.WriteBufferSize = _outputBufSize;
                mcomm.Open();
                return true;
            }
            catch (Exception ex)
            {
                var e = ex.Message;
                return false;

            }
        }

        // シリアルポート　クローズ
        public void PortClose()
        {
            // Closing an already closed port is skipped, so this can be called at any time.
            if (mcomm.IsOpen == false)
            {
            }
            else mcomm.Close();

        }


        // 2バイト数値文字列　応答　型
        public string GetNData(string StrRecv, int n = 0)
        {
            // A null argument means the last reply kept by RWComm is parsed.
            if(StrRecv == null)
            {
                StrRecv = _strReci;
            }

            // Anything shorter than six characters, or not starting with FF, gives an empty
            // string.
            if (StrRecv != null && StrRecv.Length >= 6)
            {
                // A reply starts with FF, the same mark SendComm waits for.
                if (StrRecv.Substring(0, 2) == "FF")
                {
                    string strCompact;
                    // Example with reply FF03001234: n = 0 returns 00, the third byte; n = 1 or 2
                    // returns 0012; n = 3 needs more than 11 characters, so the result is empty.
                    // Spaces are dropped first, so FF 03 00 12 34 gives the same results.
                    switch (n)
                    {
                        case 0:
                            {
                                strCompact = StrRecv.Replace(" ", "");
                                return strCompact.Substring(4, 2);
                            }
                        default:
                            {
                                strCompact = StrRecv.Replace(" ", "");
                                // For every nonzero n the same four characters from index 4 come
                                // back; n only sets how long the text must be.
                                if (strCompact.Length > n * 4 - 1)
                                    return strCompact.Substring(4, 4);
                                break;
                            }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Drops bytes already waiting in the receive buffer.
        /// </summary>
        public void RecvBufClear()
        {
            mcomm.DiscardInBuffer();
        }

        public void SendBufClear()
        {
            mcomm.DiscardOutBuffer();
        }

        // SSFチェックサム計算  
        public string Mkchecksum(string strSend)
        {
            string fsSum;
            int sum = 0;

            // Adds up the bytes written as hex pairs and returns the two's complement of the low
            // byte, so the bytes plus the checksum sum to zero modulo 256. Example: 0102 sums to
            // 3, and (~3 + 1) & 0xff is 0xFD, giving FD.
            try
            {
                for (int j = 0; j < strSend.Length; j++)
                {
                    // Only even positions start a byte. On odd-length text the last Substring runs
                    // past the end, and a non-hex pair fails in ToInt32; both reach the catch and
                    // return an empty string.
                    if (j % 2 == 0)
                    {
                        sum += System.Convert.ToInt32(strSend.Substring(j, 2), 16) & 0xff;
                    }

                }
                // ToString("X") gives a single digit for values below 16, such as F, which is why
                // "00" is put in front.
                fsSum = API.Right("00" + ((~sum + 1) & 0xff).ToString("X"), 2);
            }
            catch (Exception ex)
            {
                var e = ex.Message;
                return "";
            }
            return fsSum;
        }

        /// <summary>
        /// Sends one frame and returns the reply as uppercase hex text, or an empty string if no
        /// complete reply arrives within _timeOut or reading throws. Errors from Write, such as a
        /// closed port or write timeout, are not caught here.
        /// </summary>
        private string SendComm(string strSend) // SSF SEND通信型
        {
            // プロトコルを変更されるとハードウェアが動かなくなる！
            byte[] sendBytes;


            // 送信文字列テキスト-->送信バイト配列 変換ロジックここから
            // A trailing odd character is ignored. A non-hex pair throws here, outside the try,
            // and reaches the caller.
            int Count = strSend.Length / 2;
            sendBytes = new byte[Count];
            //
            for (int nn = 0; nn < Count; nn++)
            {
                sendBytes[nn] = byte.Parse(strSend.Substring(nn * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }
            // 送信配列ここまで

            int Rcv;
            int replyCount;
            string rxCompact = null;

            // 通信にかかわるフラグをクリア
            BuffStat = BuffStat & ~0x3; // 受信完了フラグ，受信ありフラグ
            _rxbff = ""; // 受信バッファ
            _rxpo = 0;   // 受信ポインタ

            // 送受信に先立ちに送受信バッファクリア
            mcomm.DiscardInBuffer();
            // Together with the line above, this drops bytes from an earlier exchange so they
            // cannot be taken as the start of this reply.
            mcomm.DiscardOutBuffer();

            // 送信
            mcomm.WriteTimeout = _timeOut;
            // GetUpperBound(0) + 1 equals the array length, so the whole frame is written.
            mcomm.Write(sendBytes, 0, sendBytes.GetUpperBound(0) + 1); // 送信バイト配列を送る

            // The wait is timed from the end of the write, so one exchange can take the write time
            // plus _timeOut.
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            // 計測開始
            stopWatch.Start();

            try
            { // ここから例外処理

                // 受信ループの開始
                while ((BuffStat & 0x2) == 0 && (stopWatch.ElapsedMilliseconds < _timeOut))
                {
                    if (mcomm.BytesToRead > 0)
                    {
                        // The short pause gives more of the reply time to arrive before the byte
                        // count is taken.
                        System.Threading.Thread.Sleep(5);

                        // 受信バイト数取得
                        Rcv = mcomm.BytesToRead;

                        //バイナリで読み込みのために
                        Byte[] recv = new Byte[Rcv];
                        mcomm.Read(recv, 0, Rcv);

                        //16進変換
                        string recvHex = "";
                        for (int j = 0; j < Rcv; j++)
                        {
                            recvHex = recvHex + recv[j].ToString("X2");
                        }

                        // Buffに蓄積
                        if ((BuffStat & 0x1) == 0) //初回受信時に次受信バッファの最初にセット
                        {
                            // The first non-empty chunk starts a fresh buffer and sets bit 0;
                            // later chunks are appended.
                            if (recvHex.Length > 0)
                            {
                                BuffStat = BuffStat | 0x1;
                                _rxbff = "";
                                _rxbff = recvHex;
                                _rxpo = recvHex.Length;
                            }
                        }
                        else
                        {
                            _rxbff = _rxbff + recvHex;
                            _rxpo += recvHex.Length;
                        }

                        // データ受信終了判定
                        if ((BuffStat & 0x1) == 0x1) // 受信バッファが初期化されたか
                        {
                            rxCompact = _rxbff.Replace(" ", "");
                            if (_rxbff.Length >= 4)
                            {
                                if (_rxbff.Substring(0, 2) == "FF")
                                {
                                    // The count byte is hex text, like the rest of the reply.
                                    replyCount = Convert.ToInt32(_rxbff.Substring(2, 2), 16);
                                    // Complete means the reply starts with FF and its second byte
                                    // equals the number of bytes after those two. Example:
                                    // FF03001234 is five bytes, 5 - 2 = 3 matches 03, so bit 1 is
                                    // set. A zero count, a first byte other than FF, or bytes
                                    // beyond the count never complete, and the wait runs to the
                                    // timeout.
                                    if (replyCount > 0 & replyCount == (_rxbff.Length / 2) - 2)
                                    {
                                        BuffStat = BuffStat | 0x2;
                                    }
                                }
                            }
                        }

                    } // if (mcomm.BytesToRead > 0)

                } // End of While受信ループ(_timeOut内)
            } // 例外処理ブロック終了
            catch (Exception ex)
            {
                var e = ex.Message;
                return "";
            }
            // 計測停止
            stopWatch.Stop();


            //  データ受信完了フラグoff
            if ((BuffStat & 0x3) != 0x3)
            {
                return "";
            }
            else
            {
                return _rxbff;
            }
        }

        // SSF RS232C指令個別補助メソッド
        public string RWComm(string strHeader, string ByteNo = "00", /* ByteNo: レコードNo.*/
                                               string strAddress = "",
                                               string strnData = "",
                                               string strOther = "",
                                               string strSum = "",
                                               int iRetry = 1)
        {
            string strFrame;
            string strResult = null;

            // Builds header + ByteNo + fields + checksum, the checksum covering all but the
            // header, then sends it, resending only when the reply is empty. Example with header
            // 00, ByteNo 00, strnData 01, strOther 02: the checksummed part 000102 sums to 3,
            // checksum FD, frame 00000102FD.
            try
            {
                // 想定内 (00/0F/F0)
                strFrame = strHeader;
                // Only headers 00, 0F and F0 are accepted; any other returns an empty string
                // without sending. The three differ only in which optional fields follow ByteNo.
                switch (strHeader)
                {

                    // '「1Byte No00,2Byte データ,3Byte 追加データ」の場合. 
                    case "00":
                        {
                            strFrame = ByteNo + strnData + strOther;
                            strFrame = strFrame + Mkchecksum(strFrame);
                            strFrame = strHeader + strFrame; // 先頭1Byte追加
                            break;
                        }
                    // '「1Byte No0F,2Byte・3Byte アドレス，4Byte データ」型
                    case "0F":
                        {
                            strFrame = ByteNo + strAddress + strnData;
                            strFrame = strFrame + Mkchecksum(strFrame);
                            strFrame = strHeader + strFrame; // 先頭1Byte追加
                            break;
                        }
                    // '「1Byte No.00,2Byte データ」型
                    case "F0":
                        {
                            strFrame = ByteNo + strnData + strSum;
                            strFrame = strFrame + Mkchecksum(strFrame);
                            strFrame = strHeader + strFrame; // 先頭1Byte追加
                            break;
                        }

                    default:
                        return "";
                }

                _strSend = strFrame;

                // パケットトーク型通信　開始
                while (iRetry >= 0)
                {
                    _strReci = SendComm(_strSend);
                    if (_strReci == "" || _strReci == null)
                    {
                        iRetry -= 1; // 非受信時リトライ
                    }
                    else // _strReci <> ""
                    {
                        // SendComm returns only complete replies, which are at least six
                        // characters, so for a non-empty reply this test and the substring below
                        // always succeed.
                        if (_strReci.Length >= 4)
                        {

                            // [受信データ]のチェック
                            strResult = _strReci.Substring(4, 2);
                            // Every case, the default included, ends the loop, so the third reply
                            // byte does not change the outcome here.
                            switch (strResult)
                            {
                                case "00":
                                    { // WriteComm, ReadComm, BaseDataComm
                                        iRetry = -1; // 正常受信
                                                     // ここでは、 チェックサムチェック その他は無し
                                        break;
                                    }
                                case "0F":
                                    {
                                        iRetry = -1;
                                        break;
                                    }
                                case "F0":
                                    {
                                        iRetry = -1;
                                        break;
                                    }
                                case "FF":
                                    {
                                        iRetry = -1;
                                        break;
                                    }
                                default:
                                    {
                                        iRetry = -1;
                                        break;
                                    }
                            }

                        }
                    }
                }

                // The accepted reply, or an empty string once all attempts have failed.
                return _strReci;
            }
            catch (Exception ex)
            {
                // Exceptions from SendComm's byte conversion or write, such as a closed port, end
                // here as an empty string.
                var e = ex.Message;
                return "";
            }


        }
    }


}
