/*
 * Handles editing and maintenance actions of the main form's grid and menus. SettingHighLowItem
 * turns a value typed into a grid cell into two 16-bit register writes for the pair 148/149 or
 * 150/151. It runs those writes on a ThreadWriteOneItem that replaces any write still pending. The
 * editing-control handlers attach a key filter to text cells and make combo selections commit at
 * once. The data-clear path asks for confirmation, sends the clear command through DataClear with
 * a longer port timeout, then checks the connection and starts a new upload. A check box switches
 * the port list between COM1 to COM256 and the ports the system reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace NORDATRO
{
    public partial class formMain
    {
        /// <summary>
        /// Checks and writes a 32-bit value that the device keeps as a high word at register nCom
        /// and a low word at nCom + 1 for channel _CHNo. Writes happen only when online with a QTC
        /// file loaded, and only for nCom 148 or 150. Any exception is swallowed by the outer
        /// catch, so a failure ends the method without a message.
        /// </summary>
        private void SettingHighLowItem(ushort _sznCom, ushort _CHNo, string _szData, int ColNo, int RowNo)
        {
            try
            {
                ushort nCom = _sznCom;
                DataGridViewCell dgvc = dataGridView1[ColNo, RowNo];
                // Number of the current connection; it is handed to the write thread later.
                int  ConnectNo = _task.OCK.ConnectNo;
                double inputValue;
                uint newValue;
                ushort szHigh;
                ushort szLow;
                uint storedValue;
                int hundredsDicitNo = _CHNo;
                // szHigh_key is the register for nCom and szLow_key the register for nCom + 1.
                string szHigh_key = Common.GetDicKey(nCom, hundredsDicitNo);
                string szLow_key = Common.GetDicKey((ushort)(nCom + 1), hundredsDicitNo);
                //低位は下の桁、上位は上の桁
                szHigh = (ushort)_task.DataRD[szHigh_key];
                szLow = (ushort)_task.DataRD[szLow_key];
                // Example: a high word of 1 and a low word of 4464 give a stored value of 1 *
                // 65536 + 4464 = 70000.
                storedValue = (uint)(szHigh * 65536 + szLow);

                //入力データを判定
                try
                {
                    // A failed parse shows the invalid-value message and puts back the text that
                    // _task.MakeTextForHighLowByte builds for this register pair, replacing the
                    // typed entry.
                    inputValue = double.Parse(_szData);
                }
                catch (Exception err)
                {
                    System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg_invalidvalue, NORDATRO.Properties.Resources.msg000);
                    dgvc.Value = _task.MakeTextForHighLowByte(_CHNo, nCom, _CHNo);
                    return;
                }

                // The cast drops any fraction, so "70000.9" is compared and written as 70000. A
                // value equal to the stored one returns before any message or write.
                newValue = (uint)inputValue;
                if (newValue == storedValue) return;
                // The accepted range is 0 to 0xFFFFFFFF, what two 16-bit registers can hold.
                // Anything outside it is rejected the same way as a parse failure.
                if ((inputValue > 0xFFFFFFFF) || (inputValue < 0x0))
                {
                    System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg_invalidvalue, NORDATRO.Properties.Resources.msg000);
                    dgvc.Value = _task.MakeTextForHighLowByte(_CHNo, nCom, _CHNo);
                    return;
                }
                else
                {
                    // Outside online QTC-file mode, a valid changed value is neither written nor
                    // reset in the cell here. The same holds for any nCom other than 148 or 150,
                    // except that the cell is reset below.
                    if ((_task.RDFStat == ERDFs._QTCFile) && (_task.OnlineStat == OnlineStatus._Online))
                    {
                        uint upperWord;
                        uint lowerWord;

                        string szData;
                        List<ComWriteInf> DatList;
                        ComWriteInf RegData;
                        if (nCom == 148)
                        {
                            // Values above 65535 need both words. Smaller values still write both
                            // registers, with 0 as the high word and the value itself as the low
                            // word.
                            if (newValue > 65535)
                            {
                                // For example, 70000 gives upperWord = 1 and lowerWord = 4464
                                // (0x1170).
                                upperWord = newValue / 65536;
                                lowerWord = newValue % 65536;

                                // Only one write thread is kept. The old one is unsubscribed first
                                // so its completion no longer reaches
                                // _writeOneItemThread_OnComplete, then it is aborted and dropped.
                                if (_writeOneItemThread != null)
                                {
                                    _writeOneItemThread.OnComplete -= new EventHandler(_writeOneItemThread_OnComplete);
                                    _writeOneItemThread.WriteAbort();
                                    _writeOneItemThread = null;
                                }

                                _writeOneItemThread = new ThreadWriteOneItem(_task);
                                _writeOneItemThread.LoadingDisp = true;
                                DatList = new List<ComWriteInf>();
                                DatList.Clear();

                                // Each word is sent as four hex digits; padding with zeros and
                                // taking the right four gives 1 -> "0001" and 4464 -> "1170".
                                szData = API.Right("0000" + API.ToHex(upperWord, 4), 4);
                                // RegData has its fields set without new, so it is a value type.
                                // Each Add stores a copy, and reusing RegData for the second
                                // register does not change the first entry.
                                RegData.nCom = nCom;
                                RegData.hundredsDigit = _CHNo;
                                RegData.DataNo = 0;
                                RegData.TimeOut = 250;
                                RegData.szData = szData;
                                DatList.Add(RegData);

                                szData = API.Right("0000" + API.ToHex(lowerWord, 4), 4);
                                RegData.nCom = 149;
                                RegData.hundredsDigit = _CHNo;
                                RegData.DataNo = 0;
                                RegData.TimeOut = 250;
                                RegData.szData = szData;
                                DatList.Add(RegData);
                                // High word first, then low word: this list order is what the
                                // thread receives.
                                _writeOneItemThread.SetParameter(ConnectNo, DatList);
                                _writeOneItemThread.OnComplete += new EventHandler(_writeOneItemThread_OnComplete);
                                // Subscribing before WriteStart makes sure the completion of this
                                // request reaches _writeOneItemThread_OnComplete.
                                _writeOneItemThread.WriteStart();
                            }
                            else
                            {
                                // Example: 300 is sent as "0000" to register 148 and "012C" to
                                // register 149.
                                upperWord = 0;
                                if (_writeOneItemThread != null)
                                {
                                    _writeOneItemThread.OnComplete -= new EventHandler(_writeOneItemThread_OnComplete);
                                    _writeOneItemThread.WriteAbort();
                                    _writeOneItemThread = null;
                                }

                                _writeOneItemThread = new ThreadWriteOneItem(_task);
                                _writeOneItemThread.LoadingDisp = true;
                                DatList = new List<ComWriteInf>();
                                DatList.Clear();
                                szData = API.Right("0000" + API.ToHex(upperWord, 4), 4);
                                RegData.nCom = nCom;
                                RegData.hundredsDigit = _CHNo;
                                RegData.DataNo = 0;
                                RegData.TimeOut = 250;
                                RegData.szData = szData;
                                DatList.Add(RegData);

                                szData = API.Right("0000" + API.ToHex(newValue, 4), 4);
                                RegData.nCom = 149;
                                RegData.hundredsDigit = _CHNo;
                                RegData.DataNo = 0;
                                RegData.TimeOut = 250;
                                RegData.szData = szData;
                                DatList.Add(RegData);
                                _writeOneItemThread.SetParameter(ConnectNo, DatList);
                                _writeOneItemThread.OnComplete += new EventHandler(_writeOneItemThread_OnComplete);
                                _writeOneItemThread.WriteStart();
                            }
                        }
                        else
                        {
                            // Same split for the pair 150/151: the high word goes to 150 and the
                            // low word to 151.
                            if (nCom == 150)
                            {
                                if (newValue > 65535)
                                {
                                    upperWord = newValue / 65536;
                                    lowerWord = newValue % 65536;

                                    if (_writeOneItemThread != null)
                                    {
                                        _writeOneItemThread.OnComplete -= new EventHandler(_writeOneItemThread_OnComplete);
                                        _writeOneItemThread.WriteAbort();
                                        _writeOneItemThread = null;
                                    }
                                    _writeOneItemThread = new ThreadWriteOneItem(_task);
                                    _writeOneItemThread.LoadingDisp = true;
                                    DatList = new List<ComWriteInf>();
                                    DatList.Clear();

                                    szData = API.Right("0000" + API.ToHex(upperWord, 4), 4);
                                    RegData.nCom = nCom;
                                    RegData.hundredsDigit = _CHNo;
                                    RegData.DataNo = 0;
                                    RegData.TimeOut = 250;
                                    RegData.szData = szData;
                                    DatList.Add(RegData);

                                    szData = API.Right("0000" + API.ToHex(lowerWord, 4), 4);
                                    RegData.nCom = 151;
                                    RegData.hundredsDigit = _CHNo;
                                    RegData.DataNo = 0;
                                    RegData.TimeOut = 250;
                                    RegData.szData = szData;
                                    DatList.Add(RegData);
                                    _writeOneItemThread.SetParameter(ConnectNo, DatList);
                                    _writeOneItemThread.OnComplete += new EventHandler(_writeOneItemThread_OnComplete);
                                    _writeOneItemThread.WriteStart();
                                }
                                else
                                {
                                    upperWord = 0;
                                    if (_writeOneItemThread != null)
                                    {
                                        _writeOneItemThread.OnComplete -= new EventHandler(_writeOneItemThread_OnComplete);
                                        _writeOneItemThread.WriteAbort();
                                        _writeOneItemThread = null;
                                    }
                                    _writeOneItemThread = new ThreadWriteOneItem(_task);
                                    _writeOneItemThread.LoadingDisp = true;
                                    DatList = new List<ComWriteInf>();
                                    DatList.Clear();
                                    szData = API.Right("0000" + API.ToHex(upperWord, 4), 4);
                                    RegData.nCom = nCom;
                                    RegData.hundredsDigit = _CHNo;
                                    RegData.DataNo = 0;
                                    RegData.TimeOut = 250;
                                    RegData.szData = szData;
                                    DatList.Add(RegData);

                                    szData = API.Right("0000" + API.ToHex(newValue, 4), 4);
                                    RegData.nCom = 151;
                                    RegData.hundredsDigit = _CHNo;
                                    RegData.DataNo = 0;
                                    RegData.TimeOut = 250;
                                    RegData.szData = szData;
                                    DatList.Add(RegData);
                                    _writeOneItemThread.SetParameter(ConnectNo, DatList);
                                    _writeOneItemThread.OnComplete += new EventHandler(_writeOneItemThread_OnComplete);
                                    _writeOneItemThread.WriteStart();
                                }

                            }
                        }
                        // Once a write has been started, the cell shows the text built from
                        // _task's data rather than the typed entry.
                        dgvc.Value = _task.MakeTextForHighLowByte(_CHNo, _sznCom, _CHNo);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {

            }
        }
        #region データグリッドビューコントロール関数
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // The grid reuses its editing control from cell to cell, so the key filter is
                    // detached first. Otherwise a column-0 cell would keep the filter from an
                    // earlier cell, and repeated showings would stack handlers.
                    DataGridView dgv = (DataGridView)sender;
                    DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                    //イベントハンドラを削除
                    tb.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
                    // Only columns from index 1 on get the key filter; column 0 accepts any key.
                    if (dgv.CurrentCell.OwningColumn.Index >= 1)
                    {
                        //数値の入力チェック
                        tb.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
                    }
                    
                }
                else if (e.Control is ComboBox)
                {
                    // Mono のグリッドはセルをダーティにしない：コンボの選択確定でコミットする
                    ComboBox cb = (ComboBox)e.Control;
                    // Removing before adding keeps exactly one handler on the reused combo
                    // control.
                    cb.SelectionChangeCommitted -= new EventHandler(dataGridViewComboBox_SelectionChangeCommitted);
                    cb.SelectionChangeCommitted += new EventHandler(dataGridViewComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception)
            {

            }
        }

        private void dataGridViewComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The flag is true only while CommitEdit runs, so code reached from that commit can
            // tell it came from a combo selection.
            ComboSelectCommitFlg = true;
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            ComboSelectCommitFlg = false;
        }

        private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //押されたキーが 0～9でない場合は、イベントをキャンセルする
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && e.KeyChar != '\r' && e.KeyChar != '\b' && e.KeyChar != '-' && e.KeyChar != '.')
            {
                // Only digits, Enter, Backspace, '-' and '.' get through. Each key is checked
                // alone, so the text as a whole, such as "1-2.3.", is not validated here.
                e.Handled = true;
            }
        }
        #endregion

        private void VersionInformationVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the other version-information menu handler.
            versionInformationVToolStripMenuItem1_Click(sender, e);
        }
        private void dataClearRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clear is offered only while online with a QTC file loaded; otherwise this menu
            // item does nothing.
            if ((_task.OnlineStat == OnlineStatus._Online) && (_task.RDFStat == ERDFs._QTCFile))
            {
                DialogResult result;
                string szMessage = NORDATRO.Properties.Resources.msg166;
                string szTitle = NORDATRO.Properties.Resources.msg000;
                result = MessageBox.Show(szMessage, szTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // msg167 is shown when DataClear returns false, meaning ComErrMk gave
                    // Ecst._OK; msg168 is shown otherwise. Either way reupload_AfterDataClear runs
                    // next.
                    if (DataClear() == false)
                    {
                        MessageBox.Show(NORDATRO.Properties.Resources.msg167, szTitle);
                        reupload_AfterDataClear();
                    }
                    else
                    {
                        MessageBox.Show(NORDATRO.Properties.Resources.msg168, szTitle);
                        reupload_AfterDataClear();
                    }
                }
            }
        }
        private void reupload_AfterDataClear()
        {
            // ConnectChk(999) results: 0 or any unlisted value shows msg043 and stops. 1 shows
            // msg160 and closes the port. Only 2 goes on to the upload.
            switch (_task.Sendcomm.ConnectChk(999))
            {
                case 0:
                    System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg043, NORDATRO.Properties.Resources.msg000, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                case 1:
                    System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg160, NORDATRO.Properties.Resources.msg000, System.Windows.Forms.MessageBoxButtons.OK);
                    // The port is closed only if the QTCCom object exists and is marked open, and
                    // the flag is then cleared to match.
                    if ((_task.QTCCom != null) && (_task.ComPortOpen) == true)
                    {
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                    return;
                case 2:
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg043, NORDATRO.Properties.Resources.msg000, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
            }

            // Reached only for result 2; regular reading is ended before upload(true, true)
            // starts.
            _task.ThreadRegularReadingEnd();
            _trsDlg.upload(true, true);
        }
        /// <summary>
        /// Sends the clear command to the device for the current connection. Returns true when
        /// ComErrMk reports something other than Ecst._OK, or when an exception stops the clear.
        /// </summary>
        internal bool DataClear()
        {
            bool bRet = false;
            // save stays -1 until the port timeout has been read, so the catch restores the
            // timeout only once it is known.
            int save = -1;
            try
            {
                _task.ComPortOpen = false;

                int nPort = _task.OCK.ConnectNo;
                string szData = API.Right("3695", 4);
                string szEqAddr;
                string szCmd;
                string szRtn = "0000";
                _task.ComPortOpen = false;
                szEqAddr = _task.GetEqAddr(_task.OCK.ConnectNo);
                szEqAddr = szEqAddr.ToUpper();

                //タイムアウト
                save = _task.QTCCom.TimeOut;
                // The timeout for the clear command is 3000 plus _task.DeviceTimeout, so a device
                // timeout of 500 gives 3500. The saved value is restored on every outcome.
                _task.QTCCom.TimeOut = 3000 + _task.DeviceTimeout;
                // WriteDT builds the command from the upper-cased device address, "0000", the data
                // and 3; ComErrMk then runs it on the current connection and reports the result.
                szCmd = _task.Sendcomm.WriteDT(szEqAddr, szRtn, szData, 3);

                // Any result other than Ecst._OK makes DataClear return true.
                Ecst iRet = _task.ComErrMk(nPort, szCmd);
                if (iRet == Ecst._OK)
                {
                    //元に戻す
                    _task.QTCCom.TimeOut = save;
                }
                else
                {
                    //元に戻す
                    _task.QTCCom.TimeOut = save;
                    bRet = true;
                }
            }
            catch (Exception)
            {
                //元に戻す
                if (save >= 0) _task.QTCCom.TimeOut = save;
                // An exception counts as a failure, the same as a non-OK result.
                return true;
            }
            return bRet;
        }

        private void btnDeviceMng_Click(object sender, EventArgs e)
        {
            // Opens the Windows Device Manager console.
            Process.Start("devmgmt.msc");
        }

        private void ckbAllPort_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while the form is loading.
            if (!FormLoadingFlg)
            {
                if (ckbAllPort.Checked)
                {
                    cmbCommPort.Items.Clear();
                    // Lists COM1 to COM256 whether or not each port exists, then shows the saved
                    // port.
                    for (int nIndex = 1; nIndex <= 256; nIndex++)
                    {
                        cmbCommPort.Items.Add("COM" + nIndex.ToString());
                    }
                    cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                }
                else
                {
                    // Lists only the ports the system reports; if there are none, COM1 is offered
                    // alone.
                    string[] Port = SerialPort.GetPortNames();
                    cmbCommPort.Items.Clear();
                    List<string> strComPorts = new List<string>();

                    if (Port.Count() > 0)
                    {
                        for (int i = 0; i < Port.Length; i++)
                        {
                            cmbCommPort.Items.Add(Port[i]);
                            strComPorts.Add(Port[i]);
                        }
                    }
                    else
                    {
                        cmbCommPort.Items.Add("COM1");
                        strComPorts.Add("COM1");
                    }

                    // Selection order is the saved port if listed, then COM1, then the first
                    // entry. strComPorts always holds at least one name here, so index 0 exists.
                    if (strComPorts.Contains(_task.SystemXML.Paramater.CommPort))
                    {
                        cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                    }
                    else if (strComPorts.Contains("COM1"))
                    {
                        cmbCommPort.Text = "COM1";
                    }
                    else
                    {
                        cmbCommPort.Text = strComPorts[0];
                    }
                }
            }
        }

    }
}
