/*
 * Checks the reply judging, checksums, bit shifting, bit masks, settings file, input ranges and
 * data-file round trip by calling the program's classes directly, with each test building its own
 * TaskMgr or other object. Only the settings test and the data-file test touch the disk, through
 * SystemXML and a file in the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NORDATRO;
using Xunit;

namespace NORDATRO.Tests
{
    /// <summary>
    /// Rules the jobs rest on, through the program's own classes (no controller needed).
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds a reply the way the controller sends one: the given bytes, then STDComm.Crc16
        /// over them with the low byte first, each byte written as two uppercase hex digits.
        /// </summary>
        static string Frame(params byte[] b)
        {
            ushort crc = ShinkoComm_V205.STDComm.Crc16(b, b.Length);
            return string.Concat(b.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).Select(x => x.ToString("X2")));
        }

        [Fact]
        public void ComErrMk_JudgesGoodRefusedBadChecksumAndEmptyReplies()
        {
            TaskMgr task = new TaskMgr();
            Assert.Equal(Ecst._NonRespon, task.ComErrMk(1, ""));
            // Every frame here carries a valid checksum, so only the bytes after the address
            // decide the result; code 0x86 gives three different results depending on the byte
            // after it.
            Assert.Equal(Ecst._OK, task.ComErrMk(1, Frame(1, 3, 2, 0x0C, 0x66)));
            Assert.Equal(Ecst._NonCmd, task.ComErrMk(1, Frame(1, 0x83, 1)));
            Assert.Equal(Ecst._NonItem, task.ComErrMk(1, Frame(1, 0x86, 2)));
            Assert.Equal(Ecst._OutRange, task.ComErrMk(1, Frame(1, 0x90, 3)));
            Assert.Equal(Ecst._ATStat, task.ComErrMk(1, Frame(1, 0x86, 4)));
            Assert.Equal(Ecst._KeyStat, task.ComErrMk(1, Frame(1, 0x86, 6)));
            string good = Frame(1, 3, 2, 0x0C, 0x66);
            // Replacing the last hex pair, the CRC's high byte, with 00 leaves the body intact, so
            // the failure can come only from the checksum check.
            Assert.Equal(Ecst._chksum, task.ComErrMk(1, good.Substring(0, good.Length - 2) + "00"));
        }

        [Fact]
        public void DataUpdate_ComErrMk_JudgesLoaderReplies()
        {
            TaskMgr task = new TaskMgr();
            Func<string, string> reply = body => "FF" + body + task.DataUpdateCom.Mkchecksum(body);
            Assert.Equal(Ecst._NonRespon, task.DataUpdate_ComErrMk(""));
            Assert.Equal(Ecst._OK, task.DataUpdate_ComErrMk(reply("0201")));
            Assert.Equal(Ecst._ReSendRequest, task.DataUpdate_ComErrMk(reply("02EE")));
            Assert.Equal(Ecst._ErrorEnd, task.DataUpdate_ComErrMk(reply("02FF")));
            // FF020000 gives 00 as the checksum of 0200, but Mkchecksum makes FE for it (02 + 00 =
            // 02, and 100 - 02 = FE), so the judge reports a checksum fault.
            Assert.Equal(Ecst._chksum, task.DataUpdate_ComErrMk("FF020000"));
            Assert.Equal("01", task.DataUpdateCom.GetNData(reply("0201")));    // the reply's code
        }

        [Fact]
        public void Mkchecksum_IsTheIntelHexTwosComplement()
        {
            // By the expected values, Mkchecksum adds the hex pairs and returns the two's
            // complement of the low byte: 03+00+30+00+02+33+7A is E2, and 100 - E2 is 1E.
            QTCDataUpdateCom com = new QTCDataUpdateCom(new TaskMgr());
            // :0300300002337A1E  -> the checksum of 03 00 30 00 02 33 7A is 1E
            Assert.Equal("1E", com.Mkchecksum("0300300002337A"));
            Assert.Equal("00", com.Mkchecksum("00"));
        }

        [Fact]
        public void RollRight_ShiftsValuesOfManyBits()
        {
            Assert.Equal(2500, API.RollRight(5000, 1));             // 12 binary digits kept
            Assert.Equal(0x123, API.RollRight(0x12345678, 20));     // 29 binary digits made
        }

        [Fact]
        public void StateMgr_MaskChecks()
        {
            StateMgr s = new StateMgr();
            s.BitON(BIT.B4 | BIT.B14);
            // BitONCheck passes when only one bit of the mask is on, and BitOFFCheck fails while
            // any bit is on; once B4 is cleared, no bit of B4|B5 is on and BitOFFCheck passes.
            Assert.True(s.BitONCheck(BIT.B4 | BIT.B5));
            Assert.False(s.BitOFFCheck(BIT.B4 | BIT.B5));
            s.BitOFF(BIT.B4);
            Assert.True(s.BitOFFCheck(BIT.B4 | BIT.B5));
            Assert.True(s.BitData[14]);
        }

        [Fact]
        public void SystemXml_WriteThenReadBack()
        {
            SystemXML xml = new SystemXML();
            xml.Paramater.CommPort = "/dev/ttyUSB7";
            xml.Paramater.CommNo = 5;
            Assert.True(xml.Write());
            SystemXML again = new SystemXML();
            Assert.False(again.bInitSystemFileFlag);
            Assert.Equal("/dev/ttyUSB7", again.Paramater.CommPort);
            Assert.Equal(5, again.Paramater.CommNo);
        }

        [Fact]
        public void ParaCheck_RangeFollowsInputTypeAndUnit()
        {
            TaskMgr task = new TaskMgr();
            task.CreateDictionary();
            task.DataRD[Common.GetDicKey(42, 2)] = 11;          // Pt100 -199.9 .. 850.0
            task.ParaCheck(1);
            RANGE r = task.MakeRange(1, 2, 10);
            // Limits are stored scaled by Digit: -199.9 and 850.0 with one decimal become -1999
            // and 8500.
            Assert.Equal(-1999f, r.Lower);
            Assert.Equal(8500f, r.Upper);
            Assert.Equal(1, r.Digit);
            Assert.Equal("℃", task.MakeUnit(2, 10));
            task.DataRD[Common.GetDicKey(43, 2)] = 1;           // ℉
            task.ParaCheck(1);
            Assert.Equal("℉", task.MakeUnit(2, 10));
            Assert.Equal(9999f, task.MakeRange(1, 2, 10).Upper);
            // Forcing InPutTypeFlag[1] to the DC input type makes ParaCheck drop the unit and take
            // the upper limit from item 45 in DataRD.
            task.InPutTypeFlag[1] = (short)INPUTTYPE._V;        // DC input: scaling limits
            task.ParaCheck(1);
            Assert.Equal("", task.MakeUnit(2, 10));
            Assert.Equal(task.DataRD[Common.GetDicKey(45, 2)], (short)task.MakeRange(1, 2, 10).Upper);
        }

        [Fact]
        public void DatFile_SavedThenLoadedByTheMainWindow()
        {
            TaskMgr task = new TaskMgr();
            task.CreateDictionary();
            // offline edits are the data shown, so they are what is saved
            task.RDFStat = ERDFs._ScreenSettingValue;
            task.DictionaryCopy(task.DataDefaut, task.DataScreenSetting, task.GetItemList(EListType._AllRD));
            task.DataScreenSetting[Common.GetDicKey(10, 3)] = 456;
            task.DataScreenSetting[Common.GetDicKey(141, 0)] = 2;
            string file = Path.Combine(Path.GetTempPath(), "nordatro_test.dat");
            task.DatFileSaveProc(file);
            task.CreateDictionary();

            // The main window is made without running its constructor, so it has no controls and
            // no port; only _task is set before the private DatFileLoadProc is invoked on the
            // file.
            formMain main = (formMain)FormatterServices.GetUninitializedObject(typeof(formMain));
            typeof(formMain).GetField("_task", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, task);
            typeof(formMain).GetMethod("DatFileLoadProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { file });

            // Loading marks the data as read from a file and puts the saved values in DataRD, even
            // though they were saved from DataScreenSetting.
            Assert.Equal(ERDFs._ReadFile, task.RDFStat);
            Assert.Equal(456, task.DataRD[Common.GetDicKey(10, 3)]);
            Assert.Equal(2, task.DataRD[Common.GetDicKey(141, 0)]);
        }
    }
}
