using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace NORDATRO
{
    partial class formOpening
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private TaskMgr _task;
        private System.Windows.Forms.StatusStrip statusStripOpening;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMakerName;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelState;     
        private System.ComponentModel.IContainer components = null;
        internal ProgressBar progressBar1;
        internal PictureBox picLoad;
        private Button btnportset;
        internal Panel pnlCommCondition;
        internal ComboBox cmbCommDatabitParity;
        internal Label lblCommDatabitParity;
        internal Label lblCommProtocol;
        internal Button btnOK;
        internal NumericUpDown numMaxConnect;
        internal ComboBox cmbValueRead;
        internal ComboBox cmbCommSpeed;
        internal ComboBox cmbCommPort;
        internal Label lblReading;
        internal Label lblCommSpeed;
        internal Label lblCommPort;
        internal Label lblMaxConnect;
        internal ComboBox cmbCommNo;
        internal Label lblCommNo;
        internal ComboBox cmbCommProtocol;
        internal ComboBox cmbCommStopbit;
        internal Label lblCommStopbit;
        internal Button btnDeviceMng;
        internal CheckBox ckbAllPort;
    



        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formOpening));
            this.statusStripOpening = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMakerName = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.picLoad = new System.Windows.Forms.PictureBox();
            this.btnportset = new System.Windows.Forms.Button();
            this.pnlCommCondition = new System.Windows.Forms.Panel();
            this.ckbAllPort = new System.Windows.Forms.CheckBox();
            this.btnDeviceMng = new System.Windows.Forms.Button();
            this.cmbCommStopbit = new System.Windows.Forms.ComboBox();
            this.lblCommStopbit = new System.Windows.Forms.Label();
            this.cmbCommProtocol = new System.Windows.Forms.ComboBox();
            this.lblCommNo = new System.Windows.Forms.Label();
            this.cmbCommDatabitParity = new System.Windows.Forms.ComboBox();
            this.lblCommDatabitParity = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.numMaxConnect = new System.Windows.Forms.NumericUpDown();
            this.cmbValueRead = new System.Windows.Forms.ComboBox();
            this.cmbCommSpeed = new System.Windows.Forms.ComboBox();
            this.cmbCommPort = new System.Windows.Forms.ComboBox();
            this.lblReading = new System.Windows.Forms.Label();
            this.lblCommSpeed = new System.Windows.Forms.Label();
            this.lblCommPort = new System.Windows.Forms.Label();
            this.lblMaxConnect = new System.Windows.Forms.Label();
            this.lblCommProtocol = new System.Windows.Forms.Label();
            this.cmbCommNo = new System.Windows.Forms.ComboBox();
            this.statusStripOpening.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).BeginInit();
            this.pnlCommCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConnect)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStripOpening
            // 
            this.statusStripOpening.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelState,
            this.toolStripStatusLabelMakerName});
            resources.ApplyResources(this.statusStripOpening, "statusStripOpening");
            this.statusStripOpening.Name = "statusStripOpening";
            this.statusStripOpening.SizingGrip = false;
            // 
            // toolStripStatusLabelState
            // 
            resources.ApplyResources(this.toolStripStatusLabelState, "toolStripStatusLabelState");
            this.toolStripStatusLabelState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelState.Name = "toolStripStatusLabelState";
            this.toolStripStatusLabelState.Spring = true;
            // 
            // toolStripStatusLabelMakerName
            // 
            resources.ApplyResources(this.toolStripStatusLabelMakerName, "toolStripStatusLabelMakerName");
            this.toolStripStatusLabelMakerName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelMakerName.Name = "toolStripStatusLabelMakerName";
            this.toolStripStatusLabelMakerName.Spring = true;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Maximum = 1000;
            this.progressBar1.Name = "progressBar1";
            // 
            // picLoad
            // 
            resources.ApplyResources(this.picLoad, "picLoad");
            this.picLoad.Name = "picLoad";
            this.picLoad.TabStop = false;
            // 
            // btnportset
            // 
            this.btnportset.BackgroundImage = global::NORDATRO.Properties.Resources.Port;
            resources.ApplyResources(this.btnportset, "btnportset");
            this.btnportset.Name = "btnportset";
            this.btnportset.UseVisualStyleBackColor = true;
            this.btnportset.Click += new System.EventHandler(this.btnportset_Click);
            // 
            // pnlCommCondition
            // 
            this.pnlCommCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlCommCondition.Controls.Add(this.ckbAllPort);
            this.pnlCommCondition.Controls.Add(this.btnDeviceMng);
            this.pnlCommCondition.Controls.Add(this.cmbCommStopbit);
            this.pnlCommCondition.Controls.Add(this.lblCommStopbit);
            this.pnlCommCondition.Controls.Add(this.cmbCommProtocol);
            this.pnlCommCondition.Controls.Add(this.lblCommNo);
            this.pnlCommCondition.Controls.Add(this.cmbCommDatabitParity);
            this.pnlCommCondition.Controls.Add(this.lblCommDatabitParity);
            this.pnlCommCondition.Controls.Add(this.btnOK);
            this.pnlCommCondition.Controls.Add(this.numMaxConnect);
            this.pnlCommCondition.Controls.Add(this.cmbValueRead);
            this.pnlCommCondition.Controls.Add(this.cmbCommSpeed);
            this.pnlCommCondition.Controls.Add(this.cmbCommPort);
            this.pnlCommCondition.Controls.Add(this.lblReading);
            this.pnlCommCondition.Controls.Add(this.lblCommSpeed);
            this.pnlCommCondition.Controls.Add(this.lblCommPort);
            this.pnlCommCondition.Controls.Add(this.lblMaxConnect);
            this.pnlCommCondition.Controls.Add(this.lblCommProtocol);
            this.pnlCommCondition.Controls.Add(this.cmbCommNo);
            resources.ApplyResources(this.pnlCommCondition, "pnlCommCondition");
            this.pnlCommCondition.Name = "pnlCommCondition";
            // 
            // ckbAllPort
            // 
            resources.ApplyResources(this.ckbAllPort, "ckbAllPort");
            this.ckbAllPort.Name = "ckbAllPort";
            this.ckbAllPort.UseVisualStyleBackColor = true;
            this.ckbAllPort.CheckedChanged += new System.EventHandler(this.ckbAllPort_CheckedChanged);
            // 
            // btnDeviceMng
            // 
            resources.ApplyResources(this.btnDeviceMng, "btnDeviceMng");
            this.btnDeviceMng.Name = "btnDeviceMng";
            this.btnDeviceMng.UseVisualStyleBackColor = true;
            this.btnDeviceMng.Click += new System.EventHandler(this.btnDeviceMng_Click);
            // 
            // cmbCommStopbit
            // 
            this.cmbCommStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommStopbit, "cmbCommStopbit");
            this.cmbCommStopbit.FormattingEnabled = true;
            this.cmbCommStopbit.Items.AddRange(new object[] {
            resources.GetString("cmbCommStopbit.Items"),
            resources.GetString("cmbCommStopbit.Items1")});
            this.cmbCommStopbit.Name = "cmbCommStopbit";
            // 
            // lblCommStopbit
            // 
            resources.ApplyResources(this.lblCommStopbit, "lblCommStopbit");
            this.lblCommStopbit.Name = "lblCommStopbit";
            // 
            // cmbCommProtocol
            // 
            this.cmbCommProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommProtocol, "cmbCommProtocol");
            this.cmbCommProtocol.FormattingEnabled = true;
            this.cmbCommProtocol.Items.AddRange(new object[] {
            resources.GetString("cmbCommProtocol.Items")});
            this.cmbCommProtocol.Name = "cmbCommProtocol";
            // 
            // lblCommNo
            // 
            resources.ApplyResources(this.lblCommNo, "lblCommNo");
            this.lblCommNo.Name = "lblCommNo";
            // 
            // cmbCommDatabitParity
            // 
            this.cmbCommDatabitParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommDatabitParity, "cmbCommDatabitParity");
            this.cmbCommDatabitParity.FormattingEnabled = true;
            this.cmbCommDatabitParity.Items.AddRange(new object[] {
            resources.GetString("cmbCommDatabitParity.Items"),
            resources.GetString("cmbCommDatabitParity.Items1"),
            resources.GetString("cmbCommDatabitParity.Items2")});
            this.cmbCommDatabitParity.Name = "cmbCommDatabitParity";
            // 
            // lblCommDatabitParity
            // 
            resources.ApplyResources(this.lblCommDatabitParity, "lblCommDatabitParity");
            this.lblCommDatabitParity.Name = "lblCommDatabitParity";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // numMaxConnect
            // 
            resources.ApplyResources(this.numMaxConnect, "numMaxConnect");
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
            this.numMaxConnect.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbValueRead
            // 
            this.cmbValueRead.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cmbValueRead.AutoCompleteCustomSource"),
            resources.GetString("cmbValueRead.AutoCompleteCustomSource1")});
            this.cmbValueRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbValueRead, "cmbValueRead");
            this.cmbValueRead.FormattingEnabled = true;
            this.cmbValueRead.Items.AddRange(new object[] {
            resources.GetString("cmbValueRead.Items"),
            resources.GetString("cmbValueRead.Items1")});
            this.cmbValueRead.Name = "cmbValueRead";
            // 
            // cmbCommSpeed
            // 
            this.cmbCommSpeed.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cmbCommSpeed.AutoCompleteCustomSource"),
            resources.GetString("cmbCommSpeed.AutoCompleteCustomSource1")});
            this.cmbCommSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommSpeed, "cmbCommSpeed");
            this.cmbCommSpeed.FormattingEnabled = true;
            this.cmbCommSpeed.Items.AddRange(new object[] {
            resources.GetString("cmbCommSpeed.Items"),
            resources.GetString("cmbCommSpeed.Items1"),
            resources.GetString("cmbCommSpeed.Items2"),
            resources.GetString("cmbCommSpeed.Items3")});
            this.cmbCommSpeed.Name = "cmbCommSpeed";
            // 
            // cmbCommPort
            // 
            this.cmbCommPort.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cmbCommPort.AutoCompleteCustomSource"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource1"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource2"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource3"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource4"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource5"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource6"),
            resources.GetString("cmbCommPort.AutoCompleteCustomSource7")});
            this.cmbCommPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommPort, "cmbCommPort");
            this.cmbCommPort.FormattingEnabled = true;
            this.cmbCommPort.Items.AddRange(new object[] {
            resources.GetString("cmbCommPort.Items"),
            resources.GetString("cmbCommPort.Items1"),
            resources.GetString("cmbCommPort.Items2"),
            resources.GetString("cmbCommPort.Items3"),
            resources.GetString("cmbCommPort.Items4"),
            resources.GetString("cmbCommPort.Items5"),
            resources.GetString("cmbCommPort.Items6"),
            resources.GetString("cmbCommPort.Items7"),
            resources.GetString("cmbCommPort.Items8"),
            resources.GetString("cmbCommPort.Items9"),
            resources.GetString("cmbCommPort.Items10"),
            resources.GetString("cmbCommPort.Items11"),
            resources.GetString("cmbCommPort.Items12"),
            resources.GetString("cmbCommPort.Items13"),
            resources.GetString("cmbCommPort.Items14"),
            resources.GetString("cmbCommPort.Items15"),
            resources.GetString("cmbCommPort.Items16"),
            resources.GetString("cmbCommPort.Items17"),
            resources.GetString("cmbCommPort.Items18"),
            resources.GetString("cmbCommPort.Items19"),
            resources.GetString("cmbCommPort.Items20"),
            resources.GetString("cmbCommPort.Items21"),
            resources.GetString("cmbCommPort.Items22"),
            resources.GetString("cmbCommPort.Items23"),
            resources.GetString("cmbCommPort.Items24"),
            resources.GetString("cmbCommPort.Items25"),
            resources.GetString("cmbCommPort.Items26"),
            resources.GetString("cmbCommPort.Items27"),
            resources.GetString("cmbCommPort.Items28"),
            resources.GetString("cmbCommPort.Items29"),
            resources.GetString("cmbCommPort.Items30"),
            resources.GetString("cmbCommPort.Items31"),
            resources.GetString("cmbCommPort.Items32"),
            resources.GetString("cmbCommPort.Items33"),
            resources.GetString("cmbCommPort.Items34"),
            resources.GetString("cmbCommPort.Items35"),
            resources.GetString("cmbCommPort.Items36"),
            resources.GetString("cmbCommPort.Items37"),
            resources.GetString("cmbCommPort.Items38"),
            resources.GetString("cmbCommPort.Items39"),
            resources.GetString("cmbCommPort.Items40"),
            resources.GetString("cmbCommPort.Items41"),
            resources.GetString("cmbCommPort.Items42"),
            resources.GetString("cmbCommPort.Items43"),
            resources.GetString("cmbCommPort.Items44"),
            resources.GetString("cmbCommPort.Items45"),
            resources.GetString("cmbCommPort.Items46"),
            resources.GetString("cmbCommPort.Items47"),
            resources.GetString("cmbCommPort.Items48"),
            resources.GetString("cmbCommPort.Items49"),
            resources.GetString("cmbCommPort.Items50"),
            resources.GetString("cmbCommPort.Items51"),
            resources.GetString("cmbCommPort.Items52"),
            resources.GetString("cmbCommPort.Items53"),
            resources.GetString("cmbCommPort.Items54"),
            resources.GetString("cmbCommPort.Items55"),
            resources.GetString("cmbCommPort.Items56"),
            resources.GetString("cmbCommPort.Items57"),
            resources.GetString("cmbCommPort.Items58"),
            resources.GetString("cmbCommPort.Items59"),
            resources.GetString("cmbCommPort.Items60"),
            resources.GetString("cmbCommPort.Items61"),
            resources.GetString("cmbCommPort.Items62"),
            resources.GetString("cmbCommPort.Items63"),
            resources.GetString("cmbCommPort.Items64"),
            resources.GetString("cmbCommPort.Items65"),
            resources.GetString("cmbCommPort.Items66"),
            resources.GetString("cmbCommPort.Items67"),
            resources.GetString("cmbCommPort.Items68"),
            resources.GetString("cmbCommPort.Items69"),
            resources.GetString("cmbCommPort.Items70"),
            resources.GetString("cmbCommPort.Items71"),
            resources.GetString("cmbCommPort.Items72"),
            resources.GetString("cmbCommPort.Items73"),
            resources.GetString("cmbCommPort.Items74"),
            resources.GetString("cmbCommPort.Items75"),
            resources.GetString("cmbCommPort.Items76"),
            resources.GetString("cmbCommPort.Items77"),
            resources.GetString("cmbCommPort.Items78"),
            resources.GetString("cmbCommPort.Items79"),
            resources.GetString("cmbCommPort.Items80"),
            resources.GetString("cmbCommPort.Items81"),
            resources.GetString("cmbCommPort.Items82"),
            resources.GetString("cmbCommPort.Items83"),
            resources.GetString("cmbCommPort.Items84"),
            resources.GetString("cmbCommPort.Items85"),
            resources.GetString("cmbCommPort.Items86"),
            resources.GetString("cmbCommPort.Items87"),
            resources.GetString("cmbCommPort.Items88"),
            resources.GetString("cmbCommPort.Items89"),
            resources.GetString("cmbCommPort.Items90"),
            resources.GetString("cmbCommPort.Items91"),
            resources.GetString("cmbCommPort.Items92"),
            resources.GetString("cmbCommPort.Items93"),
            resources.GetString("cmbCommPort.Items94"),
            resources.GetString("cmbCommPort.Items95"),
            resources.GetString("cmbCommPort.Items96"),
            resources.GetString("cmbCommPort.Items97"),
            resources.GetString("cmbCommPort.Items98"),
            resources.GetString("cmbCommPort.Items99"),
            resources.GetString("cmbCommPort.Items100"),
            resources.GetString("cmbCommPort.Items101"),
            resources.GetString("cmbCommPort.Items102"),
            resources.GetString("cmbCommPort.Items103"),
            resources.GetString("cmbCommPort.Items104"),
            resources.GetString("cmbCommPort.Items105"),
            resources.GetString("cmbCommPort.Items106"),
            resources.GetString("cmbCommPort.Items107"),
            resources.GetString("cmbCommPort.Items108"),
            resources.GetString("cmbCommPort.Items109"),
            resources.GetString("cmbCommPort.Items110"),
            resources.GetString("cmbCommPort.Items111"),
            resources.GetString("cmbCommPort.Items112"),
            resources.GetString("cmbCommPort.Items113"),
            resources.GetString("cmbCommPort.Items114"),
            resources.GetString("cmbCommPort.Items115"),
            resources.GetString("cmbCommPort.Items116"),
            resources.GetString("cmbCommPort.Items117"),
            resources.GetString("cmbCommPort.Items118"),
            resources.GetString("cmbCommPort.Items119"),
            resources.GetString("cmbCommPort.Items120"),
            resources.GetString("cmbCommPort.Items121"),
            resources.GetString("cmbCommPort.Items122"),
            resources.GetString("cmbCommPort.Items123"),
            resources.GetString("cmbCommPort.Items124"),
            resources.GetString("cmbCommPort.Items125"),
            resources.GetString("cmbCommPort.Items126"),
            resources.GetString("cmbCommPort.Items127"),
            resources.GetString("cmbCommPort.Items128"),
            resources.GetString("cmbCommPort.Items129"),
            resources.GetString("cmbCommPort.Items130"),
            resources.GetString("cmbCommPort.Items131"),
            resources.GetString("cmbCommPort.Items132"),
            resources.GetString("cmbCommPort.Items133"),
            resources.GetString("cmbCommPort.Items134"),
            resources.GetString("cmbCommPort.Items135"),
            resources.GetString("cmbCommPort.Items136"),
            resources.GetString("cmbCommPort.Items137"),
            resources.GetString("cmbCommPort.Items138"),
            resources.GetString("cmbCommPort.Items139"),
            resources.GetString("cmbCommPort.Items140"),
            resources.GetString("cmbCommPort.Items141"),
            resources.GetString("cmbCommPort.Items142"),
            resources.GetString("cmbCommPort.Items143"),
            resources.GetString("cmbCommPort.Items144"),
            resources.GetString("cmbCommPort.Items145"),
            resources.GetString("cmbCommPort.Items146"),
            resources.GetString("cmbCommPort.Items147"),
            resources.GetString("cmbCommPort.Items148"),
            resources.GetString("cmbCommPort.Items149"),
            resources.GetString("cmbCommPort.Items150"),
            resources.GetString("cmbCommPort.Items151"),
            resources.GetString("cmbCommPort.Items152"),
            resources.GetString("cmbCommPort.Items153"),
            resources.GetString("cmbCommPort.Items154"),
            resources.GetString("cmbCommPort.Items155"),
            resources.GetString("cmbCommPort.Items156"),
            resources.GetString("cmbCommPort.Items157"),
            resources.GetString("cmbCommPort.Items158"),
            resources.GetString("cmbCommPort.Items159"),
            resources.GetString("cmbCommPort.Items160"),
            resources.GetString("cmbCommPort.Items161"),
            resources.GetString("cmbCommPort.Items162"),
            resources.GetString("cmbCommPort.Items163"),
            resources.GetString("cmbCommPort.Items164"),
            resources.GetString("cmbCommPort.Items165"),
            resources.GetString("cmbCommPort.Items166"),
            resources.GetString("cmbCommPort.Items167"),
            resources.GetString("cmbCommPort.Items168"),
            resources.GetString("cmbCommPort.Items169"),
            resources.GetString("cmbCommPort.Items170"),
            resources.GetString("cmbCommPort.Items171"),
            resources.GetString("cmbCommPort.Items172"),
            resources.GetString("cmbCommPort.Items173"),
            resources.GetString("cmbCommPort.Items174"),
            resources.GetString("cmbCommPort.Items175"),
            resources.GetString("cmbCommPort.Items176"),
            resources.GetString("cmbCommPort.Items177"),
            resources.GetString("cmbCommPort.Items178"),
            resources.GetString("cmbCommPort.Items179"),
            resources.GetString("cmbCommPort.Items180"),
            resources.GetString("cmbCommPort.Items181"),
            resources.GetString("cmbCommPort.Items182"),
            resources.GetString("cmbCommPort.Items183"),
            resources.GetString("cmbCommPort.Items184"),
            resources.GetString("cmbCommPort.Items185"),
            resources.GetString("cmbCommPort.Items186"),
            resources.GetString("cmbCommPort.Items187"),
            resources.GetString("cmbCommPort.Items188"),
            resources.GetString("cmbCommPort.Items189"),
            resources.GetString("cmbCommPort.Items190"),
            resources.GetString("cmbCommPort.Items191"),
            resources.GetString("cmbCommPort.Items192"),
            resources.GetString("cmbCommPort.Items193"),
            resources.GetString("cmbCommPort.Items194"),
            resources.GetString("cmbCommPort.Items195"),
            resources.GetString("cmbCommPort.Items196"),
            resources.GetString("cmbCommPort.Items197"),
            resources.GetString("cmbCommPort.Items198"),
            resources.GetString("cmbCommPort.Items199"),
            resources.GetString("cmbCommPort.Items200"),
            resources.GetString("cmbCommPort.Items201"),
            resources.GetString("cmbCommPort.Items202"),
            resources.GetString("cmbCommPort.Items203"),
            resources.GetString("cmbCommPort.Items204"),
            resources.GetString("cmbCommPort.Items205"),
            resources.GetString("cmbCommPort.Items206"),
            resources.GetString("cmbCommPort.Items207"),
            resources.GetString("cmbCommPort.Items208"),
            resources.GetString("cmbCommPort.Items209"),
            resources.GetString("cmbCommPort.Items210"),
            resources.GetString("cmbCommPort.Items211"),
            resources.GetString("cmbCommPort.Items212"),
            resources.GetString("cmbCommPort.Items213"),
            resources.GetString("cmbCommPort.Items214"),
            resources.GetString("cmbCommPort.Items215"),
            resources.GetString("cmbCommPort.Items216"),
            resources.GetString("cmbCommPort.Items217"),
            resources.GetString("cmbCommPort.Items218"),
            resources.GetString("cmbCommPort.Items219"),
            resources.GetString("cmbCommPort.Items220"),
            resources.GetString("cmbCommPort.Items221"),
            resources.GetString("cmbCommPort.Items222"),
            resources.GetString("cmbCommPort.Items223"),
            resources.GetString("cmbCommPort.Items224"),
            resources.GetString("cmbCommPort.Items225"),
            resources.GetString("cmbCommPort.Items226"),
            resources.GetString("cmbCommPort.Items227"),
            resources.GetString("cmbCommPort.Items228"),
            resources.GetString("cmbCommPort.Items229"),
            resources.GetString("cmbCommPort.Items230"),
            resources.GetString("cmbCommPort.Items231"),
            resources.GetString("cmbCommPort.Items232"),
            resources.GetString("cmbCommPort.Items233"),
            resources.GetString("cmbCommPort.Items234"),
            resources.GetString("cmbCommPort.Items235"),
            resources.GetString("cmbCommPort.Items236"),
            resources.GetString("cmbCommPort.Items237"),
            resources.GetString("cmbCommPort.Items238"),
            resources.GetString("cmbCommPort.Items239"),
            resources.GetString("cmbCommPort.Items240"),
            resources.GetString("cmbCommPort.Items241"),
            resources.GetString("cmbCommPort.Items242"),
            resources.GetString("cmbCommPort.Items243"),
            resources.GetString("cmbCommPort.Items244"),
            resources.GetString("cmbCommPort.Items245"),
            resources.GetString("cmbCommPort.Items246"),
            resources.GetString("cmbCommPort.Items247"),
            resources.GetString("cmbCommPort.Items248"),
            resources.GetString("cmbCommPort.Items249"),
            resources.GetString("cmbCommPort.Items250"),
            resources.GetString("cmbCommPort.Items251"),
            resources.GetString("cmbCommPort.Items252"),
            resources.GetString("cmbCommPort.Items253"),
            resources.GetString("cmbCommPort.Items254"),
            resources.GetString("cmbCommPort.Items255")});
            this.cmbCommPort.Name = "cmbCommPort";
            // 
            // lblReading
            // 
            resources.ApplyResources(this.lblReading, "lblReading");
            this.lblReading.Name = "lblReading";
            // 
            // lblCommSpeed
            // 
            resources.ApplyResources(this.lblCommSpeed, "lblCommSpeed");
            this.lblCommSpeed.Name = "lblCommSpeed";
            // 
            // lblCommPort
            // 
            resources.ApplyResources(this.lblCommPort, "lblCommPort");
            this.lblCommPort.Name = "lblCommPort";
            // 
            // lblMaxConnect
            // 
            resources.ApplyResources(this.lblMaxConnect, "lblMaxConnect");
            this.lblMaxConnect.Name = "lblMaxConnect";
            // 
            // lblCommProtocol
            // 
            resources.ApplyResources(this.lblCommProtocol, "lblCommProtocol");
            this.lblCommProtocol.Name = "lblCommProtocol";
            // 
            // cmbCommNo
            // 
            this.cmbCommNo.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cmbCommNo.AutoCompleteCustomSource"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource1"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource2"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource3"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource4"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource5"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource6"),
            resources.GetString("cmbCommNo.AutoCompleteCustomSource7")});
            this.cmbCommNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommNo, "cmbCommNo");
            this.cmbCommNo.FormattingEnabled = true;
            this.cmbCommNo.Items.AddRange(new object[] {
            resources.GetString("cmbCommNo.Items"),
            resources.GetString("cmbCommNo.Items1"),
            resources.GetString("cmbCommNo.Items2"),
            resources.GetString("cmbCommNo.Items3"),
            resources.GetString("cmbCommNo.Items4"),
            resources.GetString("cmbCommNo.Items5"),
            resources.GetString("cmbCommNo.Items6"),
            resources.GetString("cmbCommNo.Items7"),
            resources.GetString("cmbCommNo.Items8"),
            resources.GetString("cmbCommNo.Items9"),
            resources.GetString("cmbCommNo.Items10"),
            resources.GetString("cmbCommNo.Items11"),
            resources.GetString("cmbCommNo.Items12"),
            resources.GetString("cmbCommNo.Items13"),
            resources.GetString("cmbCommNo.Items14"),
            resources.GetString("cmbCommNo.Items15")});
            this.cmbCommNo.Name = "cmbCommNo";
            // 
            // formOpening
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlCommCondition);
            this.Controls.Add(this.btnportset);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusStripOpening);
            this.Controls.Add(this.picLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formOpening";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formOpening_FormClosing);
            this.Load += new System.EventHandler(this.formOpening_Load);
            this.statusStripOpening.ResumeLayout(false);
            this.statusStripOpening.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).EndInit();
            this.pnlCommCondition.ResumeLayout(false);
            this.pnlCommCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConnect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    }
}
