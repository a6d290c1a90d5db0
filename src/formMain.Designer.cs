namespace NORDATRO
{
    public partial class formMain : System.Windows.Forms.Form
    {
        private const int CH1No = 1;
        private const int CH2No = 2;
        private const int CH3No = 3;
        private const int CH4No = 4;
        private const int HeatColdCtrlIndex = 1;

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuStrip mnuMain;
        internal System.Windows.Forms.ToolStripMenuItem mnu_File;
        private System.Windows.Forms.ToolStripMenuItem uploadUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileLoadLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileSaveSToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem PrinterPToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem EndEToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnu_User;
        internal System.Windows.Forms.ToolStripMenuItem LoggingLToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnu_Start;
        internal System.Windows.Forms.ToolStripMenuItem mnu_FileStop;
        internal System.Windows.Forms.ToolStripMenuItem CommunicationConditionCToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnu_Help;
        internal System.Windows.Forms.ToolStripMenuItem HelpMToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        internal System.Windows.Forms.ToolStripMenuItem VersionInformationVToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOnlineOffline;
        internal System.Windows.Forms.Label lblReadStatus;
        private System.Windows.Forms.TabPage tabPageGraph;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Timer tmRefresh;
        private System.Windows.Forms.ToolStripMenuItem communicationConditionAutoSearchSToolStripMenuItem;
        internal System.Windows.Forms.Panel pnlCommCondition;
        internal System.Windows.Forms.ComboBox cmbCommStopbit;
        internal System.Windows.Forms.Label lblCommStopbit;
        internal System.Windows.Forms.ComboBox cmbCommProtocol;
        internal System.Windows.Forms.Label lblCommNo;
        internal System.Windows.Forms.ComboBox cmbCommDatabitParity;
        internal System.Windows.Forms.Label lblCommDatabitParity;
        internal System.Windows.Forms.Button btnComSetting;
        internal System.Windows.Forms.NumericUpDown numMaxConnect;
        internal System.Windows.Forms.ComboBox cmbValueRead;
        internal System.Windows.Forms.ComboBox cmbCommSpeed;
        internal System.Windows.Forms.ComboBox cmbCommPort;
        internal System.Windows.Forms.Label lblReading;
        internal System.Windows.Forms.Label lblCommSpeed;
        internal System.Windows.Forms.Label lblCommPort;
        internal System.Windows.Forms.Label lblMaxConnect;
        internal System.Windows.Forms.Label lblCommProtocol;
        internal System.Windows.Forms.ComboBox cmbCommNo;
        internal System.Windows.Forms.ToolStripMenuItem AlarmHistoryAToolStripMenuItem;
        internal System.Windows.Forms.Label lblErrDisp;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripMenuItem hostSetValueChangeFlagClearSelectionHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSBSetValueChangeFlagClearSelectionUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HostclearYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HostnoClearNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem USBclearYToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem USBnoClearNToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sIFFunctionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionInformationVToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem softwareUpdateUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSynchronizationIToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem enabledSynSet;
        private System.Windows.Forms.ToolStripMenuItem DisabledSynSet;
        private System.Windows.Forms.ToolStripMenuItem communicationErrorMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modelChangeOToolStripMenuItem;
        private ShinkoTechChart.Graph graph1;
        private System.Windows.Forms.ToolStripMenuItem dataClearRToolStripMenuItem;
        private System.Windows.Forms.CheckBox ckbAllPort;
        internal System.Windows.Forms.Button btnDeviceMng;
        private System.Windows.Forms.TabControl tabControl1;

        private System.Collections.Generic.List<ControlPositionType> _frmF0;
        private System.Collections.Generic.List<ControlPositionType> _frmF1;
        private System.Collections.Generic.List<ControlPositionType> _frmF2;
        private System.Collections.Generic.List<ControlPositionType> _frmF3;
        private System.Collections.Generic.List<ControlPositionType> _frmF4;
        private System.Collections.Generic.List<ControlPositionType> _frmF5;
        private System.Collections.Generic.List<ControlPositionType> _frmF6;
        private System.Collections.Generic.List<ControlPositionType> _frmF7;
        private float InSplitContainerFontSize;
        private string InSplitContainerFontName;
        private System.Drawing.FontStyle InSplitContainerFontStyle;
        private float _datagrid1Height;
        private float _datagrid1OldHeight;
        private float _datagrid1OldWidth;
        private float _frmWidth;
        private float _frmHeight;
        private int ComErrorNo;
        public string TELRELOR_QTC101MFolderPath;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// メニュー、タブ、ラベル等の文字列と cmbValueRead の項目は InitLang_FormMain で設定されます（cmbCommPort の項目は実行時に入れ替わります）。
        /// formMain_Resize、dataGridView1 の Resize / CellValueChanged は実行時に登録されます。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileLoadLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSaveSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrinterPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EndEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_User = new System.Windows.Forms.ToolStripMenuItem();
            this.LoggingLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Start = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_FileStop = new System.Windows.Forms.ToolStripMenuItem();
            this.CommunicationConditionCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationConditionAutoSearchSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlarmHistoryAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hostSetValueChangeFlagClearSelectionHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HostclearYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HostnoClearNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSBSetValueChangeFlagClearSelectionUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.USBclearYToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.USBnoClearNToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sIFFunctionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSynchronizationIToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enabledSynSet = new System.Windows.Forms.ToolStripMenuItem();
            this.DisabledSynSet = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationErrorMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelChangeOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataClearRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.VersionInformationVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionInformationVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareUpdateUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOnlineOffline = new System.Windows.Forms.Button();
            this.lblReadStatus = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.lblErrDisp = new System.Windows.Forms.Label();
            this.pnlCommCondition = new System.Windows.Forms.Panel();
            this.lblCommPort = new System.Windows.Forms.Label();
            this.cmbCommPort = new System.Windows.Forms.ComboBox();
            this.ckbAllPort = new System.Windows.Forms.CheckBox();
            this.lblCommProtocol = new System.Windows.Forms.Label();
            this.cmbCommProtocol = new System.Windows.Forms.ComboBox();
            this.lblCommNo = new System.Windows.Forms.Label();
            this.cmbCommNo = new System.Windows.Forms.ComboBox();
            this.lblCommSpeed = new System.Windows.Forms.Label();
            this.cmbCommSpeed = new System.Windows.Forms.ComboBox();
            this.lblCommDatabitParity = new System.Windows.Forms.Label();
            this.cmbCommDatabitParity = new System.Windows.Forms.ComboBox();
            this.lblCommStopbit = new System.Windows.Forms.Label();
            this.cmbCommStopbit = new System.Windows.Forms.ComboBox();
            this.lblMaxConnect = new System.Windows.Forms.Label();
            this.numMaxConnect = new System.Windows.Forms.NumericUpDown();
            this.lblReading = new System.Windows.Forms.Label();
            this.cmbValueRead = new System.Windows.Forms.ComboBox();
            this.btnDeviceMng = new System.Windows.Forms.Button();
            this.btnComSetting = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tabPageGraph = new System.Windows.Forms.TabPage();
            this.graph1 = new ShinkoTechChart.Graph();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tmRefresh = new System.Windows.Forms.Timer(this.components);
            this.mnuMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.pnlCommCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPageGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_File,
            this.mnu_User,
            this.mnu_Help});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1008, 24);
            this.mnuMain.TabIndex = 0;
            // 
            // mnu_File
            // 
            this.mnu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadUToolStripMenuItem,
            this.downloadDToolStripMenuItem,
            this.fileLoadLToolStripMenuItem,
            this.fileSaveSToolStripMenuItem,
            this.PrinterPToolStripMenuItem,
            this.EndEToolStripMenuItem});
            this.mnu_File.Name = "mnu_File";
            // 
            // uploadUToolStripMenuItem
            // 
            this.uploadUToolStripMenuItem.Name = "uploadUToolStripMenuItem";
            this.uploadUToolStripMenuItem.Click += new System.EventHandler(this.uploadUToolStripMenuItem_Click);
            // 
            // downloadDToolStripMenuItem
            // 
            this.downloadDToolStripMenuItem.Name = "downloadDToolStripMenuItem";
            this.downloadDToolStripMenuItem.Click += new System.EventHandler(this.downloadDToolStripMenuItem_Click);
            // 
            // fileLoadLToolStripMenuItem
            // 
            this.fileLoadLToolStripMenuItem.Name = "fileLoadLToolStripMenuItem";
            this.fileLoadLToolStripMenuItem.Click += new System.EventHandler(this.fileLoadLToolStripMenuItem_Click);
            // 
            // fileSaveSToolStripMenuItem
            // 
            this.fileSaveSToolStripMenuItem.Name = "fileSaveSToolStripMenuItem";
            this.fileSaveSToolStripMenuItem.Click += new System.EventHandler(this.fileSaveSToolStripMenuItem_Click);
            // 
            // PrinterPToolStripMenuItem
            // 
            this.PrinterPToolStripMenuItem.Name = "PrinterPToolStripMenuItem";
            this.PrinterPToolStripMenuItem.Click += new System.EventHandler(this.PrinterPToolStripMenuItem_Click);
            // 
            // EndEToolStripMenuItem
            // 
            this.EndEToolStripMenuItem.Name = "EndEToolStripMenuItem";
            this.EndEToolStripMenuItem.Click += new System.EventHandler(this.EndEToolStripMenuItem_Click);
            // 
            // mnu_User
            // 
            this.mnu_User.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoggingLToolStripMenuItem,
            this.CommunicationConditionCToolStripMenuItem,
            this.communicationConditionAutoSearchSToolStripMenuItem,
            this.AlarmHistoryAToolStripMenuItem,
            this.hostSetValueChangeFlagClearSelectionHToolStripMenuItem,
            this.uSBSetValueChangeFlagClearSelectionUToolStripMenuItem,
            this.sIFFunctionToolStripMenuItem,
            this.setSynchronizationIToolStripMenuItem1,
            this.communicationErrorMToolStripMenuItem,
            this.modelChangeOToolStripMenuItem,
            this.dataClearRToolStripMenuItem});
            this.mnu_User.Name = "mnu_User";
            // 
            // LoggingLToolStripMenuItem
            // 
            this.LoggingLToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Start,
            this.mnu_FileStop});
            this.LoggingLToolStripMenuItem.Name = "LoggingLToolStripMenuItem";
            // 
            // mnu_Start
            // 
            this.mnu_Start.Name = "mnu_Start";
            this.mnu_Start.Click += new System.EventHandler(this.mnu_Start_Click);
            // 
            // mnu_FileStop
            // 
            this.mnu_FileStop.Name = "mnu_FileStop";
            this.mnu_FileStop.Click += new System.EventHandler(this.mnu_FileStop_Click);
            // 
            // CommunicationConditionCToolStripMenuItem
            // 
            this.CommunicationConditionCToolStripMenuItem.Name = "CommunicationConditionCToolStripMenuItem";
            this.CommunicationConditionCToolStripMenuItem.Click += new System.EventHandler(this.CommunicationConditionCToolStripMenuItem_Click);
            // 
            // communicationConditionAutoSearchSToolStripMenuItem
            // 
            this.communicationConditionAutoSearchSToolStripMenuItem.Name = "communicationConditionAutoSearchSToolStripMenuItem";
            this.communicationConditionAutoSearchSToolStripMenuItem.Click += new System.EventHandler(this.communicationConditionAutoSearchToolStripMenuItemToolStripMenuItem_Click);
            // 
            // AlarmHistoryAToolStripMenuItem
            // 
            this.AlarmHistoryAToolStripMenuItem.Name = "AlarmHistoryAToolStripMenuItem";
            // 
            // hostSetValueChangeFlagClearSelectionHToolStripMenuItem
            // 
            this.hostSetValueChangeFlagClearSelectionHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HostclearYToolStripMenuItem,
            this.HostnoClearNToolStripMenuItem});
            this.hostSetValueChangeFlagClearSelectionHToolStripMenuItem.Name = "hostSetValueChangeFlagClearSelectionHToolStripMenuItem";
            // 
            // HostclearYToolStripMenuItem
            // 
            this.HostclearYToolStripMenuItem.Name = "HostclearYToolStripMenuItem";
            this.HostclearYToolStripMenuItem.Click += new System.EventHandler(this.HostclearYToolStripMenuItem_Click);
            // 
            // HostnoClearNToolStripMenuItem
            // 
            this.HostnoClearNToolStripMenuItem.Name = "HostnoClearNToolStripMenuItem";
            this.HostnoClearNToolStripMenuItem.Click += new System.EventHandler(this.HostnoClearNToolStripMenuItem_Click);
            // 
            // uSBSetValueChangeFlagClearSelectionUToolStripMenuItem
            // 
            this.uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.USBclearYToolStripMenuItem1,
            this.USBnoClearNToolStripMenuItem1});
            this.uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.Name = "uSBSetValueChangeFlagClearSelectionUToolStripMenuItem";
            // 
            // USBclearYToolStripMenuItem1
            // 
            this.USBclearYToolStripMenuItem1.Name = "USBclearYToolStripMenuItem1";
            this.USBclearYToolStripMenuItem1.Click += new System.EventHandler(this.USBclearYToolStripMenuItem1_Click);
            // 
            // USBnoClearNToolStripMenuItem1
            // 
            this.USBnoClearNToolStripMenuItem1.Name = "USBnoClearNToolStripMenuItem1";
            this.USBnoClearNToolStripMenuItem1.Click += new System.EventHandler(this.USBnoClearNToolStripMenuItem1_Click);
            // 
            // sIFFunctionToolStripMenuItem
            // 
            this.sIFFunctionToolStripMenuItem.Name = "sIFFunctionToolStripMenuItem";
            this.sIFFunctionToolStripMenuItem.Click += new System.EventHandler(this.sIFFunctionToolStripMenuItem_Click);
            // 
            // setSynchronizationIToolStripMenuItem1
            // 
            this.setSynchronizationIToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enabledSynSet,
            this.DisabledSynSet});
            this.setSynchronizationIToolStripMenuItem1.Name = "setSynchronizationIToolStripMenuItem1";
            // 
            // enabledSynSet
            // 
            this.enabledSynSet.Name = "enabledSynSet";
            this.enabledSynSet.Click += new System.EventHandler(this.enabledToolStripMenuItem_Click);
            // 
            // DisabledSynSet
            // 
            this.DisabledSynSet.Name = "DisabledSynSet";
            this.DisabledSynSet.Click += new System.EventHandler(this.DisabledSynSet_Click);
            // 
            // communicationErrorMToolStripMenuItem
            // 
            this.communicationErrorMToolStripMenuItem.Name = "communicationErrorMToolStripMenuItem";
            this.communicationErrorMToolStripMenuItem.Click += new System.EventHandler(this.communicationErrorMToolStripMenuItem_Click);
            // 
            // modelChangeOToolStripMenuItem
            // 
            this.modelChangeOToolStripMenuItem.Name = "modelChangeOToolStripMenuItem";
            this.modelChangeOToolStripMenuItem.Click += new System.EventHandler(this.modelChangeOToolStripMenuItem_Click);
            // 
            // dataClearRToolStripMenuItem
            // 
            this.dataClearRToolStripMenuItem.Name = "dataClearRToolStripMenuItem";
            this.dataClearRToolStripMenuItem.Click += new System.EventHandler(this.dataClearRToolStripMenuItem_Click);
            // 
            // mnu_Help
            // 
            this.mnu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMToolStripMenuItem,
            this.ToolStripSeparator7,
            this.VersionInformationVToolStripMenuItem,
            this.versionInformationVToolStripMenuItem1,
            this.softwareUpdateUToolStripMenuItem});
            this.mnu_Help.Name = "mnu_Help";
            // 
            // HelpMToolStripMenuItem
            // 
            this.HelpMToolStripMenuItem.Name = "HelpMToolStripMenuItem";
            this.HelpMToolStripMenuItem.Click += new System.EventHandler(this.HelpMToolStripMenuItem_Click);
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            // 
            // VersionInformationVToolStripMenuItem
            // 
            this.VersionInformationVToolStripMenuItem.Name = "VersionInformationVToolStripMenuItem";
            this.VersionInformationVToolStripMenuItem.Click += new System.EventHandler(this.VersionInformationVToolStripMenuItem_Click);
            // 
            // versionInformationVToolStripMenuItem1
            // 
            this.versionInformationVToolStripMenuItem1.Name = "versionInformationVToolStripMenuItem1";
            this.versionInformationVToolStripMenuItem1.Click += new System.EventHandler(this.versionInformationVToolStripMenuItem1_Click);
            // 
            // softwareUpdateUToolStripMenuItem
            // 
            this.softwareUpdateUToolStripMenuItem.Name = "softwareUpdateUToolStripMenuItem";
            this.softwareUpdateUToolStripMenuItem.Click += new System.EventHandler(this.softwareUpdateUToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOnlineOffline);
            this.groupBox1.Controls.Add(this.lblReadStatus);
            this.groupBox1.Location = new System.Drawing.Point(4, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1000, 52);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnOnlineOffline
            // 
            this.btnOnlineOffline.Location = new System.Drawing.Point(8, 16);
            this.btnOnlineOffline.Name = "btnOnlineOffline";
            this.btnOnlineOffline.Size = new System.Drawing.Size(160, 30);
            this.btnOnlineOffline.TabIndex = 0;
            this.btnOnlineOffline.UseVisualStyleBackColor = true;
            this.btnOnlineOffline.Click += new System.EventHandler(this.btnOnlineOffline_Click);
            // 
            // lblReadStatus
            // 
            this.lblReadStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblReadStatus.Location = new System.Drawing.Point(180, 16);
            this.lblReadStatus.Name = "lblReadStatus";
            this.lblReadStatus.Size = new System.Drawing.Size(320, 30);
            this.lblReadStatus.TabIndex = 1;
            this.lblReadStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageMain);
            this.tabControl1.Controls.Add(this.tabPageGraph);
            this.tabControl1.Location = new System.Drawing.Point(0, 80);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1008, 582);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.lblErrDisp);
            this.tabPageMain.Controls.Add(this.pnlCommCondition);
            this.tabPageMain.Controls.Add(this.splitContainer3);
            this.tabPageMain.Location = new System.Drawing.Point(4, 25);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(1000, 553);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // lblErrDisp
            // 
            this.lblErrDisp.BackColor = System.Drawing.Color.Yellow;
            this.lblErrDisp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrDisp.ForeColor = System.Drawing.Color.Red;
            this.lblErrDisp.Location = new System.Drawing.Point(240, 30);
            this.lblErrDisp.Name = "lblErrDisp";
            this.lblErrDisp.Size = new System.Drawing.Size(740, 40);
            this.lblErrDisp.TabIndex = 0;
            this.lblErrDisp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblErrDisp.Visible = false;
            // 
            // pnlCommCondition
            // 
            this.pnlCommCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlCommCondition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCommCondition.Controls.Add(this.lblCommPort);
            this.pnlCommCondition.Controls.Add(this.cmbCommPort);
            this.pnlCommCondition.Controls.Add(this.ckbAllPort);
            this.pnlCommCondition.Controls.Add(this.lblCommProtocol);
            this.pnlCommCondition.Controls.Add(this.cmbCommProtocol);
            this.pnlCommCondition.Controls.Add(this.lblCommNo);
            this.pnlCommCondition.Controls.Add(this.cmbCommNo);
            this.pnlCommCondition.Controls.Add(this.lblCommSpeed);
            this.pnlCommCondition.Controls.Add(this.cmbCommSpeed);
            this.pnlCommCondition.Controls.Add(this.lblCommDatabitParity);
            this.pnlCommCondition.Controls.Add(this.cmbCommDatabitParity);
            this.pnlCommCondition.Controls.Add(this.lblCommStopbit);
            this.pnlCommCondition.Controls.Add(this.cmbCommStopbit);
            this.pnlCommCondition.Controls.Add(this.lblMaxConnect);
            this.pnlCommCondition.Controls.Add(this.numMaxConnect);
            this.pnlCommCondition.Controls.Add(this.lblReading);
            this.pnlCommCondition.Controls.Add(this.cmbValueRead);
            this.pnlCommCondition.Controls.Add(this.btnDeviceMng);
            this.pnlCommCondition.Controls.Add(this.btnComSetting);
            this.pnlCommCondition.Location = new System.Drawing.Point(240, 80);
            this.pnlCommCondition.Name = "pnlCommCondition";
            this.pnlCommCondition.Size = new System.Drawing.Size(528, 343);
            this.pnlCommCondition.TabIndex = 1;
            this.pnlCommCondition.Visible = false;
            // 
            // lblCommPort
            // 
            this.lblCommPort.Location = new System.Drawing.Point(19, 14);
            this.lblCommPort.Name = "lblCommPort";
            this.lblCommPort.Size = new System.Drawing.Size(211, 25);
            this.lblCommPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommPort
            // 
            this.cmbCommPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommPort.Items.AddRange(new object[] {
            "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM7", "COM8", "COM9", "COM10", "COM11", "COM12", "COM13", "COM14", "COM15", "COM16",
            "COM17", "COM18", "COM19", "COM20", "COM21", "COM22", "COM23", "COM24", "COM25", "COM26", "COM27", "COM28", "COM29", "COM30", "COM31", "COM32",
            "COM33", "COM34", "COM35", "COM36", "COM37", "COM38", "COM39", "COM40", "COM41", "COM42", "COM43", "COM44", "COM45", "COM46", "COM47", "COM48",
            "COM49", "COM50", "COM51", "COM52", "COM53", "COM54", "COM55", "COM56", "COM57", "COM58", "COM59", "COM60", "COM61", "COM62", "COM63", "COM64",
            "COM65", "COM66", "COM67", "COM68", "COM69", "COM70", "COM71", "COM72", "COM73", "COM74", "COM75", "COM76", "COM77", "COM78", "COM79", "COM80",
            "COM81", "COM82", "COM83", "COM84", "COM85", "COM86", "COM87", "COM88", "COM89", "COM90", "COM91", "COM92", "COM93", "COM94", "COM95", "COM96",
            "COM97", "COM98", "COM99", "COM100", "COM101", "COM102", "COM103", "COM104", "COM105", "COM106", "COM107", "COM108", "COM109", "COM110", "COM111", "COM112",
            "COM113", "COM114", "COM115", "COM116", "COM117", "COM118", "COM119", "COM120", "COM121", "COM122", "COM123", "COM124", "COM125", "COM126", "COM127", "COM128",
            "COM129", "COM130", "COM131", "COM132", "COM133", "COM134", "COM135", "COM136", "COM137", "COM138", "COM139", "COM140", "COM141", "COM142", "COM143", "COM144",
            "COM145", "COM146", "COM147", "COM148", "COM149", "COM150", "COM151", "COM152", "COM153", "COM154", "COM155", "COM156", "COM157", "COM158", "COM159", "COM160",
            "COM161", "COM162", "COM163", "COM164", "COM165", "COM166", "COM167", "COM168", "COM169", "COM170", "COM171", "COM172", "COM173", "COM174", "COM175", "COM176",
            "COM177", "COM178", "COM179", "COM180", "COM181", "COM182", "COM183", "COM184", "COM185", "COM186", "COM187", "COM188", "COM189", "COM190", "COM191", "COM192",
            "COM193", "COM194", "COM195", "COM196", "COM197", "COM198", "COM199", "COM200", "COM201", "COM202", "COM203", "COM204", "COM205", "COM206", "COM207", "COM208",
            "COM209", "COM210", "COM211", "COM212", "COM213", "COM214", "COM215", "COM216", "COM217", "COM218", "COM219", "COM220", "COM221", "COM222", "COM223", "COM224",
            "COM225", "COM226", "COM227", "COM228", "COM229", "COM230", "COM231", "COM232", "COM233", "COM234", "COM235", "COM236", "COM237", "COM238", "COM239", "COM240",
            "COM241", "COM242", "COM243", "COM244", "COM245", "COM246", "COM247", "COM248", "COM249", "COM250", "COM251", "COM252", "COM253", "COM254", "COM255", "COM256"});
            this.cmbCommPort.Location = new System.Drawing.Point(235, 14);
            this.cmbCommPort.Name = "cmbCommPort";
            this.cmbCommPort.Size = new System.Drawing.Size(139, 24);
            this.cmbCommPort.TabIndex = 0;
            // 
            // ckbAllPort
            // 
            this.ckbAllPort.AutoSize = true;
            this.ckbAllPort.Location = new System.Drawing.Point(235, 46);
            this.ckbAllPort.Name = "ckbAllPort";
            this.ckbAllPort.TabIndex = 1;
            this.ckbAllPort.UseVisualStyleBackColor = true;
            this.ckbAllPort.CheckedChanged += new System.EventHandler(this.ckbAllPort_CheckedChanged);
            // 
            // lblCommProtocol
            // 
            this.lblCommProtocol.Location = new System.Drawing.Point(19, 72);
            this.lblCommProtocol.Name = "lblCommProtocol";
            this.lblCommProtocol.Size = new System.Drawing.Size(211, 25);
            this.lblCommProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommProtocol
            // 
            this.cmbCommProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommProtocol.Items.AddRange(new object[] {
            "Modbus RTU"});
            this.cmbCommProtocol.Location = new System.Drawing.Point(235, 72);
            this.cmbCommProtocol.Name = "cmbCommProtocol";
            this.cmbCommProtocol.Size = new System.Drawing.Size(276, 24);
            this.cmbCommProtocol.TabIndex = 2;
            // 
            // lblCommNo
            // 
            this.lblCommNo.Location = new System.Drawing.Point(19, 104);
            this.lblCommNo.Name = "lblCommNo";
            this.lblCommNo.Size = new System.Drawing.Size(211, 25);
            this.lblCommNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommNo
            // 
            this.cmbCommNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommNo.Items.AddRange(new object[] {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16"});
            this.cmbCommNo.Location = new System.Drawing.Point(235, 104);
            this.cmbCommNo.Name = "cmbCommNo";
            this.cmbCommNo.Size = new System.Drawing.Size(96, 24);
            this.cmbCommNo.TabIndex = 3;
            // 
            // lblCommSpeed
            // 
            this.lblCommSpeed.Location = new System.Drawing.Point(19, 137);
            this.lblCommSpeed.Name = "lblCommSpeed";
            this.lblCommSpeed.Size = new System.Drawing.Size(211, 25);
            this.lblCommSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommSpeed
            // 
            this.cmbCommSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommSpeed.Items.AddRange(new object[] {
            "9600", "19200", "38400", "57600"});
            this.cmbCommSpeed.Location = new System.Drawing.Point(235, 137);
            this.cmbCommSpeed.Name = "cmbCommSpeed";
            this.cmbCommSpeed.Size = new System.Drawing.Size(139, 24);
            this.cmbCommSpeed.TabIndex = 4;
            // 
            // lblCommDatabitParity
            // 
            this.lblCommDatabitParity.Location = new System.Drawing.Point(19, 169);
            this.lblCommDatabitParity.Name = "lblCommDatabitParity";
            this.lblCommDatabitParity.Size = new System.Drawing.Size(211, 25);
            this.lblCommDatabitParity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommDatabitParity
            // 
            this.cmbCommDatabitParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommDatabitParity.Items.AddRange(new object[] {
            "8 none", "8 even", "8 odd"});
            this.cmbCommDatabitParity.Location = new System.Drawing.Point(235, 169);
            this.cmbCommDatabitParity.Name = "cmbCommDatabitParity";
            this.cmbCommDatabitParity.Size = new System.Drawing.Size(139, 24);
            this.cmbCommDatabitParity.TabIndex = 5;
            // 
            // lblCommStopbit
            // 
            this.lblCommStopbit.Location = new System.Drawing.Point(19, 202);
            this.lblCommStopbit.Name = "lblCommStopbit";
            this.lblCommStopbit.Size = new System.Drawing.Size(211, 25);
            this.lblCommStopbit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommStopbit
            // 
            this.cmbCommStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommStopbit.Items.AddRange(new object[] {
            "1", "2"});
            this.cmbCommStopbit.Location = new System.Drawing.Point(235, 202);
            this.cmbCommStopbit.Name = "cmbCommStopbit";
            this.cmbCommStopbit.Size = new System.Drawing.Size(96, 24);
            this.cmbCommStopbit.TabIndex = 6;
            // 
            // lblMaxConnect
            // 
            this.lblMaxConnect.Location = new System.Drawing.Point(19, 234);
            this.lblMaxConnect.Name = "lblMaxConnect";
            this.lblMaxConnect.Size = new System.Drawing.Size(211, 25);
            this.lblMaxConnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numMaxConnect
            // 
            this.numMaxConnect.Location = new System.Drawing.Point(235, 234);
            this.numMaxConnect.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.numMaxConnect.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxConnect.Name = "numMaxConnect";
            this.numMaxConnect.ReadOnly = true;
            this.numMaxConnect.Size = new System.Drawing.Size(96, 22);
            this.numMaxConnect.TabIndex = 7;
            this.numMaxConnect.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblReading
            // 
            this.lblReading.Location = new System.Drawing.Point(19, 266);
            this.lblReading.Name = "lblReading";
            this.lblReading.Size = new System.Drawing.Size(211, 25);
            this.lblReading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbValueRead
            // 
            this.cmbValueRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueRead.Location = new System.Drawing.Point(235, 266);
            this.cmbValueRead.Name = "cmbValueRead";
            this.cmbValueRead.Size = new System.Drawing.Size(139, 24);
            this.cmbValueRead.TabIndex = 8;
            // 
            // btnDeviceMng
            // 
            this.btnDeviceMng.Location = new System.Drawing.Point(382, 12);
            this.btnDeviceMng.Name = "btnDeviceMng";
            this.btnDeviceMng.Size = new System.Drawing.Size(130, 28);
            this.btnDeviceMng.TabIndex = 9;
            this.btnDeviceMng.UseVisualStyleBackColor = true;
            this.btnDeviceMng.Click += new System.EventHandler(this.btnDeviceMng_Click);
            // 
            // btnComSetting
            // 
            this.btnComSetting.Location = new System.Drawing.Point(406, 302);
            this.btnComSetting.Name = "btnComSetting";
            this.btnComSetting.Size = new System.Drawing.Size(106, 31);
            this.btnComSetting.TabIndex = 10;
            this.btnComSetting.Text = "OK";
            this.btnComSetting.UseVisualStyleBackColor = true;
            this.btnComSetting.Click += new System.EventHandler(this.btnComSetting_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer3.Panel1.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.richTextBox1);
            this.splitContainer3.Panel2.Resize += new System.EventHandler(this.splitContainer3_Panel2_Resize);
            this.splitContainer3.Size = new System.Drawing.Size(994, 547);
            this.splitContainer3.SplitterDistance = 430;
            this.splitContainer3.TabIndex = 2;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.treeView1);
            this.splitContainer4.Panel1.Resize += new System.EventHandler(this.splitContainer4_Panel1_Resize);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer4.Panel2.Resize += new System.EventHandler(this.splitContainer4_Panel2_Resize);
            this.splitContainer4.Size = new System.Drawing.Size(989, 425);
            this.splitContainer4.SplitterDistance = 225;
            this.splitContainer4.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(220, 420);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
            this.treeView1.Leave += new System.EventHandler(this.treeView1_Leave);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));  // 0: グループ
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));  // 1: 項目
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(755, 420);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(989, 108);
            this.richTextBox1.TabIndex = 0;
            // 
            // tabPageGraph
            // 
            this.tabPageGraph.Controls.Add(this.graph1);
            this.tabPageGraph.Location = new System.Drawing.Point(4, 25);
            this.tabPageGraph.Name = "tabPageGraph";
            this.tabPageGraph.Size = new System.Drawing.Size(1000, 553);
            this.tabPageGraph.TabIndex = 1;
            this.tabPageGraph.UseVisualStyleBackColor = true;
            // 
            // graph1
            // 
            this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Name = "graph1";
            this.graph1.Size = new System.Drawing.Size(1000, 553);
            this.graph1.TabIndex = 0;
            // 
            // tmRefresh
            // 
            this.tmRefresh.Interval = 1000;
            this.tmRefresh.Tick += new System.EventHandler(this.tmRefresh_Tick);
            // 
            // formMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 662);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::NORDATRO.Properties.Resources.icon_main;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "formMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
            this.Load += new System.EventHandler(this.formMain_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.pnlCommCondition.ResumeLayout(false);
            this.pnlCommCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConnect)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPageGraph.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
