// Stand-in for the outside serial library ShinkoComm_V205 (class STDComm), which is not available here.
// Written from its callers in src/ (ComCheck.SendDT, TaskMgr.LoadComSet, ThreadRead, ThreadWrite,
// ThreadRegularReading, DataUpdateForm): only the members they use. It speaks Modbus RTU, the protocol
// the code forces (ComXMLtoDevice sets protocol 3, ComDevicetoXML saves "Modbus RTU").
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace ShinkoComm_V205
{
    /// <summary>
    /// Modbus RTU master over a serial port. Requests and replies are exchanged with the callers as
    /// upper-case hex text, two characters per byte.
    /// </summary>
    public class STDComm
    {
        #region フィールド
        private SerialPort mcomm = new SerialPort();   // シリアルポート
        private string _strReci = "";                   // 最終受信フレーム(hex)
        #endregion

        #region コンストラクタ
        public STDComm()
        {
            // Defaults are those of the program's System.xml: COM1, 57600 baud, 8 data bits,
            // even parity, one stop bit. TaskMgr.LoadComSet replaces them.
            Port = "COM1";
            BaudRate = 57600;
            Parity = Parity.Even;
            DataBits = 8;
            StopBits = StopBits.One;
            TimeOut = 1200;
        }
        #endregion

        #region プロパティ
        /// <summary>ポート名</summary>
        public string Port { get; set; }
        /// <summary>通信速度</summary>
        public int BaudRate { get; set; }
        /// <summary>パリティ</summary>
        public Parity Parity { get; set; }
        /// <summary>データビット</summary>
        public int DataBits { get; set; }
        /// <summary>ストップビット</summary>
        public StopBits StopBits { get; set; }
        /// <summary>応答待ち時間(ms)</summary>
        public int TimeOut { get; set; }
        /// <summary>
        /// Receive-event flag. ComCheck sets it to false before each exchange; replies are always
        /// read by polling here, so it only keeps the value.
        /// </summary>
        public bool EventsCheck { get; set; }
        #endregion

        #region ポート操作
        /// <summary>
        /// シリアルポート オープン. Applies the settings and opens the port.
        /// </summary>
        /// <returns>true when the port is open; false when it cannot be opened</returns>
        public bool PortOpen()
        {
            try
            {
                if (mcomm.IsOpen)
                {
                    mcomm.Close();
                }
                mcomm.PortName = Port;
                mcomm.BaudRate = BaudRate;
                mcomm.Parity = Parity;
                mcomm.DataBits = DataBits;
                mcomm.StopBits = StopBits;
                mcomm.Handshake = Handshake.None;
                mcomm.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// シリアルポート クローズ. Closing a port that is not open does nothing.
        /// </summary>
        public void PortClose()
        {
            if (mcomm.IsOpen)
            {
                mcomm.Close();
            }
        }

        /// <summary>受信バッファクリア</summary>
        public void RecvBufClear()
        {
            if (mcomm.IsOpen) mcomm.DiscardInBuffer();
        }

        /// <summary>送信バッファクリア</summary>
        public void SendBufClear()
        {
            if (mcomm.IsOpen) mcomm.DiscardOutBuffer();
        }
        #endregion

        #region 送受信
        /// <summary>
        /// 送受信. Builds a Modbus RTU request, sends it and waits up to TimeOut ms for the whole reply.
        /// Silence or a bad CRC is retried sRetry times.
        /// </summary>
        /// <param name="szAddr">機器アドレス(hex)</param>
        /// <param name="szSub">サブコマンド (Modbus RTU has none; not used)</param>
        /// <param name="szCmd">ファンクション "03" 読出し / "06" 1ワード書込み / "10" 複数ワード書込み</param>
        /// <param name="szItem">レジスタ(4桁hex)</param>
        /// <param name="szData">書込みデータ(4桁hexワードの連結)</param>
        /// <param name="sRetry">リトライ回数</param>
        /// <param name="szDtnum">ワード数(4桁hex)</param>
        /// <param name="szBnum">バイト数(2桁hex, "10" のみ)</param>
        /// <returns>the last reply frame as hex text with its CRC, or "" when nothing came back</returns>
        public string RWcomm(string szAddr, string szSub, string szCmd, string szItem, string szData, short sRetry, string szDtnum, string szBnum)
        {
            // 送信フレーム作成: addr fc item(2) ...
            StringBuilder sb = new StringBuilder();
            byte fc = Convert.ToByte(szCmd, 16);
            sb.Append(Convert.ToByte(szAddr, 16).ToString("X2"));
            sb.Append(fc.ToString("X2"));
            sb.Append(szItem);
            switch (fc)
            {
                case 0x03:
                    sb.Append(szDtnum);
                    break;
                case 0x10:
                    sb.Append(szDtnum).Append(szBnum).Append(szData);
                    break;
                default:
                    sb.Append(szData);
                    break;
            }
            byte[] send = HexToBytes(sb.ToString());
            Array.Resize(ref send, send.Length + 2);
            ushort crc = Crc16(send, send.Length - 2);
            send[send.Length - 2] = (byte)(crc & 0xFF);    // CRC 下位バイトが先
            send[send.Length - 1] = (byte)(crc >> 8);

            string reply = "";
            mcomm.WriteTimeout = TimeOut;
            for (int n = 0; n <= sRetry; n++)
            {
                mcomm.DiscardInBuffer();
                mcomm.Write(send, 0, send.Length);
                byte[] recv = Receive();
                if (recv.Length == 0) continue;             // 無応答: リトライ

                reply = BitConverter.ToString(recv).Replace("-", "");
                if (recv.Length >= 4 && Crc16(recv, recv.Length - 2) == (recv[recv.Length - 2] | recv[recv.Length - 1] << 8))
                {
                    break;                                  // 正常 / 例外応答
                }
                // CRC異常: リトライ
            }
            _strReci = reply;
            return reply;
        }

        /// <summary>
        /// Reads one reply frame. Its length follows from the function byte: exception (fc | 0x80)
        /// 5 bytes, 03 byte count + 5, otherwise 8. Stops at TimeOut ms and returns what came.
        /// </summary>
        private byte[] Receive()
        {
            byte[] buf = new byte[256];
            int len = 0;
            int need = 8;
            Stopwatch sw = Stopwatch.StartNew();
            while (len < need && sw.ElapsedMilliseconds < TimeOut)
            {
                if (mcomm.BytesToRead > 0)
                {
                    len += mcomm.Read(buf, len, Math.Min(mcomm.BytesToRead, buf.Length - len));
                    if (len >= 2 && (buf[1] & 0x80) != 0) need = 5;
                    else if (len >= 3 && buf[1] == 0x03) need = buf[2] + 5;
                }
                else
                {
                    Thread.Sleep(2);
                }
            }
            byte[] ret = new byte[Math.Min(len, need)];
            Array.Copy(buf, ret, ret.Length);
            return ret;
        }

        /// <summary>
        /// 受信データ取出し. The n-th (1-based) data word of a function 03 reply as 4 upper-case hex digits.
        /// </summary>
        /// <param name="StrRecv">reply frame; null means the last reply of RWcomm</param>
        /// <param name="n">word number, from 1</param>
        /// <returns>4 hex digits, or "" when the reply has no such word</returns>
        public string GetNData(string StrRecv, int n)
        {
            if (StrRecv == null) StrRecv = _strReci;
            if (n < 1 || StrRecv.Length < 6 || StrRecv.Substring(2, 2) != "03") return "";
            int words = Convert.ToInt32(StrRecv.Substring(4, 2), 16) / 2;
            int pos = 6 + (n - 1) * 4;
            if (n > words || StrRecv.Length < pos + 4) return "";
            return StrRecv.Substring(pos, 4);
        }

        /// <summary>
        /// Modbus CRC-16 (polynomial 0xA001, initial 0xFFFF) of the first count bytes. Sent low byte first.
        /// </summary>
        public static ushort Crc16(byte[] frame, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= frame[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        private static byte[] HexToBytes(string hex)
        {
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return ret;
        }
        #endregion
    }
}
