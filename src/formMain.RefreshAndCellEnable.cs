/*
 * Refreshes dataGridView1, the grid for the selected screen node, from the shared _task data, and
 * decides which of its value cells are editable and how they are coloured. RefreshScreen_Data is
 * the main entry point. When a display-update request is pending, it saves the live DataRD, swaps
 * in the data source picked by RDFStat, and derives flags from it. It then redraws the grid,
 * rechecks cell enables and menu checks, and puts the live values back. Without a request, it
 * either redraws every call or only on UpdateDatagridViewReq, depending on which group the node
 * belongs to. The per-node CheckCellEnable methods here follow one pattern: online in the
 * two-column layout they grey grid columns 3 and 4, and offline or with QTC1CH4Flg set they use a
 * companion routine that sets cells by row position, DataRD values or IsDCInput.
 * ResetEnabledDatagridview separately switches the whole grid between enabled, read-only and
 * editable states.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using NORDATRO.Properties;

namespace NORDATRO
{
    public partial class formMain : Form
    {
        #region	** Publice methods
        //*******************************************************************************
        //*** データグリビュー1のイネーブル条件再設定
        //*******************************************************************************
        public void ResetEnabledDatagridview(short Nodenum)
        {
            System.Resources.ResourceManager __res =
                Properties.Resources.ResourceManager;

            // Most cases first force the whole grid enabled. Then, only when online, they turn a
            // read-only grid editable and apply the per-node text-cell setup. Offline, the
            // grid-level ReadOnly flag is left as it was.
            switch (Nodenum)
            {
                //モニター画面
                case NodeName._Monitor:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        // The ReadOnly == true guard makes SetDataGirdViewTextCellReadOnly run
                        // only on the change from read-only to editable. A grid that is already
                        // editable is left alone, so repeated calls do not redo the per-cell
                        // setup.
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Monitor);
                        }
                    }
                    break;
                // _Unten does not force Enabled first. A grid disabled elsewhere stays disabled
                // here unless the device is online and the grid is read-only, in which case the
                // inner block enables it.
                case NodeName._Unten:
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Unten);
                        }
                    }
                    break;
                // From here to _Kakuchou, each case has the same shape as _Monitor and differs
                // only in the node number passed to the text-cell setup.
                case NodeName._Control:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Control);
                        }
                    }
                    break;
                case NodeName._Alarm:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Alarm);
                        }
                    }
                    break;
                case NodeName._Input:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Input);
                        }
                    }
                    break;
                case NodeName._Output:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Output);
                        }
                    }
                    break;
                case NodeName._DetailSet:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._DetailSet);
                        }
                    }
                    break;
                case NodeName._Option:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Option);
                        }
                    }
                    break;
                case NodeName._BasicSet:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._BasicSet);
                        }
                    }
                    break;

                #region QTC1(拡張)
                // The extension node follows the same enable-then-unlock pattern as the other
                // setting nodes.
                case NodeName._Kakuchou:
                    if (dataGridView1.Enabled != true)
                    {
                        dataGridView1.Enabled = true;
                    }
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = false;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._Kakuchou);
                        }
                    }
                    break;
                #endregion
                #region QTC1(エラー一覧)
                // _ErrorHistory leaves the grid's Enabled and ReadOnly flags exactly as they are.
                case NodeName._ErrorHistory:
                    break;
                #endregion
                // _ProductAbout keeps the grid read-only in both branches. Online, a read-only
                // grid still gets the text-cell setup for this node. Offline, an enabled grid is
                // kept enabled and read-only.
                case NodeName._ProductAbout:
                    //状態がONLINEなら
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        if (dataGridView1.ReadOnly == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = true;
                            //テキストセルにreadonly設定
                            SetDataGirdViewTextCellReadOnly(NodeName._ProductAbout);
                        }
                    }
                    else
                    {
                        if (dataGridView1.Enabled == true)
                        {
                            dataGridView1.Enabled = true;
                            dataGridView1.ReadOnly = true;
                        }
                    }
                    break;
                // Node numbers not listed above leave the grid unchanged.
                default:
                    break;
            }
        }

        //******************************************************************
        //*** データ画面更新
        //******************************************************************
        public void RefreshScreen_Data()
        {
            // i is the 1-based key index (1 to 4) read for keys 135 and 136. j counts the 0-based
            // ParaCheck indexes 0 to 3.
            Int32 i;
            UInt16 j;
            // Set while DataRD holds the display source's values, so the catch can put the live
            // data back.
            bool restoreFlg = false;

            // There are three mutually exclusive paths. First, a pending SubDispUpdateReq while
            // the form is enabled does a full refresh from the chosen data source. Failing that,
            // the nodes in the first else-if redraw on every call. The nodes in the last group
            // redraw only on UpdateDatagridViewReq and otherwise just recheck cell enables.
            try
            {
                //更新要求がある時
                if (_task.SubDispUpdateReq == true && Enabled == true)
                {
                    // The request is cleared before any work, so a failure further down does not
                    // cause a retry on the next call.
                    _task.SubDispUpdateReq = false;

                    //テンポラリもとってしまう 2017/06/19
                    _task.DictionaryCopy(_task.DataRD, _task.DataTemporary1, _task.GetItemList(EListType._AllRD, 0));
                    // The live DataRD has just been copied into DataTemporary1. From this point
                    // until the restore below, an exception must put those values back.
                    restoreFlg = true;

                    // Overwrites DataRD with the source matching RDFStat. For any other status,
                    // such as _QTCFile, DataRD keeps its current values and the grid shows them
                    // directly.
                    switch (_task.RDFStat)
                    {
                        case ERDFs._NoneFile:
                            _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                            break;
                        case ERDFs._CopyData:
                            //2018/11/21
                            _task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                            break;
                        case ERDFs._ReadFile:
                            //2018/11/21
                            _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                            break;
                        case ERDFs._ScreenSettingValue:
                            //2018/11/21
                            _task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                            break;
                    }

                    // These flags are read from the swapped-in DataRD, so the grid update and
                    // enable checks below see the displayed source's values for keys 138, 141 and
                    // 140, not the live ones.
                    _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
                    _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];

                    _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];

                    //OUTタイプ取得　　//INタイプ取得
                    for (i = 1; i <= 4; i++)
                    {
                        // Key index i fills array slot i - 1. For example, key (135, 3) goes to
                        // OutPutTypeFlag[2] and key (136, 3) to InPutTypeFlag[2].
                        _task.OutPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(135, i)];
                        _task.InPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(136, i)];
                    }

                    //2018/07/26
                    for (j = 0; j < 4; j++)
                    {
                        // ParaCheck runs for indexes 0 to 3 after the type flags are set and
                        // before the grid is redrawn, so it sees the flags of the current source.
                        _task.ParaCheck(j);
                    }

                    // This flag is raised on every full refresh and is not cleared anywhere in
                    // this method.
                    _task.UpdateSetValueInMonitorGroupFlg = true;
                    // Only the four nodes listed rebuild the grid with Datagridview1_koushin when
                    // DispUpdateReq_CH2or4_TorD is set. For any other node the request is simply
                    // cleared.
                    if (_task.DispUpdateReq_CH2or4_TorD == true)
                    {
                        //一応フラグをリセットしていとく
                        _task.DispUpdateReq_CH2or4_TorD = false;
                        switch (_task.SelectedNodeNo)
                        {
                            case NodeName._DetailSet:
                            case NodeName._Input:
                            case NodeName._Unten:
                            case NodeName._Kakuchou:
                                Datagridview1_koushin(_task.SelectedNodeNo);//2021/04/15
                                break;
                        }
                    }

                    // Fills the grid from the swapped DataRD before the enable checks. Several of
                    // those checks read DataRD themselves, so both steps use the same values.
                    Datagridview1_UpdateData(_task.SelectedNodeNo);

                    // _BasicSet and unlisted nodes get no per-cell enable pass on a full refresh.
                    switch (_task.SelectedNodeNo)
                    {
                        case NodeName._Monitor:
                            CheckCellEnableMonitor();
                            break;
                        case NodeName._Unten:
                            CheckCellEnableUnten();
                            break;
                        case NodeName._DetailSet:
                            CheckCellEnableCH24();
                            break;
                        case NodeName._Input:
                            CheckCellEnableInputSample();
                            break;
                        case NodeName._Option:
                            CheckCellEnableOptionKmk();
                            break;
                        case NodeName._BasicSet:
                            break;
                        case NodeName._Alarm:
                            CheckCellEnableAlarm(_task.SelectedNodeNo);
                            break;
                        case NodeName._Output:
                            CheckCellEnableOutput();
                            break;
                        case NodeName._Control:
                            CheckCellEnableControl();
                            break;
                        case NodeName._Kakuchou:
                            CheckCellEnableKakuchou();
                            break;
                        case NodeName._ProductAbout:
                            CheckCellEnableQTCProAbout();
                            break;
                        case NodeName._ErrorHistory:
                            CheckCellEnableErrorHistory();
                            break;
                        default:
                            break;
                    }

                    //2021/11/01 通信エラー対策
                    if (tabControl1.SelectedIndex == 0)
                    {
                        // Only while the first tab is selected, _Kakuchou redraws a second time
                        // when UpdateSIFModuleNoFlg is set, and then clears the flag. On other
                        // tabs the flag stays set for a later call.
                        if (_task.SelectedNodeNo == NodeName._Kakuchou)
                        {
                            if (_task.UpdateSIFModuleNoFlg == true)
                            {
                                Datagridview1_UpdateData(_task.SelectedNodeNo);
                                _task.UpdateSIFModuleNoFlg = false;
                            }
                        }
                    }

                    //HOST CLEAR SET
                    string strKey = Common.GetDicKey(152, 0);
                    // Keys 152 and 153 drive paired menu checkmarks. 0 checks the Y item and
                    // unchecks N, 1 does the reverse, and any other value leaves both items as
                    // they are. The != true test skips the assignment when the menu already
                    // matches.
                    if (_task.DataRD[strKey] == 0 && HostclearYToolStripMenuItem.Checked != true)
                    {
                        HostclearYToolStripMenuItem.Checked = true;
                        HostnoClearNToolStripMenuItem.Checked = false;
                    }
                    else if (_task.DataRD[strKey] == 1 && HostnoClearNToolStripMenuItem.Checked != true)
                    {
                        HostclearYToolStripMenuItem.Checked = false;
                        HostnoClearNToolStripMenuItem.Checked = true;
                    }

                    //USB CLEAR SET
                    strKey = Common.GetDicKey(153, 0);
                    // Same 0/1 rule for the USB pair, read from key 153.
                    if (_task.DataRD[strKey] == 0 && USBclearYToolStripMenuItem1.Checked != true)
                    {
                        USBclearYToolStripMenuItem1.Checked = true;
                        USBnoClearNToolStripMenuItem1.Checked = false;
                    }
                    else if (_task.DataRD[strKey] == 1 && USBnoClearNToolStripMenuItem1.Checked != true)
                    {
                        USBclearYToolStripMenuItem1.Checked = false;
                        USBnoClearNToolStripMenuItem1.Checked = true;
                    }
                    // Copies the saved live values back into DataRD. Under _QTCFile nothing was
                    // swapped in above, so nothing is copied back and DataRD stays as it is.
                    if (_task.RDFStat != ERDFs._QTCFile)
                    {
                        _task.DictionaryCopy(_task.DataTemporary1, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                    }
                    // DataRD now holds live data again, so an exception after this point must not
                    // call ReturnToDataRD.
                    restoreFlg = false;

                    // Re-derives the same flags from the restored DataRD, so after a refresh they
                    // reflect the live values rather than the displayed source.
                    _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
                    _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];

                    _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];

                    //OUTタイプ取得　　//INタイプ取得
                    for (i = 1; i <= 4; i++)
                    {
                        _task.OutPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(135, i)];
                        _task.InPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(136, i)];
                    }


                } //更新要求がある時
                else if (_task.SelectedNodeNo == NodeName._Monitor ||
                    _task.SelectedNodeNo == NodeName._Unten ||
                    _task.SelectedNodeNo == NodeName._Kakuchou ||
                    _task.SelectedNodeNo == NodeName._ErrorHistory ||
                    _task.SelectedNodeNo == NodeName._ProductAbout //2016/09/29 QTC PROバージョン情報
                    || _task.SelectedNodeNo == NodeName._Kakuchou //2021/11/01 オフラインでもバリデート
                    )
                {
                    //更新条件なしで更新
                    //2018/07/26
                    for (j = 0; j < 4; j++)
                    {
                        // This group (Monitor, Unten, Kakuchou, ErrorHistory, ProductAbout) needs
                        // no request flag, so ParaCheck runs on every call that reaches it,
                        // whichever tab is selected.
                        _task.ParaCheck(j);
                    }

                    // Redraw and cell-enable checks for this group happen only while the first tab
                    // (index 0) is selected.
                    if (tabControl1.SelectedIndex == 0)
                    {
                        //2021/11/01 通信エラー対策
                        if (_task.SelectedNodeNo == NodeName._Kakuchou)
                        {
                            // _Kakuchou does not redraw every call. It redraws when
                            // UpdateSIFModuleNoFlg is set, otherwise when UpdateDatagridViewReq is
                            // set, and clears whichever flag it acted on. With neither set, the
                            // grid keeps its values and only the enable check runs.
                            if (_task.UpdateSIFModuleNoFlg == true)
                            {
                                Datagridview1_UpdateData(_task.SelectedNodeNo);
                                _task.UpdateSIFModuleNoFlg = false;
                            }
                            else if (_task.UpdateDatagridViewReq == true)
                            {
                                //2018/07/26
                                for (j = 0; j < 4; j++)
                                {
                                    // The UpdateDatagridViewReq path runs ParaCheck again before
                                    // redrawing, after the pass at the top of this branch.
                                    _task.ParaCheck(j);
                                }

                                if (tabControl1.SelectedIndex == 0)
                                {
                                    _task.UpdateDatagridViewReq = false;
                                    Datagridview1_UpdateData(_task.SelectedNodeNo);
                                }
                            }
                        }
                        else
                        {
                            // Monitor, Unten, ErrorHistory and ProductAbout redraw unconditionally
                            // on each call while the first tab is showing.
                            Datagridview1_UpdateData(_task.SelectedNodeNo);
                        }

                        switch (_task.SelectedNodeNo)
                        {
                            case NodeName._Monitor:
                                CheckCellEnableMonitor();
                                break;
                            case NodeName._Unten:
                                CheckCellEnableUnten();
                                break;
                            case NodeName._ProductAbout: //2016/09/29 QTC PROバージョン情報
                                CheckCellEnableQTCProAbout();
                                break;
                            case NodeName._Kakuchou:
                                CheckCellEnableKakuchou();
                                break;
                            case NodeName._ErrorHistory:
                                CheckCellEnableErrorHistory();
                                break;
                            case NodeName._Input:
                                break;
                            case NodeName._Option:
                                break;
                            case NodeName._BasicSet:
                                break;
                        }
                    }
                }
                else if (_task.SelectedNodeNo == NodeName._Control ||
                         _task.SelectedNodeNo == NodeName._Alarm ||
                         _task.SelectedNodeNo == NodeName._Input ||
                         _task.SelectedNodeNo == NodeName._Output ||
                         _task.SelectedNodeNo == NodeName._BasicSet ||
                         _task.SelectedNodeNo == NodeName._Option ||
                         _task.SelectedNodeNo == NodeName._DetailSet)
                {
                    //更新ゾーンで更新
                    if (_task.UpdateDatagridViewReq == true)
                    {
                        //2018/07/26
                        for (j = 0; j < 4; j++)
                        {
                            // The last group (Control, Alarm, Input, Output, BasicSet, Option,
                            // DetailSet) redraws only when UpdateDatagridViewReq is set.
                            _task.ParaCheck(j);
                        }

                        // The request is cleared only when the first tab is showing. While another
                        // tab is selected it stays pending, and the redraw happens on a later call
                        // after switching back.
                        if (tabControl1.SelectedIndex == 0)
                        {
                            _task.UpdateDatagridViewReq = false;
                            Datagridview1_UpdateData(_task.SelectedNodeNo);
                        }

                        // This enable pass runs even when the tab is not 0 and the grid was not
                        // redrawn, so cell states follow the current DataRD regardless.
                        switch (_task.SelectedNodeNo)
                        {
                            case NodeName._DetailSet:
                                CheckCellEnableCH24();
                                break;
                            case NodeName._Input:
                                //2018/07/26
                                for (j = 0; j < 4; j++)
                                {
                                    // _Input runs ParaCheck once more just before its enable
                                    // check, after the pass at the top of this block.
                                    _task.ParaCheck(j);
                                }

                                CheckCellEnableInputSample();
                                break;
                            case NodeName._Option:
                                CheckCellEnableOptionKmk();
                                break;
                            case NodeName._BasicSet:
                                break;
                            case NodeName._Alarm:
                                CheckCellEnableAlarm(_task.SelectedNodeNo);
                                break;
                            case NodeName._Output:
                                CheckCellEnableOutput();
                                break;
                            case NodeName._Control:
                                CheckCellEnableControl();
                                break;
                        }
                    }
                    else
                    {
                        //更新条件なしで更新
                        if (tabControl1.SelectedIndex == 0)
                        {
                            // Without a request the grid values are not redrawn. Only the enable
                            // checks run, and only on the first tab.
                            switch (_task.SelectedNodeNo)
                            {
                                case NodeName._DetailSet:
                                    CheckCellEnableCH24();
                                    break;
                                case NodeName._Input:
                                    //2018/07/26
                                    for (j = 0; j < 4; j++)
                                    {
                                        _task.ParaCheck(j);
                                    }

                                    CheckCellEnableInputSample();
                                    break;
                                case NodeName._Option:
                                    CheckCellEnableOptionKmk();
                                    break;
                                case NodeName._BasicSet:
                                    break;
                                case NodeName._Alarm:
                                    CheckCellEnableAlarm(_task.SelectedNodeNo);
                                    break;
                                case NodeName._Output:
                                    CheckCellEnableOutput();
                                    break;
                                case NodeName._Control:
                                    CheckCellEnableControl();
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A refresh that failed after DataRD was overwritten puts the live data back.
                if (restoreFlg)
                {
                    ReturnToDataRD();
                }
                string msg = ex.Message;
                // errorDisFlg latches after the first message box. While it stays true, later
                // failures in this method are swallowed without a message.
                if (errorDisFlg == false)
                {
                    errorDisFlg = true;
                    // The caption is the running method's name, obtained through reflection, so
                    // the box is titled RefreshScreen_Data.
                    MessageBox.Show(msg, MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        #endregion

        #region	** Private methods

        //******************************************************************
        //*** モニター画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableMonitor()
        {
            // Online in the two-column layout, greys value columns 3 and 4. Offline or with
            // QTC1CH4Flg set, SubForCheckCellEnableMonitor decides instead.
            DataGridView DataG = dataGridView1;

            DataGridViewCell DgvCell;
            // Here ItemIndex86 is row 2, while SubForCheckCellEnableMonitor uses the same name for
            // row 0.
            int ItemIndex86 = 2;
            //オフラインと現在の状態によってセルをEnable切り替え
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                #region オンラインの場合
                // With QTC1CH4Flg set, the four-column layout is handled exactly like the offline
                // case.
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableMonitor();
                    return;//4チャンネルなら終了
                }
                // Greys grid columns 3 and 4 in every row except row 2. Those row-2 cells, and all
                // of columns 1 and 2, keep whatever state an earlier pass gave them. The row count
                // comes from GroupNodekmkNo for the selected node.
                for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        if (i != ItemIndex86)
                        {
                            #region 入力タイプ以外をReadonlyにし背景を灰色に
                            // Grid column 0 is never touched by these routines. The value columns
                            // are 1 to 4, reached as j + 1.
                            DgvCell = DataG[j + 1, i];

                            //readonly = true;
                            DgvCell.ReadOnly = true;
                            //BackGroundColor = LightGray;
                            DgvCell.Style.BackColor = Color.LightGray;
                            //ForeColor = Darkgray
                            DgvCell.Style.ForeColor = Color.DarkGray;
                            #endregion
                        }
                    }
                }
                #endregion
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableMonitor();
            }
        }
        //オフライン対応 2015/02/10
        private void SubForCheckCellEnableMonitor()
        {
            // Sets all four value columns by row position. Rows 9 and above are editable and rows
            // 0 to 8 read-only, all with the column's default back colour, so read-only rows are
            // not greyed here. For example, a node with 12 rows gets rows 9, 10 and 11 editable.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;
            int ItemIndex86 = 0;
            int ItemIndex60 = 9;

            for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
            {
                for (short j = 0; j < 4; j++)
                {
                    DgvCell = DataG[j + 1, i];
                    if (i >= ItemIndex60)
                    {
                        DgvCell.ReadOnly = false;
                    }
                    else
                    {
                        DgvCell.ReadOnly = true;
                    }
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    // Row 0 keeps its current fore colour. Every other row is reset to the column
                    // default, which also undoes the DarkGray set by the online path.
                    if (i != ItemIndex86)
                    {
                        DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                }
            }
        }

        //******************************************************************
        //*** 運転画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableUnten()
        {
            // Online in the two-column layout, greys columns 3 and 4 in every row of the node and
            // leaves columns 1 and 2 unchanged. Offline or four-column, every value cell becomes
            // editable.
            DataGridView DataG = dataGridView1;

            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableUnten();
                    return;//4チャンネルなら終了
                }
                DataGridViewCell DgvCell;
                for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        DgvCell = DataG[j + 1, i];

                        #region 背景色の設定

                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableUnten();
            }
        }
        //オフライン対応 2015/02/10
        private void SubForCheckCellEnableUnten()
        {
            // Makes every value cell in all four columns editable and restores the column default
            // colours, undoing any greying from the online path.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;
            #region 背景色の規定値での設定
            for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
            {
                for (short j = 0; j < 4; j++)
                {
                    DgvCell = DataG[j + 1, i];
                    //readonly = false
                    DgvCell.ReadOnly = false;
                    //2016/03/09
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                }
            }
            #endregion
        }
        //******************************************************************
        //*** アラーム画面のイネーブル条件再設定
        //******************************************************************   
        private void CheckCellEnableAlarm(short Nodenum)
        {
            // Alarm-node enable check; Nodenum supplies the row count through GroupNodekmkNo.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;

            // Key numbers for rows 9, 11, 13 and 15, in that order. A column's cell on such a row
            // is editable only when DataRD holds 10 or more at (key, column number).
            ushort[] BitAdrNoList = new ushort[]
            {
                17, 
                18, 
                19, 
                20 
            };
            //絶対上限3絶対下限4MV上限5MV下限6
            //ＣＨ1　（CH3）　　ＣＨ2　（CH4）
            //①絶対上限3　　②絶対下限4　　③MV上限5　　④MV下限6　

            //オフラインと現在の状態によってセルをEnable切り替え
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForSetCellEnableAlarm(Nodenum);
                    return;//4チャンネルなら終了
                }
                // The row count comes from GroupNodekmkNo[Nodenum], not from SelectedNodeNo. Rows
                // 9, 11, 13 and 15 are only reached when the node has more rows than that index.
                for (short i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        #region 背景色の設定
                        DgvCell = DataG[j + 1, i];

                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                    // After columns 3 and 4 are greyed, rows 9, 11, 13 and 15 set columns 1 and 2
                    // by the DataRD test, while other rows leave those columns as they were.
                    // Example: DataRD at (17, 2) = 10 makes row 9 column 2 editable, and a value
                    // of 9 greys it.
                    switch (i)
                    {
                        case 9://絶対上限
                        case 11://絶対下限
                        case 13://　・MV上限
                        case 15://　・MV下限
                            // Maps the rows to BitAdrNoList slots. Rows 9, 11, 13 and 15 give 0, 1, 2 and
                            // 3. For example, (13 - 9) / 2 = 2 selects 19.
                            ushort index = (ushort)((i - 9) / 2);
                            // Online only columns 1 and 2 (key index 1 and 2) are tested, since
                            // columns 3 and 4 of these rows were just greyed.
                            for (int j = 0; j < 2; j++)
                            {
                                if (_task.DataRD[Common.GetDicKey(BitAdrNoList[index], j + 1)] >= 10)
                                {
                                    #region 絶対上限値・下限値設定
                                    DgvCell = DataG[j + 1, i];

                                    //readonly = false;
                                    DgvCell.ReadOnly = false;
                                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                                    #endregion
                                }
                                else
                                {
                                    DgvCell = DataG[j + 1, i];

                                    //readonly = true;
                                    DgvCell.ReadOnly = true;
                                    //BackGroundColor = LightGray;
                                    DgvCell.Style.BackColor = Color.LightGray;
                                    //ForeColor = Darkgray
                                    DgvCell.Style.ForeColor = Color.DarkGray;
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForSetCellEnableAlarm(Nodenum);
            }
        }
        //オフライン対応 2015/02/11
        private void SubForSetCellEnableAlarm(short Nodenum)
        {
            // Offline or four-column: rows 9, 11, 13 and 15 are set in all four columns by the
            // same ≥ 10 test, using key index 1 to 4. Every other row gets columns 3 and 4
            // editable with default colours, while its columns 1 and 2 keep their current state.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;

            ushort[] BitAdrNoList = new ushort[]
            {
                17, 
                18, 
                19, 
                20 
            };

            for (short i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
            {
                switch (i)
                {
                    case 9://絶対上限
                    case 11://絶対下限
                    case 13://MV上限
                    case 15://MV下限
                        // Rows here are odd, so the division is exact. Example: row 15 gives (15 -
                        // 9) / 2 = 3, so key 20 is read for columns 1 to 4.
                        ushort index = (ushort)((i - 9) / 2);
                        for (int j = 0; j < 4; j++)
                        {
                            if (_task.DataRD[Common.GetDicKey(BitAdrNoList[index], j + 1)] >= 10)
                            {
                                #region 絶対上限値・下限値設定
                                DgvCell = DataG[j + 1, i];

                                //readonly = false;
                                DgvCell.ReadOnly = false;
                                DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                                DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                                #endregion
                            }
                            else
                            {
                                DgvCell = DataG[j + 1, i];

                                //readonly = true;
                                DgvCell.ReadOnly = true;
                                //BackGroundColor = LightGray;
                                DgvCell.Style.BackColor = Color.LightGray;
                                //ForeColor = Darkgray
                                DgvCell.Style.ForeColor = Color.DarkGray;
                            }
                        }
                        break;
                    default:
                        // Only columns 3 and 4 are reset on the other rows. This undoes the online
                        // greying but does not touch columns 1 and 2.
                        for (short j = 2; j < 4; j++)
                        {
                            #region 背景色の設定
                            DgvCell = DataG[j + 1, i];
                            DgvCell.ReadOnly = false;
                            DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                            DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                            #endregion
                        }
                        break;
                }
            }
        }

        //******************************************************************
        //*** 制御動作画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableControl()
        {
            // Online two-column: greys columns 3 and 4 in rows 0 to 18. The count is fixed at 19
            // rather than taken from GroupNodekmkNo, so the grid must have at least 19 rows, or
            // the indexer throws into RefreshScreen_Data's catch.
            DataGridView DataG = dataGridView1;
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableControl();
                    return;//4チャンネルなら終了
                }
                for (short i = 0; i < 19; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        DataGridViewCell DgvCell = DataG[j + 1, i];

                        #region 背景色の設定
                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableControl();
            }
        }
        //オフライン対応 2015/02/11
        private void SubForCheckCellEnableControl()
        {
            // Offline or four-column, by row position. Rows 14 and 15 are greyed in all four
            // columns. Rows 8, 9, 10 and 11 are editable in columns 1 and 3 and read-only in
            // columns 2 and 4. All other rows are fully editable.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;
            #region 背景色の設定
            short index48 = 14;
            short index49 = 15;
            short index53 = 8;
            short index57 = 9;
            short index60 = 10;
            short index62 = 11;

            for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; ++i)
            {
                for (short j = 0; j < 4; ++j)
                {
                    DgvCell = DataG[j + 1, i];

                    // index48 and index49 are rows 14 and 15. They are the only rows this routine
                    // greys.
                    if (i == index48 || i == index49)
                    {
                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                    }
                    else
                    {
                        // The read-only cells on rows 8 to 11 still get default colours below, so
                        // they look editable even though they are not.
                        if (i == index53 || i == index57 || i == index60 || i == index62)
                        {
                            if (j == 0 || j == 2)
                                //readonly = false
                                DgvCell.ReadOnly = false;
                            else
                                DgvCell.ReadOnly = true;
                        }
                        else
                            //readonly = false
                            DgvCell.ReadOnly = false;

                        //BackGroundColor
                        DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                        DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                }
            }
            #endregion
        }

        //******************************************************************
        //*** 出力設定画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableOutput()
        {
            // Online two-column: greys columns 3 and 4 in rows 0 to 6. The row count is fixed at 7
            // here and in SetCellEnableOutput, not taken from GroupNodekmkNo.
            DataGridView DataG = dataGridView1;
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SetCellEnableOutput();
                    return;//4チャンネルなら終了
                }
                for (short i = 0; i < 7; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        DataGridViewCell DgvCell = DataG[j + 1, i];

                        #region 背景色の設定
                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SetCellEnableOutput();
            }
        }
        //オフライン対応 2015/02/11
        private void SetCellEnableOutput()
        {
            // Offline or four-column: every value cell in rows 0 to 6 gets the column default
            // colours, and only rows 3 and 4 restrict editing. The read-only cells there are
            // therefore not greyed.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;
            #region 背景色の設定
            short index25 = 3;
            short index26 = 4;
            for (short i = 0; i < 7; ++i)
            {
                // All four channels are set. On rows 3 and 4, channels 1 and 3 are editable and
                // channels 2 and 4 are read-only.
                for (short j = 0; j < 4; ++j)
                {
                    DgvCell = DataG[j + 1, i];
                    if (i != index25 && i != index26)
                        //readonly = false
                        DgvCell.ReadOnly = false;
                    else
                    {
                        if (j == 0 || j == 2)
                            DgvCell.ReadOnly = false;
                        else
                            DgvCell.ReadOnly = true;
                    }

                    //BackGroundColor
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                }
            }
            #endregion
        }
        //******************************************************************
        //*** CH1234調整画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableCH24()
        {
            // Online two-column: greys columns 3 and 4 across the node's rows. Offline or
            // four-column, SubForCheckCellEnableCH24 decides by DataRD and row position.
            DataGridView DataG = dataGridView1;
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableCH24();
                    return;//4チャンネルなら終了
                }
                for (short i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
                {
                    for (short j = 2; j < 4; j++)
                    {
                        DataGridViewCell DgvCell = DataG[j + 1, i];

                        #region 背景色の設定
                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableCH24();
            }
        }
        //オフライン対応 2015/02/11
        private void SubForCheckCellEnableCH24()
        {
            // Works in three passes. It sets rows 0 and 1 of grid column 2 from key (72, 1), then
            // rows 0 and 1 of grid column 4 from key (72, 3), then all columns of every later row
            // by row position.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;
            #region 背景色の設定
            // These names hold row indexes: index17 is row 1, index72 row 15, index24 row 2 and
            // index25 row 3.
            short index17 = 1;
            short index72 = 15;
            short index24 = 2;
            short index25 = 3;



            // DataRD at (72, 1) equal to 1 greys rows 0 and 1 of grid column 2, and any other
            // value makes them editable. Columns 1 and 3 of those rows are not set anywhere in
            // this method.
            if (_task.DataRD[Common.GetDicKey(72, 1)] == 1)
            {
                #region 自CT-MCTになっていたらカレントタンスフォーマー入力値のreadonly
                //index17までreadonly
                for (short i = 0; i <= index17; ++i)
                {
                    DgvCell = DataG[2, i];

                    //readonly = true;
                    DgvCell.ReadOnly = true;
                    //BackGroundColor = LightGray;
                    DgvCell.Style.BackColor = Color.LightGray;
                    //ForeColor = Darkgray
                    DgvCell.Style.ForeColor = Color.DarkGray;
                }
                #endregion
            }
            else
            {
                #region cT-MCT選択していない場合カレントタンスフォーマー入力値編集可
                //index17まで編集可
                for (short i = 0; i <= index17; ++i)
                {
                    DgvCell = DataG[2, i];

                    //readonly = false;
                    DgvCell.ReadOnly = false;
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                }
                #endregion

            }

            // Same rule for rows 0 and 1 of grid column 4, driven by DataRD at (72, 3).
            if (_task.DataRD[Common.GetDicKey(72, 3)] == 1)
            {
                #region 自CT-MCTになっていたらカレントタンスフォーマー入力値のreadonly
                //index17までreadonly
                for (short i = 0; i <= index17; ++i)
                {
                    DgvCell = DataG[4, i];

                    //readonly = true;
                    DgvCell.ReadOnly = true;
                    //BackGroundColor = LightGray;


                    DgvCell.Style.BackColor = Color.LightGray;
                    //ForeColor = Darkgray
                    DgvCell.Style.ForeColor = Color.DarkGray;
                }
                #endregion
            }
            else
            {
                #region cT-MCT選択していない場合カレントタンスフォーマー入力値編集可
                //index17まで編集可
                for (short i = 0; i <= index17; ++i)
                {
                    DgvCell = DataG[4, i];

                    //readonly = false;
                    DgvCell.ReadOnly = false;
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                }
                #endregion

            }


            //1,17以外をEnable -> 編集可能で背景色変更
            for (short i = (short)(index17 + 1); i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; ++i)
            {
                // Covers rows 2 up to the node's last row. Row 15 is editable only in column 1,
                // rows 2 and 3 are editable in columns 1 and 3, and every other row in all four.
                // All of these cells take default colours whether read-only or not.
                for (short j = 0; j < 4; ++j)
                {
                    DgvCell = DataG[j + 1, i];

                    if (i != index72)
                    {
                        if (i != index24 && i != index25)
                            //readonly = false
                            DgvCell.ReadOnly = false;
                        else
                        {
                            if (j == 0 || j == 2)
                                DgvCell.ReadOnly = false;
                            else
                                DgvCell.ReadOnly = true;
                        }
                    }
                    else
                    {
                        if (j == 0)
                            DgvCell.ReadOnly = false;
                        else
                            DgvCell.ReadOnly = true;
                    }


                    //BackGroundColor
                    DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                    DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                }
            }
            #endregion
        }
        //******************************************************************
        //*** 入力タイプ・演算定数設定画面のイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableInputSample()
        {
            // Online two-column, for rows 0 to 6: greys columns 3 and 4, then sets row 4 in
            // columns 1 and 2 from IsDCInput[0] and IsDCInput[1]. True makes that cell editable
            // with default colours; false greys it.
            DataGridView DataG = dataGridView1;

            DataGridViewCell DgvCell;
            int ItemIndex41 = 4;

            //オフラインと現在の状態によってセルをEnable切り替え
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableInputSample();
                    return;//4チャンネルなら終了
                }
                for (short i = 0; i < 7; i++)
                {



                    for (short j = 2; j < 4; j++)
                    {
                        DgvCell = DataG[j + 1, i];

                        #region 背景色の設定
                        //readonly = true;
                        DgvCell.ReadOnly = true;
                        //BackGroundColor = LightGray;
                        DgvCell.Style.BackColor = Color.LightGray;
                        //ForeColor = Darkgray
                        DgvCell.Style.ForeColor = Color.DarkGray;
                        #endregion
                    }
                    for (int j = 0; j < 2; j++)
                    {
                        // IsDCInput index j matches grid column j + 1. For example, IsDCInput[1] =
                        // true unlocks row 4 column 2.
                        if (_task.OCK.UDS.IsDCInput[j] == false)
                        {
                            DgvCell = DataG[j + 1, ItemIndex41];

                            //readonly = true;
                            DgvCell.ReadOnly = true;

                            //BackGroundColor = LightGray;
                            DgvCell.Style.BackColor = Color.LightGray;

                            //ForeColor = Darkgray
                            DgvCell.Style.ForeColor = Color.DarkGray;
                        }
                        else
                        {
                            //アドレス41を編集可能に
                            DgvCell = DataG[j + 1, ItemIndex41];

                            //readonly = false;
                            DgvCell.ReadOnly = false;
                            DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                            DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableInputSample();
            }
        }
        //オフライン対応 2015/02/11
        //ＤＩ／ＤＯ設定数をID:41からINDEX:4にした
        private void SubForCheckCellEnableInputSample()
        {
            // Offline or four-column, over rows 0 to 6. Row 1 makes columns 1 and 3 editable but
            // only resets colours on columns 2 and 4, whose ReadOnly stays as it was. Row 4 is
            // decided per column from IsDCInput[0] to IsDCInput[3], so that array must hold four
            // entries. Every other row is fully editable.
            DataGridView DataG = dataGridView1;
            DataGridViewCell DgvCell;

            #region 入力タイプ演算定数設定
            // j is declared outside the row loop and set back to 0 in each case before counting to
            // 3.
            int j = 0;
            for (int i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 1:
                        j = 0;
                        for (; j < 4; j++)
                        {
                            DgvCell = DataG[j + 1, i];
                            // Columns 2 and 4 (j = 1 and 3) get no ReadOnly assignment, so a cell
                            // locked by an earlier pass stays locked while showing default
                            // colours.
                            if (j != 1 && j != 3)
                            {
                                DgvCell.ReadOnly = false;
                            }
                            DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                            DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                        break;
                    case 4:
                        j = 0;
                        for (; j < 4; j++)
                        {
                            //入力タイプがDCの場合は演算定数設定を使用する // IN-2
                            if (_task.OCK.UDS.IsDCInput[j] == false)
                            {
                                DgvCell = DataG[j + 1, i];
                                //アドレス41を書込み禁止

                                //readonly = true;
                                DgvCell.ReadOnly = true;
                                //BackGroundColor = LightGray;
                                DgvCell.Style.BackColor = Color.LightGray;
                                //ForeColor = Darkgray
                                DgvCell.Style.ForeColor = Color.DarkGray;
                            }
                            else
                            {
                                //アドレス41を編集可能に
                                DgvCell = DataG[j + 1, 4];

                                //readonly = false;
                                DgvCell.ReadOnly = false;
                                DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                                DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                            }
                        }
                        break;
                    default:
                        j = 0;
                        for (; j < 4; j++)
                        {
                            DgvCell = DataG[j + 1, i];
                            DgvCell.ReadOnly = false;
                            DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                            DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                        break;
                }
            }
            #endregion
        }


        //******************************************************************
        //*** 冷却モードのイネーブル条件再設定
        //******************************************************************
        private void CheckCellEnableCoolingMode()
        {
            // Online two-column, over rows 0 and 1. Row 1 column 1 is editable when DataRD at (72,
            // 1) is 1 and greyed otherwise, and columns 3 and 4 of both rows are greyed. Row 1
            // column 2 and row 0 columns 1 and 2 are not set here. Offline or four-column,
            // SubForCheckCellEnableCoolingMode decides instead.
            DataGridView DataG = dataGridView1;

            DataGridViewCell DgvCell;
            short ItemIndex172 = 1;

            //オフラインと現在の状態によってセルをEnable切り替え
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg == true)
                {
                    SubForCheckCellEnableCoolingMode();
                    return;//4チャンネルなら終了
                }
                for (short i = 0; i < 2; ++i)
                {
                    if (i == ItemIndex172)
                    {
                        DgvCell = DataG[1, ItemIndex172];

                        // Example: DataRD at (72, 1) = 1 unlocks row 1 column 1, and 0 greys it.
                        // This is the same key that locks the first rows of column 2 in
                        // SubForCheckCellEnableCH24.
                        if (_task.DataRD[Common.GetDicKey(72, 1)] == 1)
                        {
                            //readonly = false
                            DgvCell.ReadOnly = false;
                            //BackGroundColor
                            DgvCell.Style.BackColor = DgvCell.OwningColumn.DefaultCellStyle.BackColor;
                            DgvCell.Style.ForeColor = DgvCell.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                        else
                        {
                            //readonly = true;
                            DgvCell.ReadOnly = true;

                            //BackGroundColor = LightGray;
                            DgvCell.Style.BackColor = Color.LightGray;

                            //ForeColor = Darkgray
                            DgvCell.Style.ForeColor = Color.DarkGray;
                        }

                        // k is a grid column index used directly (3 and 4), not a 0-based index
                        // shifted by one as j is elsewhere.
                        for (short k = 3; k <= 4; ++k)
                        {
                            DgvCell = DataG[k, ItemIndex172];

                            //readonly = true;
                            DgvCell.ReadOnly = true;

                            //BackGroundColor = LightGray;
                            DgvCell.Style.BackColor = Color.LightGray;

                            //ForeColor = Darkgray
                            DgvCell.Style.ForeColor = Color.DarkGray;
                        }
                    }
                    else
                    {
                        // For row 0 only columns 3 and 4 are greyed, the same as in the other
                        // online two-column routines.
                        for (short j = 2; j < 4; ++j)
                        {
                            DgvCell = DataG[j + 1, i];

                            DgvCell.ReadOnly = true;
                            DgvCell.Style.BackColor = Color.LightGray;
                            DgvCell.Style.ForeColor = Color.DarkGray;
                        }
                    }
                }
            }
            else
            {
                //オフラインだった場合
                SubForCheckCellEnableCoolingMode();
            }
        }
        #endregion

    }
}
