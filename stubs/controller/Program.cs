// Stand-in for the QTC-1 temperature controller on the far end of the program's serial line, and
// for the controller's firmware loader. It opens the device end of a socat port pair and answers
// Modbus RTU requests (functions 03, 06, 10, CRC-16) for the device numbers it is started with:
//
//     mono Controller.exe [port ...] [device number ...]      (default: /tmp/controller0 1)
//
// Every answer is computed from the request and a register memory per device number:
// - Register map, defaults and ranges come from the program's own tables: TaskMgr.Com_Kmk (register
//   of each item; a per-channel item holds CH1..CH4 at base..base+3), GetItemList(EListType._AllRD)
//   (which items exist and which are per channel), CreateDictionary() + DataDefaut (defaults) and
//   KmkInfo (MinValue..MaxValue, compared as signed when MinValue < 0). The CRC is STDComm.Crc16.
// - Writes hold, reads return them. Exception replies: 01 unknown function, 02 unknown register,
//   03 value out of range (or a bad count).
// - Register 0000 (item 0, model code): writing 3695 (data clear) restores the defaults; writing the
//   model code (the PRS number, the boot request of DataUpdateForm) restarts the device into its
//   loader, on the same port. Other values are refused (03).
// - Monitor block, every 0.5 s per channel: the SV in use (102) follows the set value (10), the PV
//   (100 and 108) moves an eighth of the way (at least one count) towards it and ripples by one
//   count once there, the output % (101) is ten times the difference, within its range.
//   Status words 103/104 keep their defaults.
//
// Loader (QTCDataUpdateCom frames: header, count of the bytes that follow, ..., checksum byte that
// makes the bytes after the header add up to 0 mod 256). Reply: FF 02 <code> <checksum>, as
// TaskMgr.DataUpdate_ComErrMk reads it: 00 accepted, EE frame checksum wrong (send again), FF out of
// order (no start notice); to the F0 frame also 01 sum mismatch, 02 no data received.
//   00 04 PP PP 00 CS          start notice for product PP PP (= the model code); clears the image
//   0F NN AAAAAAAA data... CS  data block at image address AAAAAAAA (0 = first byte of the image)
//   F0 02 SS CS                SS = low byte of the sum of the image bytes; when it matches, the
//                              loader starts the new firmware: Modbus answers again, and the version
//                              register (item 142) holds the firmware's version word.
// The firmware's version word is the big-endian word at image address 4 (after the "QTC1" mark at
// 0..3); stubs/firmware/QTC1 Software/V2.00/QTC1_V200.hex carries 02 00 there (V2.00).
// The firmware version survives a data clear.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ShinkoComm_V205;

namespace NORDATRO.Controller
{
    /// <summary>
    /// レジスタ1個の情報
    /// </summary>
    class Register
    {
        public ushort Item;
        public ushort Def;
        public ItemCommonInfo Info;

        /// <summary>
        /// 範囲チェック: signed when MinValue &lt; 0, unsigned otherwise.
        /// </summary>
        public bool InRange(ushort value)
        {
            if (Info.MinValue < 0)
                return (short)value >= Info.MinValue && (short)value <= Info.MaxValue;
            return value >= (ushort)Info.MinValue && value <= Info.MaxValue;
        }
    }

    /// <summary>
    /// コントローラ1台分のレジスタメモリとローダ状態
    /// </summary>
    class Device
    {
        public readonly Dictionary<ushort, ushort> Mem = new Dictionary<ushort, ushort>();
        public ushort Firmware;
        public bool InLoader;
        public bool LoaderStarted;
        public readonly SortedDictionary<int, byte> Image = new SortedDictionary<int, byte>();
        public int Tick;
    }

    class Program
    {
        #region 定数・テーブル
        private const ushort DataClearCode = 0x3695;
        private const int VersionAddr = 4;

        private static TaskMgr _task;
        private static readonly Dictionary<ushort, Register> Map = new Dictionary<ushort, Register>();
        private static readonly Dictionary<string, ushort> RegOf = new Dictionary<string, ushort>();  // GetDicKey(item, ch) -> register
        private static readonly Dictionary<byte, Device> Devices = new Dictionary<byte, Device>();
        private static ushort ModelCode;
        #endregion

        static void Main(string[] args)
        {
            List<string> ports = args.Where(a => !a.All(char.IsDigit)).ToList();
            List<byte> numbers = args.Where(a => a.All(char.IsDigit)).Select(byte.Parse).ToList();
            if (ports.Count == 0) ports.Add("/tmp/controller0");
            if (numbers.Count == 0) numbers.Add(1);

            LoadMap();
            foreach (byte no in numbers)
            {
                var d = new Device();
                d.Firmware = Map[RegOf[Common.GetDicKey(142, 0)]].Def;
                Reset(d);
                Devices[no] = d;
            }

            foreach (string path in ports)
            {
                var rx = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                var tx = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                new Thread(() => Serve(rx, tx)).Start();
            }
            Console.WriteLine("controller stand-in: device(s) {0} on {1}", string.Join(",", numbers), string.Join(" ", ports));

            // モニタ値の時間変化
            for (; ; )
            {
                Thread.Sleep(500);
                foreach (Device d in Devices.Values)
                {
                    lock (d) Move(d);
                }
            }
        }

        #region レジスタマップ
        /// <summary>
        /// Builds the register map from the program's own tables.
        /// </summary>
        private static void LoadMap()
        {
            _task = new TaskMgr();
            _task.CreateDictionary();
            foreach (ComRWInf e in _task.GetItemList(EListType._AllRD))
            {
                if (e.hundredsDigit == 0)
                {
                    for (int j = 0; j < Math.Max(1, (int)e.DataNo); j++) Add(e.nCom + j, 0);
                }
                else if (e.DataNo == 0)
                {
                    Add(e.nCom, e.hundredsDigit);
                }
                else
                {
                    for (int j = 0; j < e.DataNo / 4; j++)
                        for (int ch = 1; ch <= 4; ch++) Add(e.nCom + j, ch);
                }
            }
            ModelCode = Map[0].Def;
        }

        private static void Add(int item, int ch)
        {
            ushort reg = (ushort)(Convert.ToUInt16(_task.Com_Kmk[item], 16) + (ch == 0 ? 0 : ch - 1));
            string key = Common.GetDicKey((ushort)item, ch);
            Map[reg] = new Register { Item = (ushort)item, Def = (ushort)_task.DataDefaut[key], Info = _task.KmkInfo[item] };
            RegOf[key] = reg;
        }

        private static ushort Get(Device d, int item, int ch)
        {
            return d.Mem[RegOf[Common.GetDicKey((ushort)item, ch)]];
        }

        private static void Set(Device d, int item, int ch, int value)
        {
            d.Mem[RegOf[Common.GetDicKey((ushort)item, ch)]] = (ushort)value;
        }

        /// <summary>
        /// データクリア: every register back to its default; the firmware version stays.
        /// </summary>
        private static void Reset(Device d)
        {
            foreach (KeyValuePair<ushort, Register> r in Map) d.Mem[r.Key] = r.Value.Def;
            Set(d, 142, 0, d.Firmware);
        }

        /// <summary>
        /// モニタブロックの変化 (every 0.5 s)
        /// </summary>
        private static void Move(Device d)
        {
            if (d.InLoader) return;
            d.Tick++;
            for (int ch = 1; ch <= 4; ch++)
            {
                short sv = (short)Get(d, 10, ch);
                short pv = (short)Get(d, 100, ch);
                int diff = sv - pv;
                if (diff == 0) pv = (short)(sv + ((d.Tick / 4) % 2 == 0 ? 1 : -1));
                else pv = (short)(pv + (diff / 8 != 0 ? diff / 8 : Math.Sign(diff)));

                Set(d, 102, ch, sv);
                Set(d, 100, ch, pv);
                Set(d, 108, ch, pv);
                ItemCommonInfo info = Map[RegOf[Common.GetDicKey(101, ch)]].Info;
                Set(d, 101, ch, Math.Max(info.MinValue, Math.Min(info.MaxValue, (sv - pv) * 10)));
            }
        }
        #endregion

        #region シリアル受信
        /// <summary>
        /// Reads the device end of one port and answers each complete frame.
        /// </summary>
        private static void Serve(Stream rx, Stream tx)
        {
            var buf = new List<byte>();
            var chunk = new byte[1024];
            DateTime last = DateTime.MinValue;
            Device loader = null;   // the device that restarted into its loader on this port
            for (; ; )
            {
                int n = rx.Read(chunk, 0, chunk.Length);
                if (n <= 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // A pause of 100 ms ends an unfinished frame: its bytes are dropped.
                if ((DateTime.Now - last).TotalMilliseconds > 100) buf.Clear();
                last = DateTime.Now;
                buf.AddRange(chunk.Take(n));

                int used;
                while (buf.Count > 0 && (used = Take(buf, tx, ref loader)) > 0) buf.RemoveRange(0, used);
            }
        }

        /// <summary>
        /// Handles the frame at the start of buf. Returns the bytes used (frame or dropped byte), 0
        /// while the frame is incomplete.
        /// </summary>
        private static int Take(List<byte> buf, Stream tx, ref Device loader)
        {
            byte[] reply;
            int used;
            if (loader != null && (buf[0] == 0x00 || buf[0] == 0x0F || buf[0] == 0xF0))
            {
                if (buf.Count < 2) return 0;
                int count = buf[1];
                if (!(buf[0] == 0x00 ? count == 4 : buf[0] == 0x0F ? count >= 6 : count == 2)) return 1;
                used = 2 + count;
                if (buf.Count < used) return 0;
                Device d = loader;
                lock (d) reply = LoaderFrame(d, buf.GetRange(0, used).ToArray());
                if (reply != null && reply[2] == 0 && buf[0] == 0xF0) loader = null;
            }
            else
            {
                used = ModbusLength(buf);
                if (used == 0 || buf.Count < used) return 0;
                byte[] f = buf.GetRange(0, used).ToArray();
                Device d;
                // A frame with a bad CRC or for another device gets no answer.
                if (!CrcOk(f, used) || !Devices.TryGetValue(f[0], out d)) return used;
                lock (d)
                {
                    if (d.InLoader) return used;
                    reply = Modbus(d, f);
                    if (d.InLoader) loader = d;
                }
            }
            if (reply != null)
            {
                tx.Write(reply, 0, reply.Length);
                tx.Flush();
            }
            return used;
        }

        private static bool CrcOk(byte[] f, int n)
        {
            return STDComm.Crc16(f, n - 2) == (f[n - 2] | f[n - 1] << 8);
        }

        /// <summary>
        /// Length of the Modbus request at the start of buf, 0 while it cannot be told yet.
        /// </summary>
        private static int ModbusLength(List<byte> buf)
        {
            if (buf.Count < 2) return 0;
            switch (buf[1])
            {
                case 0x03:
                case 0x06:
                    return 8;
                case 0x10:
                    return buf.Count < 7 ? 0 : 9 + buf[6];
                default:
                    // Unknown function: the frame is what has arrived, once its CRC fits.
                    return buf.Count >= 4 && CrcOk(buf.ToArray(), buf.Count) ? buf.Count : 0;
            }
        }
        #endregion

        #region Modbus
        /// <summary>
        /// Answer to one Modbus request (CRC checked), with CRC.
        /// </summary>
        private static byte[] Modbus(Device d, byte[] f)
        {
            int start = f[2] << 8 | f[3];
            int count = f[4] << 8 | f[5];
            var r = new List<byte> { f[0], f[1] };
            byte code = 0;
            switch (f[1])
            {
                case 0x03:
                    if (count < 1 || count > 125) code = 3;
                    else if (Enumerable.Range(start, count).Any(a => !Map.ContainsKey((ushort)a))) code = 2;
                    else
                    {
                        r.Add((byte)(2 * count));
                        for (int a = start; a < start + count; a++)
                        {
                            ushort v = d.Mem[(ushort)a];
                            r.Add((byte)(v >> 8));
                            r.Add((byte)v);
                        }
                    }
                    break;
                case 0x06:
                    code = Check((ushort)start, (ushort)count);
                    if (code == 0)
                    {
                        Store(d, (ushort)start, (ushort)count);
                        r.AddRange(f.Skip(2).Take(4));
                    }
                    break;
                case 0x10:
                    if (count < 1 || count > 123 || f[6] != 2 * count) code = 3;
                    else
                    {
                        ushort[] v = Enumerable.Range(0, count).Select(i => (ushort)(f[7 + 2 * i] << 8 | f[8 + 2 * i])).ToArray();
                        for (int i = 0; i < count && code == 0; i++) code = Check((ushort)(start + i), v[i]);
                        if (code == 0)
                        {
                            for (int i = 0; i < count; i++) Store(d, (ushort)(start + i), v[i]);
                            r.AddRange(f.Skip(2).Take(4));
                        }
                    }
                    break;
                default:
                    code = 1;
                    break;
            }
            if (code != 0)
            {
                r.RemoveRange(1, r.Count - 1);
                r.Add((byte)(f[1] | 0x80));
                r.Add(code);
            }
            ushort crc = STDComm.Crc16(r.ToArray(), r.Count);
            r.Add((byte)crc);
            r.Add((byte)(crc >> 8));
            return r.ToArray();
        }

        /// <summary>
        /// 0 when the write is allowed, else the exception code (02 unknown register, 03 out of range).
        /// </summary>
        private static byte Check(ushort reg, ushort value)
        {
            Register r;
            if (!Map.TryGetValue(reg, out r)) return 2;
            if (reg == 0) return (byte)(value == DataClearCode || value == ModelCode ? 0 : 3);
            return (byte)(r.InRange(value) ? 0 : 3);
        }

        private static void Store(Device d, ushort reg, ushort value)
        {
            if (reg != 0)
            {
                d.Mem[reg] = value;
            }
            else if (value == DataClearCode)
            {
                Reset(d);
            }
            else
            {
                // 起動要求: the device restarts into its loader.
                d.InLoader = true;
                d.LoaderStarted = false;
            }
        }
        #endregion

        #region ローダ
        /// <summary>
        /// Answer of the loader to one frame (header, count, ..., checksum), null for none.
        /// </summary>
        private static byte[] LoaderFrame(Device d, byte[] f)
        {
            int sum = 0;
            for (int i = 1; i < f.Length; i++) sum += f[i];
            byte code = 0;
            if ((sum & 0xFF) != 0)
            {
                code = 0xEE;
            }
            else if (f[0] == 0x00)
            {
                // 更新開始通知: a loader answers only for its own product.
                if ((f[2] << 8 | f[3]) != ModelCode) return null;
                d.Image.Clear();
                d.LoaderStarted = true;
            }
            else if (!d.LoaderStarted)
            {
                code = 0xFF;
            }
            else if (f[0] == 0x0F)
            {
                int addr = f[2] << 24 | f[3] << 16 | f[4] << 8 | f[5];
                for (int i = 6; i < f.Length - 1; i++) d.Image[addr + i - 6] = f[i];
            }
            else if (d.Image.Count == 0)
            {
                code = 2;
            }
            else if ((d.Image.Values.Sum(b => b) & 0xFF) != f[2])
            {
                code = 1;
            }
            else
            {
                // 書込み完了: the new firmware starts and reports its version word.
                d.Firmware = (ushort)(ImageByte(d, VersionAddr) << 8 | ImageByte(d, VersionAddr + 1));
                Set(d, 142, 0, d.Firmware);
                d.InLoader = false;
            }
            return new byte[] { 0xFF, 0x02, code, (byte)(-(2 + code)) };
        }

        private static byte ImageByte(Device d, int addr)
        {
            byte b;
            return d.Image.TryGetValue(addr, out b) ? b : (byte)0xFF;
        }
        #endregion
    }
}
