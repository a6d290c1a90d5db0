using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDATRO
{
    /// <summary>
    /// Shows the bits of the two status words of each channel (items 103 and 104, kept in
    /// Mon1_StateFlag and Mon2_StateFlag by the regular reading) with their names, refreshed every
    /// second. Closing only hides the window, as formError does.
    /// </summary>
    public partial class formStatusFlag : Form
    {
        #region プロパティ
        /// <summary>
        /// This must be set to true before Close will really close the form. Otherwise closing only
        /// hides it.
        /// </summary>
        public bool EndFlag
        {
            set { _bEndFlag = value; }
        }
        #endregion

        #region メンバー変数
        private TaskMgr _task = null;
        private bool _bEndFlag = false;
        // 1ワードのビット数（状態フラグ1・状態フラグ2）
        private const int BitCount = 16;
        #endregion

        #region コンストラクタ
        public formStatusFlag(TaskMgr task)
        {
            InitializeComponent();
            InitLang_formStatusFlag();
            _task = task;
        }
        #endregion

        #region 初期表示設定
        private void InitLang_formStatusFlag()
        {
            this.Text = Properties.Resources.StatusFlag_000_formStatusFlag;
            btnClose.Text = Properties.Resources.formError_01;
        }
        #endregion

        #region ロード処理
        /// <summary>
        /// The rows are made once: closing hides the form, so Load runs only once.
        /// </summary>
        private void formStatusFlag_Load(object sender, EventArgs e)
        {
            InitializeDgv(dataGridView1);
            UpdateDataForDgv();
        }
        #endregion

        #region データグリッドの作成
        /// <summary>
        /// データグリッド初期化（項目名列 + CH1～CH4列、1ビット1行）
        /// </summary>
        /// <param name="dgvNo"></param>
        private void InitializeDgv(DataGridView dgvNo)
        {
            System.Resources.ResourceManager resources = Properties.Resources.ResourceManager;
            string[] header = new string[] { Properties.Resources.Main_036_kmk,
                                             Properties.Resources.Main_037_CH1,
                                             Properties.Resources.Main_038_CH2,
                                             Properties.Resources.Main_039_CH3,
                                             Properties.Resources.Main_040_CH4 };
            DataGridViewColumn column;
            DataGridViewCell cell;

            for (int i = 0; i < header.Length; i++)
            {
                column = new DataGridViewColumn();
                cell = new DataGridViewTextBoxCell();
                column.HeaderText = header[i];
                column.Name = "column" + i;
                column.Width = (i == 0) ? 260 : 70;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The alignment goes on the column, so that each cell keeps a style of its own
                // for the ON colour.
                column.DefaultCellStyle.Alignment = (i == 0) ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleCenter;
                column.CellTemplate = cell;
                column.ReadOnly = true;
                dgvNo.Columns.Add(column);
            }

            // 行0～15：状態フラグ1（103）のビット0～15、行16～31：状態フラグ2（104）のビット0～15
            // The name of row n is the resource "StatusFlag_Bit_" plus n as two digits.
            for (int n = 0; n < BitCount * 2; n++)
            {
                dgvNo.Rows.Add(new DataGridViewRow());
                dgvNo[0, n].Value = resources.GetString("StatusFlag_Bit_" + n.ToString("00"));
            }

            dgvNo.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            dgvNo.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// データグリッドにビット状態を設定
        /// </summary>
        private void UpdateDataForDgv()
        {
            DataGridView dgvNo = this.dataGridView1;
            StateMgr flag;
            bool bOn;
            int mask;

            if (dgvNo.Rows.Count < BitCount * 2) return;

            // A 2-channel controller has no CH3 and CH4.
            dgvNo.Columns[3].Visible = _task.QTC1CH4Flg;
            dgvNo.Columns[4].Visible = _task.QTC1CH4Flg;

            for (int ch = 0; ch < Common.MaxCHCount; ch++)
            {
                for (int n = 0; n < BitCount * 2; n++)
                {
                    flag = (n < BitCount) ? _task.Mon1_StateFlag[ch] : _task.Mon2_StateFlag[ch];
                    mask = 1 << (n % BitCount);
                    bOn = flag.BitONCheck(mask);

                    DataGridViewCell cell = dgvNo[ch + 1, n];
                    string text = bOn ? Properties.Resources.StatusFlag_001_ON : Properties.Resources.StatusFlag_002_OFF;
                    if (!text.Equals(cell.Value))
                    {
                        cell.Value = text;
                        cell.Style.BackColor = bOn ? Color.Yellow : Color.White;
                    }
                }
            }
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped while the form is hidden. LoadProc starts it again.
            tmRefresh.Stop();
            this.Hide();
        }

        /// <summary>
        /// Every 1000 ms the grid shows the flags of the last regular reading.
        /// </summary>
        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            UpdateDataForDgv();
        }

        //Form終了不可処理
        private void formStatusFlag_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmRefresh.Stop();
            if (_bEndFlag) return;
            // The close is cancelled and the form hidden, so the same instance can be shown again.
            e.Cancel = true;
            this.Hide();
        }

        public void LoadProc()
        {
            UpdateDataForDgv();
            tmRefresh.Start();
        }
    }
}
