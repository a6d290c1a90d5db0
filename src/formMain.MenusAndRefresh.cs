/*
 * Keeps the main window in step with the device and handles its menus. A timer tick calls
 * RefreshScreen, which acts on the online and offline states, starts or stops the regular reading,
 * and shows or hides the communication error label. The combo-box helpers turn values from the
 * shared _task.DataRD store into resource texts in dataGridView1, raising
 * _task.ComboxUpdateDataFlg around each write. The menu handlers open the communication settings
 * panel, the help file and print settings, and load or save .dat files; a load fills
 * _task.DataRead, hands it on to _task.DataRD and raises display update requests. Closing the form
 * stops the timer before _task.Monitor_end runs, then closes any open dialogs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using System.IO.Ports;
using System.Threading;
using System.IO;


using NORDATRO.Properties;
using System.Collections.Generic;
using ShinkoTechChart;
using System.Linq;

namespace NORDATRO
{
    public partial class formMain : System.Windows.Forms.Form
    {
        #region// データグループ画面表示 コンボボックス初期化
        /// <summary>
        /// コンボボックス初期化処理_共通
        /// </summary>
        /// <param name="ItemsNo"></param>
        /// <param name="ResourceText"></param>
        /// <param name="RowIndex"></param>
        private void UpdateComboboxValue(short ItemsNo, string ResourceText, short RowIndex, ushort _nCom, bool ChFlag, bool CH24NoFlg)
        {
            // Maps stored values to combo-box texts in row RowIndex of dataGridView1. Each value v
            // read from _task.DataRD becomes the resource key ResourceText plus v as two digits,
            // and the text found is written only when it differs from the cell's text. ChFlag
            // selects the per-channel columns 1 to 4, keyed by GetDicKey(_nCom, 1..4), instead of
            // the single column 1, keyed by GetDicKey(_nCom, 0). CH24NoFlg limits the per-channel
            // case to columns 1 and 3. Cells that are not combo-box cells are skipped.
            string SetText;
            string SetTextBK;

            var rm = Resources.ResourceManager;
            var dgv = dataGridView1;
            try
            {
                if(ChFlag)
                {
                    if(!CH24NoFlg)
                    {
                        // Grid column i + 1 pairs with channel key i + 1, so columns 1 to 4 show
                        // channels 1 to 4 of the same command.
                        for(short i = 0; i < 4; i++)
                        {
                            if(dgv[i + 1, RowIndex].GetType() == typeof(DataGridViewComboBoxCell))
                            {
                                // For command 86 the stored value is one above the resource index.
                                // A stored 3 selects ResourceText + "02", while any other command
                                // with a stored 3 selects ResourceText + "03".
                                if(_nCom == 86)
                                {
                                    SetText = rm.GetString(string.Format(ResourceText + (_task.DataRD[Common.GetDicKey(_nCom, i + 1)] - 1).ToString("00"))); //Add Ver1.0.19.0
                                    if(dgv[i + 1, RowIndex].Value.ToString() != SetText)
                                    {
                                        // The flag stays raised from here until the write and its
                                        // commit are done, and it is lowered even when the
                                        // membership check below writes nothing.
                                        _task.ComboxUpdateDataFlg = true;
                                        SetTextBK = rm.GetString(string.Format(ResourceText + (_task.DataRD[Common.GetDicKey(_nCom, i + 1)] - 1).ToString("00")));
                                        if(SetTextBK != null)
                                        {
                                            // Collects the texts for indexes 0 to ItemsNo - 1. The
                                            // cell is written only when the target text is one of
                                            // them: with ItemsNo 3, a stored 6 for command 86
                                            // gives index 5, which is not in the list, so the cell
                                            // keeps its old text.
                                            var MojiRestu = new List<string>();
                                            for(short j = 0; j < ItemsNo; j++)
                                            {
                                                MojiRestu.Add(rm.GetString(string.Format(ResourceText + j.ToString("00"))));
                                            }
                                            if(MojiRestu.Contains(SetTextBK))
                                            {
                                                dgv[i + 1, RowIndex].Value = rm.GetString(string.Format(ResourceText + (_task.DataRD[Common.GetDicKey(_nCom, i + 1)] - 1).ToString("00"))); //Add Ver1.0.19.0
                                            }
                                        }
                                        // EndEdit with Commit pushes the value through the grid at
                                        // once. In this branch it runs whether or not the value
                                        // was written.
                                        dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                                        _task.ComboxUpdateDataFlg = false;
                                    }
                                }
                                else
                                {
                                    SetText = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                                    if(dgv[i + 1, RowIndex].Value.ToString() != SetText)
                                    {
                                        _task.ComboxUpdateDataFlg = true;
                                        SetTextBK = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                                        if(SetTextBK != null)
                                        {
                                            var MojiRestu = new List<string>();
                                            for(short j = 0; j < ItemsNo; j++)
                                            {
                                                MojiRestu.Add(rm.GetString(string.Format(ResourceText + j.ToString("00"))));
                                            }
                                            if(MojiRestu.Contains(SetTextBK))
                                            {
                                                dgv[i + 1, RowIndex].Value = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                                                try 
                                                {
                                                    // The commit is skipped while node 0 or node 5 is
                                                    // selected. An exception from it is dropped, so the
                                                    // flag below is still cleared.
                                                    if(_task.SelectedNodeNo != 0 && _task.SelectedNodeNo != 5)
                                                    {
                                                        dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                                                    }
                                                }
                                                catch(Exception)
                                                {}
                                                finally{}
                                            }
                                        }
                                        _task.ComboxUpdateDataFlg = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With CH24NoFlg only i 0 and 2 are handled, so columns 2 and 4 keep
                        // whatever they show.
                        for(short i = 0; i < 4; i++)
                        {
                            if(i == 0 || i == 2)
                            {
                                if(dgv[i + 1, RowIndex].GetType() == typeof(DataGridViewComboBoxCell))
                                {
                                    // In this branch command 86 writes its text directly and
                                    // commits every time, with no ItemsNo membership check. The
                                    // other commands use the same check and node-dependent commit
                                    // as the four-column branch.
                                    if(_nCom == 86)
                                    {
                                        SetText = rm.GetString(string.Format(ResourceText + (_task.DataRD[Common.GetDicKey(_nCom, i + 1)] - 1).ToString("00")));	//Add Ver1.0.19.0
                                        if(dgv[i + 1, RowIndex].Value.ToString() != SetText)
                                        {
                                            _task.ComboxUpdateDataFlg = true;
                                            dgv[i + 1, RowIndex].Value = rm.GetString(string.Format(ResourceText + (_task.DataRD[Common.GetDicKey(_nCom, i + 1)] - 1).ToString("00"))); //Add Ver1.0.19.0
                                            dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                                            _task.ComboxUpdateDataFlg = false;
                                        }
                                    }
                                    else
                                    {
                                        SetText = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));

                                        if(dgv[i + 1, RowIndex].Value.ToString() != SetText)
                                        {
                                            _task.ComboxUpdateDataFlg = true;
                                            SetTextBK = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                                            if(SetTextBK != null)
                                            {
                                                var MojiRestu = new List<string>();
                                                for(short j = 0; j < ItemsNo; j++)
                                                {
                                                    MojiRestu.Add(rm.GetString(string.Format(ResourceText + j.ToString("00"))));
                                                }
                                                if(MojiRestu.Contains(SetTextBK))
                                                {
                                                    dgv[i + 1, RowIndex].Value = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                                                    try
                                                    {
                                                        if(_task.SelectedNodeNo != 0 && _task.SelectedNodeNo != 5)
                                                        {
                                                            dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                                                        }
                                                    }
                                                    catch(Exception)
                                                    { }
                                                    finally { }
                                                }
                                            }
                                            _task.ComboxUpdateDataFlg = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Single-value case: only column 1 is examined, and it reads the key for
                    // channel 0 of the command.
                    if(dgv[1, RowIndex].GetType() == typeof(DataGridViewComboBoxCell))
                    {
                        SetText = rm.GetString(string.Format( ResourceText + _task.DataRD[Common.GetDicKey(_nCom, 0)].ToString("00")));

                        if(dgv[1, RowIndex].Value.ToString() != SetText)
                        {
                            _task.ComboxUpdateDataFlg = true;
                            dgv[1, RowIndex].Value = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, 0)].ToString("00")));
                            try
                            {
                                // Command 145 is written without a commit; every other command
                                // commits at once. A commit exception is dropped so the flag is
                                // still cleared.
                                switch(_nCom)
                                {
                                    case 145:
                                        break;
                                    default:
                                        dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                                        break;
                                }
                            }
                            catch(Exception)
                            { }
                            finally { }
                            _task.ComboxUpdateDataFlg = false;
                        }
                        SetText = rm.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, 0)].ToString("00")));
                    }
                }
            }
            catch(Exception)
            {
                // A refresh that failed while the update flag was raised clears it, so later user
                // edits are not taken for refreshes.
                _task.ComboxUpdateDataFlg = false;
            }
            finally { }
        }
        #endregion
       
        #region// ユニバーサルフィルタ選択 コンボボックス初期化
        /// <summary>
        /// コンボボックス初期化処理（ビット演算）
        /// </summary>
        /// <param name="ItemsNo"></param>
        /// <param name="ResourceText"></param>
        /// <param name="RowIndex"></param>
        private void UpdateComboboxValue_UntenGroup(short ItemsNo, string ResourceText, short RowIndex, ushort _nCom, ushort BitNo)
        {
            // Shows one bit of each channel's state word as a two-choice combo text. Channel i's
            // _task.Mon1_StateFlag[i] is tested with Bit[BitNo], giving ResourceText + "01" when
            // the bit is set and ResourceText + "00" when it is clear. Column i + 1 of row
            // RowIndex receives the text when it differs. Unlike UpdateComboboxValue, this reads
            // no DataRD entry and never calls EndEdit.
            string SetText;

            var rm = Resources.ResourceManager;
            var dgv = dataGridView1;
            try
            {
                for (short i = 0; i < 4; i++)
                {
                    // Columns 1 to 4 are taken to be cells with a non-null Value. If one throws in
                    // ToString, the empty catch ends the loop, and the channels after it are not
                    // updated on this call.
                    DataGridViewCell Cell = dgv[i + 1, RowIndex];
                    if ((_task.Mon1_StateFlag[i].BitONCheck(Bit[BitNo])))
                    {
                        SetText = rm.GetString(string.Format(ResourceText + "01"));
                    }
                    else
                    {
                        SetText = rm.GetString(string.Format(ResourceText + "00"));
                    }
                    if (Cell.Value.ToString() != SetText)
                    {
                        _task.ComboxUpdateDataFlg = true;
                        if (SetText != null)
                        {
                            // The text is written only if it is among the texts for indexes 0 to
                            // ItemsNo - 1. With ItemsNo 2 both "00" and "01" qualify.
                            var MojiRestu = new List<string>();
                            for (short j = 0; j < ItemsNo; j++)
                            {
                                MojiRestu.Add(rm.GetString(string.Format(ResourceText + j.ToString("00"))));
                            }
                            if (MojiRestu.Contains(SetText))
                            {
                                Cell.Value = SetText;
                            }
                        }
                        // The update flag is cleared whether or not the value was written.
                        _task.ComboxUpdateDataFlg = false;
                    }
                }
            }
            catch (Exception) { }
            finally { }
        }
        #endregion

        #region // コンボボックス初期化
        /// <summary>
        /// コンボボックス初期化処理_打ち消し線用
        /// </summary>
        /// <param name="ItemsNo"></param>
        /// <param name="ResourceText"></param>
        /// <param name="RowIndex"></param>
        /// <param name="_nCom"></param>
        private void UpdateComboboxValue_OutFunction(short ItemsNo, string ResourceText, short RowIndex, ushort _nCom)
        {
            // Fills all four columns of row RowIndex from the per-channel DataRD values. Columns 2
            // and 4 (i 1 and 3) look up texts under ResourceText + "CH24_", and columns 1 and 3
            // under ResourceText. For example, a stored 2 in channel 2 reads ResourceText +
            // "CH24_02", while the same value in channel 1 reads ResourceText + "02". Every
            // changed cell is committed at once with the update flag raised.
            string SetText;
            string NowResourceText;

            var rm = Resources.ResourceManager;
            var dgv = dataGridView1;

            try
            {
                for (short i = 0; i < 4; i++)
                {
                    if((i == 1 || i == 3))
                    {
                        NowResourceText = ResourceText + "CH24_";
                    }
                    else
                    {
                        NowResourceText = ResourceText;
                    }
                    DataGridViewCell Cell = dgv[i + 1, RowIndex];

                    SetText = rm.GetString(string.Format(NowResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                    if (Cell.Value.ToString() != SetText)
                    {
                        _task.ComboxUpdateDataFlg = true;
                        Cell.Value = rm.GetString(string.Format(NowResourceText + _task.DataRD[Common.GetDicKey(_nCom, i + 1)].ToString("00")));
                        dgv.EndEdit(DataGridViewDataErrorContexts.Commit);
                        _task.ComboxUpdateDataFlg = false;
                    }
                }
            }
            catch (Exception) { }
            finally { }
        }
        #endregion

        #region// 通信条件設定画面 表示初期処理

        /// <summary>
        /// Fills the communication-condition panel from _task.SystemXML.Paramater and brings it to
        /// the front. The port, number, speed, parity, stop-bit, all-port and value-read fields can
        /// be edited only while the device is not online. RefreshScreen flips the same controls
        /// when the state changes while the panel is still shown.
        /// </summary>
        private void CommunicationConditionCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FormLoadingFlg is raised only while the all-port checkbox is set from the saved
            // setting, then lowered before anything else is filled.
            FormLoadingFlg = true;
            ckbAllPort.Checked = _task.SystemXML.Paramater.AllPortCheck;
            FormLoadingFlg = false;

            if (!ckbAllPort.Checked)//COMポートがシステム上になくてもCOM1と表示する
            {
                string[] PortNames = SerialPort.GetPortNames();

                cmbCommPort.Items.Clear();
                var PortItems = new List<string>();

                // The list is never empty: when the system reports no ports it holds only "COM1",
                // so the fallback to PortItems[0] below always has an item.
                if (PortNames.Count() > 0)
                {
                    for (int i = 0; i < PortNames.Length; i++)
                    {
                        cmbCommPort.Items.Add(PortNames[i]);
                        PortItems.Add(PortNames[i]);
                    }
                }
                else
                {
                    cmbCommPort.Items.Add("COM1");
                    PortItems.Add("COM1");
                }
                // Picks the saved port when it is listed, else COM1 when listed, else the first
                // listed port. With COM3 and COM5 found and COM7 saved, COM3 is shown.
                if (PortItems.Contains(_task.SystemXML.Paramater.CommPort))   // 何故かnull例外が発生する件を修正
                {
                    cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                }
                else
                {
                    if (PortItems.Contains("COM1"))
                    {
                        cmbCommPort.Text = "COM1";
                    }
                    else
                    {
                        cmbCommPort.Text = PortItems[0];   //コンボボックスの先頭に表示するため
                    }
                }
            }
            else
            {
                // With all ports allowed, the item list is left as it was and the saved name goes
                // straight into the text.
                cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
            }

            cmbCommProtocol.Text = _task.SystemXML.Paramater.CommProtocol;
            // CommNo is stored one-based, so a saved 1 selects index 0. A value outside 1 to the
            // item count makes this assignment throw.
            cmbCommNo.SelectedIndex = _task.SystemXML.Paramater.CommNo - 1;
            cmbCommSpeed.Text = _task.SystemXML.Paramater.CommSpeed;
            cmbCommDatabitParity.Text = _task.SystemXML.Paramater.CommDatabitParity;
            cmbCommStopbit.Text = _task.SystemXML.Paramater.CommStopbit;
            // ValueRead is used directly as a zero-based index into cmbValueRead.
            cmbValueRead.SelectedIndex = _task.SystemXML.Paramater.ValueRead;
            bool Flg;
            // Flg is true for every state other than _Online, including both transition states, so
            // the fields stay editable while a connection is being made or dropped.
            if (_task.OnlineStat == OnlineStatus._Online)
                Flg = false;
            else
                Flg = true;
            cmbCommDatabitParity.Enabled = Flg;
            cmbCommNo.Enabled = Flg;
            cmbCommPort.Enabled = Flg;
            ckbAllPort.Enabled = Flg;
            cmbCommSpeed.Enabled = Flg;
            cmbCommStopbit.Enabled = Flg;
            cmbValueRead.Enabled = Flg;
            pnlCommCondition.Visible = true;
            pnlCommCondition.BringToFront();
        }

        #endregion

        #region// ヘルプメニュー 選択

        private void HelpMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string CHMFileTmp;
            // The result of API.Left on the UI culture name with length 2 is compared with "ja".
            // That case opens the _J help file, and every other culture opens the _E file, both
            // from the application's start-up folder.
            string CultureCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            CultureCode = API.Left(CultureCode, 2);
            if (CultureCode == "ja")
            {
                CHMFileTmp = Path.Combine(Application.StartupPath, "TELRELOR-QTC101M_J.chm");
            }
            else
            {
                CHMFileTmp = Path.Combine(Application.StartupPath, "TELRELOR-QTC101M_E.chm");
            }
            // helpProvider1 is pointed at the same file, so help requested through the provider
            // opens the file chosen here.
            helpProvider1.HelpNamespace = CHMFileTmp;
            Help.ShowHelp(this, CHMFileTmp);
        }

        #endregion

        #region// 終了メニュー 選択

        /// <summary>
        /// 終了メニュー 選択
        /// </summary>
        private void EndEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises formMain_FormClosing, which may ask for confirmation and cancel the
            // close.
            Close();
        }

        #endregion

        #region// プリント設定メニュー 選択

        private void PrinterPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Print settings are handled by _task.Printset with this form passed in.
            _task.Printset(this);
        }
        #endregion

        #region// データファイル読込メニュー 選択

        private void fileLoadLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog is made on each call. The data folder is created when absent so the
            // dialog can open in it.
            openDlg = new OpenFileDialog();

            if (!Directory.Exists(_task.SetDataDir))
            {
                Directory.CreateDirectory(_task.SetDataDir);
            }

            openDlg.InitialDirectory = _task.SetDataDir;
            openDlg.Filter = "*.dat(Data file)|*.dat";
            openDlg.DefaultExt = "dat";
            openDlg.RestoreDirectory = true;

            var Result = openDlg.ShowDialog();
            // A cancelled dialog loads nothing and leaves DataRead and DataRD as they were.
            if (Result != System.Windows.Forms.DialogResult.OK) return;

            DatFileLoadProc(openDlg.FileName);
        }

        #endregion


        #region// データ保存処理（ファイル読み込み）

        /// <summary>
        /// データ保存 ファイル読み込み処理
        /// </summary>
        /// <param name="szFileName">読み込みファイル名</param>
        private void DatFileLoadProc(string szFileName)
        {
            int i;
            List<ComRWInf> ICL;
            string[] line, strArray;
            Dictionary<string, short> _dic;
            int kmkcount;
            short _Data;
            int _kmkCounter;
            ushort _ncom;
            string _strCom, ErrstrTmp;

            try
            {
                i = 0;
                // ICL lists the items whose keys the file must supply.
                ICL = _task.GetItemList( EListType._OnlineRD, 0);

                // An empty file makes line[0] throw, and the catch reports it with msg056.
                line = File.ReadAllLines(szFileName);
                // i becomes 1 so the record loops start after the version line.
                i++;

                _dic = new Dictionary<string, short>();
                _dic.Clear();
                switch(line[0])
                {
                    case "1.0.0.0":
                        for(int j = i; j < line.Length; j++)
                        {
                            strArray = line[j].Split(',');
                            // A value that is not a valid short, such as text or a number above
                            // 32767, is loaded as 0 rather than rejected.
                            if(!short.TryParse(strArray[1], out _Data))
                            {
                                _Data = 0;
                            }
                            // A key that appears twice makes Add throw, so the whole load ends in
                            // the catch. A record with fewer than two fields fails the same way
                            // through the index.
                            _dic.Add(strArray[0], _Data);
                        }
                        break;
                    case "1.0.0.1":
                        for(int j = i; j < line.Length; j++)
                        {
                            strArray = line[j].Split(',');
                            if(!short.TryParse(strArray[1], out _Data))
                            {
                                _Data = 0;
                            }
                            _dic.Add(strArray[0], _Data);
                        }
                        break;
                    default:
                        for(int j = i; j < line.Length; j++)
                        {
                            strArray = line[j].Split(',');
                            // In other formats the value is the fourth field, so each record needs
                            // at least four fields.
                            if(!short.TryParse(strArray[3], out _Data))
                            {
                                _Data = 0;
                            }
                            _dic.Add(strArray[0], _Data);
                        }
                        break;
                }

                // For an item with hundredsDigit 0, each of its DataNo commands has one key.
                // Otherwise DataNo counts four per-channel values per command, so kmkcount is
                // DataNo / 4. For example, nCom 20 with DataNo 8 and a nonzero hundredsDigit
                // expects keys GetDicKey(20, 1..4) and GetDicKey(21, 1..4). Integer division makes
                // a DataNo of 6 cover only command 20.
                foreach(ComRWInf Item in ICL.ToList())
                {
                    if(Item.hundredsDigit == 0)
                    {
                        kmkcount = Item.DataNo;
                    }
                    else
                    {
                        kmkcount = Item.DataNo / 4;
                    }
                    // An item with DataNo 0 expects exactly one key, built from its own command
                    // and hundredsDigit.
                    if(Item.DataNo == 0)
                    {
                        _ncom = Item.nCom;
                        _strCom = Common.GetDicKey( _ncom, Item.hundredsDigit);
                        if(!_dic.ContainsKey(_strCom))
                        {
                            // Commands 90, 91 and 92 may be absent from the file; they then take
                            // their value from _task.Com_Skc. Any other missing key stops the load
                            // after the error message.
                            switch(_ncom)
                            {
                                case 90:
                                case 91:
                                case 92:
                                    _task.DataRead[_strCom] = _task.Com_Skc[_ncom];
                                    break;
                                default :
                                    ErrstrTmp = string.Format(Resources.msg115_1);
                                    MessageBox.Show(ErrstrTmp, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Returning here leaves the entries already placed in
                                    // DataRead. Nothing is handed to DataRD, and no display update
                                    // is requested.
                                    return;
                            }
                        }
                        else
                        {
                            _task.DataRead[_strCom] = _dic[_strCom];
                        }
                    }
                    else
                    {
                        for(ushort j = 0; j < kmkcount; j++)
                        {
                            // hundredsDigit 0: one key per command, built with index 0.
                            if(Item.hundredsDigit == 0)
                            {
                                _ncom = (ushort)(Item.nCom + j);
                                _strCom = Common.GetDicKey(_ncom, Item.hundredsDigit);
                                if(!_dic.ContainsKey(_strCom))
                                {
                                    switch(_ncom)
                                    {
                                        case 90:
                                        case 91:
                                        case 92:
                                            _task.DataRead[_strCom] = _task.Com_Skc[_ncom];
                                            break;
                                        default:
                                            ErrstrTmp = string.Format(Resources.msg115_1);
                                            MessageBox.Show(ErrstrTmp, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                    }
                                }
                                else
                                {
                                    _task.DataRead[_strCom] = _dic[_strCom];
                                }
                            }
                            else
                            {
                                // Per-channel items: channels 1 to 4 of command nCom + j, each
                                // looked up under its own key.
                                for(_kmkCounter = 1; _kmkCounter <= 4; _kmkCounter++)
                                {
                                    _ncom = (ushort)(Item.nCom + j);
                                    _strCom = Common.GetDicKey( _ncom, _kmkCounter);
                                    if(!_dic.ContainsKey(_strCom))
                                    {
                                        switch(_ncom)
                                        {
                                            case 90:
                                            case 91:
                                            case 92:
                                                _task.DataRead[_strCom] = _task.Com_Skc[_ncom];
                                                break;
                                            default:
                                                ErrstrTmp = string.Format(Resources.msg115_1);
                                                MessageBox.Show(ErrstrTmp, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return;
                                        }
                                    }
                                    else
                                    {
                                        _task.DataRead[_strCom] = _dic[_strCom];
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when every expected key was found. The data is marked as read from
                // a file, DataRead, DataRD and the _AllRD item list go to _task.DictionaryCopy,
                // and the two display update flags are raised.
                _task.RDFStat = ERDFs._ReadFile;
                _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                _task.SubDispUpdateReq = true;
                _task.DispUpdateReq_CH2or4_TorD = true;
            }
            catch (Exception ex)
            {
                ErrstrTmp = ex.Message;
                // Any exception during parsing or copying is shown as msg056; the exception's own
                // text is not displayed.
                MessageBox.Show(Resources.msg056, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region// データ保存メニュー 選択

        private void fileSaveSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds a default name from a channel count and the current local time, then passes
            // the chosen path to _task.DatFileSaveProc, which does the writing.
            int no;
            SaveFileDialog DlgSave = new SaveFileDialog();

            if (!Directory.Exists(_task.SetDataDir))
            {
                Directory.CreateDirectory(_task.SetDataDir);
            }

            DlgSave.InitialDirectory = _task.SetDataDir;
            DlgSave.Filter = "*.dat(Data file)|*.dat";
            DlgSave.DefaultExt = "dat";
            // Online, the count follows QTC1CH4Flg: 2 when false, 4 when true. Offline it is
            // always 4.
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (!_task.QTC1CH4Flg)
                {
                    no = 2;
                }
                else
                {
                    no = 4;
                }

                // Time parts are not zero-padded, so a month of 3 and a minute of 5 appear as
                // "_3_" and "_5_" in the name.
                DlgSave.FileName = "QTC1_" + no + "_" + string.Format("{0}_{1}_{2}_{3}_{4}_{5}.dat",
                                                                          DateTime.Now.Year,
                                                                          DateTime.Now.Month,
                                                                          DateTime.Now.Day,
                                                                          DateTime.Now.Hour,
                                                                          DateTime.Now.Minute,
                                                                          DateTime.Now.Second);
            }
            else
            {
                no = 4;
                DlgSave.FileName = "QTC1_4_" + string.Format("{0}_{1}_{2}_{3}_{4}_{5}.dat",
                                                        DateTime.Now.Year,
                                                        DateTime.Now.Month,
                                                        DateTime.Now.Day,
                                                        DateTime.Now.Hour,
                                                        DateTime.Now.Minute,
                                                        DateTime.Now.Second);
            }

            DlgSave.RestoreDirectory = true;
            var Result = DlgSave.ShowDialog();
            // A cancelled dialog saves nothing.
            if (Result != System.Windows.Forms.DialogResult.OK) return;

            _task.DatFileSaveProc(DlgSave.FileName);
        }
        #endregion
        
        #region// アプリケーション 終了処理
       
        /// <summary>
        /// MainForm Closing
        /// </summary>
        /// <returns></returns>
        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs the shutdown once. _bCloseFlag is set just before Application.Exit, and any
            // later call returns at once without asking again.
            DialogResult rst;
            string Msg,
                     Titl;

            try
            {
                if (!_bCloseFlag)
                {
                    // The exit question is asked only when _bInitFlag is set. Answering No cancels
                    // the close. The graph settings are written to AppDataPath only after the user
                    // confirms.
                    if (_bInitFlag)
                    {
                        //終了確認メッセージ
                        Msg = Resources.msg001;
                        Titl = Resources.msg002;
                        rst = MessageBox.Show(Msg, Titl, MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question);
                        if (rst == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                        _task._graphSystemInfor.XMLWrite(AppDataPath, "GraphSystemInfor.xml");

                    }
                    // The refresh timer stops before _task.Monitor_end is called, so no tick runs
                    // during the rest of shutdown.
                    tmRefresh.Stop();
                    _task.Monitor_end();

                    // Each open dialog gets EndFlag set before Close, except the auto-search
                    // dialog, which is only closed. Each field is then cleared, so the null checks
                    // here skip it from then on.
                    if (_trsDlg != null && !_trsDlg.IsDisposed)
                    {
                        _trsDlg.EndFlag = true;
                        _trsDlg.Close();
                        _trsDlg = null;
                    }

                    if (ComautoSearchDispDlg != null && !ComautoSearchDispDlg.IsDisposed)
                    {
                        ComautoSearchDispDlg.Close();
                        ComautoSearchDispDlg = null;
                    }
                    if(DataUpdateDlg != null && !DataUpdateDlg.IsDisposed)
                    {
                        DataUpdateDlg.EndFlag = true;
                        DataUpdateDlg.Close();
                        DataUpdateDlg = null;
                    }
                    if(_SIFSettingDlg != null && !_SIFSettingDlg.IsDisposed)
                    {
                        _SIFSettingDlg.EndFlag = true;
                        _SIFSettingDlg.Close();
                        _SIFSettingDlg = null;
                    }
                    if (_openingDlg != null && !_openingDlg.IsDisposed)
                    {
                        _openingDlg.EndFlag = true;
                        _openingDlg.Close();
                        _openingDlg = null;
                    }
                    if (_StatusFlgDlg != null && !_StatusFlgDlg.IsDisposed)
                    {
                        _StatusFlgDlg.EndFlag = true;
                        _StatusFlgDlg.Close();
                        _StatusFlgDlg = null;
                    }
                    if (_ComErrorDlg != null && !_ComErrorDlg.IsDisposed)
                    {
                        _ComErrorDlg.EndFlag = true;
                        _ComErrorDlg.Close();
                        _ComErrorDlg = null;
                    }
                    _bCloseFlag = true;
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the handler without a message, and the close is not cancelled.
                Msg = ex.Message;
            }
            finally
            { }
        }
        #endregion

        #region// 定期処理

        #region// 定期処理 定期割込（TimerDelegate）

        /// <summary>
        /// Each tick copies _task.MainDispEnable onto the main tab, the menu and the online button,
        /// and runs ParaCheck for channels 0 to 3. It refreshes the screen only while the main
        /// display is enabled, and always updates the graph and the run/stop menu checks.
        /// </summary>
        private void tmRefresh_Tick(object sender, System.EventArgs e)
        {
            //画面非活性中
            tabPageMain.Enabled = _task.MainDispEnable;
            mnuMain.Enabled = _task.MainDispEnable;
            btnOnlineOffline.Enabled = _task.MainDispEnable;

            // アラーム状態表示パネル更新
            for (ushort i = 0; i < 4; i++)
            {
                // ParaCheck runs for all four channels on every tick, even while the main display
                // is disabled.
                _task.ParaCheck(i);
            }

            if (_task.MainDispEnable)//スケーリング画面非活性中更新しない
            {
                RefreshScreen();	// 画面展開更新
            }

            GraphDataUpdate();

            // 動作/停止表示
            if(graph1.MyGraphSystemInfor.Online)
            {
                // The menu checks are written only when they disagree with the graph's Online
                // state, and Start and Stop are always kept opposite.
                if(!mnu_Start.Checked)
                {
                    mnu_Start.Checked = true;
                    mnu_FileStop.Checked = false;
                }
            }
            else
            {
                if(mnu_Start.Checked)
                {
                    mnu_Start.Checked = false;
                    mnu_FileStop.Checked = true;
                }
            }
        }
        #endregion

        #region 画面一括更新

        /// <summary>
        /// 画面一括更新
        /// </summary>
        /// <returns></returns>
        public void RefreshScreen()
        {
            // Acts on _task.OnlineStat once per call. The steady states update the status, the
            // error label and the settings panel. The two transition states are finished here,
            // moving the state to _Online or _Offline for the next call.
            string _strComADC;

            Int32 ComNo = _task.OCK.ConnectNo;

            // This key, command 100 channel 1, is the one whose empty flag marks a failed read
            // below.
            _strComADC = Common.GetDicKey(100, 1);

            switch (_task.OnlineStat)
            {
                case OnlineStatus._Offline:
                    if (_task._graphSystemInfor.Online)
                    {
                        _task._graphSystemInfor.Online = false;
                    }
                    StatusShow();
                    if (lblErrDisp.Visible)
                    {
                        lblErrDisp.Visible = false;
                        dataGridView1.Enabled = true;
                    }
                    // While the settings panel is shown, going offline re-enables its editable
                    // fields. cmbCommPort's enabled state stands for all of them, so they are
                    // always switched together.
                    if (pnlCommCondition.Visible && (!cmbCommPort.Enabled))
                    {
                        cmbCommDatabitParity.Enabled = true;
                        cmbCommNo.Enabled = true;
                        cmbCommPort.Enabled = true;
                        ckbAllPort.Enabled = true;
                        cmbCommSpeed.Enabled = true;
                        cmbCommStopbit.Enabled = true;
                        cmbValueRead.Enabled = true;
                    }
                    break;

                case OnlineStatus._Online:
                    // A read error is counted when that key is flagged empty or the port is not
                    // open.
                    if ((_task.DataEmpty[_strComADC]) || (!_task.ComPortOpen))	// USBドライバ（RS-485コンバーター）がインストールされていない場合	// Add Ver1.0.20.0
                    {
                        if (!lblErrDisp.Visible)
                        {
                            // The error label appears only on the fifth error call in a row.
                            // ComErrorNo climbs 1, 2, 3, 4, and at 5 the label is shown, the
                            // counter reset and the grid made read-only. Any online call without
                            // the error resets the count to 0 below.
                            ComErrorNo++;
                            if (ComErrorNo == 5)
                            {
                                lblErrDisp.Visible = true;
                                ComErrorNo = 0;
                                dataGridView1.Enabled = true;
                                dataGridView1.ReadOnly = true;	// Add Ver1.0.20.0
                            }
                        }
                        else
                        {
                            // While the label is shown, each error call applies read-only to the
                            // grid again.
                            if (!dataGridView1.ReadOnly) // Add Ver1.0.20.0
                            {
                                dataGridView1.ReadOnly = true;
                            }
                        }

                        // When _task.ReadStat is false, DataRD is refilled from DataDefaut through
                        // DictionaryCopy. Otherwise nodes 0, 4 and 5 get their error-time grid
                        // update, and other nodes are left as they are.
                        if (!_task.ReadStat)
                        {
                            _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                            StatusShow();
                        }
                        else
                        {
                            switch (_task.SelectedNodeNo)
                            {
                                case 0:
                                case 4:
                                case 5:
                                    Datagridview1_UpdateData_ComError(_task.SelectedNodeNo);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Recovery hides the label, re-enables the grid and restores per-node
                        // editability through ResetEnabledDatagridview.
                        if (lblErrDisp.Visible)
                        {
                            lblErrDisp.Visible = false;
                            dataGridView1.Enabled = true;
                            ResetEnabledDatagridview(_task.SelectedNodeNo);
                        }
                        // The settings fields are locked while online, matching what the menu
                        // handler does when it opens the panel.
                        if (pnlCommCondition.Visible && (cmbCommPort.Enabled))
                        {
                            cmbCommDatabitParity.Enabled = false;
                            cmbCommNo.Enabled = false;
                            cmbCommPort.Enabled = false;
                            ckbAllPort.Enabled = false;
                            cmbCommSpeed.Enabled = false;
                            cmbCommStopbit.Enabled = false;
                            cmbValueRead.Enabled = false;
                        }
                        ComErrorNo = 0;
                        StatusShow();
                    }
                    break;
                case OnlineStatus._OfflineToOnlineDuring:
                    // 読込スレッド起動
                    if (!StartRegularThreadFlg)
                    {
                        // StartRegularThreadFlg makes the regular reading start only once per
                        // transition; it is cleared again on the way offline.
                        _task.ThreadRegularReadingStart();
                        StartRegularThreadFlg = true;
                    }

                    #region //USB使用確認ダイアログ
                    if (!_task.USBModeConfirmedFlg)  //オンライン後USB使用確認ダイアログを署名しない＆リードS00完了の時使用確認ダイアログを表示する
                    {
                        // The USB notice is shown at most once. USBModeDisplayedFlg is set before
                        // the modal MessageBox, so re-entering this code while the box is open
                        // cannot show a second box. USBModeConfirmedFlg ends the check after the
                        // box is closed. The notice needs the status read to be done and BIT.B14
                        // set in channel 0's state word.
                        if (_task.StatusReadedFlg == true)
                        {
                            if (!_task.USBModeDisplayedFlg)
                            {
                                if (_task.Mon1_StateFlag[0].BitONCheck(BIT.B14))
                                {
                                    _task.USBModeDisplayedFlg = true;
                                    MessageBox.Show(Resources.msgUSB, Resources.msg000, MessageBoxButtons.OK);
                                    _task.USBModeConfirmedFlg = true;
                                }
                            }
                        }
                    }
                    #endregion

                    // The grid update flag is cleared and the state moved to _Online, so this
                    // transition branch completes in a single call.
                    _task.ComboxUpdateDataFlg = false;
                    _task.OnlineStat = OnlineStatus._Online;
                    if (!_task._graphSystemInfor.Online)
                    {
                        _task._graphSystemInfor.Online = true;
                    }
                    break;
                case OnlineStatus._OnlinetoOfflineDuring:
                    //　読込スレッド停止
                    StartRegularThreadFlg = false;
                    // The regular reading is ended and its start flag was cleared above, so a
                    // later _OfflineToOnlineDuring starts it again.
                    _task.ThreadRegularReadingEnd();
                    _task.OnlineStat = OnlineStatus._Offline;
                    if (_task.QTC1CH4Flg)
                    { }
                    else
                    {
                        // Going offline always leaves QTC1CH4Flg true.
                        _task.QTC1CH4Flg = true;
                        switch (_task.SelectedNodeNo)
                        {
                            case 1:
                                break;
                            case 5:
                                break;
                            case 10:
                                break;
                            case 11:
                            default:
                                break;
                        }
                    }
                    if (_task._graphSystemInfor.Online)
                    {
                        _task._graphSystemInfor.Online = false;
                    }

                    //<追加>オフライン時のデータ点滅データクリア
                    for (int i = 0; i < 4; i++)
                    {
                        // The state words for all four channels are zeroed, so bit-driven displays
                        // such as UpdateComboboxValue_UntenGroup read every bit as clear after
                        // going offline.
                        _task.Mon1_StateFlag[i].IntData = 0;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        _task.Mon2_StateFlag[i].IntData = 0;
                    }
                    //</追加>
                    break;
            }
            // The read status label is updated on every call, whatever the state.
            lblReadStatusShow();
        }
        #endregion

        #region// データ表示グリッドの編集可／不可 切替処理（通信エラー時）

        /// <summary>
        /// データ表示グリッドの編集可／不可 切替処理（通信エラー時）
        /// </summary>
        /// <param name="Nodenum"></param>
        public void SetDataGirdViewTextCellReadOnly(short Nodenum)
        {
            // Sets the editability of the group grid for node Nodenum over its first
            // GroupNodekmkNo[Nodenum] rows. Column 0 is always read-only, and each non-combo cell
            // in columns 1 to 4 follows the node's rules below. Combo-box cells are made read-only
            // only for nodes 0 and 5 and otherwise keep their current state. Text cells of nodes
            // with no rule here, such as 2 and 4, also keep theirs.
            DataGridViewCell Cell;

            for (short row = 0; row < _task.GroupNodekmkNo[Nodenum]; row++)
            {
                Cell = dataGridView1[0, row];
                Cell.ReadOnly = true;
                for (short column = 1; column <= 4; column++)	// Mod all 2012.02.17
                {
                    Cell = dataGridView1[column, row];
                    if (Cell.GetType() != typeof(DataGridViewComboBoxCell))
                    {
                        switch (Nodenum)
                        {
                            case 0:
                                // Node 0: rows 0 to 8 are read-only, and rows from 9 on are
                                // editable.
                                if (row < 9)
                                {
                                    Cell.ReadOnly = true;
                                }
                                else
                                {
                                    Cell.ReadOnly = false;
                                }
                                break;
                            case 6:
                            case 8:
                                Cell.ReadOnly = false;
                                break;
                            case 7:
                                // Node 7: rows 8 to 11 are editable in columns 1 and 3 only, rows
                                // 14 and 15 are read-only, and other rows are editable. So row 9
                                // is read-only in column 2 but editable in column 3.
                                switch (row)
                                {
                                    case 8:
                                    case 9:
                                    case 10:
                                    case 11:
                                        if ((column == 1) || (column == 3))
                                            Cell.ReadOnly = false;
                                        else
                                            Cell.ReadOnly = true;
                                        break;
                                    case 14:
                                    case 15:
                                        Cell.ReadOnly = true;
                                        break;
                                    default:
                                        Cell.ReadOnly = false;
                                        break;
                                }
                                break;
                            case 1:
                                Cell.ReadOnly = false;
                                break;
                            case 9:
                                // Node 9: rows 3 and 4 are editable in columns 1 and 3 only; all
                                // other rows are editable.
                                switch (row)
                                {
                                    case 3:
                                    case 4:
                                        if((column == 1)||(column == 3))
                                            Cell.ReadOnly = false;
                                        else
                                            Cell.ReadOnly = true;
                                        break;
                                    default:
                                        Cell.ReadOnly = false;
                                        break;
                                }
                                break;
                            case 2:
                                break;
                            case 10:
                                // Node 10: rows 2, 7 and 8 are editable in every column; other
                                // rows are editable in column 1 only.
                                switch (row)
                                {
                                    case 2:
                                    case 7:
                                    case 8:
                                        Cell.ReadOnly = false;
                                        break;
                                    default:
                                        if(column == 1)
                                            Cell.ReadOnly = false;
                                        else
                                            Cell.ReadOnly = true;
                                        break;
                                }
                                break;
                            // Node 3: only column 1 is editable, in every row.
                            case 3:
								if(column == 1)
									Cell.ReadOnly = false;
								else
									Cell.ReadOnly = true;
                                break;
							case 11:
									// Node 11: row 15 is editable in column 1 only, rows 2 and 3
									// in columns 1 and 3, and every other row in all columns.
									switch(row)
									{
										case 15:
											if(column == 1)
												Cell.ReadOnly = false;
											else
												Cell.ReadOnly = true;
											break;
										case 2:
										case 3:
											if((column == 1)||(column == 3))
												Cell.ReadOnly = false;
											else
												Cell.ReadOnly = true;
											break;
										default:
											Cell.ReadOnly = false;
											break;
									}
									break;
                            // Node 5: every text cell is read-only.
                            case 5:
								Cell.ReadOnly = true;
                                break;
                        }
                    }
                    else
                    {
                        // Combo-box cells follow the same read-only rule for nodes 0 and 5 as
                        // their text cells; other nodes leave them untouched.
                        if (Nodenum == 0)
                        {
                            Cell.ReadOnly = true;
                        }
                        else if (Nodenum == 5)
                        {
                            Cell.ReadOnly = true;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
