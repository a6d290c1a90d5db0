/*
 * Handles combo box edits in the main grid, the upload and download menu commands, and the
 * recording of control sizes. When a combo cell becomes dirty, the dirty-state handler commits it
 * at once, so the value-changed handler runs straight away. That handler first refuses some
 * selections, depending on the unit's online flags, and puts the previous value back from the
 * temporary store. Otherwise it writes the chosen index to the device when the source is _QTCFile
 * and the link is online, or saves it into the screen-setting, RD and temporary dictionaries. The
 * upload and download handlers check the connection before stopping periodic reading and starting
 * the transfer dialog. SaveSizes walks the control tree to eight levels deep and stores each
 * control's bounds and font, built by CreateControlPos, in one list per depth.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NORDATRO.Properties;

namespace NORDATRO
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class formMain : Form
    {
        /// <summary>
        /// セルの値が変更されたときに呼び出されます。
        /// コンボボックスで選択された値をチェックし、オンライン時は機器へ書き込み、
        /// オフライン時は画面設定値として保存します。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント データ</param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception that reaches this outer handler is swallowed with no message. Only the
            // inner handler around the combo branch shows an error to the user.
            try
            {
                // ComboBoxデータ更新中は処理なし
                if (_task.ComboxUpdateDataFlg)
                {
                    // The code's own cell writes below set this flag around each write. Returning
                    // here keeps those writes from passing through the check-and-write path a
                    // second time.
                    return;
                }
                // 行の取得
                int row = e.RowIndex;
                // 列の取得
                int col = e.ColumnIndex;
                string DicIndex, DecStr;
                string ChgValue = string.Empty;
                // The connection number is read once here and is used only by the device writes
                // further down.
                int connectno = _task.OCK.ConnectNo;
                ushort target;
                string LoopDicIndex = string.Empty;
                int datanum;

                // データグリッドコンポーネントの作成
                DataGridView dataGridView = (DataGridView)sender;	
                // The cell is read from the dataGridView1 field by index, while sender is used for
                // the dirty check and for EndEdit below.
                DataGridViewCell cell = dataGridView1[col, row];
                // リソースの作成
                System.Resources.ResourceManager rm = Resources.ResourceManager;

                // The header row (-1) and column 0 never take this path, so only cells from column
                // 1 onward are handled.
                if (row >= 0 && col > 0)
                {
                    // IsCurrentCellDirty separates a user choice from a value set by code. The
                    // dirty-state handler below commits combo box edits at once, so this event
                    // fires while the cell is still dirty. Mono never marks the cell dirty: there
                    // the combo's SelectionChangeCommitted commits with ComboSelectCommitFlg set.
                    if (cell.GetType() == typeof(DataGridViewComboBoxCell) && (dataGridView.IsCurrentCellDirty || ComboSelectCommitFlg))
                    {
                        // コンボボックスを操作した場合

                        try
                        {
                            // Trans Step1 Com No
                            ushort comno = (ushort)_task.GetComNoFromDatagridviewcell(_task.SelectedNodeNo, row, col);
                            // Trans Step1 Hundred Digits
                            ushort hd = (ushort)_task.GetHundredDigitFromDatagridviewcell(comno, col);
                            // データ格納ディクショナリ用キー
                            DicIndex = Common.GetDicKey(comno, hd);
                            // コンボボックスの取得
                            DataGridViewComboBoxCell cbc = (DataGridViewComboBoxCell)dataGridView[e.ColumnIndex, e.RowIndex];
                            // The write target is 0 for hundreds digit 0 and 1 for any other
                            // digit; for example, hd 3 gives target 1. It is passed only to
                            // OneItemWrite.
                            if (hd == 0)
                            {
                                target = 0;
                            }
                            else
                            {
                                target = 1;
                            }
                            // Temporaryを読み込み、当該画面データで更新する。
                            _task.DictionaryCopy(_task.DataRD, _task.DataTemporary, _task.GetItemList(EListType._AllRD, 0));

                            // DataRD was first copied into DataTemporary, so each refusal branch
                            // below can restore it from there. This switch then reloads DataRD
                            // from the store that matches the current data source. _QTCFile has no
                            // case, so in that state DataRD keeps its current contents.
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

                            // ParaCheck takes hd − 1, with hd 0 mapped to 0: hd 0 and hd 1 both
                            // give 0, and hd 4 gives 3. The same mapping is repeated after every
                            // reload of DataRD below.
                            if (hd == 0)
                            {
                                _task.ParaCheck(hd);
                            }
                            else
                            {
                                _task.ParaCheck(hd - 1);
                            }
                            // The second entry of the RIp combo box is refused while the unit for
                            // this hundreds digit is not online. Hundreds digit 0 reads the state
                            // flags of unit 1, as the TXTyp check below does.
                            if (comno == (int)E_CONN.RIp && cbc.Items.IndexOf(cbc.Value) == 1)
                            {
                                // For hd 0 the flag index is 0, the same unit as hd 1. The
                                // selection is refused only while the Online bit is off.
                                if (_task.Mon1_StateFlag[hd == 0 ? 0 : hd - 1].BitOFFCheck((int)EStateFlag._Online))
                                {
                                    // Each refusal follows the same steps. DataRD is restored from
                                    // the copy taken above, ParaCheck runs again, and the cell
                                    // text is rebuilt from a resource key: the prefix for this
                                    // item plus the stored value as two digits, so prefix P with
                                    // value 3 gives key P03. The cell write is wrapped in
                                    // ComboxUpdateDataFlg so that it does not re-enter this
                                    // handler.
                                    _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                    if (hd == 0)
                                    {
                                        _task.ParaCheck(hd);
                                    }
                                    else
                                    {
                                        _task.ParaCheck(hd - 1);
                                    }
                                    // コントロールに表示されているデータを取得
                                    DecStr = _task.GetResourceSelectTextFromComNo(comno);
                                    // ComboBoxデータ更新中
                                    _task.ComboxUpdateDataFlg = true;
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // 値を書き換える
                                    cell.Value = rm.GetString(String.Format("{0}" + _task.DataRD[Common.GetDicKey(comno, hd)].ToString("00"), DecStr));
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // ComboBoxデータ更新中終了
                                    _task.ComboxUpdateDataFlg = false;
                                    // メッセージを表示
                                    MessageBox.Show(Resources.msgError_00, Resources.msg000, MessageBoxButtons.OK);
                                    // Returning here skips the device write, the dictionary
                                    // updates and the sub-display update request.
                                    return;
                                }
                            }
                            // For the two receiver targets, picking the Enable or Wave entry is
                            // always reverted, whatever the online state, and no message is shown.
                            // The resource prefix for these targets ends in CH24_.
                            if (comno == (int)E_CONN.RxMod && (hd == (int)EConnectTarget.ReceiverMaster || hd == (int)EConnectTarget.ReceiverStandby))
                            {
                                if (cbc.Items.IndexOf(cbc.Value) == (int)EMultiOffOn._Enable ||
                                    cbc.Items.IndexOf(cbc.Value) == (int)EMultiOffOn._Wave)
                                {
                                    _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                    // This branch passes hd − 1 directly, without the hd 0 case
                                    // handled by the other branches.
                                    _task.ParaCheck(hd - 1);
                                    // コントロールに表示されているデータを取得
                                    DecStr = _task.GetResourceSelectTextFromComNo(comno) + "CH24_";
                                    // ComboBoxデータ更新中
                                    _task.ComboxUpdateDataFlg = true;
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // 値を書き換える
                                    cell.Value = rm.GetString(String.Format("{0}" + _task.DataRD[Common.GetDicKey(comno, hd)].ToString("00"), DecStr));
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // ComboBoxデータ更新中終了
                                    _task.ComboxUpdateDataFlg = false;
                                    // The revert here is silent: no message, and no write or save
                                    // follows.
                                    return;
                                }
                            }

                            // Any VTURef change is refused while the unit for this hundreds digit
                            // is not online. Hundreds digit 0 reads unit 1, as in the RIp check.
                            if (comno == (int)E_CONN.VTURef)
                            {
                                // Any VTURef change is reverted while the unit is offline,
                                // whichever entry was chosen; the restore steps match the RIp
                                // branch.
                                if (_task.Mon1_StateFlag[hd == 0 ? 0 : hd - 1].BitOFFCheck((int)EStateFlag._Online))
                                {
                                    // Temporaryを読み込み、当該画面データで更新する。
                                    _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                    if (hd == 0)
                                    {
                                        _task.ParaCheck(hd);
                                    }
                                    else
                                    {
                                        _task.ParaCheck(hd - 1);
                                    }
                                    // コントロールに表示されているデータを取得
                                    DecStr = _task.GetResourceSelectTextFromComNo(comno);
                                    // ComboBoxデータ更新中
                                    _task.ComboxUpdateDataFlg = true;
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // 値を書き換える
                                    cell.Value = rm.GetString(String.Format("{0}" + _task.DataRD[Common.GetDicKey(comno, hd)].ToString("00"), DecStr));
                                    // 編集終了を宣言
                                    dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                    // ComboBoxデータ更新中終了
                                    _task.ComboxUpdateDataFlg = false;
                                    // メッセージを表示
                                    MessageBox.Show(Resources.msgError_06, Resources.msg000, MessageBoxButtons.OK);
                                    return;
                                }
                            }

                            // 電力調整有り選択不可
                            if (comno == (int)E_CONN.TXTyp)
                            {
                                // Only the output-adjustment-with-control entry of TXTyp is
                                // checked here; other TXTyp entries go on to the mode check below.
                                if (cbc.Items.IndexOf(cbc.Value) == (int)E_TX.OUTPUT_ADJUSTMENT_WITH_CONTROL)
                                {
                                    // The check reads the stored value under key (11, hd) from
                                    // DataRD, which was refreshed from the current source above.
                                    if (_task.DataRD[Common.GetDicKey(11, hd)] == (int)E_BLE.OffLine)
                                    {
                                        // MondHd maps hd 0 to unit 1, so the flag index MondHd − 1
                                        // is 0 or more.
                                        ushort MondHd;
                                        if (hd == 0)
                                            MondHd = 1;
                                        else
                                            MondHd = hd;
                                        // The selection is kept only when all three hold: the
                                        // unit's Online bit is on, the source is _QTCFile and the
                                        // link is online. In every other case it is reverted and
                                        // msgError_07 is shown.
                                        if (_task.Mon1_StateFlag[MondHd - 1].BitONCheck((int)EStateFlag._Online) == true &&
                                             _task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
                                        {
                                            // 処理なし
                                        }
                                        else
                                        {
                                            //オフライン単独
                                            _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                            if (hd == 0)
                                            {
                                                _task.ParaCheck(hd);
                                            }
                                            else
                                            {
                                                _task.ParaCheck(hd - 1);
                                            }
                                            // コントロールに表示されているデータを取得
                                            DecStr = _task.GetResourceSelectTextFromComNo(comno);
                                            // ComboBoxデータ更新中
                                            _task.ComboxUpdateDataFlg = true;
                                            // 編集終了を宣言
                                            dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                            // 値を書き換える
                                            cell.Value = rm.GetString(String.Format("{0}" + _task.DataRD[Common.GetDicKey(comno, hd)].ToString("00"), DecStr));
                                            // 編集終了を宣言
                                            dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                            // ComboBoxデータ更新中終了
                                            _task.ComboxUpdateDataFlg = false;
                                            // メッセージを表示(自動/手動では、電力調整選択不可)
                                            MessageBox.Show(Resources.msgError_07, Resources.msg000, MessageBoxButtons.OK);
                                            // Returning here leaves the cell showing the restored
                                            // value and skips the write.
                                            return;
                                        }
                                    }
                                }
                            }
                            // The five mode items share one rule: while connected to a _QTCFile
                            // source they may not change while their unit is online. When not
                            // connected, they may only show a notice.
                            if (comno == (int)E_CONN.VTUMod || comno == (int)E_CONN.TXMod || comno == (int)E_CONN.TXTyp || comno == (int)E_CONN.RxMod || comno == (int)E_CONN.AutoSteCmd)
                            {
                                ushort MondHd;
                                if (hd == 0)
                                    MondHd = 1;
                                else
                                    MondHd = hd;
                                // With hd 0 the unit checked is 1, through MondHd.
                                if (_task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
                                {
                                    // The bit check uses MondHd − 1, so hd 0 and hd 1 both read
                                    // flag index 0.
                                    if (_task.Mon1_StateFlag[MondHd - 1].BitONCheck((int)EStateFlag._Online))
                                    {
                                        // オンライン中は変更不可
                                        _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                        if (hd == 0)
                                        {
                                            _task.ParaCheck(hd);
                                        }
                                        else
                                        {
                                            _task.ParaCheck(hd - 1);
                                        }
                                        // コントロールに表示されているデータを取得
                                        if (comno == (int)E_CONN.RxMod && (MondHd == (int)EConnectTarget.ReceiverMaster || MondHd == (int)EConnectTarget.ReceiverStandby))
                                        {
                                            // Here the receiver test uses MondHd rather than hd,
                                            // so hd 0 is compared as unit 1 when choosing the
                                            // CH24_ prefix.
                                            DecStr = _task.GetResourceSelectTextFromComNo(comno) + "CH24_";
                                        }
                                        else
                                        {
                                            DecStr = _task.GetResourceSelectTextFromComNo(comno);
                                        }

                                        // ComboBoxデータ更新中
                                        _task.ComboxUpdateDataFlg = true;
                                        // 編集終了を宣言
                                        dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                        // 値を書き換える
                                        cell.Value = rm.GetString(String.Format("{0}" + _task.DataRD[Common.GetDicKey(comno, hd)].ToString("00"), DecStr));
                                        // 編集終了を宣言
                                        dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                                        // ComboBoxデータ更新中終了
                                        _task.ComboxUpdateDataFlg = false;
                                        // メッセージを表示
                                        switch (comno)
                                        {
                                            // Each of the five items has its own refusal message;
                                            // the cell has already been restored before the
                                            // message appears.
                                            case (int)E_CONN.VTUMod:
                                                MessageBox.Show(Resources.msgError_01, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.TXMod:
                                                MessageBox.Show(Resources.msgError_02, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.TXTyp:
                                                MessageBox.Show(Resources.msgError_03, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.RxMod:
                                                MessageBox.Show(Resources.msgError_04, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.AutoSteCmd:
                                                MessageBox.Show(Resources.msgError_05, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                        }
                                        // The refusal ends the handler, so nothing is written to
                                        // the device.
                                        return;
                                    }
                                }
                                else
                                {
                                    // OffLineになったら、default set
                                    if (_task.DataRD[Common.GetDicKey(4, MondHd)] == (int)E_BLE.OnLine)
                                    {
                                        // メッセージを表示
                                        switch (comno)
                                        {
                                            // This is only a notice, shown when the stored value
                                            // at key (4, MondHd) is OnLine. No return follows, so
                                            // the selection still goes on to be saved below.
                                            case (int)E_CONN.VTUMod:
                                                MessageBox.Show(Resources.msgsetdefault01, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.TXMod:
                                                MessageBox.Show(Resources.msgsetdefault02, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.TXTyp:
                                                MessageBox.Show(Resources.msgsetdefault03, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.RxMod:
                                                MessageBox.Show(Resources.msgsetdefault04, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                            case (int)E_CONN.AutoSteCmd:
                                                MessageBox.Show(Resources.msgsetdefault05, Resources.msg000, MessageBoxButtons.OK);
                                                break;
                                        }
                                    }
                                }
                            }

                            // 端末識別符号
                            switch (comno)
                            {
                                case (int)E_CONN.ID:
                                    // The terminal ID is sent as index + 1 and every other item as
                                    // the raw index, padded and cut to four characters by Right.
                                    // If ConvShortToHex returns A for 10, ID index 9 gives 0000A
                                    // and then 000A.
                                    ChgValue = API.Right("0000" + API.ConvShortToHex((short)(cbc.Items.IndexOf(cbc.Value) + 1)), 4);
                                    break;
                                default:
                                    // IndexOf compares the cell value with the items list; the
                                    // position found is the value sent and stored.
                                    ChgValue = API.Right("0000" + API.ConvShortToHex((short)cbc.Items.IndexOf(cbc.Value)), 4);
                                    break;
                            }

                            // When connected to a _QTCFile source, the value goes to the device.
                            // Otherwise it is kept on screen as a setting value.
                            if (_task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
                            {
                                // When the VTU node is selected and synchronization is set, the
                                // same value is written as several frames starting at read
                                // position 1, in place of the cell's own hundreds digit.
                                if (_task.SelectedNodeNo == (int)EMonitorNodeType._VTU && _task.SynchronizationSetFlg)
                                {
                                    // データ数
                                    datanum = (int)EFrameCount._4;
                                    // データ読み取り位置
                                    hd = 1;
                                    // With a frame count of 4, the loop runs 3 times, so 0003
                                    // becomes 0003000300030003.
                                    string oneValue = ChgValue;
                                    // The loop runs datanum − 1 times and appends the original
                                    // oneValue, not the growing ChgValue, so the length grows
                                    // linearly.
                                    for (int x = 0; x < datanum - 1; x++)
                                    {
                                        ChgValue += oneValue;
                                    }
                                    // The write uses the overwritten hd of 1 and the frame count
                                    // as the data count.
                                    _task.Sendcomm.OneItemWrite(connectno, comno, target, hd, datanum, ChgValue, true);
                                }
                                else
                                {
                                    // A single-item write uses the cell's own hundreds digit with
                                    // a data count of 0.
                                    _task.Sendcomm.OneItemWrite(connectno, comno, target, hd, 0, ChgValue, true);
                                }
                            }
                            else
                            {
                                // On the first offline edit, every RD item is copied from the
                                // current source into DataScreenSetting, and RDFStat is then set
                                // to _ScreenSettingValue. Later edits therefore skip this copy.
                                if (_task.RDFStat != ERDFs._ScreenSettingValue)
                                {
                                    // 現在のデータを画面設定値へ反映する
                                    List<ComRWInf> ltComRWInf = _task.GetItemList(EListType._AllRD, 0);
                                    // Each list entry covers one or more com numbers, depending on
                                    // its DataNo and hundreds digit.
                                    for (int i = 0; i < ltComRWInf.Count; i++)
                                    {
                                        ushort s_com = ltComRWInf[i].nCom;
                                        ushort s_hd = ltComRWInf[i].hundredsDigit;
                                        int frmCount = ltComRWInf[i].DataNo;
                                        //ScreenSettingに反映
                                        if (ltComRWInf[i].hundredsDigit == 0)
                                        {

                                            // For hundreds digit 0, DataNo is the number of
                                            // consecutive com numbers starting at nCom.
                                            datanum = frmCount;
                                        }
                                        else
                                        {

                                            // For other digits, DataNo counts frames across all
                                            // digits. With a frame count of 4, DataNo 8 gives 2
                                            // com numbers, each copied for digits 1 to 4.
                                            datanum = frmCount / (int)EFrameCount._4;

                                        }


                                        // DataNo 0 stands for a single entry at the list's own com
                                        // number and hundreds digit.
                                        if (frmCount == 0)
                                        {
                                            LoopDicIndex = Common.GetDicKey(s_com, s_hd);

                                            // Exactly one source is copied, chosen by RDFStat.
                                            // _ScreenSettingValue cannot occur here because of the
                                            // check above, and any other state copies nothing.
                                            if (_task.RDFStat == ERDFs._CopyData)
                                            {
                                                _task.DataScreenSetting[LoopDicIndex] = _task.DataCopy[LoopDicIndex];
                                            }
                                            if (_task.RDFStat == ERDFs._ReadFile)
                                            {
                                                _task.DataScreenSetting[LoopDicIndex] = _task.DataRead[LoopDicIndex];
                                            }
                                            if (_task.RDFStat == ERDFs._NoneFile)
                                            {
                                                _task.DataScreenSetting[LoopDicIndex] = _task.DataDefaut[LoopDicIndex];
                                            }
                                            if (_task.RDFStat == ERDFs._QTCFile)
                                            {
                                                _task.DataScreenSetting[LoopDicIndex] = _task.DataRD[LoopDicIndex];
                                            }
                                        }
                                        else
                                        {
                                            // For each j, the key's com number is offset by j from
                                            // the entry's nCom.
                                            for (int j = 0; j < datanum; j++)
                                            {
                                                if (ltComRWInf[i].hundredsDigit == 0)
                                                {
                                                    //j オフセットで加算
                                                    LoopDicIndex = Common.GetDicKey((ushort)(s_com + j), s_hd);

                                                    // The source is chosen here the same way as in the
                                                    // single-entry case.
                                                    if (_task.RDFStat == ERDFs._CopyData)
                                                    {
                                                        _task.DataScreenSetting[LoopDicIndex] = _task.DataCopy[LoopDicIndex];
                                                    }
                                                    if (_task.RDFStat == ERDFs._ReadFile)
                                                    {
                                                        _task.DataScreenSetting[LoopDicIndex] = _task.DataRead[LoopDicIndex];
                                                    }
                                                    if (_task.RDFStat == ERDFs._NoneFile)
                                                    {
                                                        _task.DataScreenSetting[LoopDicIndex] = _task.DataDefaut[LoopDicIndex];
                                                    }
                                                    if (_task.RDFStat == ERDFs._QTCFile)
                                                    {
                                                        _task.DataScreenSetting[LoopDicIndex] = _task.DataRD[LoopDicIndex];
                                                    }
                                                }
                                                else
                                                {
                                                    // For a nonzero digit, the entry's own hundredsDigit
                                                    // is not used. Every digit from 1 to the frame count
                                                    // is copied for each com number.
                                                    for (int k = 1; k <= (int)EFrameCount._4; k++)
                                                    {
                                                        //j オフセットで加算
                                                        LoopDicIndex = Common.GetDicKey((ushort)(s_com + j), k);

                                                        // The same four-way choice of source is made here
                                                        // for each digit.
                                                        if (_task.RDFStat == ERDFs._CopyData)
                                                        {
                                                            _task.DataScreenSetting[LoopDicIndex] = _task.DataCopy[LoopDicIndex];
                                                        }
                                                        if (_task.RDFStat == ERDFs._ReadFile)
                                                        {
                                                            _task.DataScreenSetting[LoopDicIndex] = _task.DataRead[LoopDicIndex];
                                                        }
                                                        if (_task.RDFStat == ERDFs._NoneFile)
                                                        {
                                                            _task.DataScreenSetting[LoopDicIndex] = _task.DataDefaut[LoopDicIndex];
                                                        }
                                                        if (_task.RDFStat == ERDFs._QTCFile)
                                                        {
                                                            _task.DataScreenSetting[LoopDicIndex] = _task.DataRD[LoopDicIndex];
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }


                                    // From this point the screen-setting store is the current
                                    // source, so the next edit updates it directly.
                                    _task.RDFStat = ERDFs._ScreenSettingValue;
                                }


                                // 端末識別符号
                                if (comno == (int)E_CONN.ID)
                                {   
                                    // The ID is stored as index + 1 in all three stores, which
                                    // matches the encoding used for device writes.
                                    _task.DataScreenSetting[DicIndex] = (short)(cbc.Items.IndexOf(cbc.Value) + 1);
                                    _task.DataRD[DicIndex] = (short)(cbc.Items.IndexOf(cbc.Value) + 1);
                                    _task.DataTemporary[DicIndex] = (short)(cbc.Items.IndexOf(cbc.Value) + 1);
                                }
                                else
                                {
                                    // The same index goes into all three stores, so the copy from
                                    // DataTemporary below keeps the new value.
                                    _task.DataScreenSetting[DicIndex] = (short)cbc.Items.IndexOf(cbc.Value);
                                    _task.DataRD[DicIndex] = (short)cbc.Items.IndexOf(cbc.Value);
                                    _task.DataTemporary[DicIndex] = (short)cbc.Items.IndexOf(cbc.Value);
                                }

                                    // ParaCheck runs on DataRD now that it holds the new value.
                                    if (hd == 0)
                                    {
                                        _task.ParaCheck(hd);
                                    }
                                    else
                                    {
                                        _task.ParaCheck(hd - 1);
                                    }

                                // オフラインデータを取得します。
                                _task.GetDataOffline(_task.GetEListType(comno), hd, 0);
                                // After GetDataOffline, DataRD is reloaded from DataTemporary,
                                // which already holds the new value, and ParaCheck runs again on
                                // that state.
                                _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));

                                if (hd == 0)
                                {
                                    _task.ParaCheck(hd);
                                }
                                else
                                {
                                    _task.ParaCheck(hd - 1);
                                }
                            }

                            // サブディスプレイ更新要求
                            _task.SubDispUpdateReq = true;
                        }
                        catch (Exception ex)
                        {
                            // The message box title is the name of this handler, taken from
                            // reflection.
                            MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// セルのダーティ状態が変更されたときに呼び出されます。
        /// コンボボックスの変更を直ちにコミットします。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント データ</param>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Any failure here, such as a null CurrentCell, is swallowed, and the cell then
            // commits in the normal way.
            try
            {
                DataGridView dataGridView = (DataGridView)sender;
                int row = dataGridView.CurrentCell.RowIndex;
                int col = dataGridView.CurrentCell.ColumnIndex;
                // ダーティ状態が解除されている場合に処理終了
                if (!dataGridView.IsCurrentCellDirty)
                {
                    return;
                }

                // The same header-row and column-0 rule applies as in the value-changed handler.
                if (row >= 0 && col > 0)
                {
                    // データグリッドビューのセルを取得
                    DataGridViewCell cell = dataGridView1[col, row];
                    // Only combo cells are committed at once; other cells commit when editing ends
                    // in the normal way.
                    if (cell.GetType() == typeof(DataGridViewComboBoxCell))
                    {
                        // 編集終了を宣言
                        dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);		//コンボボックス変更⇒コミット：カレントセルダーティ終了	
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// アップロード（U）toolstrip
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント データ</param>
        private void uploadUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status code decides the flow: 0 means no communication, 1 means a model
            // mismatch, 2 means connected, and any other value is treated like 0.
            switch (_task.Sendcomm.ConnectChk(999))
            { 
                case 0://通信不可
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    return;
                // On a mismatch, the port is closed if it is open, and ComPortOpen is cleared so
                // that later code sees it as closed.
                case 1://機種不一致
                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);
                    if (_task.QTCCom != null)
                    {
                        if (_task.ComPortOpen)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                    }
                    return;
                case 2://接続
                    // Only status 2 reaches the transfer, and periodic reading is stopped before
                    // the dialog's upload starts.
                    break;
                // Any status not listed is handled like no reply (0).
                default:
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    return;
            }

            // 定周期読み込み終了
            _task.ThreadRegularReadingEnd();

            // アップロード処理
            _trsDlg.upload(true, true);
        }

        /// <summary>
        /// ダウンロード（D）toolstrip
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント データ</param>
        private void downloadDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The connection checks match the upload handler. Only the final transfer call
            // differs.
            switch (_task.Sendcomm.ConnectChk(999))
            { 
                case 0://通信不可
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    return;
                case 1://機種不一致
                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);
                    // The port is closed only when the serial object exists and is marked open.
                    if (_task.QTCCom != null)
                    {
                        if (_task.ComPortOpen)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                    }
                    return;
                case 2://接続
                    break;
                // Any unlisted status is treated like no reply, the same as status 0.
                default:
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    return;
            }

            // 定周期読み込み終了
            _task.ThreadRegularReadingEnd();

            // ダウンロード処理
            _trsDlg.download(true);
        }

        /// <summary>
        /// フォーム寸法情報を設定値保存リストに追加設定
        /// </summary>
        private void SaveSizes()
        {
            // The outer form size is stored first. Each call replaces all eight lists with new,
            // empty ones, so earlier entries are dropped.
            _frmWidth = this.Width;                 // フォームの幅取得
            _frmHeight = this.Height;               // フォームの高さ取得

            _frmF0 = new List<ControlPositionType>();
            _frmF1 = new List<ControlPositionType>();
            _frmF2 = new List<ControlPositionType>();
            _frmF3 = new List<ControlPositionType>();
            _frmF4 = new List<ControlPositionType>();
            _frmF5 = new List<ControlPositionType>();
            _frmF6 = new List<ControlPositionType>();
            _frmF7 = new List<ControlPositionType>();

            // The tree is walked depth first. Each control goes into the list for its depth, from
            // _frmF0 for top-level controls to _frmF7 for the eighth level. Within a list, entries
            // follow traversal order, so children of different parents are mixed in one list.
            foreach (Control ctrF0 in Controls)
            {
                _frmF0.Add(CreateControlPos(ctrF0));

                // A UserControl is recorded but never descended into, so its inner controls get no
                // entries at any depth.
                if ((ctrF0 as UserControl) != null)
                {
                    // 処理なし
                }
                else
                {
                    // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                    if (ctrF0.HasChildren)
                    {
                        foreach (Control ctrF1 in ctrF0.Controls)
                        {
                            _frmF1.Add(CreateControlPos(ctrF1));

                            if ((ctrF1 as UserControl) != null)
                            {
                                // 処理なし
                            }
                            else
                            {
                                // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                if (ctrF1.HasChildren)
                                {
                                    foreach (Control ctrF2 in ctrF1.Controls)
                                    {
                                        _frmF2.Add(CreateControlPos(ctrF2));

                                        if ((ctrF2 as UserControl) != null)
                                        {
                                            // 処理なし
                                        }
                                        else
                                        {
                                            // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                            if (ctrF2.HasChildren)
                                            {
                                                foreach (Control ctrF3 in ctrF2.Controls)
                                                {
                                                    _frmF3.Add(CreateControlPos(ctrF3));

                                                    if ((ctrF3 as UserControl) != null)
                                                    {
                                                        // 処理なし
                                                    }
                                                    else
                                                    {
                                                        if (ctrF3.HasChildren)
                                                        {
                                                            foreach (Control ctrF4 in ctrF3.Controls)
                                                            {
                                                                _frmF4.Add(CreateControlPos(ctrF4));

                                                                if ((ctrF4 as UserControl) != null)
                                                                {
                                                                    // 処理なし
                                                                }
                                                                else
                                                                {
                                                                    // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                                                    if (ctrF4.HasChildren)
                                                                    {
                                                                        foreach (Control ctrF5 in ctrF4.Controls)
                                                                        {
                                                                            _frmF5.Add(CreateControlPos(ctrF5));

                                                                            if ((ctrF5 as UserControl) != null)
                                                                            {
                                                                                // 処理なし
                                                                            }
                                                                            else
                                                                            {
                                                                                // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                                                                if (ctrF5.HasChildren)
                                                                                {
                                                                                    foreach (Control ctrF6 in ctrF5.Controls)
                                                                                    {
                                                                                        _frmF6.Add(CreateControlPos(ctrF6));

                                                                                        if ((ctrF6 as UserControl) != null)
                                                                                        {
                                                                                            // 処理なし
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                                                                            if (ctrF6.HasChildren)
                                                                                            {
                                                                                                foreach (Control ctrF7 in ctrF6.Controls)
                                                                                                {
                                                                                                    // The eighth level is the deepest recorded; any
                                                                                                    // children of these controls are not visited.
                                                                                                    _frmF7.Add(CreateControlPos(ctrF7));

                                                                                                    if ((ctrF7 as UserControl) != null)
                                                                                                    {
                                                                                                        // 処理なし
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // クライアント領域のコンポーネントが子コンポーネントを持つ場合
                                                                                                        if (ctrF7.HasChildren)
                                                                                                        {
                                                                                                            // 処理なし
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 寸法を保存するためのコンポーネント情報型作成
        /// </summary>
        /// <param name="ctrl">コンポーネント</param>
        /// <returns>コンポーネント情報</returns>
        public static ControlPositionType CreateControlPos(Control ctrl) 
        {
            // Bounds, font and name are copied from the control; this static method uses no form
            // state.
            ControlPositionType ControlPositionType = new ControlPositionType();
			ControlPositionType.Left = ctrl.Left;              // 左辺の座標取得
			ControlPositionType.Top = ctrl.Top;                // 上辺の座標取得
			ControlPositionType.Width = ctrl.Width;            // 幅取得
			ControlPositionType.Height = ctrl.Height;          // 高さ取得
			// Control.Font returns the parent's font when none is set on the control, so the
			// recorded size may be inherited.
			ControlPositionType.FontSize = ctrl.Font.Size;     // フォントサイズ取得
			ControlPositionType.FontName = ctrl.Font.Name;     // フォント名取得
			ControlPositionType.FontStyle = ctrl.Font.Style;   // フォント形式取得
			ControlPositionType.Name = ctrl.Name;              // コンポーネント名取得

			return ControlPositionType;
		}
    }
}
