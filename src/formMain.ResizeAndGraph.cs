/*
 * Keeps the main form's layout, fonts, grid editing, two pairs of check-style menu items and the
 * live chart in step with the window size and the device state. ResizeControls scales the controls
 * it finds in the layout snapshots _frmF0 through _frmF7, one array per nesting depth, by the
 * ratio of the form's size to _frmWidth and _frmHeight. The split-container handlers size one
 * child per panel and reuse the same ratio for its font through
 * ChangeFontSizeControlInSplitContainer. The menu handlers send a choice to one register through
 * _task.Sendcomm when the task is online. InitializeGraph builds or loads the graph system
 * information that GraphDataSet and GraphDataUpdate index by device and channel; GraphDataSet
 * prepares scales before InitializeUI, and GraphDataUpdate then pushes readings from _task.DataRD
 * on each call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ShinkoTechChart;
using Microsoft.VisualBasic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using NORDATRO;


namespace NORDATRO
{
    public partial class formMain : Form
    {

        #region === resize ===

        /// <summary>
        /// 表示フォームサイズ再構築
        /// </summary>
        private void ResizeControls()
        {
            float xRatio = 0f;
            float yRatio = 0f;
            float size = 10f;
            int iWidth, iHeight;
            int index = 0;
            // Font limits used at every depth: scaled sizes above MenuFontMaxSize are capped only
            // when the stored size is under MenuFontBorder, other controls are raised to
            // MenuFontMinSize when smaller, and mnuMain is capped at MenuFontBorder instead.
            int MenuFontMaxSize = 18;
            float MenuFontMinSize = 9.75F;
            int MenuFontBorder = 13;

            // Scale factors relative to the stored reference size in _frmWidth and _frmHeight;
            // positions and sizes are scaled per axis, while fonts use the smaller of the two
            // factors so text does not outgrow a control stretched in only one direction.
            xRatio = this.Width / _frmWidth;
            yRatio = this.Height / _frmHeight;
            this.SuspendLayout();
            // Only the form's direct children are handled at this level; each deeper level below
            // looks up its own snapshot array, _frmF1 for children, _frmF2 for grandchildren and
            // so on down to _frmF7.
            foreach (Control ctrl in this.Controls)
            {
                // A control with no entry in the snapshot (negative index) keeps its current
                // bounds and font, and its children are not visited either, because the continue
                // also skips the nested walk below.
                index = Common.SearchCtrlIndex(ctrl, _frmF0);
                if (index < 0)
                {
                    continue;   //見付からない
                }
                // Each bound is the stored value times the ratio, truncated by the int cast: a
                // stored Left of 15 with xRatio 1.5 gives 22.5, which becomes 22.
                ctrl.Left = (int)(xRatio * _frmF0[index].Left);
                ctrl.Top = (int)(yRatio * _frmF0[index].Top);
                iWidth = (int)(xRatio * _frmF0[index].Width);
                iHeight = (int)(yRatio * _frmF0[index].Height);
                ctrl.Size = new Size(iWidth, iHeight);
                // Font size is the stored size times the smaller ratio, rounded to two places: a
                // stored 9 with xRatio 1.5 and yRatio 1.2 gives 10.8.
                size = (float)Math.Round(_frmF0[index].FontSize * Math.Min(xRatio, yRatio), 2);

                // mnuMain alone is capped at MenuFontBorder: stored 11 at ratio 1.5 gives 16.5,
                // cut to 13. Other controls with a stored size under 13 are capped at 18, so
                // stored 12 at ratio 2 gives 24, cut to 18, while a stored 14 at ratio 2 keeps 28.
                if (size > MenuFontBorder && ctrl.Name == "mnuMain")
                {
                    size = MenuFontBorder;
                }
                else if (_frmF0[index].FontSize < MenuFontBorder)
                {
                    if (size > MenuFontMaxSize)
                    {
                        size = MenuFontMaxSize;
                    }
                }
                
                // The floor is skipped for mnuMain, so the menu can shrink below 9.75 on a small
                // form; any other control with a stored 9 at ratio 0.5 gives 4.5 and is raised to
                // 9.75.
                if (size < MenuFontMinSize && ctrl.Name != "mnuMain")
                {
                    size = MenuFontMinSize;
                }

                // A new Font is built from the stored name and style on every pass, so the size is
                // derived from the snapshot rather than the control's current font and repeated
                // resizes do not compound.
                ctrl.Font = new Font(_frmF0[index].FontName, size, _frmF0[index].FontStyle);


                //UserControl以外
                if (ctrl is UserControl)
                {
                    continue;
                }
                // A UserControl gets its own bounds and font above, but its children are left
                // alone; only other containers are descended into.
                if (ctrl.HasChildren == true)
                {
                    foreach (Control ctrl1 in ctrl.Controls)
                    {
                        // Children are looked up in _frmF1; each nested level repeats the same
                        // scaling with two differences from the top level: the 9.75 floor is
                        // applied before the cap, and there is no mnuMain rule.
                        index = Common.SearchCtrlIndex(ctrl1, _frmF1);
                        if (index < 0)
                        {
                            continue;   //見付からない
                        }
                        ctrl1.Left = (int)(xRatio * _frmF1[index].Left);
                        ctrl1.Top = (int)(yRatio * _frmF1[index].Top);
                        iWidth = (int)(xRatio * _frmF1[index].Width);
                        iHeight = (int)(yRatio * _frmF1[index].Height);
                        ctrl1.Size = new Size(iWidth, iHeight);
                        size = (float)Math.Round(_frmF1[index].FontSize * Math.Min(xRatio, yRatio), 2);

                        // Floor first, cap second: stored 12 at ratio 2 gives 24, passes the floor
                        // and is cut to 18; stored 8 at ratio 0.5 gives 4, raised to 9.75. At this
                        // level a stored size of 13 or more is never capped.
                        if (size < MenuFontMinSize) size = MenuFontMinSize;
                        if (_frmF1[index].FontSize < MenuFontBorder)
                        {
                            if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                        }

                        ctrl1.Font = new Font(_frmF1[index].FontName, size, _frmF1[index].FontStyle);

                        //UserControl以外
                        if (ctrl1 is UserControl)
                        {
                            continue;
                        }
                        // Same descent rule as the level above: only containers that are not
                        // UserControls have their children walked.
                        if (ctrl1.HasChildren == true)
                        {
                            foreach (Control ctrl2 in ctrl1.Controls)
                            {
                                index = Common.SearchCtrlIndex(ctrl2, _frmF2);
                                if (index < 0)
                                {
                                    continue;   //見付からない
                                }
                                ctrl2.Left = (int)(xRatio * _frmF2[index].Left);
                                ctrl2.Top = (int)(yRatio * _frmF2[index].Top);
                                iWidth = (int)(xRatio * _frmF2[index].Width);
                                iHeight = (int)(yRatio * _frmF2[index].Height);
                                ctrl2.Size = new Size(iWidth, iHeight);
                                size = (float)Math.Round(_frmF2[index].FontSize * Math.Min(xRatio, yRatio), 2);

                                if (size < MenuFontMinSize) size = MenuFontMinSize;
                                if (_frmF2[index].FontSize < MenuFontBorder)
                                {
                                    if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                }

                                ctrl2.Font = new Font(_frmF2[index].FontName, size, _frmF2[index].FontStyle);

                                //UserControl以外
                                if (ctrl2 is UserControl)
                                {
                                    continue;
                                }
                                // Grandchildren of grandchildren use _frmF3, and each further
                                // level uses the next array.
                                if (ctrl2.HasChildren == true)
                                {
                                    foreach (Control ctrl3 in ctrl2.Controls)
                                    {
                                        index = Common.SearchCtrlIndex(ctrl3, _frmF3);
                                        if (index < 0)
                                        {
                                            continue;   //見付からない
                                        }
                                        ctrl3.Left = (int)(xRatio * _frmF3[index].Left);
                                        ctrl3.Top = (int)(yRatio * _frmF3[index].Top);
                                        iWidth = (int)(xRatio * _frmF3[index].Width);
                                        iHeight = (int)(yRatio * _frmF3[index].Height);
                                        ctrl3.Size = new Size(iWidth, iHeight);
                                        size = (float)Math.Round(_frmF3[index].FontSize * Math.Min(xRatio, yRatio), 2);

                                        if (size < MenuFontMinSize) size = MenuFontMinSize;
                                        if (_frmF3[index].FontSize < MenuFontBorder)
                                        {
                                            if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                        }

                                        ctrl3.Font = new Font(_frmF3[index].FontName, size, _frmF3[index].FontStyle);

                                        //UserControl以外
                                        if (ctrl3 is UserControl)
                                        {
                                            continue;
                                        }
                                        if (ctrl3.HasChildren == true)
                                        {
                                            foreach (Control ctrl4 in ctrl3.Controls)
                                            {
                                                index = Common.SearchCtrlIndex(ctrl4, _frmF4);
                                                if (index < 0)
                                                {
                                                    continue;   //見付からない
                                                }
                                                ctrl4.Left = (int)(xRatio * _frmF4[index].Left);
                                                ctrl4.Top = (int)(yRatio * _frmF4[index].Top);
                                                iWidth = (int)(xRatio * _frmF4[index].Width);
                                                iHeight = (int)(yRatio * _frmF4[index].Height);
                                                ctrl4.Size = new Size(iWidth, iHeight);
                                                size = (float)Math.Round(_frmF4[index].FontSize * Math.Min(xRatio, yRatio), 2);

                                                if (size < MenuFontMinSize) size = MenuFontMinSize;
                                                if (_frmF4[index].FontSize < MenuFontBorder)
                                                {
                                                    if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                                }

                                                ctrl4.Font = new Font(_frmF4[index].FontName, size, _frmF4[index].FontStyle);

                                                //UserControl以外
                                                if (ctrl4 is UserControl)
                                                {
                                                    continue;
                                                }
                                                if (ctrl4.HasChildren == true)
                                                {
                                                    foreach (Control ctrl5 in ctrl4.Controls)
                                                    {
                                                        index = Common.SearchCtrlIndex(ctrl5, _frmF5);
                                                        if (index < 0)
                                                        {
                                                            continue;   //見付からない
                                                        }
                                                        ctrl5.Left = (int)(xRatio * _frmF5[index].Left);
                                                        ctrl5.Top = (int)(yRatio * _frmF5[index].Top);
                                                        iWidth = (int)(xRatio * _frmF5[index].Width);
                                                        iHeight = (int)(yRatio * _frmF5[index].Height);
                                                        ctrl5.Size = new Size(iWidth, iHeight);
                                                        size = (float)Math.Round(_frmF5[index].FontSize * Math.Min(xRatio, yRatio), 2);

                                                        if (size < MenuFontMinSize) size = MenuFontMinSize;
                                                        if (_frmF5[index].FontSize < MenuFontBorder)
                                                        {
                                                            if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                                        }

                                                        ctrl5.Font = new Font(_frmF5[index].FontName, size, _frmF5[index].FontStyle);

                                                        //UserControl以外
                                                        if (ctrl5 is UserControl)
                                                        {
                                                            continue;
                                                        }
                                                        if (ctrl5.HasChildren == true)
                                                        {
                                                            foreach (Control ctrl6 in ctrl5.Controls)
                                                            {
                                                                index = Common.SearchCtrlIndex(ctrl6, _frmF6);
                                                                if (index < 0)
                                                                {
                                                                    continue;   //見付からない
                                                                }
                                                                ctrl6.Left = (int)(xRatio * _frmF6[index].Left);
                                                                ctrl6.Top = (int)(yRatio * _frmF6[index].Top);
                                                                iWidth = (int)(xRatio * _frmF6[index].Width);
                                                                iHeight = (int)(yRatio * _frmF6[index].Height);
                                                                ctrl6.Size = new Size(iWidth, iHeight);
                                                                size = (float)Math.Round(_frmF6[index].FontSize * Math.Min(xRatio, yRatio), 2);
                                                                if (size < MenuFontMinSize) size = MenuFontMinSize;
                                                                if (_frmF6[index].FontSize < MenuFontBorder)
                                                                {
                                                                    if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                                                }
                                                                
                                                                ctrl6.Font = new Font(_frmF6[index].FontName, size, _frmF6[index].FontStyle);

                                                                //UserControl以外
                                                                if (ctrl6 is UserControl)
                                                                {
                                                                    continue;
                                                                }
                                                                if (ctrl6.HasChildren == true)
                                                                {
                                                                    // This is the deepest level walked: controls found
                                                                    // in _frmF7 are scaled, but their own children are
                                                                    // never visited.
                                                                    foreach (Control ctrl7 in ctrl6.Controls)
                                                                    {
                                                                        index = Common.SearchCtrlIndex(ctrl7, _frmF7);
                                                                        if (index < 0)
                                                                        {
                                                                            continue;   //見付からない
                                                                        }
                                                                        ctrl7.Left = (int)(xRatio * _frmF7[index].Left);
                                                                        ctrl7.Top = (int)(yRatio * _frmF7[index].Top);
                                                                        iWidth = (int)(xRatio * _frmF7[index].Width);
                                                                        iHeight = (int)(yRatio * _frmF7[index].Height);
                                                                        ctrl7.Size = new Size(iWidth, iHeight);
                                                                        size = (float)Math.Round(_frmF7[index].FontSize * Math.Min(xRatio, yRatio), 2);
                                                                        if (size < MenuFontMinSize) size = MenuFontMinSize;
                                                                        if (_frmF7[index].FontSize < MenuFontBorder)
                                                                        {
                                                                            if (size > MenuFontMaxSize) size = MenuFontMaxSize;
                                                                        }

                                                                        ctrl7.Font = new Font(_frmF7[index].FontName, size, _frmF7[index].FontStyle);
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

        #endregion

        #region === grid関連 ===

        /// <summary>
        /// cell Mouse Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any exception raised while handling the mouse-up, including one from EndEdit, is
            // caught and discarded here.
            try
            {
                // Header clicks arrive with a negative row or column index and are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    //ComboBoxのときはOnlyItemだから切り替えはしない
                    int xrow = e.RowIndex;
                    int xcol = e.ColumnIndex;
                    DataGridViewCell xCell = dataGridView1[xcol, xrow];

                    //単体
                    if (xrow >= 0 && xcol > 0)
                    {
                        // Column 0 is excluded by xcol > 0, and combo box cells are skipped so
                        // their edit state stays as it is.
                        if (xCell.GetType() != typeof(DataGridViewComboBoxCell))
                        {
                            // TenkeySetFlg is raised only around EndEdit, so code that runs while
                            // the edit is committed can see it set; it is lowered right after the
                            // commit returns.
                            TenkeySetFlg = true;
                            dataGridView1.EndEdit();
                            TenkeySetFlg = false;
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        #endregion

        #region === split container Resize ===
        /// <summary>
        ///  treeview_Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer4_Panel1_Resize(object sender, EventArgs e)
        {
            //デバイス名用表示域のリサイズ
            int iHeight = splitContainer4.Panel1.Height - 5;
            int iWidth = splitContainer4.Panel1.Width - 5;
            // Each panel's child is kept 5 pixels narrower and shorter than the panel: a 300 by
            // 200 panel gives a 295 by 195 tree view.
            treeView1.Size = new Size(iWidth, iHeight);

            //フォントサイズ
            ChangeFontSizeControlInSplitContainer(treeView1);
        }

        /// <summary>
        ///  dataGridView1_Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer4_Panel2_Resize(object sender, EventArgs e)
        {
            // Same 5-pixel margin for the grid; its font is then rescaled by the shared helper,
            // which does nothing while SoftStartedFlg is false.
            int iHeight = splitContainer4.Panel2.Height - 5;
            int iWidth = splitContainer4.Panel2.Width - 5;
            dataGridView1.Size = new Size(iWidth, iHeight);

            //フォントサイズ
            ChangeFontSizeControlInSplitContainer(dataGridView1);

        }

        /// <summary>
        ///  splitContainer3_Panel2_Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer3_Panel2_Resize(object sender, EventArgs e)
        {
            // Same 5-pixel margin for richTextBox1 in splitContainer3's second panel, followed by
            // the same font rescale.
            int iHeight = splitContainer3.Panel2.Height - 5;
            int iWidth = splitContainer3.Panel2.Width - 5;
            richTextBox1.Size = new Size(iWidth, iHeight);

            //フォントサイズ
            ChangeFontSizeControlInSplitContainer(richTextBox1);
        }

        /// <summary>
        ///  splitContainer3_Panel1_Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer3_Panel1_Resize(object sender, EventArgs e)
        {
            // Only the size of splitContainer4 is set here, with no font change; resizing it can
            // in turn resize its panels and run the two splitContainer4 handlers above, which size
            // and refont the tree view and grid.
            int iHeight = splitContainer3.Panel1.Height - 5;
            int iWidth = splitContainer3.Panel1.Width - 5;
            splitContainer4.Size = new Size(iWidth, iHeight);
        }

        /// <summary>
        /// Splitter配下のコントロールのフォントサイズをフォームサイズに比率で再設定する
        /// </summary>
        /// <param name="ctl"></param>
        private void ChangeFontSizeControlInSplitContainer(Control ctl)
        {
            // Until SoftStartedFlg is true the control's font is left unchanged.
            if (!SoftStartedFlg) return;

            float xRatio = 0f;
            float yRatio = 0f;
            // Same ratios as ResizeControls, but the base size, name and style come from the
            // single InSplitContainerFont values for every control passed in, not from a
            // per-control snapshot.
            xRatio = this.Width / _frmWidth;
            yRatio = this.Height / _frmHeight;

            float size = 10f;
            float MenuFontMinSize = 9.75F;
            float MenuFontMaxSize = 16;
            float FontBorder = 13;

            // Example: InSplitContainerFontSize 10 with ratios 2 and 1.8 gives 18; since 10 is
            // below the border of 13, the result is cut to 16.
            size = (float)Math.Round(InSplitContainerFontSize *Math.Min(xRatio , yRatio), 2);
            // The cap here is 16, lower than the 18 in ResizeControls, and applies only when the
            // base size is under 13; a base of 14 at ratio 2 keeps 28.
            if (InSplitContainerFontSize < FontBorder)
            {
                if (size > MenuFontMaxSize)
                {
                    size = MenuFontMaxSize;
                }
            }

            // The floor is applied last, so a base of 8 at ratio 0.5 gives 4, raised to 9.75.
            if (size < MenuFontMinSize) size = MenuFontMinSize;

            ctl.Font = new Font(InSplitContainerFontName, size, InSplitContainerFontStyle);
        }

        #endregion

        #region === Communication Mode ===
        /// <summary>
        /// The Host pair acts as a two-way choice: clicking the item that is already checked does
        /// nothing; otherwise it becomes checked, its partner is unchecked, and the setting is sent
        /// when the guard below holds.
        /// </summary>
        private void HostclearYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HostclearYToolStripMenuItem.Checked)
            {
                HostclearYToolStripMenuItem.Checked = true;
                HostnoClearNToolStripMenuItem.Checked = false;
                // Sending happens only when RDFStat is _QTCFile and the task is online; in any
                // other state only the check marks change and nothing is sent.
                if ((_task.RDFStat == ERDFs._QTCFile) && (_task.OnlineStat == OnlineStatus._Online))
                {
                    // Writes to the current connection number at address 152 with word index 0 and
                    // response size 0; both Host items use address 152 and differ only in the
                    // value.
                    int index = _task.OCK.ConnectNo;
                    ushort plcWordIndex = 0;
                    ushort addr = 152;
                    ushort responseSize = 0;
                    // The value string is built from "0000" plus the number and passed to
                    // API.Right with 4; this item sends 0 and its partner sends 1 the same way.
                    string value = API.Right("0000" + (0).ToString(), 4);
                    _task.Sendcomm.OneItemWrite(index, addr, plcWordIndex, responseSize, 0, value, true);
                }
            }
        }

        /// <summary>
        /// Partner of the Host clear item: same guards and address 152, sending 1 instead of 0.
        /// </summary>
        private void HostnoClearNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HostnoClearNToolStripMenuItem.Checked)
            {
                HostnoClearNToolStripMenuItem.Checked = true;
                HostclearYToolStripMenuItem.Checked = false;
                if ((_task.RDFStat == ERDFs._QTCFile) && (_task.OnlineStat == OnlineStatus._Online))
                {
                    int index = _task.OCK.ConnectNo;
                    ushort plcWordIndex = 0;
                    ushort addr = 152;
                    ushort responseSize = 0;
                    string value = API.Right("0000" + (1).ToString(), 4);
                    _task.Sendcomm.OneItemWrite(index, addr, plcWordIndex, responseSize, 0, value, true);
                }
            }

        }

        /// <summary>
        /// USB pair: the same two-way choice as the Host pair, written to address 153 instead of
        /// 152, with 0 for this item.
        /// </summary>
        private void USBclearYToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!USBclearYToolStripMenuItem1.Checked)
            {
                USBclearYToolStripMenuItem1.Checked = true;
                USBnoClearNToolStripMenuItem1.Checked = false;
                if ((_task.RDFStat == ERDFs._QTCFile) && (_task.OnlineStat == OnlineStatus._Online))
                {
                    int index = _task.OCK.ConnectNo;
                    ushort plcWordIndex = 0;
                    ushort addr = 153;
                    ushort responseSize = 0;
                    string value = API.Right("0000" + (0).ToString(), 4);
                    _task.Sendcomm.OneItemWrite(index, addr, plcWordIndex, responseSize, 0, value, true);
                }
            }
        }

        /// <summary>
        /// Partner of the USB clear item, sending 1 to address 153 under the same RDFStat and
        /// online guards.
        /// </summary>
        private void USBnoClearNToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!USBnoClearNToolStripMenuItem1.Checked)
            {
                USBnoClearNToolStripMenuItem1.Checked = true;
                USBclearYToolStripMenuItem1.Checked = false;
                if ((_task.RDFStat == ERDFs._QTCFile) && (_task.OnlineStat == OnlineStatus._Online))
                {
                    int index = _task.OCK.ConnectNo;
                    ushort plcWordIndex = 0;
                    ushort addr = 153;
                    ushort responseSize = 0;
                    string value = API.Right("0000" + (1).ToString(), 4);
                    _task.Sendcomm.OneItemWrite(index, addr, plcWordIndex, responseSize, 0, value, true);
                }
            }
        }
        #endregion

        #region === Graph ===

        /// <summary>
        /// graph初期化
        /// </summary>
        private void InitializeGraph()
        {
            //保存する制御変数ファイルを設定する
            //(1)->データフォルダ
            graph1.SetLoggingPath(TELRELOR_QTC101MFolderPath);
            //(2) XmlSaveFolderPath=>\\Application Path
            graph1.SetXmlSaveFolderPath(this.AppDataPath);
            //保存したファイルを再読込
            graph1.MyGraphSystemInfor.XMLRead(this.AppDataPath,"");

            //***グラフ用データ作成***
            if (!graph1.MyGraphSystemInfor.SystemFileExists)
            {
                // When no saved system file was found, a fresh GraphSystemInfor replaces the one
                // graph1 read, and the defaults below are built and written to AppDataPath as
                // GraphSystemInfor.xml.
                graph1.MyGraphSystemInfor = new GraphSystemInfor();

                //システム情報作成
                _task._graphSystemInfor = graph1.MyGraphSystemInfor;
                // One device with 16 channels, laid out as four inputs of four channels each to
                // match the 4 by 4 loops below; sampling uses mode 1 with a sample time of 1.
                _task._graphSystemInfor.MySystemParamater.Title = "TELRELOR-QTC101M";
                _task._graphSystemInfor.MySystemParamater.DeviceNoMax = 1;
                _task._graphSystemInfor.MySystemParamater.ChanelNoMax = 16;
                //サンプル時間
                _task._graphSystemInfor.MySystemParamater.MyChartInfor.SetSampleMode(1);
                _task._graphSystemInfor.MySystemParamater.MyChartInfor.SampleTime = 1;

                //-----------------------------------
                //デバイス情報作成
                List<ChanelInfor> asChanInfor1 = new List<ChanelInfor>();

                // Channel names come from resource strings GraphChannel_00 to GraphChannel_15, so
                // renaming a channel means editing the resources, not this code.
                System.Resources.ResourceManager rm = Properties.Resources.ResourceManager;
                string temp;
                for (var Ch = 0; Ch < 4; Ch++)
                {
                    // Input Ch owns channels Ch*4 to Ch*4+3: for Ch 2 the keys are
                    // GraphChannel_08, 09, 10 and 11. The first three channels of each input use
                    // the unit ℃ and the fourth uses %.
                    temp = rm.GetString(string.Format("GraphChannel_" + (Ch * 4).ToString("00")));
                    asChanInfor1.Add(new ChanelInfor(temp, "℃"));//LDP
                    temp = rm.GetString(string.Format("GraphChannel_" + (Ch * 4 + 1).ToString("00")));
                    asChanInfor1.Add(new ChanelInfor(temp, "℃"));//下SV
                    temp = rm.GetString(string.Format("GraphChannel_" + (Ch * 4 + 2).ToString("00")));
                    asChanInfor1.Add(new ChanelInfor(temp, "℃"));//作接点
                    temp = rm.GetString(string.Format("GraphChannel_" + (Ch * 4 + 3).ToString("00")));
                    asChanInfor1.Add(new ChanelInfor(temp, "%"));//作出力
                }


                // The first three channels of each input take their range from that input's DnShow
                // and UpShow divided by 10 to the power Digit: DnShow -2000 and UpShow 13700 with
                // Digit 1 give -200.0 to 1370.0 with one decimal place.
                for (var Ch = 0; Ch < 4; Ch++)
                {
                    //LDP
                    asChanInfor1[Ch * 4].LowLimit = _task.OCK.UDS.DnShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4].HighLimit = _task.OCK.UDS.UpShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4].DecimalPoint = (byte)_task.OCK.UDS.Digit[Ch];

                    //下SV
                    asChanInfor1[Ch * 4 + 1].LowLimit = _task.OCK.UDS.DnShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4 + 1].HighLimit = _task.OCK.UDS.UpShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4 + 1].DecimalPoint = (byte)_task.OCK.UDS.Digit[Ch];

                    //作接点
                    asChanInfor1[Ch * 4 + 2].LowLimit = _task.OCK.UDS.DnShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4 + 2].HighLimit = _task.OCK.UDS.UpShow[Ch] / Math.Pow(10.0, _task.OCK.UDS.Digit[Ch]);
                    asChanInfor1[Ch * 4 + 2].DecimalPoint = (byte)_task.OCK.UDS.Digit[Ch];

                    //作出力
                    asChanInfor1[Ch * 4 + 3].LowLimit = -32768;
                    // The fourth channel of each input ignores the input settings and spans the
                    // full signed 16-bit range with one decimal place.
                    asChanInfor1[Ch * 4 + 3].HighLimit = 32767;
                    asChanInfor1[Ch * 4 + 3].DecimalPoint = 1;
                }

                // The single device is named from resource msg020 followed by "1"; GraphDataSet
                // and GraphDataUpdate address it as DeviceInforList[0].
                DeviceInfor asDevice1 = new DeviceInfor(Properties.Resources.msg020 + "1", asChanInfor1);
                _task._graphSystemInfor.MySystemParamater.AddDevice(asDevice1);

                //-----------------------------------
                //グラフデフォルト情報
                _task._graphSystemInfor.MySystemParamater.RemoveGraphChanel();

                // Existing graph channels are removed first, then 16 slots are added, each bound
                // to device 0. Since slot runs 0 to 15, slot % 16 equals slot, so slot n shows
                // channel n.
                for (var slot = 0; slot < 16; slot++)
                {
                    GraphChanelInfor defGraphChanel = new GraphChanelInfor();
                    defGraphChanel.DeviceSelected = 0;
                    defGraphChanel.ChanelSelected = (slot % 16);
                    ChanelInfor defChanlInfor = _task._graphSystemInfor.MySystemParamater.DeviceInforList[defGraphChanel.DeviceSelected].ChanelInforList[defGraphChanel.ChanelSelected];
                    // Each slot's axis starts at the range just computed for its channel, so slot
                    // 3 gets -32768 to 32767.
                    defGraphChanel.LowAxis = defChanlInfor.LowLimit;
                    defGraphChanel.HighAxis = defChanlInfor.HighLimit;
                    _task._graphSystemInfor.MySystemParamater.AddGraphChanel(defGraphChanel);
                }

                // Written to the same AppDataPath that XMLRead was given above.
                _task._graphSystemInfor.XMLWrite(this.AppDataPath, "GraphSystemInfor.xml");
            }
            else
            {
                // With a saved file the loaded information is used as is; the resource names and
                // input ranges above are not reapplied here.
                _task._graphSystemInfor = graph1.MyGraphSystemInfor;
            }
        }

        /// <summary>
        /// グラフ設定状態表示
        /// </summary>
        private void GraphDataSet()
        {

            //***グラフ機能***
            //Graph
            //接続数
            graph1.MyGraphSystemInfor.MySystemParamater.DeviceConnect = _task.OCK.ConnectCnt;

            //----------------------------------------
            //グラフ表示用
            for (var Idx = 0; Idx < _task.OCK.ConnectCnt; Idx++)
            {
                // DeviceNo is one-based and only used to index DeviceInforList at DeviceNo - 1, so
                // the list must hold at least ConnectCnt entries.
                int DeviceNo = Idx + 1;
                int UnitNo = 1;
                var key = Common.GetDicKey(100, UnitNo);

                // The key is built from 100 and unit 1, so it is the same for every connection;
                // the device goes offline when that entry is marked empty or the port is closed,
                // and online otherwise.
                if (_task.DataEmpty[key] || !_task.ComPortOpen)
                {
                    // SetOnlineAll is called only when the state changes, so a repeated call with
                    // the same data leaves the device untouched.
                    if (graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].GetOnline() == true)//オフラインのとき
                    {
                        graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].SetOnlineAll(false);
                    }
                }
                else
                {
                    if (graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].GetOnline() == false)//オフラインのとき
                    {
                        graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].SetOnlineAll(true);
                    }
                }
            }

            //デバイス共通名称
            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].DeviceName = _task.EqNames[0];

            // Copies Sensor, IsCorFInput, IsDCInput, DnShow and UpShow for the four inputs into
            // _task's Chart arrays; GraphDataUpdate refreshes the same copies at its end.
            for (var i = 0; i < 4; i++)
            {
                _task.Chart_Range_No[i] = _task.OCK.UDS.Sensor[i];
                _task.Chart_Range_Tani[i] = _task.OCK.UDS.IsCorFInput[i];
                _task.Chart_Range_DC[i] = _task.OCK.UDS.IsDCInput[i];
                _task.Chart_DnShow[i] = _task.OCK.UDS.DnShow[i];
                _task.Chart_UpShow[i] = _task.OCK.UDS.UpShow[i];
            }
                //リミット表示
                for (var i = 0; i < 4; i++)
                {

                    // For input i, graph channels i*4 to i*4+2 on device 0 get the raw DnShow and
                    // UpShow as scale, the input's Digit as decimal point and a unit from
                    // MakeUnit(i+1, 100); input 3 covers channels 12, 13 and 14.
                    graph1.SetScalLow(0 + 0, i * 4 + 0, (int)_task.OCK.UDS.DnShow[i]);
                    graph1.SetScalHigh(0 + 0, i * 4 + 0, (int)_task.OCK.UDS.UpShow[i]);
                    graph1.SetDecimalPoint(0 + 0, i * 4 + 0, (byte)_task.OCK.UDS.Digit[i]);
                    graph1.SetUnit(0 + 0, i * 4 + 0, _task.MakeUnit(i + 1, 100));

                    graph1.SetScalLow(0 + 0, i * 4 + 1, (int)_task.OCK.UDS.DnShow[i]);
                    graph1.SetScalHigh(0 + 0, i * 4 + 1, (int)_task.OCK.UDS.UpShow[i]);
                    graph1.SetDecimalPoint(0 + 0, i * 4 + 1, (byte)_task.OCK.UDS.Digit[i]);
                    graph1.SetUnit(0 + 0, i * 4 + 1, _task.MakeUnit(i + 1, 100));

                    graph1.SetScalLow(0 + 0, i * 4 + 2, (int)_task.OCK.UDS.DnShow[i]);
                    graph1.SetScalHigh(0 + 0, i * 4 + 2, (int)_task.OCK.UDS.UpShow[i]);
                    graph1.SetDecimalPoint(0 + 0, i * 4 + 2, (byte)_task.OCK.UDS.Digit[i]);
                    graph1.SetUnit(0 + 0, i * 4 + 2, _task.MakeUnit(i + 1, 100));

                }
                //リミット設定
                for (var i = 0; i < 4; i++)
                {
                    // The fourth channel of each input (3, 7, 11, 15) is set to one decimal place,
                    // the full signed 16-bit range and the unit %, overriding what a loaded file
                    // held.
                    graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[i * 4 + 3].DecimalPoint = 1;
                    graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[i * 4 + 3].LowLimit = -32768;
                    graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[i * 4 + 3].HighLimit = 32767;

                    graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[i * 4 + 3].LowLimit = -32768;
                    graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[i * 4 + 3].Unit = "%";
                }


                graph1.GraphLimitMode = ShinkoTechChart.LimitMode._User;

                //デバイスの表示のチェック情報
                graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].Visible = true;
                //1度だけ
                graph1.InitializeUI();
        }

        /// <summary>
        /// グラフにデータ送信
        /// </summary>
        private void GraphDataUpdate()
        {
            //---------------------------------------
            //グラフ表示用
            for (var Idx = 0; Idx < _task.OCK.ConnectCnt; Idx++)
            {

                // Same per-connection online check as in GraphDataSet; readings are then written
                // for all 16 channels of device Idx.
                int DeviceNo = Idx + 1;
                int UnitNo = 1;
                var key = Common.GetDicKey(100, UnitNo);

                if (_task.DataEmpty[key] || !_task.ComPortOpen)
                {
                    if (graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].GetOnline() == true)//オフラインのとき
                    {
                        graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].SetOnlineAll(false);
                    }
                }
                else
                {
                    if (graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].GetOnline() == false)//オフラインのとき
                    {
                        graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo - 1].SetOnlineAll(true);
                    }
                }
                // allKey equals the key used for the online check and decides for every channel
                // whether readings exist, while key is reused below for each register.
                var allKey = Common.GetDicKey(100, UnitNo);


                //LDP,下SV,作接点,作出力の順にデータ作成
                ushort[] RegArray = { 100, 108, 102, 101 };
                // RegArray and DigitArray hold the same four register numbers in the order of each
                // input's channels, so position pos reads register RegArray[pos] for input chStart
                // and takes its digits and unit from that same register.
                ushort[] DigitArray = { 100, 108, 102, 101 };

                //1~4chのデータをグラフに設定
                for (var ch = 0; ch < 4; ch++)
                {
                    // chStart is the one-based input number passed to GetDicKey, GetDigit and
                    // MakeUnit, while ch stays zero-based for arrays and graph channels: ch 2 with
                    // pos 1 is input 3 and graph channel 9.
                    int chStart = ch + 1;

                    for (var pos = 0; pos < RegArray.Length; pos++)
                    {
                        key = Common.GetDicKey(RegArray[pos], chStart);
                        // When data exists each channel gets a number; otherwise the empty string
                        // is passed in its place.
                        if (!_task.DataEmpty[allKey])
                        {
                            if (pos == 0 || pos == 1)
                            {
                                // The first two channels of an input are clamped to its display
                                // range before plotting: with DnShow -2000 and UpShow 13700, a
                                // reading of 15000 is plotted as 13700 and -2500 as -2000.
                                if (_task.DataRD[key] < _task.OCK.UDS.DnShow[chStart - 1])
                                {
                                    graph1.SetValue(Idx, ch * 4 + pos, (int)_task.OCK.UDS.DnShow[chStart - 1]);
                                }
                                else if (_task.DataRD[key] > _task.OCK.UDS.UpShow[chStart - 1])
                                {
                                    graph1.SetValue(Idx, ch * 4 + pos, (int)_task.OCK.UDS.UpShow[chStart - 1]);
                                }
                                else
                                {
                                    graph1.SetValue(Idx, ch * 4 + pos, (int)_task.DataRD[key]);
                                }
                            }
                            else
                            {
                                // The third and fourth channels are plotted without clamping.
                                graph1.SetValue(Idx, ch * 4 + pos, (int)_task.DataRD[key]);
                            }
                        }
                        else
                        {
                            graph1.SetValue(Idx, ch * 4 + pos, "");
                        }


                        // Decimal point is refreshed for every channel on each update, so a change
                        // in an input's digits shows at once.
                        graph1.SetDecimalPoint(Idx, ch * 4 + pos, (byte)_task.GetDigit(chStart, DigitArray[pos]));

                        // The fourth channel keeps the % unit that GraphDataSet assigned; only the
                        // first three take the unit from MakeUnit.
                        if (pos != 3)
                        {
                            graph1.SetUnit(Idx, ch * 4 + pos, _task.MakeUnit(chStart, DigitArray[pos]));
                        }
                    }

                    // Scales of the first three channels follow the current DnShow and UpShow, so
                    // a changed input range shows on the next update.
                    graph1.SetScalLow(Idx, ch * 4, (int)_task.OCK.UDS.DnShow[chStart - 1]);
                    graph1.SetScalHigh(Idx, ch * 4, (int)_task.OCK.UDS.UpShow[chStart - 1]);

                    graph1.SetScalLow(Idx, ch * 4 + 1, (int)_task.OCK.UDS.DnShow[chStart - 1]);
                    graph1.SetScalHigh(Idx, ch * 4 + 1, (int)_task.OCK.UDS.UpShow[chStart - 1]);

                    graph1.SetScalLow(Idx, ch * 4 + 2, (int)_task.OCK.UDS.DnShow[chStart - 1]);
                    graph1.SetScalHigh(Idx, ch * 4 + 2, (int)_task.OCK.UDS.UpShow[chStart - 1]);

                    //グラフにおけるチャネルの表示
                    if (_task.OnlineStat == OnlineStatus._Online && !_task.QTC1CH4Flg && ch >= 2)
                    {
                        // When online without QTC1CH4Flg, inputs 3 and 4 (ch 2 and 3) are taken
                        // offline on the graph; the first channel's state stands for its input, so
                        // the four SetOnline calls run only once per change.
                        if (graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 0].GetOnline())
                        {
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 0].SetOnline(false);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 1].SetOnline(false);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 2].SetOnline(false);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 3].SetOnline(false);
                        }
                    }
                    else
                    {
                        // In every other case, offline included, those two inputs are brought back
                        // online if their first channel is off; inputs 1 and 2 are not switched
                        // here.
                        if (ch >= 2 && graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 0].GetOnline() == false)
                        {
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 0].SetOnline(true);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 1].SetOnline(true);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 2].SetOnline(true);
                            graph1.MyGraphSystemInfor.MySystemParamater.DeviceInforList[Idx].ChanelInforList[ch * 4 + 3].SetOnline(true);
                        }
                    }
                }

            }

            //リミットフォロー処理の変更
            for (var ch = 0; ch < graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; ch++)
            {
                // Each graph slot follows the input behind its selected channel: selections 0 to 2
                // follow input 0, 4 to 6 input 1, 8 to 10 input 2 and 12 to 14 input 3, so a slot
                // showing channel 9 follows input 2.
                switch (graph1.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[ch].ChanelSelected)
                {
                    case 0: //LDP
                    case 1: //下SV
                    case 2: //作接点
                        UpdateHaniToChannelFollowInput(ch, 0);
                        break;
                    case 4: //LDP
                    case 5: //下SV
                    case 6: //作接点
                        UpdateHaniToChannelFollowInput(ch, 1);
                        break;
                    case 8: //LDP
                    case 9: //下SV
                    case 10: //作接点
                        UpdateHaniToChannelFollowInput(ch, 2);
                        break;
                    case 12: //LDP
                    case 13: //下SV
                    case 14: //作接点
                        UpdateHaniToChannelFollowInput(ch, 3);
                        break;
                    // Selections 3, 7, 11 and 15, the fixed-range fourth channels, and any other
                    // value are left as they are.
                    default:
                        break;
                }
            }

            // The Chart copies are taken after the follow step, not before it, matching the copy
            // made at the end of GraphDataSet.
            for (var i = 0; i < 4; i++)
            {
                _task.Chart_Range_No[i] = _task.OCK.UDS.Sensor[i];
                _task.Chart_Range_Tani[i] = _task.OCK.UDS.IsCorFInput[i];
                _task.Chart_Range_DC[i] = _task.OCK.UDS.IsDCInput[i];
                _task.Chart_DnShow[i] = _task.OCK.UDS.DnShow[i];
                _task.Chart_UpShow[i] = _task.OCK.UDS.UpShow[i];
            }

        }

        #endregion

    }
}
