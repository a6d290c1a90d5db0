/*
 * Handles the main form's menu commands, tree-view focus colouring and settings-grid editing, all
 * against the shared `_task` object. UpdateHaniToChannelFollowInput sets one chart channel's axis
 * limits from the `_task.OCK.UDS` display limits: it either replaces both limits or only pulls
 * them inside the allowed span. The menu handlers flip the online and synchronization flags with
 * paired check marks, and open reused modeless dialogs or new modal ones. The grid handlers show
 * per-row explanation text from resources. CellEndEdit parses, scales, range-checks and stores an
 * edited value, either through a one-item write thread when online or by updating the in-memory
 * dictionaries offline; the thread's completion handler then requests a grid refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using ShinkoTechChart;

namespace NORDATRO
{
    public partial class formMain : System.Windows.Forms.Form
    {
        #region チャート更新関数
        /// <summary>
        /// Every limit here is a raw display value scaled by its digit count, UpShow / 10^Digit;
        /// for example UpShow 1500 with Digit 1 gives 150.0, and Digit 0 leaves the value as it is.
        /// The method chooses between replacing both limits and only clamping them, by comparing
        /// the chart's stored Chart_* values for the channel with the current UDS values.
        /// </summary>
        private void UpdateHaniToChannelFollowInput(int ChannelIndex, int CHNo)
        {
            // If the chart's stored DC flag differs from IsDCInput, both limits are replaced at
            // once and any narrower view the chart had is lost.
            if (_task.Chart_Range_DC[CHNo] != _task.OCK.UDS.IsDCInput[CHNo])
            {
                this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);

            }
            else
            {
                //直流電圧/電流
                if (!_task.Chart_Range_DC[CHNo])
                {
                    // Branch for Chart_Range_DC false: a change in the range number against
                    // Sensor, or in Chart_Range_Tani against IsCorFInput, replaces both limits.
                    if ((_task.Chart_Range_No[CHNo] != _task.OCK.UDS.Sensor[CHNo]) ||
                    (_task.Chart_Range_Tani[CHNo] != _task.OCK.UDS.IsCorFInput[CHNo]))
                    {
                        //入力範囲（レンジ）を変更したとき･･･レンジする
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                        _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                        _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                    }
                    else
                    {
                        //入力範囲（レンジ）を変更しなかったとき･･･レンジアップのみ
                        if (this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis
                            > _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]))
                        {
                            // With nothing changed, the limits are only clamped. A high axis above
                            // the scaled UpShow is pulled down to it, for example 200 with UpShow
                            // 1500 and Digit 1 becomes 150. A high axis already inside the span is
                            // kept.
                            this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                            _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        }
                        // Lower clamp, mirroring the upper one: for example a LowAxis of -50 with
                        // DnShow -200 and Digit 1 is below -20, so it becomes -20.
                        if (this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis
                            < _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]))
                        {
                            this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                            _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        }

                    }
                }
                    //直流電圧/電流以外
                else if (_task.Chart_Range_DC[CHNo])
                {
                    // Branch for Chart_Range_DC true: a change in Sensor, DnShow or UpShow against
                    // the chart's stored copies each replaces both limits. This branch does not
                    // look at Chart_Range_Tani.
                    if (_task.Chart_Range_No[CHNo] != _task.OCK.UDS.Sensor[CHNo])
                    {
                        //入力範囲（レンジ）を変更したとき･･･レンジする
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                        _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                        _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                    }
                    else if (_task.Chart_DnShow[CHNo] != _task.OCK.UDS.DnShow[CHNo])
                    {
                        //入力範囲（レンジ）を変更したとき･･･レンジする
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                        _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                        _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                    }
                    else if (_task.Chart_UpShow[CHNo] != _task.OCK.UDS.UpShow[CHNo])
                    {
                        //入力範囲（レンジ）を変更したとき･･･レンジする
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                        _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                        _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                    }
                    else
                    {
                        //入力範囲（レンジ）を変更しなかったとき･･･レンジアップのみ
                        if (this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis
                            > _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]))
                        {
                            // No stored value changed, so the limits are clamped the same way as
                            // in the other branch.
                            this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].HighAxis =
                            _task.OCK.UDS.UpShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        }
                        if (this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis
                            < _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]))
                        {
                            this.graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ChannelIndex].LowAxis =
                            _task.OCK.UDS.DnShow[CHNo] / Math.Pow(10, _task.OCK.UDS.Digit[CHNo]);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Acts only when the graph is offline, so repeated clicks do nothing; the Start and Stop
        /// check marks are always set as a pair, one checked and one cleared.
        /// </summary>
        private void mnu_Start_Click(object sender, System.EventArgs e)
        {
            if (!this.graph1.MyGraphSystemInfor.Online)
            {
                this.graph1.MyGraphSystemInfor.Online = true;
                this.mnu_Start.Checked = true;
                this.mnu_FileStop.Checked = false;
            }
        }

        /// <summary>
        /// Mirror of mnu_Start_Click: acts only when the graph is online, and clears Start while
        /// checking Stop.
        /// </summary>
        private void mnu_FileStop_Click(object sender, System.EventArgs e)
        {
            if (this.graph1.MyGraphSystemInfor.Online)
            {
                this.graph1.MyGraphSystemInfor.Online = false;
                this.mnu_Start.Checked = false;
                this.mnu_FileStop.Checked = true;
            }
        }

        /// <summary>
        /// The same dialog instance is reused on every click. It is shown modeless and owned by
        /// this form only when hidden, restored if minimized, then reloaded with LoadProc on every
        /// call and raised.
        /// </summary>
        private void sIFFunctionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_SIFSettingDlg.Visible)
            {
                _SIFSettingDlg.Show(this);
            }
            if (_SIFSettingDlg.WindowState == FormWindowState.Minimized)
            {
                _SIFSettingDlg.WindowState = FormWindowState.Normal;
            }
            _SIFSettingDlg.LoadProc();
            _SIFSettingDlg.BringToFront();
        }

        /// <summary>
        /// Works out readfileFlg and passes it to a new modal DataUpdateForm, together with the
        /// version text. When offline, the flag comes from a version check over the port; otherwise
        /// it comes from RDFStat.
        /// </summary>
        private void softwareUpdateUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool readfileFlg = false;
            // Any state other than _Online takes this path.
            if (_task.OnlineStat != OnlineStatus._Online)
            {
                if (_task.QTCCom != null)
                {
                    // The port is closed and ComPortOpen cleared before the version check, so the
                    // two stay in step.
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }
                // Only a result of exactly 2 sets the flag; any other return value leaves it
                // false.
                if (_task.Sendcomm.QTC1VersionChk(1) == 2)
                {
                    readfileFlg = true;
                }
                else
                {
                    readfileFlg = false;
                }
                // The port is closed again after the check, so it is closed and ComPortOpen is
                // false when the dialog opens.
                if (_task.QTCCom != null)
                {
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }
            else
            {
                // Online, the flag depends only on whether the loaded data state is _QTCFile.
                if (_task.RDFStat == ERDFs._QTCFile)
                {
                    readfileFlg = true;
                }
                else
                {
                    readfileFlg = false;
                }
            }
            // A new dialog is created on every click and stored in the DataUpdateDlg field;
            // ShowDialog blocks until it closes.
            DataUpdateDlg = new DataUpdateForm(this._task, _task.RD_VER_number_text, readfileFlg);
            DataUpdateDlg.ShowDialog(this);
        }
        /*------------------
        Ver情報(V)
        --------------------*/
        private void versionInformationVToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool readfileFlg = false;
            // Both conditions are required here: the flag is true only when the data state is
            // _QTCFile and the link is online. No port check is made, unlike the software update
            // handler.
            if (_task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
            {
                readfileFlg = true;
            }
            else
            {
                readfileFlg = false;
            }
            formSubDisp_About aboutDlg = new formSubDisp_About(_task.MonitorVer, _task.RD_VER_number_text, readfileFlg);
            aboutDlg.ShowDialog(this);
        }
        /*------------------
        Enabled
        --------------------*/
        private void enabledToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // Sets SynchronizationSetFlg only when it is clear and keeps the Enabled and Disabled
            // check marks mutually exclusive; repeated clicks change nothing.
            if (!_task.SynchronizationSetFlg)
            {
                _task.SynchronizationSetFlg = true;
                enabledSynSet.Checked = true;
                DisabledSynSet.Checked = false;
            }
        }
        /*------------------
        Disabled
        --------------------*/
        private void DisabledSynSet_Click(object sender, EventArgs e)
        {
            // Mirror of the Enabled handler: clears the flag only when it is set and swaps the
            // check marks.
            if (_task.SynchronizationSetFlg)
            {
                _task.SynchronizationSetFlg = false;
                enabledSynSet.Checked = false;
                DisabledSynSet.Checked = true;
            }
        }

        /// <summary>
        /// On focus entry, resets the top-level nodes and six fixed child nodes to the default
        /// colours, which removes the highlight that Leave painted. It runs only when a node is
        /// selected. The fixed indices require at least five top-level nodes, with two children
        /// under the third and one under each of the others; otherwise the indexing throws. Unlike
        /// Leave, it does not paint the selected node.
        /// </summary>
        private void treeView1_Enter(object sender, EventArgs e)
        {
            TreeView treeview = (TreeView)sender;
            if (treeview.SelectedNode != null)
            {
                // ノードの数だけループ
                for (ushort i = 0; i < treeview.GetNodeCount(false); i++)
                {
                    // ノード背景色: ウィンドウの背景
                    treeview.Nodes[i].BackColor = Control.DefaultBackColor;
                    // ノード文字色: ウィンドウの文字色
                    treeview.Nodes[i].ForeColor = Control.DefaultForeColor;

                }
                // GetNodeCount(false) counts only top-level nodes, so the loop above does not
                // reach children; the child nodes that can be painted are reset here one by one.
                treeview.Nodes[0].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[0].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[1].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[1].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[2].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[2].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[2].Nodes[1].BackColor = Control.DefaultBackColor;
                treeview.Nodes[2].Nodes[1].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[3].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[3].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[4].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[4].Nodes[0].ForeColor = Control.DefaultForeColor;              
            }
        }

        /// <summary>
        /// On focus loss, runs the same reset as Enter and then paints the selected node, so the
        /// selection stays visible while another control has focus.
        /// </summary>
        private void treeView1_Leave(object sender, EventArgs e)
        {
            TreeView treeview = (TreeView)sender;
            if (treeview.SelectedNode != null)
            {
                // ノードの数だけループ
                for (ushort i = 0; i < treeview.GetNodeCount(false); i++)
                {
                    // ノード背景色: ウィンドウの背景
                    treeview.Nodes[i].BackColor = Control.DefaultBackColor;
                    // ノード文字色: ウィンドウの文字色
                    treeview.Nodes[i].ForeColor = Control.DefaultForeColor;
                }
                treeview.Nodes[0].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[0].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[1].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[1].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[2].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[2].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[2].Nodes[1].BackColor = Control.DefaultBackColor;
                treeview.Nodes[2].Nodes[1].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[3].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[3].Nodes[0].ForeColor = Control.DefaultForeColor;

                treeview.Nodes[4].Nodes[0].BackColor = Control.DefaultBackColor;
                treeview.Nodes[4].Nodes[0].ForeColor = Control.DefaultForeColor;

                // The reset runs first, so only the currently selected node keeps the highlight; a
                // node painted on an earlier Leave goes back to the default colours.
                treeview.SelectedNode.BackColor = SystemColors.Highlight;
                treeview.SelectedNode.ForeColor = Color.White;               
            }
        }

        /*------------------
        通信エラーメッセージ
        --------------------*/
        private void communicationErrorMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog instance is reused. When it is hidden it is loaded before being shown,
            // and LoadProc runs again below on every click, so a newly opened dialog loads twice
            // and a visible one is refreshed once.
            if (!this._ComErrorDlg.Visible)
            {
                this._ComErrorDlg.LoadProc();
                this._ComErrorDlg.Show();
            }
            if (this._ComErrorDlg.WindowState == FormWindowState.Minimized)
            {
                this._ComErrorDlg.WindowState = FormWindowState.Normal;
            }
            this._ComErrorDlg.LoadProc();
            this._ComErrorDlg.BringToFront();
        }
        /*------------------------------
        Datagridview KeyUp イベント
        -------------------------------*/
        private void dataGridView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Up and Down key releases are handled: the explanation text is updated for the
            // row that became current. Any exception, including one from an absent current cell,
            // is swallowed by the catch.
            try
            {
                Boolean KeyDown_UP_flag;
                if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Up))
                {
                    KeyDown_UP_flag = true;
                }
                else
                {
                    KeyDown_UP_flag = false;
                }

                if (KeyDown_UP_flag)
                {
                    DataGridView datagridview = (DataGridView)sender;
                    // Column and row come from the grid's current cell after the arrow key moved
                    // it, not from the event arguments.
                    int j = datagridview.CurrentCell.ColumnIndex;
                    int i = datagridview.CurrentCell.RowIndex;
                    ResourceManager resource_manager = NORDATRO.Properties.Resources.ResourceManager;

                    if ((j >= 0) && (i >= 0))
                    {
                        if (datagridview.CurrentCell != null)
                        {
                            DataGridViewCell cell = dataGridView1[j, i];
                            // The resource key joins "KmkExplain_Group", the selected node number
                            // and the row, each padded to two digits; for example node 3 and row 5
                            // give "KmkExplain_Group03_05". The column plays no part, so every
                            // cell in a row shows the same text.
                            this.richTextBox1.Text = resource_manager.GetString(string.Format("KmkExplain_Group" + _task.SelectedNodeNo.ToString("00") + "_" + i.ToString("00")));
                        }
                    }
                }
            }
            catch (System.Exception err)
            {

            }
        }

        /// <summary>
        /// Shows the same row explanation as KeyUp, using the entered row. For combo-box cells it
        /// also opens the drop-down, except when offline with either empty data or a closed port.
        /// Errors are swallowed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView datagridview = (DataGridView)sender;
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                {
                    int i = e.RowIndex;
                    int j = e.ColumnIndex;
                    ResourceManager resource_manager = NORDATRO.Properties.Resources.ResourceManager;
                    this.richTextBox1.Text = resource_manager.GetString(string.Format("KmkExplain_Group" + _task.SelectedNodeNo.ToString("00") + "_" + i.ToString("00")));
                    DataGridViewCell cell = dataGridView1[j, i];
                    if (cell.GetType() == typeof(DataGridViewComboBoxCell))
                    {
                        // The empty-data check always uses the key built from 100 and 1, whichever
                        // cell was entered.
                        string dickey = Common.GetDicKey(100, 1);
                        // The drop-down is skipped only offline and only when that data is marked
                        // empty or the port is closed; online it always opens.
                        if ((_task.OnlineStat == OnlineStatus._Offline) && (_task.DataEmpty[dickey] || _task.ComPortOpen == false))
                        {
                            //何もしない
                        }
                        else
                        {
                            // F4 goes to the focused control, which opens the combo-box cell's
                            // drop-down without a second click.
                            System.Windows.Forms.SendKeys.Send("{F4}");
                        }
                    }

                }
            }
            catch (System.Exception err)
            {

            }
        }

        /// <summary>
        /// Opens the option dialog modally on the shared task object; the Cancel result leads to no
        /// action.
        /// </summary>
        private void modelChangeOToolStripMenuItem_Click(object sender, EventArgs e)
        {

            formOptionSet formOptionSetDlg = new formOptionSet(_task);
            DialogResult ret = formOptionSetDlg.ShowDialog(this);
            if (ret == System.Windows.Forms.DialogResult.Cancel)
            {
            }
        }

        /*------------------------------
                Datagridview 更新中
        -------------------------------*/
        private void dataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Turns the edited text of a non-combo cell into a stored 16-bit value. It parses the
            // number, scales it by the range's digit count, rounds when needed and checks the
            // range limits. Then it either queues a one-item write when online, or updates the
            // offline dictionaries and re-renders the cell. Bad or unchanged input restores the
            // formatted text.
            try
            {
                // While TenkeySetFlg is set, the edit is ignored entirely.
                if (!TenkeySetFlg)
                {
                    DataGridView datagridview = (DataGridView)sender;
                    int connectNo = _task.OCK.ConnectNo;
                    ushort pNo;
                    double value = 0;
                    int k = 0;
                    string szValue;

                    if (datagridview.CurrentCell != null)
                    {
                        int i = datagridview.CurrentCell.RowIndex;
                        int j = datagridview.CurrentCell.ColumnIndex;
                        // Column 0 is excluded here, unlike CellEnter; only value columns with a
                        // valid row go on.
                        if ((i >= 0) && (j > 0))
                        {
                            DataGridViewCell cell = dataGridView1[j, i];
                            string dickey = string.Empty;
                            // Combo-box cells are not processed by this handler.
                            if (cell.GetType() == typeof(DataGridViewComboBoxCell))
                            {

                            }
                            else
                            {
                                // The row and column under the selected node map to a command
                                // number, then to its hundreds digit, and the two form the
                                // dictionary key used for every lookup below.
                                pNo = (ushort)_task.GetComNoFromDatagridviewcell(_task.SelectedNodeNo, i, j);
                                ushort nHundredDigit = (ushort)_task.GetHundredDigitFromDatagridviewcell(pNo, j);
                                dickey = Common.GetDicKey(pNo, nHundredDigit);

                                #region ハイリミット値、ローリミット値
                                // Commands 148 and 150 skip the numeric path: the raw text goes to
                                // SettingHighLowItem, and an emptied cell gets its text rebuilt by
                                // MakeTextForHighLowByte.
                                if ((pNo == 148)
                                    || (pNo == 150))
                                {
                                    try
                                    {
                                        if (cell.Value != null)
                                        {
                                            szValue = cell.Value.ToString();
                                            SettingHighLowItem(pNo, nHundredDigit, szValue, j, i);
                                        }
                                        else
                                        {
                                            cell.Value = _task.MakeTextForHighLowByte(nHundredDigit, pNo, nHundredDigit);
                                        }
                                    }
                                    catch (System.Exception err)
                                    {
                                    }
                                    finally
                                    {

                                    }
                                }
                                #endregion
                                else
                                {
                                    // The stored value is read before parsing so that an unchanged
                                    // edit can be detected later.
                                    short valueRD = _task.DataRD[dickey];
                                    // k is 0 for hundreds digit 0 and 1 otherwise. It only chooses
                                    // the third MakeText argument: k itself (0) or the hundreds
                                    // digit.
                                    if (nHundredDigit == 0)
                                    {
                                        k = 0;
                                    }
                                    else
                                    {
                                        k = 1;
                                    }

                                    if (cell.Value != null)
                                    {
                                        szValue = cell.Value.ToString();

                                        try
                                        {
                                            // Double.Parse uses the current culture; on failure an
                                            // error message is shown, the stored text is restored
                                            // and the handler returns with nothing written.
                                            value = Double.Parse(szValue);
                                        }
                                        catch (System.Exception err)
                                        {
                                            System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg_errorvalue, NORDATRO.Properties.Resources.msg000);
                                            if (k == 0)
                                            {
                                                cell.Value = _task.MakeText(nHundredDigit, pNo, k);
                                            }
                                            else
                                            {
                                                cell.Value = _task.MakeText(nHundredDigit, pNo, nHundredDigit);
                                            }
                                            return;
                                        }

                                        RANGE head = _task.MakeRange(connectNo, nHundredDigit, pNo);
                                        // Scales into the stored units; for example "12.3" with
                                        // Digit 1 becomes 123. From Digit 2 upward the result is
                                        // rounded, because products such as 0.29 × 100 =
                                        // 28.999999999999996 would otherwise drop to 28 when cast
                                        // below.
                                        value = value * Math.Pow(10, head.Digit);
                                        if (head.Digit >= 2)
                                        {
                                            value = Math.Round(value);
                                        }

                                        // The cast truncates toward zero, so with Digit 0 or 1
                                        // "1.29" at Digit 1 gives 12.9 and then 12. The range
                                        // check below tests the double value, not this cast
                                        // result.
                                        short DataValue = (short)value;

                                        // Goes on only if the value changed; command 8 is always
                                        // processed, even when unchanged. Any other unchanged
                                        // value only has its text re-rendered.
                                        if (DataValue != valueRD || ((valueRD == DataValue) && (pNo == 8)))
                                        {
                                            //値が変更するとき
                                            #region 範囲チェック
                                            if (value > head.Upper || value < head.Lower)
                                            {
                                                // Upper and Lower are in the same scaled units as
                                                // value; for example with Digit 1 an Upper of 1000
                                                // allows at most 100.0. An out-of-range entry
                                                // restores the stored text and returns.
                                                System.Windows.Forms.MessageBox.Show(NORDATRO.Properties.Resources.msg_invalidvalue, NORDATRO.Properties.Resources.msg000);
                                                if (k == 0)
                                                {
                                                    cell.Value = _task.MakeText(nHundredDigit, pNo, k);
                                                }
                                                else
                                                {
                                                    cell.Value = _task.MakeText(nHundredDigit, pNo, nHundredDigit);
                                                }
                                                return;
                                            }
                                            #endregion
                                            else
                                            {
                                                // Left-pads whatever ConvShortToHex returns with
                                                // zeros and keeps the last four characters, so a
                                                // result such as "7B" becomes "007B".
                                                szValue = API.Right("0000" + API.ConvShortToHex(DataValue), 4);
                                                // The write thread is used only when the data state
                                                // is _QTCFile and the link is online; every other
                                                // combination takes the offline path.
                                                if (_task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
                                                {
                                                    #region オンライン
                                                    //オンラインの1つ書きスレッドを開始する
                                                    if (_writeOneItemThread != null)
                                                    {
                                                        // A running write thread is unsubscribed before it
                                                        // is aborted. Its completion handler sets the field
                                                        // to null, so without this it could clear the new
                                                        // thread's reference.
                                                        _writeOneItemThread.OnComplete -= _writeOneItemThread_OnComplete;
                                                        _writeOneItemThread.WriteAbort();
                                                        _writeOneItemThread = null;
                                                    }

                                                    _writeOneItemThread = new ThreadWriteOneItem(_task);
                                                    // ComWriteInf is filled field by field without a
                                                    // constructor; it carries one item: the command, its
                                                    // hundreds digit, data number 0, timeout 250 and the
                                                    // four-character text.
                                                    _writeOneItemThread.LoadingDisp = true;
                                                    List<ComWriteInf> Comitems = new List<ComWriteInf>();
                                                    Comitems.Clear();
                                                    ComWriteInf Comitem;
                                                    Comitem.nCom = pNo;
                                                    Comitem.hundredsDigit = nHundredDigit;
                                                    Comitem.DataNo = 0;
                                                    Comitem.TimeOut = 250;
                                                    Comitem.szData = szValue;
                                                    Comitems.Add(Comitem);

                                                    // Parameters are set and OnComplete subscribed
                                                    // before WriteStart, so the completion event cannot
                                                    // be raised before the handler is attached.
                                                    _writeOneItemThread.SetParameter(connectNo, Comitems);

                                                    _writeOneItemThread.OnComplete += new EventHandler(_writeOneItemThread_OnComplete);
                                                    _writeOneItemThread.WriteStart();
                                                    #endregion
                                                }
                                                else
                                                {
                                                    // Offline, on the first edit after the data state
                                                    // changed, DataScreenSetting is filled from the
                                                    // source chosen by RDFStat, so the single edit below
                                                    // is applied on top of a full value set.
                                                    if (_task.RDFStat != ERDFs._ScreenSettingValue)
                                                    {
                                                        #region オフライン
                                                        string dicKey;
                                                        int frmCount;
                                                        ushort First_Com;
                                                        ushort HundredDigitInitial;
                                                        int Loop = 0;

                                                        List<ComRWInf> Items;
                                                        int i2;

                                                        dicKey = "";
                                                        // Every item in the _AllRD list is copied; each item
                                                        // describes a starting command and how many values
                                                        // follow it.
                                                        Items = _task.GetItemList(EListType._AllRD, 0);
                                                        //値を移し替える
                                                        for (i2 = 0; i2 < Items.Count; i2++)
                                                        {
                                                            First_Com = Items[i2].nCom;
                                                            HundredDigitInitial = Items[i2].hundredsDigit;
                                                            frmCount = Items[i2].DataNo;

                                                            // With hundreds digit 0, DataNo counts commands.
                                                            // Otherwise every command holds four sub-values, so
                                                            // the command count is DataNo / 4; for example
                                                            // DataNo 8 gives 2 commands with digits 1 to 4 each,
                                                            // which is 8 keys.
                                                            if (Items[i2].hundredsDigit == 0)
                                                            {
                                                                Loop = frmCount;
                                                            }
                                                            else
                                                            {
                                                                Loop = frmCount / 4;
                                                            }

                                                            // DataNo 0 means a single value under the item's own
                                                            // command and hundreds digit.
                                                            if (frmCount == 0)
                                                            {
                                                                dicKey = Common.GetDicKey((First_Com), HundredDigitInitial);
                                                                // Only these four states copy a value; any other
                                                                // RDFStat copies nothing for this key.
                                                                switch (_task.RDFStat)
                                                                {
                                                                    case ERDFs._CopyData:
                                                                        _task.DataScreenSetting[dicKey] = _task.DataCopy[dicKey];
                                                                        break;
                                                                    case ERDFs._ReadFile:
                                                                        _task.DataScreenSetting[dicKey] = _task.DataRead[dicKey];
                                                                        break;
                                                                    case ERDFs._NoneFile:
                                                                        _task.DataScreenSetting[dicKey] = _task.DataDefaut[dicKey];
                                                                        break;
                                                                    case ERDFs._QTCFile:
                                                                        _task.DataScreenSetting[dicKey] = _task.DataRD[dicKey];
                                                                        break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                for (int p = 0; p < Loop; p++)
                                                                {
                                                                    if (Items[i2].hundredsDigit == 0)
                                                                    {
                                                                        dicKey = Common.GetDicKey((ushort)(First_Com + p), HundredDigitInitial);
                                                                        switch (_task.RDFStat)
                                                                        {
                                                                            case ERDFs._CopyData:
                                                                                _task.DataScreenSetting[dicKey] = _task.DataCopy[dicKey];
                                                                                break;
                                                                            case ERDFs._ReadFile:
                                                                                _task.DataScreenSetting[dicKey] = _task.DataRead[dicKey];
                                                                                break;
                                                                            case ERDFs._NoneFile:
                                                                                _task.DataScreenSetting[dicKey] = _task.DataDefaut[dicKey];
                                                                                break;
                                                                            case ERDFs._QTCFile:
                                                                                _task.DataScreenSetting[dicKey] = _task.DataRD[dicKey];
                                                                                break;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Here the sub-digits 1 to 4 are always used, not
                                                                        // the item's own hundredsDigit.
                                                                        for (int j2 = 1; j2 <= 4; j2++)
                                                                        {
                                                                            dicKey = Common.GetDicKey((ushort)(First_Com + p), j2);
                                                                            switch (_task.RDFStat)
                                                                            {
                                                                                case ERDFs._CopyData:
                                                                                    _task.DataScreenSetting[dicKey] = _task.DataCopy[dicKey];
                                                                                    break;
                                                                                case ERDFs._ReadFile:
                                                                                    _task.DataScreenSetting[dicKey] = _task.DataRead[dicKey];
                                                                                    break;
                                                                                case ERDFs._NoneFile:
                                                                                    _task.DataScreenSetting[dicKey] = _task.DataDefaut[dicKey];
                                                                                    break;
                                                                                case ERDFs._QTCFile:
                                                                                    _task.DataScreenSetting[dicKey] = _task.DataRD[dicKey];
                                                                                    break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        #endregion
                                                    }
                                                    if (_task.RDFStat != ERDFs._ScreenSettingValue)
                                                    {
                                                        #region オフライン3
                                                        // The state switches only after the copy, so the
                                                        // full copy happens once; later offline edits skip
                                                        // it.
                                                        _task.RDFStat = ERDFs._ScreenSettingValue;
                                                        #endregion
                                                    }
                                                    // The edited value is written into the
                                                    // screen-setting, RD and temporary dictionaries
                                                    // under the same key.
                                                    _task.DataScreenSetting[dickey] = DataValue;
                                                    _task.DataRD[dickey] = DataValue;
                                                    _task.DataTemporary[dickey] = DataValue;
                                                    if (nHundredDigit == 0)
                                                    {
                                                        // ParaCheck takes the hundreds digit minus one for
                                                        // non-zero digits, for example 3 gives 2, and 0 for
                                                        // digit 0.
                                                        _task.ParaCheck(nHundredDigit);
                                                    }
                                                    else
                                                    {
                                                        _task.ParaCheck(nHundredDigit - 1);
                                                    }

                                                    // GetDataOffline is called for the list type of the
                                                    // edited command, with its hundreds digit.
                                                    _task.GetDataOffline(_task.GetEListType(pNo), nHundredDigit, 0);

                                                    // The temporary and RD dictionaries are synchronised
                                                    // over the full _AllRD item list.
                                                    _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));

                                                    // RDFStat was set to _ScreenSettingValue above, so
                                                    // this switch takes the DataScreenSetting case.
                                                    switch (_task.RDFStat)
                                                    {
                                                        case ERDFs._CopyData:
                                                            _task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                                            break;
                                                        case ERDFs._ReadFile:
                                                            _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                                            break;
                                                        case ERDFs._ScreenSettingValue:
                                                            _task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                                            break;
                                                        case ERDFs._NoneFile:
                                                            _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                                            break;
                                                    }

                                                    // ParaCheck runs a second time after the dictionary
                                                    // copies, with the same digit mapping as before.
                                                    if (nHundredDigit == 0)
                                                    {
                                                        _task.ParaCheck(nHundredDigit);
                                                    }
                                                    else
                                                    {
                                                        _task.ParaCheck(nHundredDigit - 1);
                                                    }

                                                    // The cell text is rebuilt from the stored data, so
                                                    // the user sees the formatted value rather than what
                                                    // was typed.
                                                    if (k == 0)
                                                    {
                                                        cell.Value = _task.MakeText(nHundredDigit, pNo, k);
                                                    }
                                                    else
                                                    {
                                                        cell.Value = _task.MakeText(nHundredDigit, pNo, nHundredDigit);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The value is unchanged, so nothing is stored; only
                                            // the cell text is re-rendered.
                                            if (k == 0)
                                            {
                                                cell.Value = _task.MakeText(nHundredDigit, pNo, k);
                                            }
                                            else
                                            {
                                                cell.Value = _task.MakeText(nHundredDigit, pNo, nHundredDigit);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An emptied cell gets the stored value's text back, and
                                        // nothing is written.
                                        if (k == 0)
                                        {
                                            cell.Value = _task.MakeText(nHundredDigit, pNo, k);
                                        }
                                        else
                                        {
                                            cell.Value = _task.MakeText(nHundredDigit, pNo, nHundredDigit);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception err)
            {

            }
            finally
            {
            }


        }

        /// <summary>
        /// Sets UpdateDatagridViewReq so the grid is refreshed from the written data, then
        /// unsubscribes and clears the field so the next edit starts a new thread. It acts on the
        /// _writeOneItemThread field, not on sender.
        /// </summary>
        public void _writeOneItemThread_OnComplete(object sender, EventArgs e)
        {
            _task.UpdateDatagridViewReq = true;
            _writeOneItemThread.OnComplete -= _writeOneItemThread_OnComplete;
            _writeOneItemThread = null;
        }
    }
}
