/*
 * Shows the device's communication errors, held in a TaskMgr, as a five-column grid and keeps that
 * grid current while the window is open. On the first showing, Load builds the columns once and
 * fills the rows from _task.ComErrorNo and _task.ComErrorLst. After that, a one-second timer
 * started by LoadProc rebuilds the rows whenever _task.FormErrorUpdateReq is set, and each rebuild
 * clears that flag again. The Close button and the window frame only stop the timer and hide the
 * form, so the same instance and its grid are reused. The form truly closes only after EndFlag has
 * been set to true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NORDATRO
{
    public partial class formError : Form
    {
        #region プロパティ
        /// <summary>
        /// Read-only view of _bCancelFlag, which the constructor sets to false.
        /// </summary>
        public bool CancelFlag
        {
            get { return _bCancelFlag; }
        }
        /// <summary>
        /// Write-only switch; true lets the next FormClosing go through instead of being turned
        /// into a hide.
        /// </summary>
        public bool EndFlag
        {
            set { _bEndFlag = value; }
        }
        #endregion
        #region メンバー変数
        /// <summary>
        /// Supplies the error count and the error lists, and holds the FormErrorUpdateReq flag that
        /// this form clears after each rebuild.
        /// </summary>
        private TaskMgr _task = null;
        private bool _bEndFlag = false;
        private bool _bCancelFlag = false;
        #endregion
        #region コンストラクタ

        public formError(TaskMgr task)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the resource texts replace the designer's fixed
            // "formError" and "Close" texts.
            InitLang_formError();
            _task = task;
            _bCancelFlag = false;

        }
        #endregion

        #region 初期表示設定
        private void InitLang_formError()
        {
            this.Text = Properties.Resources.formError_00;
            btnClose.Text = Properties.Resources.formError_01;
        }
        #endregion

        #region ロード処理
        private void formError_Load(object sender, EventArgs e)
        {
            // Load runs only before the first showing, and closing hides the form instead of
            // disposing it, so the columns are added once and never duplicated on later showings.
            InitializeDgv(dataGridView1);
            CreateDataForDgv(_task.ComErrorNo);

        }

        #endregion

        #region データグリッドの作成
        /// <summary>
        /// データグリッド初期化
        /// </summary>
        /// <param name="dgvNo"></param>
        private void InitializeDgv(DataGridView dgvNo)
        {
            //タイトル
            DataGridViewColumn column = new DataGridViewColumn();
            // Each of the five columns is a read-only, non-sortable text column named column0 to
            // column4. CreateDataForDgv fills cells by index 0 to 4, so the add order here decides
            // which data lands in which column.
            DataGridViewCell cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.formError_02;
            column.Name = "column" + 0;
            column.Visible = true;
            column.Width = 58;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            //項目名称
            column = new DataGridViewColumn();
            cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.formError_03;
            column.Name = "column" + 1;
            column.Visible = true;
            column.Width = 270;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            //CH
            column = new DataGridViewColumn();
            cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.formError_06;
            column.Name = "column" + 2;
            column.Visible = true;
            column.Width = 70;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);
            
            //エラー内容
            column = new DataGridViewColumn();
            cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.formError_04;
            column.Name = "column" + 3;
            column.Visible = true;
            column.Width = 280;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            //備考
            column = new DataGridViewColumn();
            cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.formError_05;
            column.Name = "column" + 4;
            column.Visible = true;
            column.Width = 270;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            //セルのスタイルを設定
            //セルの色を白で固定
            dgvNo.DefaultCellStyle.BackColor = System.Drawing.Color.White;

            dgvNo.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            // Wrapping together with the 60-pixel row height set in CreateDataForDgv lets long
            // error and memo texts span several lines.
            this.dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

        }

        /// <summary>
        /// データグリッドにデータを設定
        /// </summary>
        /// <param name="ErrorNo"></param>
        private void CreateDataForDgv(ushort ErrorNo)
        {
            DataGridView dgvNo = this.dataGridView1;
            DataGridViewRow row;
            System.Resources.ResourceManager resources=Properties.Resources.ResourceManager;
            string szRsc = "Com_";
            string szRscMemo = "formError_memo_";

            // Rows are rebuilt from scratch on every call, so a shorter error list also removes
            // the old rows.
            dgvNo.Rows.Clear();
            // One row per entry of the ComErrorLst arrays, up to ErrorNo; with ErrorNo 0 the grid
            // stays empty.
            for (short s = 0; s < ErrorNo; s++)
            {
                row = new DataGridViewRow();
                row.Height = 60;
                dgvNo.Rows.Add(row);

                // Row numbers are one-based and padded to two digits: s = 0 shows "01" and s = 11
                // shows "12".
                dgvNo[0, s].Value = (s + 1).ToString("00");
                // The item name is the resource "Com_" plus the four-digit item index, so index 12
                // looks up "Com_0012". GetString yields null when no resource has that name, which
                // leaves the cell blank.
                dgvNo[1, s].Value = resources.GetString(string.Format(szRsc + _task.ComErrorLst.KmkIndex[s].ToString("0000")));
                // Channel 0 shows blank; any other value n shows "CHn", so 3 gives "CH3".
                if (_task.ComErrorLst.CHIndex[s] == 0)
                {
                    dgvNo[2, s].Value = "";
                }
                else
                {
                    dgvNo[2, s].Value ="CH" + _task.ComErrorLst.CHIndex[s].ToString();
                }
                // _NG and _NonRespon map to the same text. _KeyStat, and any value without a case,
                // leave the new cell empty.
                switch (_task.ComErrorLst.ErrorIndex[s])
                {
                    case Ecst._NonCmd:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_00;
                        break;
                    case Ecst._NonItem:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_01;
                        break;
                    case Ecst._OutRange:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_02;
                        break;
                    case Ecst._ATStat:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_03;
                        break;
                    case Ecst._NG:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_04;
                        break;
                    case Ecst._NonRespon:
                        dgvNo[3, s].Value = Properties.Resources.formError_ComError_04;
                        break;
                    case Ecst._KeyStat:
                        break;
                }
                // Memo index 0 means no memo. Otherwise the resource "formError_memo_" plus a
                // two-digit index is shown, so 5 reads "formError_memo_05".
                if (_task.ComErrorLst.MemoStrIndex[s] == 0)
                {
                    dgvNo[4, s].Value = "";
                }
                else
                {
                    dgvNo[4, s].Value = resources.GetString(string.Format(szRscMemo + _task.ComErrorLst.MemoStrIndex[s].ToString("00")));
                }
            }
            // After this, the timer rebuilds only once _task sets the flag again.
            _task.FormErrorUpdateReq = false;
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Stopping the timer before hiding means no rebuilds happen while hidden; LoadProc has
            // to be called again to resume them.
            tmRefresh.Stop();
            this.Hide();
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            // Ticks every 1000 ms while started and only polls the flag, so rows are rebuilt only
            // when _task asks for it.
            if (_task.FormErrorUpdateReq)
            {
                CreateDataForDgv(_task.ComErrorNo);
            }

        }

        //Form終了不可処理
        private void formError_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmRefresh.Stop();
            // With EndFlag set, the close proceeds with the timer already stopped; otherwise the
            // close is cancelled and the form is only hidden.
            if (_bEndFlag) return;
            e.Cancel = true;
            this.Hide();
        }

        public void LoadProc()
        {
            // The designer leaves the timer stopped and nothing else here starts it, so refreshing
            // begins only after this call.
            tmRefresh.Start();
        }

    }

}
