/*
 * Sets which cells of dataGridView1 are editable or greyed for the selected node and connection
 * state, switches the screen between online and offline, updates the status label and menus, saves
 * serial settings, and sends cell clicks to _task.SettingProc. The grid is addressed as d[column,
 * row], and value columns 1 to 4 are reached through a 0-based loop index plus one. Nearly every
 * branch reads shared _task state: OnlineStat, QTC1CH4Flg, SelectedNodeNo, GroupNodekmkNo, DataRD
 * and RDFStat. Going offline copies the current data source into DataScreenSetting before RDFStat
 * becomes _ScreenSettingValue, and lblReadStatusShow then shows the label for that state.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;

namespace NORDATRO
{
    public partial class formMain : Form
    {
        /// <summary>
        /// 冷却コントローラ、動作設定
        /// </summary>
        private void SubForCheckCellEnableCoolingMode()
        {
            // Works through the first GroupNodekmkNo[SelectedNodeNo] rows. Row 1 has its own rule,
            // driven by two DataRD flags. Rows 2 and 3 allow edits only in columns 1 and 3. Every
            // other row, row 0 included (0 is not nNo0), is fully editable. Read-only cells in
            // rows 2 and 3 keep their default colours, so only row 1 can show grey cells.
            DataGridView d = dataGridView1;
            DataGridViewCell c;

            int nNo0 = 1;
            int nNo1 = 2;
            int nNo2 = 3;

            // The row count comes from the selected node's entry in GroupNodekmkNo. Rows past that
            // count are left as they were. If the grid has fewer rows than the count, the indexer
            // throws ArgumentOutOfRangeException.
            for (Int16 i = 0; i < _task.GroupNodekmkNo[_task.SelectedNodeNo]; i++)
            {
                if (i == nNo0)
                {
                    // Column 1 of row 1 becomes editable only when the value stored under key (72,
                    // 1) is exactly 1. Any other value makes it read-only and grey.
                    if (_task.DataRD[Common.GetDicKey(72, 1)] == 1)//加熱停止（RS入力）判定
                    {
                        c = d[1, nNo0];
                        c.ReadOnly = false;
                        // The cell style is reset to the column default rather than left alone,
                        // which undoes the grey set by an earlier call that took the else branch.
                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                    else
                    {
                        c = d[1, nNo0];
                        c.ReadOnly = true;
                        c.Style.BackColor = Color.LightGray;
                        c.Style.ForeColor = Color.DarkGray;
                    }

                    // The same test as for column 1, but column 3 depends on key (72, 3).
                    if (_task.DataRD[Common.GetDicKey(72, 3)] == 1)//加熱停止（RS入力）判定
                    {
                        c = d[3, nNo0];
                        c.ReadOnly = false;
                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                    else
                    {
                        c = d[3, nNo0];
                        c.ReadOnly = true;
                        c.Style.BackColor = Color.LightGray;
                        c.Style.ForeColor = Color.DarkGray;
                    }

                    // Column 4 of row 1 only has its colours reset. Its ReadOnly flag keeps
                    // whatever value an earlier call gave it.
                    c = d[4, nNo0];
                    c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                    c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                }
                else
                {
                    // j runs from 0 to 3, which maps to grid columns 1 to 4.
                    for (Int16 j = 0; j < 4; j++)
                    {
                        c = d[j + 1, i];
                        if (i != nNo1 && i != nNo2)
                        {
                            c.ReadOnly = false;
                        }
                        else
                        {
                            // Example for row 2: j = 0 and j = 2 (columns 1 and 3) are editable,
                            // and j = 1 and j = 3 (columns 2 and 4) are read-only.
                            if (j == 0 || j == 2)
                                c.ReadOnly = false;//機能有効、設定値４
                            else
                                c.ReadOnly = true;
                        }

                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// 冷却コントローラ、イベント設定
        /// </summary>
        private void CheckCellEnableOptionKmk()
        {
            // Online without QTC1CH4Flg, row 0 gets the same column treatment as in
            // SubForCheckCellEnableOptionKmk, but only while CommunnicationFlag is 0. When the
            // flag is nonzero, no cell is changed. When offline, or online with QTC1CH4Flg set,
            // the full SubFor method runs.
            DataGridView d = dataGridView1;

            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg)
                {
                    SubForCheckCellEnableOptionKmk();
                }
                else
                {
                    if (_task.CommunnicationFlag.IntData == 0)
                    {
                        // Only row 0 is touched: column 1 is editable, and columns 2 to 4 are
                        // read-only and grey.
                        DataGridViewCell c;
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                c = d[i + 1, 0];
                                c.ReadOnly = false;
                                c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                                c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                            }
                            else
                            {
                                c = d[i + 1, 0];
                                c.ReadOnly = true;
                                c.Style.BackColor = Color.LightGray;
                                c.Style.ForeColor = Color.DarkGray;
                            }
                        }
                    }
                }
            }
            else
            {
                SubForCheckCellEnableOptionKmk();
            }
        }

        /// <summary>
        /// 冷却コントローラ、イベント設定
        /// </summary>
        private void SubForCheckCellEnableOptionKmk()
        {
            // With CommunnicationFlag.IntData at 0, row 0 leaves column 1 editable and greys out
            // columns 2 to 4. With any other value, row 0 keeps its previous state. The switch
            // below then reads EventOptionFlag.
            DataGridView d = dataGridView1;
            if (_task.CommunnicationFlag.IntData == 0)
            {
                DataGridViewCell c;
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        c = d[i + 1, 0];
                        c.ReadOnly = false;
                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                    else
                    {
                        c = d[i + 1, 0];
                        c.ReadOnly = true;
                        c.Style.BackColor = Color.LightGray;
                        c.Style.ForeColor = Color.DarkGray;
                    }
                }
            }

            switch (_task.EventOptionFlag.IntData)
            {
                // 　０：Ｄ２仕様　　１～２：Ｄ３仕様
                case 0:

                    break;
                case 1:

                    break;
                case 2:

                    break;
            }
        }

        /// <summary>
        /// 冷却コントローラ、拡張機能
        /// </summary>
        private void CheckCellEnableKakuchou()
        {
            // Online without QTC1CH4Flg, only columns 3 and 4 of rows 0 to 9 are greyed and made
            // read-only, and columns 1 and 2 keep their earlier state. In every other case
            // SubForCheckCellEnableKakuchou sets all four value columns.
            DataGridView d = dataGridView1;

            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg)
                {
                    SubForCheckCellEnableKakuchou();
                }
                else
                {
                    DataGridViewCell c;
                    // The row count here is a fixed 10, not GroupNodekmkNo, so the grid must have
                    // at least 10 rows or the indexer throws.
                    for (Int16 i = 0; i < 10; i++)
                    {
                        for (Int16 j = 2; j < 4; j++)//機能有効＋設定値
                        {
                            c = d[j + 1, i];
                            c.ReadOnly = true;
                            c.Style.BackColor = Color.LightGray;
                            c.Style.ForeColor = Color.DarkGray;
                        }
                    }
                }
            }
            else
            {
                SubForCheckCellEnableKakuchou();
            }
        }

        /// <summary>
        /// 冷却コントローラ、拡張機能
        /// </summary>
        private void SubForCheckCellEnableKakuchou()
        {
            // Rows 2, 6, 7 and 8 are editable in all four value columns. Every other row is
            // editable only in column 1. All cells, read-only ones included, get the column
            // default colours, so nothing looks grey after this runs.
            DataGridView d = dataGridView1;
            DataGridViewCell c;
            int PrgGrdNo0 = 2;
            int PrgGrdNo1 = 6;
            int PrgGrdNo2 = 7;
            int PrgGrdNo3 = 8;
            for (Int16 row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
            {
                for (Int16 col = 0; col < 4; col++)
                {
                    c = d[col + 1, row];
                    // Example: row 6, column 3 becomes editable, while row 5, column 3 becomes
                    // read-only.
                    if (row == PrgGrdNo0 || row == PrgGrdNo1 || row == PrgGrdNo2 || row == PrgGrdNo3)
                    {
                        c.ReadOnly = false;
                    }
                    else
                    {
                        if (col == 0)
                            c.ReadOnly = false;
                        else
                            c.ReadOnly = true;
                    }

                    c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                    c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                }
            }
        }

        /// <summary>
        /// 冷却コントローラ、エラー履歴
        /// </summary>
        private void CheckCellEnableErrorHistory()
        {
            // Every branch makes cells read-only. They differ only in which columns are touched
            // and whether those columns look grey.
            DataGridView d = dataGridView1;
            DataGridViewCell c;
            int row;

            if (_task.OnlineStat == OnlineStatus._Online)
            {
                //★QTC1CH4対応
                if (_task.QTC1CH4Flg)
                {
                    // Online with QTC1CH4Flg, all four value columns are read-only but keep their
                    // default colours.
                    for (row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                    {
                        for (Int16 j = 0; j < 4; j++)
                        {
                            c = d[j + 1, row];
                            c.ReadOnly = true;
                            c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                            c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                    }
                }
                else
                {
                    // Online without QTC1CH4Flg, only columns 3 and 4 are greyed, and columns 1
                    // and 2 keep their previous ReadOnly flag and colours.
                    for (row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                    {
                        for (Int16 j = 2; j < 4; j++)
                        {
                            c = d[j + 1, row];
                            c.ReadOnly = true;
                            c.Style.BackColor = Color.LightGray;
                            c.Style.ForeColor = Color.DarkGray;
                        }
                    }
                }
            }
            else
            {

                // Offline matches the QTC1CH4Flg case: all four columns are read-only in default
                // colours.
                for (row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                {
                    for (Int16 j = 0; j < 4; j++)
                    {
                        c = d[j + 1, row];
                        c.ReadOnly = true;
                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// 冷却コントローラ、QTC PROについて
        /// </summary>
        private void CheckCellEnableQTCProAbout()
        {
            // The QTC1CH4Flg branch, the other online branch and the offline branch follow the
            // same shape as CheckCellEnableErrorHistory. Rows come from GroupNodekmkNo, except
            // that the non-QTC online branch greys only columns 3 and 4.
            DataGridView d = dataGridView1;
            DataGridViewCell c;
            int PrgGrdNo00 = 0;
            int PrgGrdNo01 = 1;
            int PrgGrdNo02 = 2;
            int PrgGrdNo03 = 3;
            int PrgGrdNo04 = 4;

            if (_task.OnlineStat == OnlineStatus._Online)
            {
                if (_task.QTC1CH4Flg)
                {
                    for (Int16 row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                    {
                        for (Int16 col = 0; col < 4; col++)
                        {
                            c = d[col + 1, row];
                            // Each of the three branches sets ReadOnly to true, so every cell ends
                            // up read-only in default colours, whichever row test matches.
                            if (row == PrgGrdNo01 || row == PrgGrdNo02 || row == PrgGrdNo03 || row == PrgGrdNo04)
                            {
                                c.ReadOnly = true;
                            }
                            else if (row == PrgGrdNo00 && col == 0)
                            {
                                c.ReadOnly = true;
                            }
                            else
                            {
                                c.ReadOnly = true;
                            }

                            c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                            c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                        }
                    }
                }
                else
                {
                    // Columns 1 and 2 are left untouched here, and only columns 3 and 4 are
                    // greyed.
                    for (Int16 row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                    {
                        for (Int16 col = 2; col < 4; col++)
                        {
                            c = d[col + 1, row];
                            c.ReadOnly = true;
                            c.Style.BackColor = Color.LightGray;
                            c.Style.ForeColor = Color.DarkGray;
                        }
                    }
                }
            }
            else
            {
                for (Int16 row = 0; row < _task.GroupNodekmkNo[_task.SelectedNodeNo]; row++)
                {
                    for (Int16 col = 0; col < 4; col++)
                    {
                        c = d[col + 1, row];
                        c.ReadOnly = true;
                        c.Style.BackColor = c.OwningColumn.DefaultCellStyle.BackColor;
                        c.Style.ForeColor = c.OwningColumn.DefaultCellStyle.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// 情報表示
        /// </summary>
        public void StatusShow()
        {
            int connectNo = _task.OCK.MainSelectEqNo;

            // An exception from the colour update or from RefreshScreen_Data is caught here and
            // not rethrown, so callers carry on.
            try
            {
                // OnLine / OffLine
                Color cbuf;
                // Only the _Online state turns the button green. Every other state, including
                // _OnlinetoOfflineDuring, gives Transparent.
                if (_task.OnlineStat == OnlineStatus._Online)
                    cbuf = Color.LightGreen;
                else
                    cbuf = Color.Transparent;
                btnOnlineOffline.BackColor = cbuf;

                // Grid contents are refreshed after the button colour, on every call.
                RefreshScreen_Data();

            }
            catch (System.Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Updates the read-status label from RDFStat, then the menu items from OnlineStat and
        /// RDFStat. An RDFStat value not handled in the switch, such as _CopyData, leaves the label
        /// text and colour as they were. Exceptions are caught and not rethrown.
        /// </summary>
        public void lblReadStatusShow()
        {
            // The auto-search menu item is enabled only when OnlineStat is exactly _Offline...
            // more precisely, it is disabled only in _Online and enabled in every other state.
            try
            {
                //表示
                switch (_task.RDFStat)
                {
                    // Each handled state sets a resource string and a distinct background colour,
                    // so the label colour alone shows the data source.
                    case ERDFs._QTCFile:
                        lblReadStatus.Text = Properties.Resources.msg036;
                        lblReadStatus.BackColor = Color.FromArgb(186, 215, 166);
                        break;
                    case ERDFs._ReadFile:
                        lblReadStatus.Text = Properties.Resources.msg035;
                        lblReadStatus.BackColor = Color.FromArgb(200, 255, 255);
                        break;
                    case ERDFs._NoneFile:
                        lblReadStatus.Text = Properties.Resources.msg038;
                        lblReadStatus.BackColor = Color.LightSkyBlue;
                        break;
                    case ERDFs._ScreenSettingValue:
                        lblReadStatus.Text = Properties.Resources.msg153;
                        lblReadStatus.BackColor = Color.Yellow;
                        break;
                }

                //通信設定(オンライン時は設定更新時不許可)
                if (_task.OnlineStat == OnlineStatus._Online)
                    communicationConditionAutoSearchSToolStripMenuItem.Enabled = false;
                else
                    communicationConditionAutoSearchSToolStripMenuItem.Enabled = true;

                //ファイルメニュー表示設定
                if (_task.RDFStat != ERDFs._QTCFile)
                {
                    // Any source other than _QTCFile gives the same menus as offline: file load is
                    // on, and the three flag-clear and data-clear items are off.
                    fileLoadLToolStripMenuItem.Enabled = true;
                    hostSetValueChangeFlagClearSelectionHToolStripMenuItem.Enabled = false;
                    uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.Enabled = false;
                    dataClearRToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // The three flag-clear and data-clear items are enabled only when both
                    // conditions hold: RDFStat is _QTCFile and the state is _Online. File load is
                    // then disabled.
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        fileLoadLToolStripMenuItem.Enabled = false;
                        hostSetValueChangeFlagClearSelectionHToolStripMenuItem.Enabled = true;
                        uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.Enabled = true;
                        dataClearRToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        fileLoadLToolStripMenuItem.Enabled = true;
                        hostSetValueChangeFlagClearSelectionHToolStripMenuItem.Enabled = false;
                        uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.Enabled = false;
                        dataClearRToolStripMenuItem.Enabled = false;
                    }
                }
            }
            catch (System.Exception exp)
            {
                string str = exp.Message;
            }
        }

        /// <summary>
        /// Handles clicks in two states only, _Offline and _Online. A click in any other state,
        /// such as _OnlinetoOfflineDuring, does nothing. Going online ends by showing _trsDlg.
        /// Going offline closes the port and snapshots the data into DataScreenSetting.
        /// </summary>
        private void btnOnlineOffline_Click(object sender, EventArgs e)
        {
            int connectNo = _task.OCK.ConnectNo;

            if (_task.OnlineStat == OnlineStatus._Offline)
            {
                // When the COM handle check for the configured port fails, the user gets the same
                // message as for result 0, and ConnectChk is never called.
                if (_task.ComHandleChk(_task.OCK.Com.Port))
                {
                    // ConnectChk returns 0, 1 or 2 here. Any other value matches no case, so no
                    // message appears and no dialog is shown.
                    switch (_task.Sendcomm.ConnectChk(999))
                    {
                        case 0://通信不可
                            MessageBox.Show(Properties.Resources.msg043, Properties.Resources.msg000, MessageBoxButtons.OK);
                            break;
                        case 1://Timeoutエラー
                            MessageBox.Show(Properties.Resources.msg160, Properties.Resources.msg000, MessageBoxButtons.OK);

                            // On a timeout the port is closed only if it exists and is flagged
                            // open, and the flag is cleared so it matches the real port state.
                            if (_task.QTCCom != null && _task.ComPortOpen)
                            {
                                _task.QTCCom.PortClose();
                                _task.ComPortOpen = false;
                            }
                            break;
                        case 2://通信可
                            // _trsDlg is shown modelessly with this form as its owner. If it is
                            // already visible, a repeat click leaves it as it is.
                            if (!_trsDlg.Visible)
                            {
                                _trsDlg.Show(this);
                            }
                            break;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msg043, Properties.Resources.msg000, MessageBoxButtons.OK);
                }
            }
            //オンライン中にオフラインボタン操作時
            else if (_task.OnlineStat == OnlineStatus._Online)
            {
                // The state is set before the port closes. This method never moves it on to
                // _Offline, so a second click here does nothing until other code changes
                // OnlineStat.
                _task.OnlineStat = OnlineStatus._OnlinetoOfflineDuring; //オンライン中にオフラインボタンを押された状態に変更
                if (_task.QTCCom != null && _task.ComPortOpen)
                {
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }

                // The copy runs once per data source. When RDFStat is already _ScreenSettingValue,
                // DataScreenSetting is kept as it is.
                if (_task.RDFStat != ERDFs._ScreenSettingValue)
                {
                    int nCnt;
                    string cmnCode = "";
                    ushort nCom, nBit;

                    // Each entry in the read list gives a start address (nCom), a sub-index
                    // (hundredsDigit) and a count (DataNo). Together they determine which
                    // dictionary keys are copied.
                    List<ComRWInf> l = _task.GetItemList(EListType._AllRD, 0);
                    for (int j = 0; j < l.Count; j++)
                    {
                        nCom = l[j].nCom;
                        nBit = l[j].hundredsDigit;

                        // With hundredsDigit at 0, DataNo counts consecutive addresses. Otherwise
                        // each address has four sub-keys, so the count of addresses is DataNo / 4.
                        // Example: DataNo 8 with a nonzero hundredsDigit gives nCnt 2, which
                        // copies keys (nCom,1..4) and (nCom+1,1..4), eight in total. DataNo 3
                        // gives nCnt 0, so nothing is copied.
                        if (l[j].hundredsDigit == 0)
                            nCnt = l[j].DataNo;
                        else
                            nCnt = l[j].DataNo / 4;

                        // A DataNo of 0 copies just the single key built from nCom and
                        // hundredsDigit.
                        if (l[j].DataNo == 0)
                        {
                            cmnCode = Common.GetDicKey(nCom, nBit);
                            // The source dictionary follows RDFStat. Because _ScreenSettingValue
                            // was excluded above, only these four states copy anything, and any
                            // other state copies nothing for this key.
                            switch (_task.RDFStat)
                            {
                                case ERDFs._CopyData:
                                    _task.DataScreenSetting[cmnCode] = _task.DataCopy[cmnCode];
                                    break;
                                case ERDFs._ReadFile:
                                    _task.DataScreenSetting[cmnCode] = _task.DataRead[cmnCode];
                                    break;
                                case ERDFs._NoneFile:
                                    _task.DataScreenSetting[cmnCode] = _task.DataDefaut[cmnCode];
                                    break;
                                case ERDFs._QTCFile:
                                    _task.DataScreenSetting[cmnCode] = _task.DataRD[cmnCode];
                                    break;

                            }
                        }
                        else
                        {
                            // The unsigned cast wraps if nCom + i goes past 65535.
                            for (ushort i = 0; i < nCnt; i++)
                            {
                                if (l[j].hundredsDigit == 0)
                                {
                                    cmnCode = Common.GetDicKey((ushort)(nCom + i), nBit);
                                    switch (_task.RDFStat)
                                    {
                                        case ERDFs._CopyData:
                                            _task.DataScreenSetting[cmnCode] = _task.DataCopy[cmnCode];
                                            break;
                                        case ERDFs._ReadFile:
                                            _task.DataScreenSetting[cmnCode] = _task.DataRead[cmnCode];
                                            break;
                                        case ERDFs._NoneFile:
                                            _task.DataScreenSetting[cmnCode] = _task.DataDefaut[cmnCode];
                                            break;
                                        case ERDFs._QTCFile:
                                            _task.DataScreenSetting[cmnCode] = _task.DataRD[cmnCode];
                                            break;
                                    }
                                }
                                else
                                {
                                    // In the four-slot case the second part of the key is k (1 to
                                    // 4), not hundredsDigit. The original hundredsDigit value only
                                    // selects this branch.
                                    for (int k = 1; k <= 4; k++)
                                    {
                                        cmnCode = Common.GetDicKey((ushort)(nCom + i), k);
                                        switch (_task.RDFStat)
                                        {
                                            case ERDFs._CopyData:
                                                _task.DataScreenSetting[cmnCode] = _task.DataCopy[cmnCode];
                                                break;
                                            case ERDFs._ReadFile:
                                                _task.DataScreenSetting[cmnCode] = _task.DataRead[cmnCode];
                                                break;
                                            case ERDFs._NoneFile:
                                                _task.DataScreenSetting[cmnCode] = _task.DataDefaut[cmnCode];
                                                break;
                                            case ERDFs._QTCFile:
                                                _task.DataScreenSetting[cmnCode] = _task.DataRD[cmnCode];
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Marking the data as screen settings makes lblReadStatusShow show the
                    // matching label, and makes the check above skip the copy next time.
                    _task.RDFStat = ERDFs._ScreenSettingValue;
                }
            }
        }

        /// <summary>
        /// Shows the auto-search dialog modally and disposes it afterwards, because a form shown
        /// with ShowDialog is not disposed when it closes. Cancel reloads the settings from XML
        /// into the device and reapplies them to the port. Any other result writes the current
        /// _task.OCK.Com values into the XML.
        /// </summary>
        private void communicationConditionAutoSearchToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComautoSearchDispDlg = new formComAutoSearch(_task);
            DialogResult ret = ComautoSearchDispDlg.ShowDialog(this);
            ComautoSearchDispDlg.Dispose();
            if (ret == DialogResult.Cancel)
            {
                ComXMLtoDevice();
                _task.Protocol_Update(false);
                // LoadComSet receives every _task.OCK.Com field, so it must run after
                // ComXMLtoDevice and Protocol_Update in this order, matching btnComSetting_Click.
                _task.LoadComSet(_task.OCK.Com.Protocol, _task.OCK.Com.Port, _task.OCK.Com.Speed, _task.OCK.Com.Parity, _task.OCK.Com.Databit, _task.OCK.Com.Stopbit, _task.OCK.Com.TimeOut, _task.OCK.Com.Sendwait);
            }
            else
                ComDevicetoXML();
        }

        /// <summary>
        /// Copies the port, connect number and speed from _task.OCK into SystemXML, then converts
        /// the enum settings into the strings the XML stores, and writes the file.
        /// </summary>
        private void ComDevicetoXML()
        {
            _task.SystemXML.Paramater.CommPort = _task.OCK.Com.Port;
            // The protocol field is always written as this fixed string, whatever
            // _task.OCK.Com.Protocol holds.
            _task.SystemXML.Paramater.CommProtocol = "Modbus RTU";
            _task.SystemXML.Paramater.CommNo = _task.OCK.ConnectNo;
            _task.SystemXML.Paramater.CommSpeed = _task.OCK.Com.Speed;
            // Only data bits "8" with None, Even or Odd parity produce a string. Example:
            // Parity.Even with "8" gives "8 even". Any other pair, such as 7 data bits or Mark
            // parity, leaves CommDatabitParity unchanged.
            if (_task.OCK.Com.Parity == Parity.None && _task.OCK.Com.Databit == "8")
            {
                //'文字ビット／パリティ
                _task.SystemXML.Paramater.CommDatabitParity = "8 none";
            }
            if (_task.OCK.Com.Parity == Parity.Even && _task.OCK.Com.Databit == "8")
            {
                //'文字ビット／パリティ
                _task.SystemXML.Paramater.CommDatabitParity = "8 even";
            }
            if (_task.OCK.Com.Parity == Parity.Odd && _task.OCK.Com.Databit == "8")
            {
                //'文字ビット／パリティ
                _task.SystemXML.Paramater.CommDatabitParity = "8 odd";
            }
            // Only StopBits.One and StopBits.Two are converted. Any other value leaves CommStopbit
            // as it was.
            if (_task.OCK.Com.Stopbit == StopBits.One)
            {
                //'ストップビット
                _task.SystemXML.Paramater.CommStopbit = "1";
            }
            if (_task.OCK.Com.Stopbit == StopBits.Two)
            {
                //'ストップビット
                _task.SystemXML.Paramater.CommStopbit = "2";
            }

            // The file is written once, after every field has been updated.
            _task.SystemXML.Write();
        }

        /// <summary>
        /// Handles a grid click in three steps. It always shows the explanation text for the row.
        /// For non-combo cells in columns 1 and up it then checks the offline precondition. Finally
        /// it uses the selected node to decide whether _task.SettingProc handles the cell. An
        /// exception is shown in a message box instead of being raised.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks come in with index -1, so they are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)//header行の選択は無効
                {
                    int connectNo = _task.OCK.ConnectNo;

                    int nRow = e.RowIndex;
                    int nCol = e.ColumnIndex;

                    int nRowMax = 5;
                    int PrgGrdNo0 = 2;
                    int PrgGrdNo1 = 3;

                    UInt16[] BitAdrNoList = new UInt16[] { 17, 18, 19, 20 };
                    UInt16 BitAdrNo;

                    DataGridViewCell dataCell = dataGridView1[nCol, nRow];

                    //常に表示させる
                    int nKmkNo = 1;
                    // This key, address 100 with item 1, is used only for the offline DataEmpty
                    // check below.
                    string cmnCode = Common.GetDicKey(100, nKmkNo);
                    System.Resources.ResourceManager rm = Properties.Resources.ResourceManager;
                    // The resource name is built from the node number and row, both as two digits.
                    // Example: node 3 and row 7 give "KmkExplain_Group03_07". The text is updated
                    // on every cell click, column 0 included, before any editing check.
                    richTextBox1.Text = rm.GetString(string.Format("KmkExplain_Group" +
                                    _task.SelectedNodeNo.ToString("00") + "_" + nRow.ToString("00")));//説明文書

                    // nCol > 0 keeps column 0 out of the editing logic, so clicking it only shows
                    // the explanation.
                    if (nRow >= 0 && nCol > 0)//プログラムチャート、アラームチャートは説明文のみの表示だったため、必要な設定を除外。
                    {
                        if (dataCell.GetType() != typeof(DataGridViewComboBoxCell))
                        {
                            // Mono はマウスダウンで編集を始める：テンキー画面の前に編集を終え、CellEndEdit に元の値を書き戻させない
                            TenkeySetFlg = true;
                            dataGridView1.EndEdit();
                            // The flag is set only for the duration of this EndEdit call.
                            TenkeySetFlg = false;
                            // When offline, editing stops early if the flagged data for key (100,
                            // 1) is empty or the port is not open. When online, these checks are
                            // skipped.
                            if (_task.OnlineStat == OnlineStatus._Offline)
                            {
                                if (_task.DataEmpty[cmnCode] || !_task.ComPortOpen)
                                    return;
                            }

                            // Each node case decides which rows and columns reach SettingProc. A
                            // cell that matches no allowed pattern only gets the explanation text
                            // shown above.
                            switch (_task.SelectedNodeNo)
                            {
                                #region "パス"

                                case NodeName._Monitor:

                                    // Rows at or above nRowMax (5) are editable. Below that, only
                                    // rows 2 and 3 do anything, and only while online, by opening
                                    // the status-flag window.
                                    if (nRow >= nRowMax)
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    else //状態表示のみ可
                                    {
                                        if (nRow == PrgGrdNo0 || nRow == PrgGrdNo1)
                                        {
                                            if (_task.OnlineStat == OnlineStatus._Online)
                                            {
                                                // Without QTC1CH4Flg, only columns 1 and 2 of these
                                                // rows open the window.
                                                if (!_task.QTC1CH4Flg)
                                                {
                                                    if (nCol >= 3)
                                                    {
                                                        return;
                                                    }
                                                }

                                                // The window is loaded and shown the first time,
                                                // restored if minimised, and then loaded again and
                                                // brought to front. Every click therefore refreshes
                                                // its contents, even when it is already open.
                                                if (!_StatusFlgDlg.Visible)
                                                {
                                                    _StatusFlgDlg.LoadProc();
                                                    _StatusFlgDlg.Show();
                                                }

                                                if (_StatusFlgDlg.WindowState == FormWindowState.Minimized)
                                                {
                                                    _StatusFlgDlg.WindowState = FormWindowState.Normal;
                                                }

                                                _StatusFlgDlg.LoadProc();
                                                _StatusFlgDlg.BringToFront();
                                            }
                                        }
                                    }

                                    break;

                                #endregion

                                #region "冷却コントローラ"

                                // Rows 2, 7 and 8 accept every value column. Rows 1, 3 and 9
                                // accept only column 1. All other rows accept none.
                                case NodeName._Kakuchou:
                                    if (nRow == 2 || nRow == 7 || nRow == 8)
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    else
                                    {
                                        if (nRow == 1 || nRow == 3 || nRow == 9)
                                        {
                                            if (nCol == 1)
                                            {
                                                _task.SettingProc(connectNo, nRow, nCol, this);
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region "ＰＶＢ－１４４Ｑ"

                                // Only column 1 is editable, on any row.
                                case NodeName._Option:
                                    if (nCol == 1)
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    break;
                                #endregion

                                #region "外部電流－２２０/440Ａ"

                                // Row 15 never edits. Rows 4 and up edit in every column. Rows 2
                                // and 3 edit only in columns 1 and 3. Rows 0 and 1 edit in columns
                                // 1 and 3 freely, while the other columns are blocked by a DataRD
                                // flag.
                                case NodeName._DetailSet:

                                    // This break leaves the switch immediately, so the cell stays
                                    // without a SettingProc call.
                                    if (nRow == 15)//常時編集不可
                                    {
                                        break;
                                    }
                                    else if (nRow >= 4)
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                        break;
                                    }
                                    else
                                    {
                                        // Example: row 2, column 2 hits the break, and row 2,
                                        // column 3 calls SettingProc.
                                        if (nRow == 2 || nRow == 3)
                                        {
                                            if (nCol == 2 || nCol == 4)
                                            {
                                                break;
                                            }
                                            _task.SettingProc(connectNo, nRow, nCol, this);
                                        }
                                        else
                                        { 
                                            if (nCol == 1 || nCol == 3)
                                            {
                                                _task.SettingProc(connectNo, nRow, nCol, this);
                                            }
                                            else if (nCol == 2)
                                            {
                                                // Column 2 is blocked while key (72, 1) holds 1, and
                                                // editing is allowed for any other value.
                                                if (_task.DataRD[Common.GetDicKey(72, 1)] == 1)//加熱停止（RS入力）判定
                                                    return;//加熱停止（RS入力）確定
                                                _task.SettingProc(connectNo, nRow, nCol, this);
                                            }
                                            else
                                            {
                                                // This branch covers every remaining column (4 in a
                                                // grid with four value columns) and is gated by key
                                                // (72, 3) instead.
                                                if (_task.DataRD[Common.GetDicKey(72, 3)] == 1)//加熱停止（RS入力）判定
                                                    return;//加熱停止（RS入力）確定
                                                _task.SettingProc(connectNo, nRow, nCol, this);
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region "冷却コントローラ"

                                // Only odd rows 9 to 15 are gated. Every other row goes straight
                                // to SettingProc.
                                case NodeName._Alarm:
                                    if (nRow == 9 || nRow == 11 || nRow == 13 || nRow == 15)//Ｆ値校正
                                    {
                                        // Maps the row to a list index, so row 9 gives 0 (address
                                        // 17), 11 gives 1 (18), 13 gives 2 (19) and 15 gives 3
                                        // (20). Only those four rows reach this line, so the index
                                        // stays inside the array.
                                        BitAdrNo = (UInt16)((nRow - 9) / 2);

                                        // The address comes from the row and the key's second part
                                        // is the clicked column. Values below 10 end the click
                                        // with no edit.
                                        if (_task.DataRD[Common.GetDicKey(BitAdrNoList[BitAdrNo], nCol)] < 10)//機能有効（＝０）判定
                                        {
                                            return;
                                        }

                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    else
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }

                                    break;
                                #endregion

                                #region "ＱＴＣ－４８－ＨＦＣ"

                                // For this node and the next, cells are never passed to
                                // SettingProc, so a click only updates the explanation text.
                                case NodeName._ErrorHistory:
                                    break;
                                #endregion

                                #region "ＱＴＣ－４８Ｒ"

                                case NodeName._ProductAbout:

                                    break;
                                #endregion

                                #region "冷却コントローラ２"

                                // Rows 8 to 11 exclude columns 2 and 4. Rows 14 and 15 are never
                                // edited. Every other row edits in all columns.
                                case NodeName._Control:
                                    if (!(nRow == 8 || nRow == 9 || nRow == 10 || nRow == 11 || nRow == 14 || nRow == 15))
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    else
                                    {
                                        if (nRow == 8 || nRow == 9 || nRow == 10 || nRow == 11)//Ｆ値設定４
                                        {
                                            if (nCol == 2 || nCol == 4)
                                                break;//Ｆ設定値設定除外
                                            _task.SettingProc(connectNo, nRow, nCol, this);
                                        }
                                    }
                                    break;
                                #endregion

                                #region "ＱＴＣ－１－ＣＨ４"

                                // Every row except row 1 is passed on, in any value column.
                                case NodeName._Input:
                                    if (nRow != 1)//ユニット識別は編集不可
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    break;
                                #endregion

                                #region "冷却コントローラ字形２－２２０－４４０Ａ"

                                // Rows 3 and 4 exclude columns 2 and 4, and every other row edits
                                // freely.
                                case NodeName._Output:

                                    if (nRow == 3 || nRow == 4)
                                    {
                                        if (nCol == 2 || nCol == 4)
                                            break;//Ｆ設定値設定除外
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }
                                    else
                                    {
                                        _task.SettingProc(connectNo, nRow, nCol, this);
                                    }

                                    break;

                                #endregion

                                #region "冷却コントローラ（字紛２）－１２０－１４４Ｑ"

                                // This node and any node without its own case send every cell in
                                // columns 1 and up to SettingProc.
                                case NodeName._BasicSet:
                                    _task.SettingProc(connectNo, nRow, nCol, this);
                                    break;
                                #endregion

                                #region "デフォルト処理

                                default:
                                    _task.SettingProc(connectNo, nRow, nCol, this);
                                    break;

                                #endregion
                            }
                        }
                        else
                        {
                            // Combo-box cells skip the keypad path completely. The only action is
                            // a message for the _Unten node, shown in any state except _Offline.
                            if (_task.OnlineStat != OnlineStatus._Offline)
                            {
                                if (_task.SelectedNodeNo == NodeName._Unten)//　外部電流－２２０／４４０Ａの場合
                                {
                                    MessageBox.Show(Properties.Resources.msgunten, Properties.Resources.msg000, MessageBoxButtons.OK);

                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // The message box caption is the name of this handler, taken through reflection.
                MessageBox.Show(exp.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Compares each settings control with the stored XML values. Only when at least one
        /// differs does it save all of them, write the file and reapply them to the port. The
        /// settings panel is hidden either way.
        /// </summary>
        private void btnComSetting_Click(object sender, EventArgs e)
        {
            bool chgFlag = false;

            if (numMaxConnect.Value != _task.SystemXML.Paramater.MaxConnect) chgFlag = true;
            if (cmbCommPort.Text != _task.SystemXML.Paramater.CommPort) chgFlag = true;
            // The combo index is 0-based and CommNo is 1-based. Example: index 0 matches a stored
            // CommNo of 1.
            if (_task.SystemXML.Paramater.CommNo != cmbCommNo.SelectedIndex + 1) chgFlag = true;
            if (cmbCommDatabitParity.Text != _task.SystemXML.Paramater.CommDatabitParity) chgFlag = true;
            if (cmbCommSpeed.Text != _task.SystemXML.Paramater.CommSpeed) chgFlag = true;
            if (cmbCommStopbit.Text != _task.SystemXML.Paramater.CommStopbit) chgFlag = true;
            if (cmbValueRead.SelectedIndex != _task.SystemXML.Paramater.ValueRead) chgFlag = true;
            if (ckbAllPort.Checked != _task.SystemXML.Paramater.AllPortCheck) chgFlag = true;

            // All fields are copied, not just the ones that changed, so the XML always matches the
            // panel after a save.
            if (chgFlag)
            {
                // The cast drops any fractional part of the numeric control's decimal value.
                _task.SystemXML.Paramater.MaxConnect = (int)numMaxConnect.Value;
                _task.SystemXML.Paramater.CommPort = cmbCommPort.Text;
                _task.SystemXML.Paramater.CommNo = cmbCommNo.SelectedIndex + 1;
                _task.SystemXML.Paramater.CommDatabitParity = cmbCommDatabitParity.Text;
                _task.SystemXML.Paramater.CommSpeed = cmbCommSpeed.Text;
                _task.SystemXML.Paramater.CommStopbit = cmbCommStopbit.Text;
                _task.SystemXML.Paramater.ValueRead = cmbValueRead.SelectedIndex;
                _task.SystemXML.Paramater.AllPortCheck = ckbAllPort.Checked;
                _task.SystemXML.Write();

                ComXMLtoDevice();   //パラメータ、通信条件
                _task.Protocol_Update(false);
                _task.LoadComSet(_task.OCK.Com.Protocol
                                , _task.OCK.Com.Port
                                , _task.OCK.Com.Speed
                                , _task.OCK.Com.Parity
                                , _task.OCK.Com.Databit
                                , _task.OCK.Com.Stopbit
                                , _task.OCK.Com.TimeOut
                                , _task.OCK.Com.Sendwait);

                // Only the flag is cleared here. QTCCom.PortClose is not called.
                _task.ComPortOpen = false;
            }
            //ゴミが残らないよう非表示化
            pnlCommCondition.Visible = false;
        }
    }
}
