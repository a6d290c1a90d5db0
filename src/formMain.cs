/*
 * Fills dataGridView1 with the rows of one selected parameter group, and builds the per-channel
 * input-type drop-downs that one of those groups uses. Datagridview1_koushin clears the grid
 * through CreateNewDataGridview and adds one row for each item counted in _task.GroupNodekmkNo. It
 * then writes each row's label from resources and fills value cells through _task.MakeText, using
 * the command number from _task.GetComNoFromDatagridviewcell. Chosen cells are swapped for combo
 * boxes through CreateComboboxItem or CreateComboboxInput, and each group then decides which
 * cells, columns or the whole grid stay read-only. CreateComboboxInput reads _task.DataRD and,
 * when the stored value has no matching entry, writes 0 back to it, so the data and the grid stay
 * aligned.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;


namespace NORDATRO
{
    public partial class formMain : Form
    {
        #region "DataGridviewのセット　マスタ以外"
        /// <summary>
        /// DataGridview1の行を項目にあわせて動的に作成
        /// </summary>
        public void Datagridview1_koushin(short Nodenum)
        {
            // Any exception raised while the grid is being built is caught below and shown in a
            // message box, so a partly built grid can stay on screen.
            try
            {
                    System.Windows.Forms.DataGridViewRow dgvr;
                    // Every row label and drop-down text is read by key from the project's
                    // resource table; a key that is missing yields null, which shows as an empty
                    // cell.
                    System.Resources.ResourceManager resouce = Properties.Resources.ResourceManager;
                    ushort ComNo;
                    Int16 i;
                    // Nodenum selects the group. A value with no matching case leaves the grid
                    // untouched, apart from the handler subscription at the end.
                    switch (Nodenum)
                    {

                        //0.コントローラAだけの固有
                        case 0:

                            //初期化
                            CreateNewDataGridview();
                            //
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                // Each new empty row takes the grid's existing columns, and the
                                // indexes 0 to 4 used below rely on those columns.
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }
                            //読み込み専用？
                            if (dataGridView1.ReadOnly)
                            {
                                // Group 0 makes the grid editable only when it was read-only; a
                                // grid that is already editable is left as it is.
                                dataGridView1.Enabled = true;
                                dataGridView1.ReadOnly = false;

                                // This is called only when the grid changes from read-only to
                                // editable, and before the per-cell ReadOnly flags below, so those
                                // flags are applied last.
                                SetDataGirdViewTextCellReadOnly(0);
                            }

                            //項目の設定
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                // Group 0 has no earlier groups, so the row index alone forms the
                                // key; for example, row 3 reads formMain_kmk_003.
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + i.ToString("000")));

                                // The command number for row i, column 0 is looked up once per row
                                // and drives all four value columns.
                                ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);

                                // Column n is filled by MakeText with n as both its first and
                                // third argument. The same pattern repeats in the other groups,
                                // with 0 as the third argument where a row shows only one value.
                                dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);

                                // Rows 0 to 4 show their values but keep columns 1 to 4 read-only;
                                // from row 5 onward the same columns can be edited.
                                if (i < 5)
                                {
                                    for (Int16 col = 1; col <= 4; col++)
                                    {
                                        dataGridView1.Rows[i].Cells[col].ReadOnly = true;
                                    }
                                }
                                else
                                {
                                    for (Int16 col = 1; col <= 4; col++)
                                    {
                                        dataGridView1.Rows[i].Cells[col].ReadOnly = false;
                                    }
                                }
                            }

                            break;
                        //6.出力
                        case 6:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }



                            //項目の設定
                            ushort outKmkNoMax = 0;
                            
                            // The label offset is the sum of the item counts of all earlier groups,
                            // as in the other groups, so row 0 reads the first name of this group.
                            for (Int16 ou = 0; ou < Nodenum; ou++)
                            {
                                outKmkNoMax += _task.GroupNodekmkNo[ou];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                // For example, if the five earlier groups hold 10, 8, 6, 4 and 12
                                // items, the offset is 40 and row 0 of this group reads
                                // formMain_kmk_040.
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + outKmkNoMax).ToString("000")));
                            }


                            ///ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0);
                            // Rows 0 to 3 of this group each become a two-entry drop-down with its
                            // own resource prefix, preselected from that row's command number. No
                            // row here gets MakeText values.
                            CreateComboboxItem(2, "Select_Main_OutOnOff_", 0, ComNo, true, false);
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0);
                            CreateComboboxItem(2, "Select_Main_AT_", 1, ComNo, true, false);
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0);
                            CreateComboboxItem(2, "Select_Main_EventOut_", 2, ComNo, true, false);
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 3, 0);
                            CreateComboboxItem(2, "Select_Main_AutoManu_", 3, ComNo, true, false);

                            //読み込み専用指定
                            if (_task.OnlineStat == OnlineStatus._Online)
                            {
                                //読み取り専用設定？
                                if (dataGridView1.ReadOnly)
                                {
                                    // While online, the output grid is made editable.
                                    dataGridView1.Enabled = true;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                            else
                            {
                                //読み取り専用設定？
                                if (!dataGridView1.ReadOnly)
                                {
                                    // In every other status the grid is made read-only. Enabled is
                                    // still set true, so the grid can take focus and selection
                                    // while its cells refuse edits.
                                    dataGridView1.Enabled = true;
                                    dataGridView1.ReadOnly = true;
                                }
                            }
                            break;

                        //7.パルス
                        case 7:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort pulKmkNoMax = 0;
                            // This is the same label offset as in the other groups: the item
                            // counts of groups 0 to 6 are summed.
                            Int16 p = 0;
                            for (p = 0; p < Nodenum; p++)
                            {
                                pulKmkNoMax += _task.GroupNodekmkNo[p];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + pulKmkNoMax).ToString("000")));
                                //4が固有設定 
                                if (i != 4)
                                {
                                    // Row 4 gets no MakeText values because it becomes a
                                    // five-entry drop-down after this loop.
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);

                                    //最大値と計測レンジはパルス入力（8,9,10,11）の時は表示しない
                                    if (i != 8 && i != 9 && i != 10 && i != 11)
                                    {
                                        // Rows other than 8 to 11 show all four value columns.
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                        //THLD
                                        if (i == 14 || i == 15)
                                        {
                                            // Rows 14 and 15 still show their four values, but
                                            // every value cell is locked and greyed so it reads as
                                            // display-only.
                                            for (short col = 1; col <= 4; col++)
                                            {
                                                dataGridView1[col, i].ReadOnly = true;
                                                dataGridView1[col, i].Style.BackColor = Color.LightGray;
                                                dataGridView1[col, i].Style.ForeColor = Color.DarkGray;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For rows 8 to 11 only columns 1 and 3 are written.
                                        // Columns 2 and 4 stay empty and are made read-only so
                                        // nothing can be typed into them.
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[2, i].ReadOnly = true;
                                        dataGridView1[4, i].ReadOnly = true;
                                    }
                                }
                            }

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0);
                            // The row 4 drop-down is placed after the text loop, so it replaces
                            // the empty cells the loop left in that row.
                            CreateComboboxItem(5, "Select_Main_PIDType_", 4, ComNo, true, false);

                            // The pulse grid always ends enabled and editable, whatever the online
                            // status, unlike the output group.
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;

                        //8.警報
                        case 8:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort keiKmkNoMax = 0;
                            Int16 k = 0;
                            for (k = 0; k < Nodenum; k++)
                            {
                                keiKmkNoMax += _task.GroupNodekmkNo[k];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + keiKmkNoMax).ToString("000")));
                                // Rows 0 to 3 are left for the alarm drop-downs built below; rows
                                // from 4 onward show the four MakeText values.
                                if (i > 3)
                                {
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                    dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                    dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                    dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                    dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                }
                            }

                            ////ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0);
                            // The four alarm rows share one prefix and a 13-entry list; only the
                            // row index and its command number differ.
                            CreateComboboxItem(13, "Select_Main_keihou_", 0, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0);
                            CreateComboboxItem(13, "Select_Main_keihou_", 1, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0);
                            CreateComboboxItem(13, "Select_Main_keihou_", 2, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 3, 0);
                            CreateComboboxItem(13, "Select_Main_keihou_", 3, ComNo, true, false);

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;

                        //1.入力
                        case 1:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort nyuKmkNoMax = 0;
                            Int16 n = 0;
                            for (n = 0; n < Nodenum; n++)
                            {
                                nyuKmkNoMax += _task.GroupNodekmkNo[n];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + nyuKmkNoMax).ToString("000")));
                                // Rows 0, 1 and 4 become drop-downs below, so they get no MakeText
                                // values.
                                if (i != 0 && i != 1 && i != 4)
                                {
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                    dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                    dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                    dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                    dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                }
                            }



                            //コンボボックスセット
                            for (i = 0; i < 4; i++)
                            {
                                // Row 0 gets one input-type cell per channel: channel i is placed
                                // in column i+1, and its entry list depends on
                                // _task.InPutTypeFlag[i].
                                CreateComboboxInput(i, _task.InPutTypeFlag[i]);//ここのコントロールだけ特殊！
                            }

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0);
                            // Row 1 becomes a two-entry drop-down, and row 4 after it a
                            // three-entry one.
                            CreateComboboxItem(2, "Select_Main_Tani_", 1, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0);
                            CreateComboboxItem(3, "Select_Main_Samp_", 4, ComNo, true, false);
                            // Unlike most groups, this case sets neither Enabled nor ReadOnly on
                            // the grid, so the grid keeps whatever state it already had.
                            break;

                        //9.加熱冷却
                        case 9:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort kreKmkNoMax = 0;
                            Int16 kr = 0;
                            for (kr = 0; kr < Nodenum; kr++)
                            {
                                kreKmkNoMax += _task.GroupNodekmkNo[kr];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + kreKmkNoMax).ToString("000")));
                                // Row 0 is left for the two-entry drop-down built after this loop.
                                if (i != 0)
                                {
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                    //修正加熱出力下限値3（3）、修正冷却出力下限値4（4）は表示しない
                                    if ((i != 3) && (i != 4))
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                    }
                                    else
                                    {
                                        // Rows 3 and 4 show only columns 1 and 3. Columns 2 and 4
                                        // are left empty and locked.
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[2, i].ReadOnly = true;
                                        dataGridView1[4, i].ReadOnly = true;
                                    }
                                }
                            }

                            ////ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0);
                            CreateComboboxItem(2, "Select_Main_HeatCool_", 0, ComNo, true, false);

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;

                        //2.制御PID
                        case 2:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort sePIDKmkNoMax = 0;
                            Int16 se = 0;
                            for (se = 0; se < Nodenum; se++)
                            {
                                sePIDKmkNoMax += _task.GroupNodekmkNo[se];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + sePIDKmkNoMax).ToString("000")));

                                // Every row of this group shows all four values, with no
                                // drop-downs and no locked cells.
                                ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                            }

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;

                        //10.オプション
                        case 10:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort opKmkNoMax = 0;
                            Int16 o = 0;
                            for (o = 0; o < Nodenum; o++)
                            {
                                opKmkNoMax += _task.GroupNodekmkNo[o];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + opKmkNoMax).ToString("000")));

                                //3.エキスパンション出力、6.保持動作 7.警報累積 8.警報リセット
								//4.外部温度上昇判定, 5.空きチャンネル利用
                                if (i != 0 && i != 4 && i != 5 && i != 6)
                                {
                                    // Rows 0, 4, 5 and 6 become drop-downs below; every other row
                                    // is filled here.
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                    //外部温度上昇判定
                                    if (i == 2 || i == 7 || i == 8)
                                    {
                                        // Rows 2, 7 and 8 show all four values.
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                    }
                                    else
                                    {
                                        // Any other row, such as 1 or 3, shows a single value in
                                        // column 1, built with 0 as the third argument, and its
                                        // columns 2 to 4 are locked.
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 0);
                                        for (short col = 2; col <= 4; col++)
                                        {
                                            dataGridView1.Rows[i].Cells[col].ReadOnly = true;
                                        }
                                    }
                                }
                            }

                            ////ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0);
                            // Rows 0, 4 and 5 pass false as the fifth argument, while row 6 passes
                            // true, as most other groups do.
                            CreateComboboxItem(3, "Select_Main_Expansion_", 0, ComNo, false, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0);
                            CreateComboboxItem(2, "Select_Main_TempUpRendo_", 4, ComNo, false, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 5, 0);
                            // Row 5's list has three entries in parameter-edit status when
                            // QTC1CH4Flg is off, and five entries in every other case.
                            if (_task.OnlineStat == OnlineStatus._ParaEdit && !_task.QTC1CH4Flg)
                            {
                                CreateComboboxItem(3, "Select_Main_ChMaster_", 5, ComNo, false, false);
                            }
                            else
                            {
                                CreateComboboxItem(5, "Select_Main_ChMaster_", 5, ComNo, false, false);
                            }

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0);
                            CreateComboboxItem(2, "Select_Main_TempUpYesNo_", 6, ComNo, true, false);

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;

                        //3.エキスパンション出力
                        case 3:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort expaKmkNoMax = 0;
                            Int16 exa = 0;
                            for (exa = 0; exa < Nodenum; exa++)
                            {
                                expaKmkNoMax += _task.GroupNodekmkNo[exa];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + expaKmkNoMax).ToString("000")));
                                // Each row shows one value in column 1, built with 0 as the third
                                // argument. Columns 2 to 4 are locked per cell, which leaves the
                                // grid itself editable.
                                ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 0);

                                for (short col = 2; col <= 4; col++)
                                {
                                    dataGridView1.Rows[i].Cells[col].ReadOnly = true;
                                }
                            }

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                            if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;


                        case 11:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }

                            //項目の設定
                            ushort qamKmkNoMax = 0;
                            Int16 q = 0;
                            for (q = 0; q < Nodenum; q++)
                            {
                                qamKmkNoMax += _task.GroupNodekmkNo[q];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + qamKmkNoMax).ToString("000")));
                                //AT

                                if (!(i == 4 || (i >= 7 && i <= 15)))
                                {
                                    //QAM101特有設定
                                    ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                    // Rows 4 and 7 to 15 are skipped above because they become
                                    // drop-downs. Among the rest, rows 2 and 3 show only columns 1
                                    // and 3 with columns 2 and 4 locked, while rows 0, 1, 5, 6 and
                                    // any row past 15 show all four values.
                                    if (i ==2 || i == 3)
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[2, i].ReadOnly = true;
                                        dataGridView1[4, i].ReadOnly = true;
                                    }
                                    else
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                                    }
                                }
                            }

                            ////ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0);
                            // Each drop-down below is placed in the row whose command number it is
                            // given, so the row argument and the GetComNoFromDatagridviewcell row
                            // must match.
                            CreateComboboxItem(2, "Select_Main_ATMode_", 4, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0);
                            CreateComboboxItem(2, "Select_Main_keihou_0set_", 7, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 8, 0);
                            CreateComboboxItem(2, "Select_Main_keihou_0set_", 8, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 9, 0);
                            CreateComboboxItem(2, "Select_Main_keihou_0set_", 9, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 10, 0);
                            CreateComboboxItem(2, "Select_Main_keihou_0set_", 10, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 11, 0);
                            CreateComboboxItem(2, "Select_Main_IDTenPosition_", 11, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 12, 0);
                            CreateComboboxItem(2, "Select_Main_PowerOff_", 12, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 13, 0);
                            CreateComboboxItem(2, "Select_Main_ChYesNo_", 13, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 14, 0);
                            // Row 14's list has two entries in parameter-edit status when
                            // QTC1CH4Flg is off, and four in every other case, following the same
                            // test as row 5 of group 10.
                            if (_task.OnlineStat == OnlineStatus._ParaEdit && !_task.QTC1CH4Flg)
                            {
                                CreateComboboxItem(2, "Select_Main_OutCH_", 14, ComNo, true, false);
                            }
                            else
                            {
                                CreateComboboxItem(4, "Select_Main_OutCH_", 14, ComNo, true, false);
                            }					

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 15, 0);
                            CreateComboboxItem(2, "Select_Main_Memori_", 15, ComNo, false, false);

                            //読み込み専用指定
                            if (!dataGridView1.Enabled) dataGridView1.Enabled = true;
                           if (dataGridView1.ReadOnly) dataGridView1.ReadOnly = false;

                            break;
                         
                        //4.調整動作
                        case 4:
                            //初期化
                            CreateNewDataGridview();

                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dgvr = new System.Windows.Forms.DataGridViewRow();

                                dataGridView1.Rows.Add(dgvr);
                            }


                            // The value columns are locked at column level before any row is
                            // filled, so columns 1 to 4 are display-only. This case does not
                            // change the grid's own ReadOnly or Enabled state.
                            for (Int16 col = 1; col <= 4; col++)
                            {
                                dataGridView1.Columns[col].ReadOnly = true;
                            }

                            //項目の設定
                            ushort adjKmkNoMax = 0;
                            Int16 a = 0;
                            for (a = 0; a < Nodenum; a++)
                            {
                                adjKmkNoMax += _task.GroupNodekmkNo[a];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + adjKmkNoMax).ToString("000")));

                                ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                                dataGridView1[1, i].Value = _task.MakeText(1, ComNo, 1);
                                dataGridView1[2, i].Value = _task.MakeText(2, ComNo, 2);
                                dataGridView1[3, i].Value = _task.MakeText(3, ComNo, 3);
                                dataGridView1[4, i].Value = _task.MakeText(4, ComNo, 4);
                            }
                            break;

                        //5.コンピュータ用通信
                        case 5:
                            //初期化
                            CreateNewDataGridview();
                            //行の数分作成
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                DataGridViewRow dgvr2 = new System.Windows.Forms.DataGridViewRow();
                                dataGridView1.Rows.Add(dgvr2);
                            }

                            //項目の設定
                            ushort comKmkNoMax = 0;
                            Int16 c = 0;
                            for (c = 0; c < Nodenum; c++)
                            {
                                comKmkNoMax += _task.GroupNodekmkNo[c];
                            }
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                dataGridView1[0, i].Value = resouce.GetString(string.Format("formMain_kmk_" + (i + comKmkNoMax).ToString("000")));
                                ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, i, 0);
                            }

                            ////ドロップダウンを登録
                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0);
                            // Six rows get drop-downs here, with lists of 10, 3, 2, 1, 3 and 3
                            // entries; rows 0, 3 and any row past 7 keep only their labels.
                            CreateComboboxItem(10, "Select_Main_OutputType_", 1, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0);
                            CreateComboboxItem(3, "Select_Main_InputTypeMAV_", 2, ComNo, true, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0);
                            CreateComboboxItem(2, "Select_Main_ComOptionYN_", 4, ComNo, false, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 5, 0);
                            CreateComboboxItem(1, "Select_Main_HaisenType_", 5, ComNo, false, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0);
                            CreateComboboxItem(3, "Select_Main_HeaterType_", 6, ComNo, false, false);

                            ComNo = (ushort)_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0);
                            CreateComboboxItem(3, "Select_Main_EventOption_", 7, ComNo, false, false);

                            // Once the drop-downs are placed, every value cell in every row is
                            // locked, so this group's settings are shown but cannot be edited from
                            // the grid.
                            for (i = 0; i < _task.GroupNodekmkNo[Nodenum]; i++)
                            {
                                for (Int16 col = 1; col <= 4; col++)
                                {
                                    dataGridView1.Rows[i].Cells[col].ReadOnly = true;
                                }
                            }
                            break;
                    }

                    // The handler is subscribed only after all values are written, so the writes
                    // above do not reach it through this subscription.
                    dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            }
            catch (Exception ex)
            {
                // The message box title is the name of the running method, taken by reflection.
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {

            }
        }
        #endregion

        #region "データグリッドビューに値をセットする関数"

        //INPUT入力信号タイプの表示作成
        private void CreateComboboxInput(Int16 CHNo, int InputTypeMAV_No)
        {
            try
            {
                // The fixed item number 42, together with the channel number plus one, is passed
                // to Common.GetDicKey to address this channel's stored value in _task.DataRD.
                ushort KmkNo = 42;
                System.Resources.ResourceManager resouce = Properties.Resources.ResourceManager;
                string TextCode;
                Int16 CreateNum;

                // The input kind selects the resource prefix and the entry count: kind 0 and any
                // unknown value give 15 entries, kind 1 gives 2 and kind 2 gives 3.
                switch (InputTypeMAV_No)
                {

                    // For kind 0 the prefix also depends on this channel's IsCorFInput flag; both
                    // prefixes carry 15 entries.
                    case 0: //ｍＶ
                        //Inputは厚生労働省仕様が存在       
                        if (_task.OCK.UDS.IsCorFInput[CHNo])
                        {
                            //Text
                            TextCode = "Select_Main_InputM_F_";
                            //アイテム数
                            CreateNum = 15;
                        }
                        else
                        {
                            TextCode = "Select_Main_InputM_";
                            CreateNum = 15;
                        }
                        break;
                    case 1: //A
                        TextCode = "Select_Main_InputA_";
                        CreateNum = 2;
                        break;
                    case 2: //V
                        TextCode = "Select_Main_InputV_";
                        CreateNum = 3;
                        break;
                    // An unknown kind falls back to exactly the same choice as kind 0.
                    default: //ｍＶ
                        if (_task.OCK.UDS.IsCorFInput[CHNo])
                        {
                            //Text
                            TextCode = "Select_Main_InputM_F_";
                            //アイテム数
                            CreateNum = 15;
                        }
                        else
                        {
                            TextCode = "Select_Main_InputM_";
                            CreateNum = 15;
                        }
                        break;
                }

                // A new combo cell is built on each call, so its entry list always matches the
                // kind passed in.
                System.Windows.Forms.DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                cb.Items.Clear();
                 string str;
                //アイテムを登録
                //項目を Createnum 読み込む
                for (Int16 i = 0; i < CreateNum; i++)
                {
                    // Keys are the prefix plus a two-digit index; for example, index 7 reads the
                    // prefix followed by 07.
                    str = resouce.GetString(string.Format(TextCode + i.ToString("00")));
                    cb.Items.Add(str);
                }

                //text=nowのデータ取得
                string nowText = resouce.GetString(string.Format(TextCode + _task.DataRD[Common.GetDicKey(KmkNo, CHNo + 1)].ToString("00")));

                //アイテムと同じものを同じにする
                for (Int16 i = 0; i < CreateNum; i++)
                {
                    // The stored value is matched by text, and the first equal entry is selected.
                    // For example, kind 1 with stored 1 matches at i=1. Stored 5 looks up index
                    // 05, which is not among the two entries, so the loop reaches i=1 without a
                    // match and falls back.
                    str = resouce.GetString(string.Format(TextCode + i.ToString("00")));
                    //同じ 
                    if (nowText == str)
                    {
                        cb.Value = nowText;
                        break;
                    }
                    else
                    {
                        //最後まで行ったら当てはまるのがないので０を表示

                        if (i == (CreateNum - 1))
                        {
                            // When nothing matches, entry 00 is shown and the stored value in
                            // _task.DataRD is reset to 0, so the data and the displayed choice
                            // agree.
                            nowText = resouce.GetString(string.Format(TextCode + 0.ToString("00")));
                            _task.DataRD[Common.GetDicKey(KmkNo, CHNo + 1)] = 0;
                            cb.Value = nowText;
                        }
                    }
                }

                // DisplayStyle Nothing draws the cell without a drop-down button until the cell is
                // edited.
                cb.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;

                // The new cell replaces row 0's cell in column CHNo+1, so channel 0 lands in
                // column 1 and channel 3 in column 4.
                dataGridView1[CHNo + 1, 0] = cb;

                // The edit is committed so the grid holds the new cell before its drop-down width
                // is adjusted.
                dataGridView1.EndEdit(DataGridViewDataErrorContexts.Commit);
                //ドロップダウンリストの横を調整
                adjDropDownWidth(dataGridView1[CHNo + 1, 0]);

            }
            catch (Exception ex)
            {
                // As in the grid builder, a failure is shown with the method's name as the title
                // and is not passed on to the caller.
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {

            }
        }
        #endregion

    }

}
