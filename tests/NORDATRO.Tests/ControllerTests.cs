using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using NORDATRO;
using NORDATRO.Properties;
using Xunit;

namespace NORDATRO.Tests
{
    /// <summary>
    /// The jobs that talk to the controller, against the stand-in on NORDATRO_TEST_PORT (device 1).
    /// Every test leaves the stand-in as it found it.
    /// </summary>
    [Collection("Controller")]
    public class ControllerTests
    {
        internal static readonly string Port = Environment.GetEnvironmentVariable("NORDATRO_TEST_PORT") ?? "/dev/ttyUSB9";
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A TaskMgr joined to the stand-in as formMain.initialProc and ComXMLtoDevice join it.
        /// </summary>
        internal static TaskMgr Connect(int connectNo = 1)
        {
            TaskMgr task = new TaskMgr();
            task.QTCCom = new ShinkoComm_V205.STDComm();
            task.OCK.Com.Port = Port;
            task.OCK.Com.Protocol = 3;
            task.OCK.Com.Speed = "57600";
            task.OCK.Com.Parity = Parity.Even;
            task.OCK.Com.Databit = "8";
            task.OCK.Com.Stopbit = StopBits.One;
            task.OCK.Com.TimeOut = 1200;
            task.OCK.ConnectNo = connectNo;
            task.CreateDictionary();
            task.Live = true;
            task.Protocol_Update(false);
            task.LoadComSet(3, Port, "57600", Parity.Even, "8", StopBits.One, 1200, 0);
            return task;
        }

        /// <summary>
        /// データクリア (3695 to register 0000): the stand-in's defaults back.
        /// </summary>
        internal static void Restore()
        {
            TaskMgr task = Connect();
            try
            {
                Assert.Equal(Ecst._OK, task.ComErrMk(1, task.Sendcomm.WriteDT("01", "0000", "3695")));
            }
            finally
            {
                task.Monitor_end();
            }
        }

        /// <summary>
        /// Runs a ThreadWriteOneItem to its OnComplete, as the grid does.
        /// </summary>
        private static void Write(TaskMgr task, params ComWriteInf[] items)
        {
            bool done = false;
            ThreadWriteOneItem thread = new ThreadWriteOneItem(task);
            thread.SetParameter(1, items.ToList());
            thread.OnComplete += (sender, e) => done = true;
            thread.WriteStart();
            Assert.True(Dialogs.WaitFor(() => done, 20000), "ThreadWriteOneItem did not complete");
        }

        private static ComWriteInf Item(ushort nCom, ushort ch, string szData)
        {
            return new ComWriteInf { nCom = nCom, hundredsDigit = ch, DataNo = 0, TimeOut = 250, szData = szData };
        }

        /// <summary>
        /// Loads a firmware image holding the "QTC1" mark and the given version word into the
        /// stand-in's loader, as DataUpdateForm frames it (boot request, start notice, data, sum).
        /// </summary>
        private static bool LoadFirmware(TaskMgr task, ushort version)
        {
            string image = "51544331" + version.ToString("X4");
            int sum = Enumerable.Range(0, image.Length / 2).Sum(i => Convert.ToInt32(image.Substring(i * 2, 2), 16)) & 0xFF;
            task.ComPortOpen = false;
            task.Sendcomm.WriteDT("01", "0000", task.QTCPRSNo_Hex, 1);     // 起動要求 (no answer when already in the loader)
            task.QTCCom.PortClose();
            task.DataUpdateCom.QTCDataUpdate_LoadComSet(Port, "57600", Parity.Even, "8", StopBits.One, 1200, 0);
            task.ComUpdate_ComPortOpen = false;
            bool ok = task.DataUpdate_ComErrMk(task.Sendcomm.DataUpdateSendDT("00", "04", "", task.QTCPRSNo_Hex, "00", "", 2)) == Ecst._OK
                   && task.DataUpdate_ComErrMk(task.Sendcomm.DataUpdateSendDT("0F", (image.Length / 2 + 5).ToString("X2"), "00000000", image, "0", "", 1)) == Ecst._OK
                   && task.Sendcomm.DataUpdateSendDT("F0", "02", "", "", "00", sum.ToString("X2"), 1) == "FF0200FE";
            task.DataUpdateCom.PortClose();
            task.ComUpdate_ComPortOpen = false;
            return ok;
        }

        [Fact]
        public void ThreadRead_OnlineList_FillsDataRDFromTheController()
        {
            TaskMgr task = Connect();
            try
            {
                foreach (string key in task.DataRD.Keys.ToList()) task.DataRD[key] = -1;
                task.QTC1CH4Flg = false;
                using (Dialogs dialogs = new Dialogs())
                {
                    task.ThreadReadStart(1, task.GetItemList(EListType._OnlineRD), false, false);
                    Assert.True(Dialogs.WaitFor(() => task.ThreadReadState != EThreadState.Processing, 20000), "read did not end");
                    Assert.Empty(dialogs.Texts);
                }
                Assert.Equal(EThreadState.End, task.ThreadReadState);
                Assert.Equal(task.Com_Skc[0], task.DataRD[Common.GetDicKey(0, 0)]);
                Assert.Equal(-200, task.DataRD[Common.GetDicKey(44, 4)]);                 // CH4 of a per-channel block, signed
                Assert.Equal(task.Com_Skc[142].ToString("X4"), task.RD_VER_number_text);  // version item 142
                Assert.True(task.QTC1CH4Flg);                                              // option word 2 = 4
            }
            finally
            {
                task.Monitor_end();
            }
        }

        [Fact]
        public void ThreadWriteOneItem_WritesReadsBackAndRecordsTheControllersRefusal()
        {
            TaskMgr task = Connect();
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    Write(task, Item(10, 2, "0096"));
                    Assert.Equal(150, task.DataRD[Common.GetDicKey(10, 2)]);
                    task.DataRD[Common.GetDicKey(10, 2)] = 0;
                    Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 10, 1, 4, false));
                    Assert.Equal(150, task.DataRD[Common.GetDicKey(10, 2)]);

                    // 32-bit item on CH3: upper word to 148, lower word to 149 (SettingHighLowItem's order)
                    Write(task, Item(148, 3, "075B"), Item(149, 3, "CD15"));
                    Assert.Equal("123456789", task.MakeTextForHighLowByte(3, 148, 3));

                    // items 4..7 on channel 0 with individual span: written and read back as CH1
                    Write(task, Item(4, 0, "0001"));
                    Assert.Equal(1, task.DataRD[Common.GetDicKey(4, 0)]);
                    Assert.Empty(dialogs.Texts);

                    // input type 99 is out of item 42's range: refused by the controller
                    Write(task, Item(42, 1, "0063"));
                    Assert.Equal(1, task.ComErrorNo);
                    Assert.Equal(42, task.ComErrorLst.KmkIndex[0]);
                    Assert.Equal(1, task.ComErrorLst.CHIndex[0]);
                    Assert.Equal(Ecst._OutRange, task.ComErrorLst.ErrorIndex[0]);
                    Assert.Equal(new[] { Resources.msg150 }, dialogs.Texts);
                }
            }
            finally
            {
                task.Monitor_end();
                Restore();
            }
        }

        [Fact]
        public void CompletionHandlers_SeeTheDecodedFlagsAndTheRolledBackData()
        {
            TaskMgr task = Connect();
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    // option word 2 = 4 is decoded before the subscriber runs
                    task.QTC1CH4Flg = false;
                    bool? ch4 = null;
                    ThreadRead read = new ThreadRead(task);
                    read.SetParameter(1, new[] { new ComRWInf { nCom = 2, TimeOut = 300 } }.ToList());
                    read.OnComplete += (sender, e) => ch4 = task.QTC1CH4Flg;
                    read.ReadStart();
                    Assert.True(Dialogs.WaitFor(() => ch4 != null, 20000), "read did not complete");
                    Assert.True(ch4);

                    // file data with an SV the controller refuses: rolled back before the subscriber runs
                    string sv1 = Common.GetDicKey(10, 1);
                    task.RDFStat = ERDFs._ReadFile;
                    task.DataTemporary[sv1] = 123;
                    task.DataRD[sv1] = 20000;
                    short? seen = null;
                    ThreadWrite write = new ThreadWrite(task);
                    write.SetParameter(1, task.GetItemList(EListType._WRITEALL, 0).Where(w => w.nCom == 10).ToList());
                    write.OnComplete += (sender, e) => seen = task.DataRD[sv1];
                    write.WriteStart();
                    Assert.True(Dialogs.WaitFor(() => seen != null, 20000), "write did not complete");
                    Assert.Equal((short)123, seen);
                    Assert.Equal(new[] { Resources.msg150 }, dialogs.Texts);
                }
            }
            finally
            {
                task.Monitor_end();
                Restore();
            }
        }

        [Fact]
        public void DataClear_RestoresTheControllersDefaults()
        {
            TaskMgr task = Connect();
            formMain main = (formMain)FormatterServices.GetUninitializedObject(typeof(formMain));
            GC.SuppressFinalize(main);
            typeof(formMain).GetField("_task", Inst).SetValue(main, task);
            try
            {
                Assert.Equal(Ecst._OK, task.Sendcomm.OneItemWrite(1, 10, 1, 1, 0, "00C8", true));
                Assert.Equal(200, task.DataRD[Common.GetDicKey(10, 1)]);
                Assert.False(main.DataClear());
                Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 10, 1, 4, false));
                Assert.Equal(task.Com_Skc[10], task.DataRD[Common.GetDicKey(10, 1)]);
            }
            finally
            {
                task.Monitor_end();
            }
        }

        [Fact]
        public void AutoSearch_FindsTheControllerUnderAnotherDeviceNumber()
        {
            TaskMgr task = Connect(3);      // saved device number 3; the stand-in answers as 1
            try
            {
                using (Dialogs dialogs = new Dialogs())
                using (formComAutoSearch search = new formComAutoSearch(task))
                using (System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 30000 })
                {
                    // Closing the window acts as Cancel: a search that does not end fails instead of hanging.
                    limit.Tick += (sender, e) => { limit.Stop(); search.Close(); };
                    limit.Start();
                    Assert.Equal(DialogResult.OK, search.ShowDialog());
                    Assert.Empty(dialogs.Texts);
                }
                Assert.Equal(1, task.OCK.ConnectNo);
                Assert.Equal(Port, task.OCK.Com.Port);
                Assert.Equal(1200, task.QTCCom.TimeOut);     // the port is left with its usual timeout
            }
            finally
            {
                task.Monitor_end();
            }
        }

        [Fact]
        public void HexFileParser_AbsoluteOffsetsDataAndSize_AndRefusesABadChecksum()
        {
            HexFileParser hex = new HexFileParser();
            hex.parseLine(0, ":0300300002337A1E");
            hex.parseLine(1, ":020000040001F9");            // extended linear address 0001xxxx
            hex.parseLine(2, ":0400100001020304E2");
            hex.parseLine(3, ":00000001FF");
            Assert.Empty(hex.ParseErrorInfo);
            Assert.Equal(new[] { 0x30, 0x10010 }, hex.HexData.Select(d => d.Offset));
            Assert.Equal(new[] { "02337A", "01020304" }, hex.HexData.Select(d => d.Data));
            Assert.Equal(new[] { 3, 4 }, hex.HexData.Select(d => d.Size));

            hex.parseLine(4, ":0400100001020304E3");
            Assert.NotEmpty(hex.ParseErrorInfo);
            Assert.Equal(2, hex.HexData.Count);
        }

        /// <summary>
        /// The user's steps in the update window: latest version (Yes to the question), then writing, up
        /// to the result box. Returns the texts of the boxes shown. The window runs on a thread of its own,
        /// so that a step that never returns fails the test instead of holding it.
        /// </summary>
        private static string[] Update(TaskMgr task)
        {
            string[] texts = null;
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    using (Dialogs dialogs = new Dialogs())
                    using (DataUpdateForm form = new DataUpdateForm(task, task.RD_VER_number_text, true))
                    {
                        form.Show();
                        // version file, controller version, question (Yes), hex read
                        typeof(DataUpdateForm).GetMethod("VerUpbtn_Click", Inst).Invoke(form, new object[] { null, EventArgs.Empty });
                        Button write = (Button)typeof(DataUpdateForm).GetField("WriteBtn", Inst).GetValue(form);
                        Assert.True(write.Enabled, string.Join("|", dialogs.Texts));
                        // thread ComStart: boot request, loader frames, sum, data clear
                        typeof(DataUpdateForm).GetMethod("Write_Click", Inst).Invoke(form, new object[] { null, EventArgs.Empty });
                        Assert.True(Dialogs.WaitFor(() => write.Enabled, 60000), "update did not end");
                        texts = dialogs.Texts;
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            }) { IsBackground = true };
            ui.Start();
            bool ended = ui.Join(90000);
            if (!ended) ui.Abort();     // so that the run can still end
            Assert.True(ui.Join(10000) && ended, "the update window did not return");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return texts;
        }

        /// <summary>
        /// A firmware package of the given version: its hex (these lines and the end record) where
        /// SetWriteFile keeps its copy, and a version file naming it. Returns the version file.
        /// </summary>
        private static string Package(string version, params string[] hex)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                         "Example Vendor", "TELRELOR-QTC101M_T3174B_V100", "QTC1 Software", version);
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "QTC1.hex"), hex.Concat(new[] { ":00000001FF" }));
            string versionFile = Path.Combine(folder, "VersionInforQTC1.dat");
            File.WriteAllText(versionFile, version + "," + version + ",QTC1.hex\n");
            return versionFile;
        }

        [Fact]
        public void SoftwareUpdate_LoadsTheFirmwarePackageIntoTheController()
        {
            string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QTC1 Software");
            string versionFile = Path.Combine(package, "VersionInforQTC1.dat");
            Assert.True(File.Exists(versionFile), "firmware package missing beside the program: " + versionFile);
            // Under the runner Application.StartupPath is the runner's folder: the package's entry is taken
            // from the version file in the bin folder and the hex put where SetWriteFile keeps its copy (its
            // copy from beside the exe is the one step not run).
            string[] entry = File.ReadAllLines(versionFile)[0].Split(',');     // 0200,V2.00,QTC1_V200.hex
            string copy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                       "Example Vendor", "TELRELOR-QTC101M_T3174B_V100", "QTC1 Software", entry[1]);
            Directory.CreateDirectory(copy);
            File.Copy(Path.Combine(package, entry[1], entry[2]), Path.Combine(copy, entry[2]), true);
            // A version file may list older packages after the latest one, on later lines.
            string listing = Path.Combine(copy, "VersionInforQTC1.dat");
            File.WriteAllLines(listing, new[] { string.Join(",", entry), "0100,V1.00,QTC1_V100.hex" });

            TaskMgr task = Connect();
            task.VersionDatFilePath = listing;
            Assert.Equal(2, task.Sendcomm.QTC1VersionChk(1));
            ushort before = Convert.ToUInt16(task.RD_VER_number_text, 16);
            bool restored = false;
            try
            {
                Assert.Equal(new[] { Resources.msg162, Resources.DataUpdate_ShowMesBox_00 + "\n" + Resources.msg164 }, Update(task));
                Assert.Equal(2, task.Sendcomm.QTC1VersionChk(1));
                Assert.Equal(entry[0], task.RD_VER_number_text);

                // an image of one record: the steps pass the progress bar's maximum, the write still ends
                task.VersionDatFilePath = Package("0300", ":06100000515443310300CE");
                Assert.Equal(new[] { Resources.msg162, Resources.DataUpdate_ShowMesBox_00 + "\n" + Resources.msg164 }, Update(task));
                Assert.Equal(2, task.Sendcomm.QTC1VersionChk(1));
                Assert.Equal("0300", task.RD_VER_number_text);

                // an image with no data: the loader refuses the sum and stays the loader, which the user is told
                task.VersionDatFilePath = Package("0400");
                Assert.Equal(new[] { Resources.msg162, Resources.DataUpdate_ShowMesBox_02 + "\n" + Resources.DataUpdate_ShowMesBox_03 }, Update(task));

                restored = LoadFirmware(task, before);
                Assert.True(restored, "stand-in's firmware version not restored");
            }
            finally
            {
                if (!restored) LoadFirmware(task, before);
                task.Monitor_end();
            }
        }
    }
}
