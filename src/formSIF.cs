using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDATRO
{
    /// <summary>
    /// PLC communication (SIF) window. Each LoadProc reads the SIF items from the controller while
    /// online (ThreadRead with SIFReadFlg set) and shows them, name and value, one row per item
    /// (and channel). Closing only hides the window, as formError does.
    /// </summary>
    public partial class formSIF : Form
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
        // SIF読み出しスレッド（実行中のみ）
        private ThreadRead _readThread = null;
        // 読み出し完了（ワーカースレッドから設定、タイマーで処理）
        private volatile bool _bReadEnd = false;
        // 読み出し前の値（変化の確認用）
        private List<short> _lstValueBefore = null;
        #endregion

        #region コンストラクタ
        public formSIF(TaskMgr task)
        {
            InitializeComponent();
            InitLang_formSIF();
            _task = task;
        }
        #endregion

        #region 初期表示設定
        private void InitLang_formSIF()
        {
            this.Text = Properties.Resources.SIF_000_formSIF;
            btnClose.Text = Properties.Resources.formError_01;
        }
        #endregion

        #region ロード処理
        /// <summary>
        /// The columns are made once: closing hides the form, so Load runs only once.
        /// </summary>
        private void formSIF_Load(object sender, EventArgs e)
        {
            InitializeDgv(dataGridView1);
            CreateDataForDgv();
        }
        #endregion

        #region データグリッドの作成
        /// <summary>
        /// データグリッド初期化（項目名列 + 値列）
        /// </summary>
        /// <param name="dgvNo"></param>
        private void InitializeDgv(DataGridView dgvNo)
        {
            //項目名称
            DataGridViewColumn column = new DataGridViewColumn();
            DataGridViewCell cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.Main_036_kmk;
            column.Name = "column" + 0;
            column.Width = 400;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            //値
            column = new DataGridViewColumn();
            cell = new DataGridViewTextBoxCell();
            column.HeaderText = Properties.Resources.SettingDisp_001_Label1;   // "Current value"
            column.Name = "column" + 1;
            column.Width = 150;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.CellTemplate = cell;
            column.ReadOnly = true;
            dgvNo.Columns.Add(column);

            dgvNo.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            dgvNo.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// データグリッドにSIF項目を設定
        /// </summary>
        /// <remarks>
        /// One row per item and channel. The name is the resource "Com_" plus the item number in
        /// four digits, as in formError, followed by the channel for a per-channel item.
        /// </remarks>
        private void CreateDataForDgv()
        {
            DataGridView dgvNo = this.dataGridView1;
            System.Resources.ResourceManager resources = Properties.Resources.ResourceManager;
            int row = 0;
            string name;

            if (dgvNo.Columns.Count == 0) return;

            dgvNo.Rows.Clear();
            // キーは「項目番号:CH」（TaskMgr.ItemKeys）
            foreach (string key in TaskMgr.ItemKeys(_task.GetItemList(EListType._SIF, 0)))
            {
                int com = int.Parse(key.Substring(0, 4));
                int ch = int.Parse(key.Substring(5));
                name = resources.GetString("Com_" + key.Substring(0, 4));
                if (ch != 0) name = name + " CH" + ch.ToString();

                dgvNo.Rows.Add(new DataGridViewRow());
                dgvNo[0, row].Value = name;
                dgvNo[1, row].Value = _task.MakeText((ch == 0) ? 1 : ch, com, ch);
                row++;
            }
        }

        /// <summary>
        /// 現在のSIF項目の値（DataRD）
        /// </summary>
        private List<short> GetSIFValues()
        {
            List<short> lstValue = new List<short>();
            foreach (string key in TaskMgr.ItemKeys(_task.GetItemList(EListType._SIF, 0)))
            {
                lstValue.Add(_task.DataRD[key]);
            }
            return lstValue;
        }
        #endregion

        #region 読み出し
        /// <summary>
        /// Starts the read of the SIF items. ThreadRead skips its flag-register decoding because
        /// SIFReadFlg is set (the list does not hold those registers).
        /// </summary>
        private void ReadStart()
        {
            _bReadEnd = false;
            _lstValueBefore = GetSIFValues();
            _readThread = new ThreadRead(_task);
            _readThread.SIFReadFlg = true;
            _readThread.LoadingDisp = true;
            _readThread.SetParameter(_task.OCK.ConnectNo, _task.GetItemList(EListType._SIF, 0));
            _readThread.OnComplete += new EventHandler(_readThread_OnComplete);
            _readThread.ReadStart();
        }

        /// <summary>
        /// Runs on the read thread, so it only raises the flag; the timer does the rest.
        /// </summary>
        private void _readThread_OnComplete(object sender, EventArgs e)
        {
            _bReadEnd = true;
        }

        /// <summary>
        /// 読み出し完了処理（UIスレッド）
        /// </summary>
        private void ReadEndProc()
        {
            if (_readThread == null || !_bReadEnd) return;

            _bReadEnd = false;
            _readThread.OnComplete -= _readThread_OnComplete;
            // When a value has changed (the SIF module count, for instance), the main window redraws
            // the expansion group on this flag.
            List<short> lstValueAfter = GetSIFValues();
            for (int i = 0; i < lstValueAfter.Count; i++)
            {
                if (lstValueAfter[i] != _lstValueBefore[i])
                {
                    _task.UpdateSIFModuleNoFlg = true;
                    break;
                }
            }
            _readThread = null;
            CreateDataForDgv();
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped while the form is hidden. LoadProc starts it again.
            tmRefresh.Stop();
            this.Hide();
        }

        /// <summary>
        /// Checks every 1000 ms whether the read has ended.
        /// </summary>
        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            ReadEndProc();
        }

        //Form終了不可処理
        private void formSIF_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmRefresh.Stop();
            if (_bEndFlag) return;
            // The close is cancelled and the form hidden, so the same instance can be shown again.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Called on every menu click: shows the values held now and, while online, reads them
        /// again from the controller (unless a read is still running).
        /// </summary>
        public void LoadProc()
        {
            ReadEndProc();
            CreateDataForDgv();
            if (_task.OnlineStat == OnlineStatus._Online && _readThread == null)
            {
                ReadStart();
            }
            tmRefresh.Start();
        }
    }
}
