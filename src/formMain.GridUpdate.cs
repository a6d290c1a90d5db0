/*
 * Fills the settings grid dataGridView1 on formMain for one of the twelve node groups handled here
 * (node numbers 0 to 11). Each cell's communication number comes from _task. The row then gets
 * text from _task.MakeText, or is handed to the combobox helpers. Datagridview1_UpdateData chooses
 * a branch by node number: most branches write text rows into columns 1 to 4 first and refresh
 * combobox rows afterwards, and some also switch the grid's Enabled and ReadOnly state according
 * to _task.OnlineStat. UpdateComboboxKeihou does the same for an alarm group whose node number is
 * its argument plus five. Both methods catch and discard every exception, so a failure partway
 * through leaves the rows already written as they are.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;

namespace NORDATRO
{
    public partial class formMain : System.Windows.Forms.Form
    {
        // 描くモニター値項目：データグリッドビュー「DataGridView1」 
        public void Datagridview1_UpdateData(int Nodenum)				//#0815
        {
            // Any exception thrown inside the switch is caught and dropped, so the caller never
            // sees it. The grid keeps whatever cells were written before the failure. In case 0 a
            // failure before the end of the branch also leaves UpdateSetValueInMonitorGroupFlg
            // set.
            try
            {
                System.Resources.ResourceManager resources = Properties.Resources.ResourceManager;
                // Holds the communication number of the row being handled. Each branch reloads it
                // from GetComNoFromDatagridviewcell(Nodenum, row, 0) just before it is used, so a
                // value left over from an earlier row is never reused.
                ushort com;//通信制御番号

                // A node number with no matching case falls through the switch and changes nothing
                // on the grid.
                switch (Nodenum)
                {
                    // Monitor group, rows 0 to 7. Online, row 0 is written per channel from the
                    // Mon1/Mon2 state flags and rows 1 to 7 are written as plain text. Offline,
                    // rows 0 to 3 are blanked and rows 4 to 7 are written only while
                    // UpdateSetValueInMonitorGroupFlg is set.
                    case 0:		  //+++++++++++++++++++++++  モニター設定値 +++++++++++++++++++++++++++++++++++++
                        {
                            // The grid indexer takes the column first and the row second, so
                            // dataGridView1[ii + 1, i] is column ii + 1 of row i. Column 0 is
                            // never written by this method.
                            for (short i = 0; i < 8; i++)
                            {
                                //SWXは通信番号が他のものと異なり、#はNo1項を「9」
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                // The online test is made again for each row, so a whole pass of
                                // the loop uses a single branch (online or offline) for every row.
                                if (_task.OnlineStat == OnlineStatus._Online)
                                {
                                    // Row 0 is the only row that depends on the per-channel state
                                    // flags. Channel ii (0 to 3) maps to column ii + 1, and both
                                    // MakeText arguments are ii + 1: for example, ii = 2 writes
                                    // column 3 with MakeText(3, com, 3).
                                    if (i == 0)
                                    {
                                        // Mon1_StateFlag and Mon2_StateFlag are indexed by channel
                                        // 0 to 3 here, so each must hold at least four entries.
                                        for (short ii = 0; ii < 4; ii++)
                                        {
                                            // When QTC1CH4Flg is false, channels 2 and 3 (columns
                                            // 3 and 4) get the same text choices as the other
                                            // branch but no ForeColor change, so those cells keep
                                            // whatever fore colour they had before.
                                            if (!_task.QTC1CH4Flg && ii >= 2)//QTCは3ch
                                            {
                                                // B5 of Mon2 means the value is out of range. B5 of
                                                // Mon1 then means Down and B4 means Up. If Mon2 B5
                                                // is set but neither Mon1 bit is, the cell keeps
                                                // its old text.
                                                if (_task.Mon2_StateFlag[ii].BitONCheck(BIT.B5)) //Up or Down か？
                                                {
                                                    if (_task.Mon1_StateFlag[ii].BitONCheck(BIT.B5)) //Down　か？
                                                    {
                                                        dataGridView1[ii + 1, i].Value = "----D";
                                                    }
                                                    else if (_task.Mon1_StateFlag[ii].BitONCheck(BIT.B4)) //Up　か？
                                                    {
                                                        dataGridView1[ii + 1, i].Value = "----U"; 
                                                    }
                                                }
                                                else
                                                {
                                                    // No out-of-range bit is set, so the normal value
                                                    // text replaces any earlier "----D" or "----U" in
                                                    // the cell.
                                                    dataGridView1[ii + 1, i].Value = _task.MakeText(ii + 1, com, ii + 1);
                                                }
                                            }
                                            else
                                            {
                                                // The channels reaching this branch are channels 0
                                                // and 1 whatever QTC1CH4Flg is, plus channels 2 and
                                                // 3 when QTC1CH4Flg is true. The out-of-range
                                                // markers are painted red here.
                                                if (_task.Mon2_StateFlag[ii].BitONCheck(BIT.B5)) //Up or Down か？
                                                {
                                                    if (_task.Mon1_StateFlag[ii].BitONCheck(BIT.B5)) //Down　か？
                                                    {
                                                        dataGridView1[ii + 1, i].Value = "----D";
                                                        dataGridView1[ii + 1, i].Style.ForeColor = Color.Red;
                                                    }
                                                    else if (_task.Mon1_StateFlag[ii].BitONCheck(BIT.B4)) //Up　か？
                                                    {
                                                        dataGridView1[ii + 1, i].Value = "----U";
                                                        dataGridView1[ii + 1, i].Style.ForeColor = Color.Red;
                                                    }
                                                }
                                                else
                                                {
                                                    dataGridView1[ii + 1, i].Value = _task.MakeText(ii + 1, com, ii + 1);
                                                    dataGridView1[ii + 1, i].Style.ForeColor = Color.Black;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Rows 1 to 7 online: every column c from 1 to 4 gets
                                        // MakeText(c, com, c), using the same communication number
                                        // for all four columns.
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                    }
                                }
                                else  //＃オフライン
                                {
                                    // Offline, rows 0 to 3 are blanked in all four columns. This
                                    // includes row 0, whose red fore colour, if any, is left on
                                    // the cell.
                                    if (i < 4)
                                    {
                                        dataGridView1[1, i].Value = ""; // МＶは監視機能なし
                                        dataGridView1[2, i].Value = "";
                                        dataGridView1[3, i].Value = "";
                                        dataGridView1[4, i].Value = "";
                                    }
                                    else
                                    {
                                        //監視設定値m0006（EventInStatus）とm0007（EventOutInStatus)はchg設定値があるため、off-lineではターゲットファイルから入力する。
                                        if (_task.UpdateSetValueInMonitorGroupFlg)
                                        {
                                            // Offline, rows 4 to 7 are refreshed only while
                                            // UpdateSetValueInMonitorGroupFlg is set. Otherwise
                                            // they keep their previous text.
                                            dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                            dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                            dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                            dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                        }
                                    }
                                }
                            }

                            //監視設定値m0006（EventInStatus）とm0007（EventOutInStatus)はchg設定値がある
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0));
                            // Rows 6 and 7 are passed to UpdateComboboxValue after the text loop
                            // has run, so the combobox handling comes last for those rows on every
                            // call, online or offline.
                            UpdateComboboxValue(2, "Select_Main_EventInStatus_", 6, com, true, false);

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0));
                            UpdateComboboxValue(2, "Select_Main_EventOutStatus_", 7, com, true, false);

                            // The flag is cleared only here, after a full pass. As a result, the
                            // offline rows 4 to 7 are filled once for each time some other code
                            // sets the flag.
                            if (_task.UpdateSetValueInMonitorGroupFlg) _task.UpdateSetValueInMonitorGroupFlg=false;
                        }
                        break;

                    // Operation mode group, rows 0 to 3, all handled as comboboxes. The branch
                    // also sets whether the grid can be edited: editable when online, read-only
                    // when offline.
                    case 6:		  //++++++++++++++++++++++  運転モード ++++++++++++++++++++++++++++++++++++++
                        {
                            // Online, rows 0, 1 and 3 go through UpdateComboboxValue_UntenGroup
                            // with a selector of 0, 1 and 2. Row 2 uses the ordinary
                            // UpdateComboboxValue call.
                            if (_task.OnlineStat == OnlineStatus._Online)
                            {
                                //セルm0000（OUT ON/OFF）は、機種によって値が異なる
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0));
                                // The last argument (0 here, 1 for row 1, 2 for row 3) is the only
                                // thing that tells the three UpdateComboboxValue_UntenGroup calls
                                // apart besides the prefix and row.
                                UpdateComboboxValue_UntenGroup(2, "Select_Main_OutOnOff_", 0, com, 0);//手動自動用                          

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                                UpdateComboboxValue_UntenGroup(2, "Select_Main_AT_", 1, com, 1); //2014.7.14                            

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0));
                                // Row 2 is the one row handled the same way online and offline,
                                // with identical arguments in both branches.
                                UpdateComboboxValue(2, "Select_Main_EventOut_", 2, com, true, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 3, 0));
                                UpdateComboboxValue_UntenGroup(2, "Select_Main_AutoManu_", 3, com, 2);

                                // 監視モードをオンラインに更新
                                if (dataGridView1.ReadOnly)
                                {
                                    // The grid is switched to editable only when it is currently
                                    // read-only. Calls made while it is already editable leave
                                    // Enabled and ReadOnly untouched.
                                    dataGridView1.Enabled = true;
                                    dataGridView1.ReadOnly = false;//描きは編集可能に
                                }
                            }
                            else
                            {
                                // Offline, all four rows use the ordinary UpdateComboboxValue with
                                // two choices and the flags true,false, in place of the
                                // operation-mode helper.
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0));
                                UpdateComboboxValue(2, "Select_Main_OutOnOff_", 0, com, true, false);//2015.3.9 オフラインはターゲットファイルで更新
                                                                                              //２０１５．３．９
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                                UpdateComboboxValue(2, "Select_Main_AT_", 1, com, true, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0));
                                UpdateComboboxValue(2, "Select_Main_EventOut_", 2, com, true, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 3, 0));
                                UpdateComboboxValue(2, "Select_Main_AutoManu_", 3, com, true, false);//2015.3.9オフラインはターゲットファイルで更新

                                // Mirrors the online branch: the grid goes read-only only on the
                                // transition. Enabled stays true so the values remain visible.
                                if (!dataGridView1.ReadOnly)
                                {
                                    dataGridView1.Enabled = true;
                                    dataGridView1.ReadOnly = true;//オフラインなので編集不可
                                }
                            }
                        }
                        break;

                    // PID group, rows 0 to 18. Row 4 is skipped in the text loop and filled as a
                    // combobox afterwards.
                    case 7:		  //++++++++++++++++ PID データ　+++++++++++++++++++++++++++
                        {
                            // Most branches from here on only make sure the grid is enabled. They
                            // do not change ReadOnly, so the grid keeps whatever editing state was
                            // set earlier.
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            // Rows are split into three kinds: rows 8 to 11 fill only columns 1
                            // and 3; rows 14 and 15 fill all four columns and are then locked and
                            // greyed; every other row except 4 fills all four columns.
                            for (short i = 0; i < 19; i++)
                            {
                                if (i == 4)
                                {
                                    //オフライン時P I Dプログラムの共通値をターゲットファイルから読み込んでいるが、PIDタイプのみData直接から読み込む。
                                    //バグ処理　２０１３／12／4
                                    //2014.8.25 オンライン中PIDタイプ更新不具合対応
                                }
                                else
                                {
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    // The test is true for rows 0 to 3, 5 to 7 and 12 to 18. For
                                    // example, i = 9 satisfies (i >= 8 && i <= 10), so the
                                    // condition is negated into the else branch.
                                    if (!((i >= 8) && (i <= 10) || (i == 11)))
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, com, 4);

                                        // Rows 14 and 15 are written and then locked in all four
                                        // columns. This method never clears the ReadOnly flag or
                                        // the grey colours on these cells, so they stay set across
                                        // later calls.
                                        if (i == 14 || i == 15)//0014,0015
                                        {
                                            for (short j = 1; j <= 4; j++)
                                            {
                                                // The per-cell ReadOnly and colours are set after
                                                // the value is written, so writing the value itself
                                                // is not blocked.
                                                dataGridView1[j, i].ReadOnly = true; // Read Only 
                                                dataGridView1[j, i].Style.BackColor = Color.LightGray;
                                                dataGridView1[j, i].Style.ForeColor = Color.DarkGray;
                                            }
                                        }
                                    }
                                    else// Ｐ0008,0009,0010,0011
                                    {
                                        // Columns 2 and 4 of rows 8 to 11 get no new text and are
                                        // locked. Whatever text they held before stays visible.
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                        dataGridView1[2, i].ReadOnly = true; // Read Only
                                        dataGridView1[4, i].ReadOnly = true; // Read Only
                                    }
                                }
                            }

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                            // The PID type row uses five choices. It runs after the loop on every
                            // call, online or offline.
                            UpdateComboboxValue(5, "Select_Main_PIDType_", 4, com, true, false);//2015.9.4 異なる機種には異なる選択肢（オフラインで読み込む必要あり）
                                                                                         //マルチステージ演算回数はｍ0021,出力リミットはｍ0022にて更新される
                        }
                        break;


                    // Master alarm group, rows 0 to 17. Rows 4 to 17 are text and rows 0 to 3 are
                    // four alarm comboboxes.
                    case 8: //+++++++++++++++++++  マスターアラーム設定  +++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            // For rows 0 to 3 the loop body does nothing. Those rows are filled
                            // only by the four combobox calls that follow the loop.
                            for (short i = 0; i < 18; i++)
                            {
                                //SWXは通信番号が他のものと異なり、＃は10項
                                if (i > 3)
                                {
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                    dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                    dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                    dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                }
                                else
                                {
                                    //歯車・機械・鍵はオフライン時ターゲットファイルから取得
                                    //SWXのマスター　jikken値項はセルm0009の設定により変更(オンライン／オフライン共通　30/11/16)
                                    //ヒューマンエラー対策　２０１３／12／4
                                }
                            }


                            //警報
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0));
                            // The four alarm rows share the prefix "Select_Main_keihou_" and 13
                            // choices. They differ only in row index and communication number.
                            UpdateComboboxValue(13, "Select_Main_keihou_", 0, com, true, false);//警報コンボ設定を更新
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                            UpdateComboboxValue(13, "Select_Main_keihou_", 1, com, true, false);
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0));
                            UpdateComboboxValue(13, "Select_Main_keihou_", 2, com, true, false);
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 3, 0));
                            UpdateComboboxValue(13, "Select_Main_keihou_", 3, com, true, false);
                        }
                        break;

                    // Panel and external input group, rows 0 to 6. Rows 2, 3, 5 and 6 are text;
                    // rows 1 and 4 are comboboxes; row 0 gets no text from this branch.
                    case 1: //++++++++++++++++++++  パネル・外部入力  ++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            for (short i = 0; i < 7; i++)
                            {
                                // Rows 0, 1 and 4 are excluded from the text write. For example, i
                                // = 5 passes and is written in all four columns.
                                if (i != 0 && i != 1 && i != 4)//ターゲットファイルから取得
                                {
                                    //SWXは通信番号が他のものと異なり、#はNo1項を「16」又は「17」、他Nは「19」増し
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                    dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                    dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                    dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                }
                            }

                            //バグ取り：0002ラベル　入力方式が変更になる
                            //ruf   // Ｐ０２（ｊ２）の機能　ＰＶ／ＲＲＳＥＴＩＮ 

                            for (short i = 0; i < 4; i++)
                            {
                                // CreateComboboxInput runs once for each of the indices 0 to 3
                                // with the matching InPutTypeFlag entry, so InPutTypeFlag must
                                // hold at least four entries.
                                CreateComboboxInput(i, _task.InPutTypeFlag[i]); // 入力タイプの拡張
                            }

                            //Comboboxアイテムを取得　コンボ作成作業後に実施!!
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                            UpdateComboboxValue(2, "Select_Main_Tani_", 1, com, true, false);

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                            // The sampling row uses three choices, while the unit row above uses
                            // two.
                            UpdateComboboxValue(3, "Select_Main_Samp_", 4, com, true, false);
                        }
                        break;

                    // Heating and cooling group, rows 0 to 6. Row 0 is a combobox; rows 3 and 4
                    // fill only columns 1 and 3; rows 1, 2, 5 and 6 fill all four columns.
                    case 9: //+++++++++++++++++  冷却加熱制御－１  +++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            for (short i = 0; i < 7; i++)
                            {
                                if (i != 0)
                                {
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    // Rows 3 and 4 go to the else branch, which writes columns 1
                                    // and 3 and locks columns 2 and 4.
                                    if ((i != 3) && (i != 4))//identicalと「ステアップ」機能あり
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                    }
                                    else//ターゲットファイルから取得
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1); //ステアップのみ
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);

                                        // The lock is never cleared in this method. Columns 2 and
                                        // 4 of rows 3 and 4 stay read-only once this branch has
                                        // run, and keep their earlier text.
                                        dataGridView1[2, i].ReadOnly = true; // Read Only for SetUp value
                                        dataGridView1[4, i].ReadOnly = true; // Read Only for SetUp value
                                    }
                                }
                            }
                            //IDektorが不正な値だと　ＯＦＦとして描く
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0));
                            // Row 0 is written last, after the text rows, with two choices.
                            UpdateComboboxValue(2, "Select_Main_HeatCool_", 0, com, true, false);
                        }
                        break;

                    // Alarm 1–2 group: only rows 0 and 1, each written in all four columns. There
                    // are no comboboxes and no locked cells.
                    case 2: //+++++++++++++++++  警報１－２ +++++++++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            for (short i = 0; i < 2; i++)
                            {
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                            }
                        }
                        break;

                    // Output setting group, rows 0 to 9. Rows 0, 4, 5 and 6 are comboboxes; rows
                    // 2, 7 and 8 are four-column text; rows 1, 3 and 9 fill only column 1.
                    case 10: //+++++++++++++++++++    出力設定１   +++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            for (short i = 0; i < 10; i++)
                            {
                                // Rows 0, 4, 5 and 6 are skipped here because the combobox calls
                                // after the loop fill them.
                                if (i != 0 && i != 4 && i != 5 && i != 6)
                                {
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    // Rows 1, 3 and 9 fall to the else branch and get only column
                                    // 1 text.
                                    if (i == 2 || i == 7 || i == 8)//m0002,m0007,m0008
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                        dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                        dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                        dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                    }
                                    else//charが異機種あり、ターゲットファイルから取得(QTC1における0006のbi1,bi3に振り分け）
                                    {
                                        // Unlike the four-column rows, the third MakeText argument
                                        // here is 0 rather than the column number. Columns 2 to 4
                                        // of these rows are neither written nor locked.
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 0);
                                    }
                                }
                            }

                            //プログラム拡張：0000　入力タイプに置き換え　
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 0, 0));
                            // Rows 0, 4 and 5 pass false as the first flag, while row 6 passes
                            // true. That flag is the only difference between their calls apart
                            // from row, prefix and count.
                            UpdateComboboxValue(3, "Select_Main_Expansion_", 0, com, false, false);

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                            UpdateComboboxValue(2, "Select_Main_TempUpRendo_", 4, com, false, false);

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 5, 0));
                            // The channel master row gets three choices only when offline and
                            // QTC1CH4Flg is false. Online, or with QTC1CH4Flg set, it gets five.
                            if ((_task.OnlineStat == OnlineStatus._Offline) && (!_task.QTC1CH4Flg))
                            {
                                UpdateComboboxValue(3, "Select_Main_ChMaster_", 5, com, false, false);
                            }
                            else
                            {
                                UpdateComboboxValue(5, "Select_Main_ChMaster_", 5, com, false, false);//2014.09.13 for QTC1ch3
                            }

                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0));
                            // Row 6 is refreshed last in this branch, with two choices.
                            UpdateComboboxValue(2, "Select_Main_TempUpYesNo_", 6, com, true, false);
                        }
                        break;

                    // Burnout group: a single row, row 0. Only column 1 is written, using a third
                    // MakeText argument of 0.
                    case 3: //+++++++++++++++++++  バーンアウト設定 ++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            // The loop runs exactly once (i = 0), so it behaves the same as a
                            // single statement for row 0.
                            for (short i = 0; i < 1; i++)
                            {
                                //SWXは通信番号が他のものと異なり、#はNo1項を「16」又は「17」、他Nは「19」増し
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));
                                dataGridView1[1, i].Value = _task.MakeText(1, com, 0);
                            }
                        }
                        break;

                    // N11 group, rows 0 to 15. Rows 0, 1, 5 and 6 are four-column text; rows 2 and
                    // 3 fill columns 1 and 3; rows 4 and 7 to 15 are comboboxes.
                    case 11:	   //++++++++++++++++++  N11設定  ++++++++++++++++++++++++++++
                        {
                            if (!dataGridView1.Enabled)
                            {
                                dataGridView1.Enabled = true;
                            }

                            for (short i = 0; i < 16; i++)
                            {
                                // Only rows 0, 1, 2, 3, 5 and 6 pass this filter. Every other row
                                // in 0 to 15 is left to the combobox calls below.
                                if ((i != 4) && (i != 7) && (i != 8) && (i != 9) && (i != 10) && (i != 11)
                                    && (i != 12) && (i != 13) && (i != 14) && (i != 15))//ターゲットファイルから取得
                                {
                                    com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                    // Row 15 never passes the filter above, so this check is
                                    // always true and its else branch is never reached.
                                    if (i != 15)
                                    {
                                        // Rows 2 and 3 get columns 1 and 3 only, and their columns
                                        // 2 and 4 are locked. This method never clears that lock.
                                        if ((i != 2) && (i != 3))
                                        {
                                            dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                            dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                            dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                            dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                        }
                                        else//AI、VTはshOnlyへ変更
                                        {
                                            // The write order matches the other partial rows:
                                            // columns 1 and 3 get text, then columns 2 and 4
                                            // become read-only, keeping their previous text.
                                            dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                            dataGridView1[3, i].Value = _task.MakeText(3, com, 3);

                                            dataGridView1[2, i].ReadOnly = true; // Read Only for
                                            dataGridView1[4, i].ReadOnly = true; // Read Only for 
                                        }
                                    }
                                    else
                                    {
                                        dataGridView1[1, i].Value = _task.MakeText(1, com, 0);
                                    }
                                }
                            }

                            //コンボボックス　描き
                            //ATモードm0004
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                            // Rows 4 and 7 to 13 all use two choices with flags true,false. Rows 7
                            // to 10 share one prefix and differ only by row and communication
                            // number.
                            UpdateComboboxValue(2, "Select_Main_ATMode_", 4, com, true, false);

                            //警報　０セットm0007
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0));
                            // Rows 7, 8, 9 and 10 are handled by four separate calls that all use
                            // the prefix "Select_Main_keihou_0set_".
                            UpdateComboboxValue(2, "Select_Main_keihou_0set_", 7, com, true, false);
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 8, 0));
                            UpdateComboboxValue(2, "Select_Main_keihou_0set_", 8, com, true, false);
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 9, 0));
                            UpdateComboboxValue(2, "Select_Main_keihou_0set_", 9, com, true, false);
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 10, 0));
                            UpdateComboboxValue(2, "Select_Main_keihou_0set_", 10, com, true, false);

                            //IDターン数１０の位置m0011
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 11, 0));
                            UpdateComboboxValue(2, "Select_Main_IDTenPosition_", 11, com, true, false);

                            //停電処理m0012
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 12, 0));
                            UpdateComboboxValue(2, "Select_Main_PowerOff_", 12, com, true, false);

                            //予備ChY/Nm0013
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 13, 0));
                            UpdateComboboxValue(2, "Select_Main_ChYesNo_", 13, com, true, false);

                            //外部出力接点割付m0014
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 14, 0));
                            // Row 14 follows the same offline-and-not-QTC1CH4 rule as the channel
                            // master row in node 10: two choices in that case, four otherwise.
                            if ((_task.OnlineStat == OnlineStatus._Offline) && (!_task.QTC1CH4Flg))
                            {
                                UpdateComboboxValue(2, "Select_Main_OutCH_", 14, com, true, false);
                            }
                            else
                            {
                                UpdateComboboxValue(4, "Select_Main_OutCH_", 14, com, true, false);//2014.09.13 for QTC1ch3
                            }

                            //メモリイベント種別m0015
                            com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 15, 0));
                            // Row 15 is the only combobox in this group that passes false as the
                            // first flag.
                            UpdateComboboxValue(2, "Select_Main_Memori_", 15, com, false, false);
                        }
                        break;

                    // Analog input option group, rows 0 to 19, all text. This branch does not
                    // touch Enabled or ReadOnly.
                    case 4:		  //++++++++++++   アナログ入力　オプション  ++++++++++++++
                        {
                            // The communication number is fetched for every row, even offline,
                            // where it is not used for the blank values.
                            for (short i = 0; i < 20; i++)
                            {
                                //SWXは通信番号が他のものと異なり、#はNo1項を「16」又は「17」、他Nは「19」増し
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                // Online, all twenty rows are written in all four columns.
                                // Offline, all twenty are blanked, so no offline data is kept for
                                // this group.
                                if (_task.OnlineStat == OnlineStatus._Online) // 機種によって項目数が異なるが、存在しないセルは設定なしとしている
                                {
                                    dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                    dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                    dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                    dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                }
                                else
                                {
                                    // Blanking sets the cell values to empty strings; per-cell
                                    // styles and ReadOnly flags are left as they were.
                                    dataGridView1[1, i].Value = "";
                                    dataGridView1[2, i].Value = "";
                                    dataGridView1[3, i].Value = "";
                                    dataGridView1[4, i].Value = "";
                                }
                            }
                        }
                        break;

                    // Code board group, rows 0 to 11. The text rows differ between online and
                    // offline, while the combobox rows 1, 2 and 4 to 7 are refreshed with the same
                    // arguments in both modes.
                    case 5: //++++++++++++++++++  コードボード１  ++++++++++++++++++++++
                        {
                            if (_task.OnlineStat == OnlineStatus._Online)
                            {
                                // Only when the grid is switching from read-only to editable does
                                // it call SetDataGirdViewTextCellReadOnly(5), which re-applies the
                                // read-only text cells for this node. Calls made while already
                                // editable skip it.
                                if (dataGridView1.ReadOnly)
                                {
                                    dataGridView1.Enabled = true;
                                    dataGridView1.ReadOnly = false;//描きは編集可能に
                                    SetDataGirdViewTextCellReadOnly(5);
                                }

                                // Online text rows are 0, 3, 8, 9, 10 and 11. Rows 1, 2 and 4 to 7
                                // are combobox rows and are skipped here.
                                for (short i = 0; i < 12; i++)
                                {
                                    //C06（０ｏｐｔ／１ｏｐｔ）　オフライン時ターゲットファイルから取得

                                    //機種不一致の場合と、オフラインターゲットファイルから読み込み......2014.8.25
                                    //ヒューマンエラー対策　２０１３／12／4　//SWVに対応

                                    if (i != 1 && i != 2 && i != 4 && i != 5 && i != 6 && i != 7)//2014.11.13    for MAV
                                    {
                                        com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, i, 0));

                                        // Rows 0 and 11 get all four columns. Rows 3, 8, 9 and 10
                                        // get only column 1, each formatted in its own way.
                                        if ((i != 3) && (i != 8) && (i != 9) && (i != 10))
                                        {
                                            dataGridView1[1, i].Value = _task.MakeText(1, com, 1);
                                            dataGridView1[2, i].Value = _task.MakeText(2, com, 2);
                                            dataGridView1[3, i].Value = _task.MakeText(3, com, 3);
                                            dataGridView1[4, i].Value = _task.MakeText(4, com, 4);
                                        }
                                        else//この場合shOnlyに変更m0003,m0008,m0009,m0010
                                        {
                                            // Row 9 is formatted by MakeTextToHexYearMonth, rows 8
                                            // and 10 by MakeTextToHexVersion, and row 3 by
                                            // MakeText with a third argument of 0. All of them
                                            // write column 1 only.
                                            if (i == 9)
                                            {
                                                dataGridView1[1, i].Value = _task.MakeTextToHexYearMonth(com);
                                            }
                                            else if (i == 8 || i == 10)
                                            {
                                                dataGridView1[1, i].Value = _task.MakeTextToHexVersion(com);
                                            }
                                            else
                                            {
                                                dataGridView1[1, i].Value = _task.MakeText(1, com, 0);
                                            }
                                        }
                                    }
                                }

                                // The output type row uses ten choices, the most of any combobox
                                // call in this method.
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                                UpdateComboboxValue(10, "Select_Main_OutputType_", 1, com, true, false);//2015.1.9 Output TYPE

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0));
                                UpdateComboboxValue(3, "Select_Main_InputTypeMAV_", 2, com, true, false);

                                //機種不一致の場合と、オフラインターゲットファイルから読み込み......2014.8.24
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                                // Rows 4 to 7 pass false as the first flag, while rows 1 and 2
                                // pass true. The offline branch keeps these same arguments.
                                UpdateComboboxValue(2, "Select_Main_ComOptionYN_", 4, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 5, 0));
                                // The wiring type row is called with a count of 1, the only
                                // single-choice call in this method.
                                UpdateComboboxValue(1, "Select_Main_HaisenType_", 5, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0));
                                UpdateComboboxValue(3, "Select_Main_HeaterType_", 6, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0));//eventの定義
                                UpdateComboboxValue(3, "Select_Main_EventOption_", 7, com, false, false);//2015.1.17　定義問わない
                            }
                            else//オフライン
                            {
                                for (short i = 0; i < 12; i++)
                                {
                                    //c06,CommonBps,m0002,m0005,m0006,m0007,HaisenType,HeaterType,EventOption
                                    if (i != 1 && i != 2 && i != 5 && i != 6 && i != 7)
                                    {
                                        dataGridView1[1, i].Value = "";
                                        dataGridView1[2, i].Value = "";
                                        dataGridView1[3, i].Value = "";
                                        dataGridView1[4, i].Value = "";
                                    }
                                }

                                // These combobox calls repeat the online ones exactly, so those
                                // rows look the same whatever the connection state is.
                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 1, 0));
                                UpdateComboboxValue(10, "Select_Main_OutputType_", 1, com, true, false);//2015.1.9 Output TYPE

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 2, 0));
                                UpdateComboboxValue(3, "Select_Main_InputTypeMAV_", 2, com, true, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 4, 0));
                                UpdateComboboxValue(2, "Select_Main_ComOptionYN_", 4, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 5, 0));
                                UpdateComboboxValue(1, "Select_Main_HaisenType_", 5, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 6, 0));
                                UpdateComboboxValue(3, "Select_Main_HeaterType_", 6, com, false, false);

                                com = (ushort)(_task.GetComNoFromDatagridviewcell(Nodenum, 7, 0));//eventの定義
                                UpdateComboboxValue(3, "Select_Main_EventOption_", 7, com, false, false);

                                // Offline sets ReadOnly only when the grid is already enabled.
                                // Unlike node 6, it does not set Enabled itself.
                                if (dataGridView1.Enabled)
                                {
                                    dataGridView1.ReadOnly = true;
                                }
                            }
                        }
                        break;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {

            }
        }

        //警報０コンボに警報情報を描き
        private void UpdateComboboxKeihou(int KeihouNo)
        {
            // As in Datagridview1_UpdateData, any exception is caught and dropped, leaving the
            // rows already written in place.
            try
            {
                // The node number is the alarm number offset by five. For example, KeihouNo 1
                // gives node 6 and KeihouNo 3 gives node 8. The same sum is also written inline in
                // the loop below.
                int NodeNo = KeihouNo + 5;//現在の節点

                System.Resources.ResourceManager resources = Properties.Resources.ResourceManager;
                ushort Com;

                // Of rows 0 to 4, only rows 1, 2 and 3 are written as four-column text. Rows 0 and
                // 4 are left to the combobox calls after the loop.
                for (short i = 0; i <= 4; i++)
                {
                    //2014.10.13改　判定処理ウエイト　（設定表示のみ）＞警報設定に影響ないため、消去
                    if (i != 0 && i != 4)
                    {
                        //SWXは通信番号が他のものと異なり、#はNo1項を「16」又は「17」、他Nは「19」増し
                        Com = (ushort)(_task.GetComNoFromDatagridviewcell(KeihouNo + 5, i, 0));

                        // Each column c from 1 to 4 gets MakeText(c, Com, c), the same pattern
                        // used for full text rows in Datagridview1_UpdateData.
                        dataGridView1[1, i].Value = _task.MakeText(1, Com, 1);
                        dataGridView1[2, i].Value = _task.MakeText(2, Com, 2);
                        dataGridView1[3, i].Value = _task.MakeText(3, Com, 3);
                        dataGridView1[4, i].Value = _task.MakeText(4, Com, 4);
                    }
                }

                //タイプｈ００_          
                Com = (ushort)(_task.GetComNoFromDatagridviewcell(NodeNo, 0, 0));
                // Row 0 uses the same prefix and 13 choices as the master alarm rows in node 8.
                UpdateComboboxValue(13, "Select_Main_keihou_", 0, Com, true, false);

                //０セット・限時警報m0004

                Com = (ushort)(_task.GetComNoFromDatagridviewcell(NodeNo, 4, 0));
                // Row 4 uses the prefix "Select_Main_keihou_0set_" with two choices, the same form
                // as rows 7 to 10 of node 11.
                UpdateComboboxValue(2, "Select_Main_keihou_0set_", 4, Com, true, false);
            }
            catch (System.Exception)
            {
            }
            finally
            {
            }
        }
    }
}
