/*
 * Builds and maintains the five-column grid on the main form: one item-name column and four
 * channel columns. CreateNewDataGridview rebuilds the columns and records base sizes. The combo
 * box builders then fill a given row with drop-down cells whose choices come from numbered
 * resource strings and whose selection comes from _task.DataRD. Each combo cell is placed in the
 * grid before adjDropDownWidth widens its list, and the two resize methods use the stored base
 * sizes to scale columns and rows with the grid. Datagridview1_UpdateData_ComError blanks the
 * channel cells of the rows that belong to a node number.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NORDATRO
{
    public partial class formMain : Form
    {
        //Datagridviewにコンボボックスアイテムの生成  
        private void CreateComboboxItem(short ItemsNo, String ResourceText, short RowIndex, UInt16 _nCom, bool ChFlag, bool CH24NoFlg)
        {
            // Fills row RowIndex with combo cells whose choices are the resource strings for
            // indexes 0 to ItemsNo-1, and selects the text for the value stored in _task.DataRD
            // under GetDicKey(_nCom, channel). ChFlag chooses between per-channel cells in columns
            // 1 to 4 (key channels 1 to 4) and one shared cell in column 1 (key channel 0).
            // CH24NoFlg limits the per-channel cells to columns 1 and 3. Any exception is shown in
            // a message box, and cells already built stay in place.
            try
            {
                System.Resources.ResourceManager myResources = Properties.Resources.ResourceManager;

                if (ChFlag == true)
                {
                    // CH24NoFlg false: each of the four channel columns gets its own cell.
                    if (CH24NoFlg == false)
                    {
                        //------　コンボボックスの作成   1CHから順に	作成  ------//
                        for (short dCH = 0; dCH < 4; dCH++)
                        {
                            // A new cell per channel, so each column holds its own item list and
                            // value.
                            DataGridViewComboBoxCell comboboxCell = new DataGridViewComboBoxCell();     //コンボボックスを作成する


                            for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                            {
                                // Keys are the prefix plus the index in two digits, e.g. prefix
                                // "X" and j = 7 give "X07". The same pattern applied to the stored
                                // value picks the current selection.
                                string myString = myResources.GetString(string.Format(ResourceText + j.ToString("00")));	//リソースから選択肢の値を作る
                                comboboxCell.Items.Add(myString);	//コンボボックス欄に選択肢を作る
                            }


                            comboboxCell.Value = myResources.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, dCH + 1)].ToString("00")));

                            // Checks that the text for the stored value is one of the choices.
                            // With ItemsNo = 3 and a stored value of 5, nothing matches at j = 0,
                            // 1, 2, so at j = 2 the DataRD entry is written back as 0 and item
                            // "00" is selected. This changes the shared data, not just the
                            // display.
                            String nowText = myResources.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, dCH + 1)].ToString("00")));
                            for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                            {
                                string myString = myResources.GetString(string.Format(ResourceText + j.ToString("00")));	//リソースから選択肢の値を作る
                                if (nowText == myString)
                                {
                                    comboboxCell.Value = nowText;
                                    break;
                                }
                                else
                                {
                                    if (j == ItemsNo - 1)
                                    {
                                        nowText = myResources.GetString(string.Format(ResourceText + 0.ToString("00")));
                                        _task.DataRD[Common.GetDicKey(_nCom, dCH + 1)] = 0;
                                        comboboxCell.Value = nowText;
                                    }
                                }
                            }
                            // With this style the cell shows no drop-down button until it is
                            // edited, and the grid does not widen the list by itself;
                            // adjDropDownWidth handles that.
                            comboboxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;   //表示はしない

                            // Assigning replaces whatever cell was at that position. It must come
                            // before adjDropDownWidth, which reads the cell's font from the grid.
                            dataGridView1[dCH + 1, RowIndex] = comboboxCell;	//データグリッドのセルにコンボボックスをはる

                            adjDropDownWidth(dataGridView1[dCH + 1, RowIndex]);
                        }


                    }
                    else
                    {
                        //------　コンボボックスの作成   1CHから順に	作成  Ch24Disable局------//
                        for (short dCH = 0; dCH < 4; dCH++)
                        {
                            // Only columns 1 and 3 get combo cells here. This branch sets the
                            // value without the text check, so the stored value is used as it is.
                            if (dCH == 0 || dCH == 2)
                            {
                                DataGridViewComboBoxCell comboboxCell = new DataGridViewComboBoxCell();     //コンボボックスを作成する

                                for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                                {
                                    string myString = myResources.GetString(string.Format(ResourceText + j.ToString("00")));	//リソースから選択肢の値を作る
                                    comboboxCell.Items.Add(myString);	//コンボボックス欄に選択肢を作る
                                }


                                comboboxCell.Value = myResources.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, dCH + 1)].ToString("00")));

                                comboboxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;       //表示はしない

                                dataGridView1[dCH + 1, RowIndex] = comboboxCell;	//データグリッドのセルにコンボボックスをはる

                                adjDropDownWidth(dataGridView1[dCH + 1, RowIndex]);
                            }
                            else
                            {
                                //------1または3はコンボボックスは作成しない
                                dataGridView1.Rows[RowIndex].Cells[dCH + 1].ReadOnly = true;
                            }
                        }
                    }

                }
                else
                {
                    //------　コンボボックスの作成   1CHから順に	作成  ------//
                    DataGridViewComboBoxCell comboboxCell = new DataGridViewComboBoxCell();     //コンボボックスを作成する


                    for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                    {
                        string myString = myResources.GetString(string.Format(ResourceText + j.ToString("00")));	//リソースから選択肢の値を作る
                        comboboxCell.Items.Add(myString);	//コンボボックス欄に選択肢を作る
                    }


                    // A single setting for the whole device: it uses key channel 0 and is shown in
                    // column 1 only.
                    comboboxCell.Value = myResources.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, 0)].ToString("00")));

                    //---リソースデータがGUIデータに合わない場合----//
                    String nowText = myResources.GetString(string.Format(ResourceText + _task.DataRD[Common.GetDicKey(_nCom, 0)].ToString("00")));
                    // Same text check as the per-channel branch; when no choice matches, the
                    // channel-0 entry is reset to 0.
                    for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                    {
                        string myString = myResources.GetString(string.Format(ResourceText + j.ToString("00")));	//リソースから選択肢の値を作る
                        if (nowText == myString)
                        {
                            comboboxCell.Value = nowText;
                            break;
                        }
                        else
                        {
                            if (j == ItemsNo - 1)
                            {
                                nowText = myResources.GetString(string.Format(ResourceText + 0.ToString("00")));
                                _task.DataRD[Common.GetDicKey(_nCom, 0)] = 0;
                                comboboxCell.Value = nowText;
                            }
                        }
                    }

                    comboboxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;   //表示はしない

                    dataGridView1[1, RowIndex] = comboboxCell;	//データグリッドのセルにコンボボックスをはる

                    adjDropDownWidth(dataGridView1[1, RowIndex]);


                    // Columns 2 to 4 are only marked read-only; their existing cells are kept, not
                    // replaced.
                    for (short dCH = 2; dCH <= 4; dCH++)
                    {
                        //------2-4はコンボボックスは作成しない  ------//
                        dataGridView1.Rows[RowIndex].Cells[dCH].ReadOnly = true;
                    }


                }
            }
            catch (System.Exception ex)
            {
                // The caption is the name of the running method, so the box shows where the
                // failure came from.
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
            }
        }

        //Datagridviewにコンボボックスアイテムの生成  OutFunction専用
        private void CreateComboboxItem_OutFunction(short ItemsNo, String ResourceText, short RowIndex, UInt16 _nCom)
        {
            // Like the per-channel branch of CreateComboboxItem, but all four columns get a cell
            // and a stored value that matches no choice is not corrected. No exception is caught
            // here, so a failure reaches the caller.
            System.Resources.ResourceManager myResources = Properties.Resources.ResourceManager;
            String ResourceText_Main;

            //------　コンボボックスの作成   1CHから順に	作成  ------//
            for (short dCH = 0; dCH < 4; dCH++)
            {
                //Ch24機能有効-出力信号選択テキスト下2桁'24'
                if (dCH == 1 || dCH == 3)
                {
                    // Columns 2 and 4 (dCH 1 and 3) take their choices from a second list whose
                    // keys insert "CH24_". For example, prefix "X" and item 3 give "XCH24_03".
                    // Columns 1 and 3 use the plain prefix.
                    ResourceText_Main = ResourceText + "CH24_";
                }
                else
                {
                    ResourceText_Main = ResourceText;
                }

                DataGridViewComboBoxCell comboboxCell = new DataGridViewComboBoxCell();     //コンボボックスを作成する

                for (short j = 0; j < ItemsNo; j++)	//0からitems_noまで選択肢を表示	
                {
                    string myString = myResources.GetString(string.Format(ResourceText_Main + j.ToString("00")));	//リソースから選択肢の値を作る
                    comboboxCell.Items.Add(myString);	//コンボボックス欄に選択肢を作る
                }

                // The stored value picks its text from the same list the column's choices came
                // from.
                comboboxCell.Value = myResources.GetString(string.Format(ResourceText_Main + _task.DataRD[Common.GetDicKey(_nCom, dCH + 1)].ToString("00")));

                comboboxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;   //表示はしない

                dataGridView1[dCH + 1, RowIndex] = comboboxCell;	//データグリッドのセルにコンボボックスをはる

                adjDropDownWidth(dataGridView1[dCH + 1, RowIndex]);
            }


        }

        /// <summary>
        /// DataGridViewComboBoxCell の内容が切れないように項目幅を広げる.
        /// DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing の場合は本当に切れてしまったときでも自動的には広げてくれないので、自分で調整してやる.
        /// DataGridViewComboBoxDisplayStyle.Nothing にしているのはリストが開いているときは残りの列に重なるくらい広げてくれて見た目がいいため.
        /// </summary>
        /// <param name="cell">DataGridViewComboBoxCell のみ調整する</param>
        private void adjDropDownWidth(DataGridViewCell cell)
        {
            // Exact type comparison, so cells of a type derived from DataGridViewComboBoxCell are
            // left alone.
            if (cell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)cell;
                int maxWidth = 0;
                string maxItem = "";
                // 表示している項目の文字列の長さを取る
                foreach (string item in comboBoxCell.Items)
                {
                    // Pixel width of each choice in the cell's inherited font, which needs the
                    // cell to sit in a grid. The widest text wins, and on a tie the first one is
                    // kept.
                    int width = TextRenderer.MeasureText(item, cell.InheritedStyle.Font).Width;
                    if (width > maxWidth)
                    {
                        maxWidth = width;
                        maxItem = item;
                    }
                }
                // まれに maxItem は「""」になる不具合が発生するため、計算を行わないようにした。
                if (maxWidth > 0 && !string.IsNullOrWhiteSpace(maxItem))
                {
                    comboBoxCell.DropDownWidth = maxWidth; // 項目の文字の長さと DropDownWidth を等しくする=文字が欠けない.
                }

            }
        }

        public void CreateNewDataGridview()
        {
            // The CellValueChanged handler is detached first, so neither the rebuild nor the later
            // refilling of cells runs it. This method does not attach it again. Clearing the
            // columns discards every cell, so the combo cells must be built again afterwards.
            dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);

            dataGridView1.Columns.Clear();

            // Column 0 holds the item names: 331 pixels wide, left-aligned and read-only. Columns
            // 1 to 4 are the channels: 90 pixels wide, right-aligned and editable unless a row
            // builder marks a cell read-only.
            DataGridViewColumn column = new DataGridViewColumn();
            DataGridViewCell cellTemplate = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.Main_036_kmk;
            column.Name = ("column" + 0);
            column.Visible = true;
            column.Width = 331;
            // Sorting is off on every column, so a header click cannot reorder the rows that the
            // row builders and ComError address by fixed index.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = true;

            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.CellTemplate = cellTemplate;
            dataGridView1.Columns.Add(column);

            // Each column gets a fresh column object and cell template, so each one keeps its own
            // alignment and settings.
            column = new DataGridViewColumn();
            cellTemplate = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.Main_037_CH1;
            column.Name = ("column" + 1);
            column.Visible = true;
            column.Width = 90;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.CellTemplate = cellTemplate;
            dataGridView1.Columns.Add(column);

            column = new DataGridViewColumn();
            cellTemplate = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.Main_038_CH2;
            column.Name = ("column" + 2);
            column.Visible = true;
            column.Width = 90;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.CellTemplate = cellTemplate;
            dataGridView1.Columns.Add(column);

            column = new DataGridViewColumn();
            cellTemplate = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.Main_039_CH3;
            column.Name = ("column" + 3);
            column.Visible = true;
            column.Width = 90;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.CellTemplate = cellTemplate;
            dataGridView1.Columns.Add(column);

            column = new DataGridViewColumn();
            cellTemplate = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.Main_040_CH4;
            column.Name = ("column" + 4);
            column.Visible = true;
            column.Width = 90;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.CellTemplate = cellTemplate;
            dataGridView1.Columns.Add(column);

            dataGridView1.DefaultCellStyle.BackColor = Color.White;
            dataGridView1.DefaultCellStyle.ForeColor = SystemColors.ControlText;
            if (dataGridView1.Enabled == false)
                dataGridView1.Enabled = true;

            // These widths are the base the resize methods scale from, and they are recorded again
            // on each rebuild. _datagrid1Width needs room for all five columns.
            for (short i = 0; i < dataGridView1.Columns.Count; i++)
            {
                _datagrid1Width[i] = dataGridView1.Columns[i].Width;
            }

            // Only the first rebuild records the base grid size and attaches the Resize handler,
            // so the handler is subscribed once however often this runs. The header height serves
            // as the base height for every row.
            if (DatagridviewLoadedFlg == false)
            {
                _datagrid1Height = dataGridView1.ColumnHeadersHeight;
                _datagrid1OldWidth = dataGridView1.Width;
                _datagrid1OldHeight = dataGridView1.Height;

                DatagridviewLoadedFlg = true;

                // 20180518 クラス化で変更
                dataGridView1.Resize += new EventHandler(dataGridView1_Resize);
            }
            else
            {
                // Later rebuilds keep the first base size and scale the new columns to the grid's
                // current size at once, since a rebuild by itself raises no Resize event.
                dataGridView1_Resize_DGVCHange(dataGridView1);
            }
        }

        //------　画面サイズ変更時のグリッドサイズ調整 (X軸)  -----//
        private void dataGridView1_Resize(object sender, EventArgs e)
        {
            //------　変更後のサイズ/变化前のサイズ ＊ - 变化前の幅　= 新しい幅  (X軸) ------//
            //------　変更後のサイズ/变化前のサイズ ＊ - 变化前の高さ　= 新しい高さ  (Y軸) ------//
            try
            {
                // Any exception, including a sender that is not a grid, is swallowed and stops the
                // scaling at that point.
                DataGridView dataGridView = sender as DataGridView;

                float dgv1_XsizeNow = dataGridView.Width;
                float dgv1_YsizeNow = dataGridView.Height;

                // Each width is its base width times current/base grid width. For example, base 90
                // with a base grid width of 800 and a current width of 1000 gives (int)(90 * 1.25)
                // = 112.
                for (short icol = 0; icol < dataGridView.Columns.Count; ++icol)
                {
                    dataGridView.Columns[icol].Width = (int)(_datagrid1Width[icol] * (dgv1_XsizeNow / _datagrid1OldWidth));
                }

                for (short icol = 0; icol < dataGridView.Rows.Count; ++icol)
                {
                    // Rows scale from the header height by the height ratio. The ratio is a float
                    // division and the cast truncates the result.
                    dataGridView.Rows[icol].Height = (int)(_datagrid1Height * (dgv1_YsizeNow / _datagrid1OldHeight));
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Same scaling as dataGridView1_Resize, but called directly by CreateNewDataGridview with
        /// the grid as the sender instead of from the Resize event.
        /// </summary>
        private void dataGridView1_Resize_DGVCHange(object sender)
        {
            //------　変更後のサイズ/变化前のサイズ ＊ - 変化前の幅　= 新しい幅  (X軸) ------//
            //------　変更後のサイズ/变化前のサイズ ＊ - 変化前の高さ　= 新しい高さ  (Y軸) ------//

            try
            {
                DataGridView dataGridView = sender as DataGridView;

                float dgv1_XsizeNow = dataGridView.Width;
                float dgv1_YsizeNow = dataGridView.Height;

                for (short icol = 0; icol < dataGridView.Columns.Count; ++icol)
                {
                    dataGridView.Columns[icol].Width = (int)(_datagrid1Width[icol] * (dgv1_XsizeNow / _datagrid1OldWidth));
                }

                for (short icol = 0; icol < dataGridView.Rows.Count; ++icol)
                {
                    dataGridView.Rows[icol].Height = (int)(_datagrid1Height * (dgv1_YsizeNow / _datagrid1OldHeight));
                }
            }
            catch (System.Exception)
            {
            }
        }

        #region //------　通信異常時に、表示をクリアする ----//

        //-----　通信異常時に対象機器の表示をクリアする  ----//
        public void Datagridview1_UpdateData_ComError(int Nodenum)
        {
            // Blanks the four channel columns of the node's rows and keeps the item names in
            // column 0. Node numbers other than 0, 4 and 5 change nothing. The grid must hold at
            // least that many rows, since an out-of-range index is not caught here.
            switch (Nodenum)
            {
                case 0://------　出力モジュール 3	項目 ------//    
                    for (short j = 0; j < 3; j++)
                    {	
                        dataGridView1[1, j].Value = "";
                        dataGridView1[2, j].Value = "";
                        dataGridView1[3, j].Value = "";
                        dataGridView1[4, j].Value = "";
                    }
                    break;

                case 4://------　IP出力モジュール 20	項目 ------//    
                    for (short j = 0; j < 20; j++)
                    {	
                        dataGridView1[1, j].Value = "";
                        dataGridView1[2, j].Value = "";
                        dataGridView1[3, j].Value = "";
                        dataGridView1[4, j].Value = "";
                    }
                    break;
                    
                case 5://------　XXXモジュール 12	項目 ------//    
                    for (short j = 0; j < 12; j++)
                    {
                        // Rows 1, 2, 5, 6 and 7 keep their values; the other seven of the twelve
                        // rows are blanked.
                        if(j != 1 && j != 2 && j != 5 && j != 6 && j != 7)	{
                            dataGridView1[1, j].Value = "";
                            dataGridView1[2, j].Value = "";
                            dataGridView1[3, j].Value = "";
                            dataGridView1[4, j].Value = "";
                        }
                    }
                    break;
                    
            }
        }
        #endregion
    }
}
