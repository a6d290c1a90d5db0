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
    }
}
