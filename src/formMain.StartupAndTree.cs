using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Imaging;
using NORDATRO;
using NORDATRO.Properties;

namespace NORDATRO
{
    public partial class formMain : Form
    {
        #region システム通信メソッド集
        private System.ComponentModel.IContainer components = null;
        private TaskMgr _task = null;
        private bool _bInitFlag = false;
        private bool _bCloseFlag = false;
        private formOpening _openingDlg = null;//起動画面
        private formStatusFlag _StatusFlgDlg = null;
        private formError _ComErrorDlg = null;
        private float[] _datagrid1Width = new float[6];

        private bool SoftStartedFlg = false;
        private bool DatagridviewLoadedFlg = false;
        private bool StartRegularThreadFlg = false;
        bool errorDisFlg = false;
        private bool TenkeySetFlg = false;
        private bool ComboSelectCommitFlg = false;
        /// <summary>
        /// Each entry is one bit mask, so Bit[n] equals 1 &lt;&lt; n for n from 0 to 15. For
        /// example, Bit[10] is 1024.
        /// </summary>
        private ushort[] Bit = new ushort[]{1,2,4,8,16,32,64,128,
                                                                                        256,512,1024,2048,4096,8192,16384,32768};
        private ThreadWriteOneItem _writeOneItemThread = null;
        private bool FormLoadingFlg = false;
        public formSubDisp_TRS _trsDlg = null;
        public formComAutoSearch ComautoSearchDispDlg = null;
        public DataUpdateForm DataUpdateDlg = null;
        public formSIF _SIFSettingDlg = null;
        public System.Windows.Forms.OpenFileDialog openDlg = null;
        /// <summary>
        /// There is one display name for each of the six tree leaves, indexed as in
        /// InitializeTreeView.
        /// </summary>
        public string[] NodeNamesText = new string[6];
        public string AppDataPath = string.Empty;
        public string VerDataPath = string.Empty;
        #endregion システム通信メソッド集

        #region フォーム上に何かが発生した処理　

        #region 起動処理

        public formMain()
        {
            InitializeComponent();
            // Texts are assigned after InitializeComponent because the controls must exist first.
            InitLang_FormMain();
            _task = new TaskMgr();
            _trsDlg = new formSubDisp_TRS(_task);
            //起動画面
            _openingDlg = new formOpening(_task);
            _openingDlg.BringToFront();
            _openingDlg.Show();
            _openingDlg.Refresh();
            //SystemXMLファイルがない場合は通信条件の再設定
            if (_task.SystemXML.bInitSystemFileFlag)
            {
                _openingDlg.pnlCommCondition.Visible = true;
            }

            // This waits, pumping messages, until the system XML flag is cleared, so the opening
            // screen can still take input. ForceEnd is the only other way out. Without it the
            // constructor would spin forever.
            while (_task.SystemXML.bInitSystemFileFlag)
            {//XMLファイルフラグがfalseになるまで処理（コーディング中に発生する可能性あり）
                //デッドロック防止
                if (_task.ForceEnd == true) break;
                System.Windows.Forms.Application.DoEvents();
            }
            
            //同時アクセス数
            _task.OCK.ConnectCnt = _task.SystemXML.Paramater.MaxConnect;
            //機種名を通信番号に対応づけて登録
            for (int i = 0; i < Common.MaxEqCount; i++)
            {
                // Names missing from the XML list get a numbered default. For example, i = 3 gives
                // msg020 + "4". List entries beyond MaxEqCount are ignored.
                if (i < _task.SystemXML.Paramater.EqNameList.Count)
                {
                    _task.EqNames[i] =  _task.SystemXML.Paramater.EqNameList[i];//表示名
                }
                else
                {
                    _task.EqNames[i] = Resources.msg020 + (i + 1).ToString();
                }
            }

            //デザイン時のコントロールのサイズを記録しておく。
            SaveSizes();

            //KmkExplainのテキストボックスのフォントサイズ、フォント名、スタイルをRichTextBoxに設定
            InSplitContainerFontSize = this.treeView1.Font.Size;
            InSplitContainerFontName = this.treeView1.Font.Name;
            InSplitContainerFontStyle = this.treeView1.Font.Style;

            // This is set last, so nothing that checks it acts on a partly built form.
            SoftStartedFlg = true;//最初のフォームリサイズが発生停止するまで、何もしない。
        }
        //formMain初期化
        private void InitLang_FormMain()
        {
            #region フォーム
            this.Text = Resources.Main_000_formMain;
            #region メニュー
            this.mnu_File.Text = Resources.Main_001_mnu_File;
            this.PrinterPToolStripMenuItem.Text = Resources.Main_002_PrinterPToolStripMenuItem;
            this.EndEToolStripMenuItem.Text = Resources.Main_003_EndEToolStripMenuItem;
            this.mnu_User.Text = Resources.Main_008_mnu_User;
            this.LoggingLToolStripMenuItem.Text = Resources.Main_009_LoggingLToolStripMenuItem;
            this.mnu_Start.Text = Resources.Main_010_mnu_Start;
            this.mnu_FileStop.Text = Resources.Main_011_mnu_FileStop;
            this.AlarmHistoryAToolStripMenuItem.Text = Resources.Main_013_AlarmHistoryAToolStripMenuItem;
            this.CommunicationConditionCToolStripMenuItem.Text = Resources.Main_015_CommunicationConditionCToolStripMenuItem;
            this.mnu_Help.Text = Resources.Main_016_mnu_Help;
            this.HelpMToolStripMenuItem.Text = Resources.Main_017_HelpMToolStripMenuItem;
            this.VersionInformationVToolStripMenuItem.Text = Resources.Main_018_VersionInformationVToolStripMenuItem;
            this.versionInformationVToolStripMenuItem1.Text = Resources.Main_018_VersionInformationVToolStripMenuItem;
            this.softwareUpdateUToolStripMenuItem.Text = Resources.Main_019_dataUpdateToolStripMenuItem;
            sIFFunctionToolStripMenuItem.Text = Resources.Main_035_PLCcommunication;
            #endregion メニュー

            this.tabPageMain.Text = Resources.Main_020_tabOne;
            this.tabPageGraph.Text = Resources.Main_021_tabChart;

            uploadUToolStripMenuItem.Text = Resources.Menu_upload;
            downloadDToolStripMenuItem.Text = Resources.Menu_download;
            fileLoadLToolStripMenuItem.Text = Resources.Menu_fileload;
            fileSaveSToolStripMenuItem.Text = Resources.Menu_filesave;
            communicationConditionAutoSearchSToolStripMenuItem.Text = Resources.Menu_autosearch;
            hostSetValueChangeFlagClearSelectionHToolStripMenuItem.Text = Resources.Menu_HostChangFlagClear;
            uSBSetValueChangeFlagClearSelectionUToolStripMenuItem.Text = Resources.Menu_USBChangFlagClear;
            HostclearYToolStripMenuItem.Text = Resources.Menu_ChangeClear;
            HostnoClearNToolStripMenuItem.Text = Resources.Menu_ChangeNoClear;
            USBclearYToolStripMenuItem1.Text = Resources.Menu_ChangeClear;
            USBnoClearNToolStripMenuItem1.Text = Resources.Menu_ChangeNoClear;
            communicationErrorMToolStripMenuItem.Text = Resources.Menu_Error;
            modelChangeOToolStripMenuItem.Text = Resources.Menu_modelchange;
            dataClearRToolStripMenuItem.Text = Resources.Menu_dataclear;

            ckbAllPort.Text = Resources.ckbAllPort;
            btnDeviceMng.Text = Resources.btnDeviceMng;
            this.lblCommPort.Text = Resources.Main_024_Label4;
            this.lblCommProtocol.Text = Resources.Main_029_Label1;
            this.lblCommNo.Text = Resources.Main_031_Label;
            this.lblCommSpeed.Text = Resources.Main_025_Label3;
            this.lblCommDatabitParity.Text = Resources.Main_030_Label5;
            this.lblMaxConnect.Text = Resources.Main_023_Label7;
            this.lblReading.Text = Resources.Main_026_Label2;
            this.lblCommStopbit.Text = Resources.Main_032_stopbit;

            this.cmbValueRead.Items.Clear();
            this.cmbValueRead.Items.AddRange(
                new object[] { Resources.Main_027_cmbValueRead_Items1, 
                        Resources.Main_028_cmbValueRead_Items2});

            setSynchronizationIToolStripMenuItem1.Text = Resources.Main_041_SetSynchronization;
            enabledSynSet.Text = Resources.Main_042_Enabled;
            DisabledSynSet.Text = Resources.Main_043_Disabled;
            lblErrDisp.Text = Resources.Main_034_lblErrDisp;

            this.btnOnlineOffline.Text = Resources.Main_001_onlineoffline;
            #endregion フォーム
        }
        private void formMain_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The chart tab is taken off at load and is not shown by this code.
                this.tabControl1.TabPages.Remove(tabPageGraph);

                ECState _State = initialProc();//起動時初期化処理
                // ConnectNo is only filled by ComXMLtoDevice inside initialProc, so this copy must
                // come after that call.
                this._task.OCK.MainSelectEqNo = this._task.OCK.ConnectNo;
                int eqNo = this._task.OCK.ConnectNo;
                // Startup begins as offline with no file loaded. Only a successful read below
                // raises the state, and then only to _OfflineToOnlineDuring.
                this._task.ReadStat = false;
                this._task.RDFStat = ERDFs._NoneFile;
                this._task.OnlineStat = OnlineStatus._Offline;

                // On END the read setup and the rest of the startup are skipped.
                if (_State == ECState.END)
                {
                    Close();
                    return;
                }
                else if (_State == ECState.READ)
                {
                    _openingDlg.cmbCommDatabitParity.Enabled = false;
                    _openingDlg.cmbCommNo.Enabled = false;
                    _openingDlg.cmbCommPort.Enabled = false;
                    _openingDlg.cmbCommSpeed.Enabled = false;
                    _openingDlg.cmbCommStopbit.Enabled = false;
                    _openingDlg.cmbValueRead.Enabled = false;
                    _openingDlg.ckbAllPort.Enabled = false;
                    if (this._task.QTCCom != null)
                    {
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                }

                //各EQ毎に読み込み
                foreach (Int16 _eqNo in this._task.RunItemArr.ToList())
                {
                    if (_State == ECState.READ)
                    {
                        break;
                    }

                    if (_task.RDFStat == ERDFs._QTCFile)
                    {//オフライン接続はしないように変更
                        continue;
                    }
                    else
                    {
                        _openingDlg.cmbCommDatabitParity.Enabled = false;
                        _openingDlg.cmbCommNo.Enabled = false;
                        _openingDlg.cmbCommPort.Enabled = false;
                        _openingDlg.ckbAllPort.Enabled = false;
                        _openingDlg.cmbCommSpeed.Enabled = false;
                        _openingDlg.cmbCommStopbit.Enabled = false;
                        _openingDlg.cmbValueRead.Enabled = false;
                    }
                    _task.ThreadReadStart(eqNo, _task.GetItemList(EListType._OnlineRD, 0), false, false);//通信（読込）開始
                    _task.UploadComunicationError = false;
                    // This polls every 100 ms and keeps the UI alive with DoEvents. A forced end
                    // closes the form in the middle of the read.
                    while (_task.ThreadReadState == EThreadState.Processing)
                    {//スレッド処理中
                        if (_task.ForceEnd == true)
                        {
                            Close();
                            return;
                        }
                        // The progress value is truncated, not rounded, so 57.9 shows as 57%.
                        _openingDlg.ProgressValue = (int)_task._dProgressValue;//プログレスバー
                        _openingDlg.toolStripStatusLabelState.Text = Resources.msg147 + (int)_task._dProgressValue + "%...";
                        System.Threading.Thread.Sleep(100);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Either an aborted thread or an error flag raised during the upload counts as
                    // a failure. In that case the offline state stays as it is.
                    if (_task.ThreadReadState == EThreadState.Abort ||
                           _task.UploadComunicationError == true)
                    {//スレッド処理失敗
                        _task.UploadComunicationError = false;
                        _task.ReadStat = false;
                        _task.RDFStat = ERDFs._NoneFile;
                        _task.OnlineStat = OnlineStatus._Offline;


                    }
                    else
                    {//スレッド処理成功
                        _task.ReadStat = true;
                        _task.RDFStat = ERDFs._NoneFile;
                        _task.OnlineStat = OnlineStatus._OfflineToOnlineDuring;
                    }
                }

                if (_task.ForceEnd == true)
                {
                    Close();
                    return;
                }

                graph1.DebugMode = false;//Debug
                UInt16 i = 0;

                // Parameters are checked for channels 0 to 3 before the graph is set up from them.
                for (i = 0; i < 4; i++)
                {
                    _task.ParaCheck(i);//ch列情報各パラメータチェック
                }

                //グラフ表示初期設定

                InitializeGraph();                
                GraphDataSet();                

                _SIFSettingDlg = new formSIF(_task);
                _StatusFlgDlg = new formStatusFlag(_task);
                _ComErrorDlg = new formError(_task);

                // The opening screen is closed only after the sub-dialogs exist. The reference is
                // cleared so the disposed form is not used again.
                if ((_openingDlg != null) && (!_openingDlg.IsDisposed))
                {
                    this._openingDlg.EndFlag = true;
                    _openingDlg.Close();
                    _openingDlg = null;
                }

                // Regular polling starts only when the state is fully online, not during
                // _OfflineToOnlineDuring.
                if (_task.OnlineStat == OnlineStatus._Online)
                {
                    _task.ThreadRegularReadingStart();
                }

                ResourceManager rm = Resources.ResourceManager;
                // These keys (formMain_group_00 to _05) must give the same texts as the child
                // nodes built in InitializeTreeView, because treeView1_AfterSelect finds a node by
                // its display text. They must also be filled before Treeview1LoadProc, whose
                // selection raises AfterSelect.
                for (i = 0; i < 6; i++)
                {
                    NodeNamesText[i] = rm.GetString(string.Format("formMain_group_" + i.ToString("00")));
                }
                
                InitializeTreeView();

                Treeview1LoadProc();
                //Treeview showall
                treeView1.ExpandAll();

                _bInitFlag = true;
                this.Enabled = true;

                tmRefresh.Start();
                // The resize handler is attached only after every control is built, so resizes
                // during startup never reach ResizeControls.
                this.Resize += new EventHandler(formMain_Resize);

                if (_task.OnlineStat == OnlineStatus._Online)
                {
                    this.graph1.StartChart(true);
                    this._task._graphSystemInfor.Online = true;
                    this.mnu_Start.Checked = true;
                    this.mnu_FileStop.Checked = false;
                }
                else
                {
                    this.graph1.StartChart(true);
                    this._task._graphSystemInfor.Online = false;
                    this.mnu_Start.Checked = false;
                    this.mnu_FileStop.Checked = true;
                }
                //EQ No.自動同期設定の初期設定
                this.enabledSynSet.Checked = false;
                this.DisabledSynSet.Checked = true;
               
                // FormLoadingFlg is set only around this assignment, so a CheckedChanged handler
                // that tests it can tell a load-time change from a user click.
                FormLoadingFlg = true;
                this.ckbAllPort.Checked = _task.SystemXML.Paramater.AllPortCheck;
                FormLoadingFlg = false;
                if (!this.ckbAllPort.Checked)
                {
                    // When All Port is off, the list shows the ports present now. COM1 is added
                    // when none exist, so the combo box is never empty.
                    var tempPorts = SerialPort.GetPortNames();
                    this.cmbCommPort.Items.Clear();
                    if (tempPorts.Count() > 0)
                    {
                        for (int j = 0; j < tempPorts.Length; j++)
                        {
                            this.cmbCommPort.Items.Add(tempPorts[j]);
                        }                      
                    }
                    else
                    {
                        this.cmbCommPort.Items.Add("COM1");
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Any startup exception is shown with this method's name as the caption. The form
                // stays open in whatever state it reached.
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void formMain_Resize(object sender, EventArgs e)
        {
            ResizeControls();
        }

        //起動時ファイル読込含む
        private ECState initialProc()
        {
            // Every return path below sets or returns its own state, so this starting value is
            // never the result.
            ECState state = ECState.READ;
            //通信インスタンス生成
            _task.QTCCom = new ShinkoComm_V205.STDComm();
            string mydocpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string makerPath = Path.Combine(mydocpath, "Example Instruments");
            TELRELOR_QTC101MFolderPath = Path.Combine(makerPath, "TELRELOR-QTC101M_T3174B_V100");
            string[] directories;

            //フォルダ生成
            directories = new string[] { Path.Combine(mydocpath, "Example Instruments"),
                                                                   Path.Combine(makerPath, "TELRELOR-QTC101M_T3174B_V100"),
                                                                   Path.Combine(this.TELRELOR_QTC101MFolderPath, "Logging"),
                                                                   Path.Combine(this.TELRELOR_QTC101MFolderPath, "Setdata"),
                                                                   Path.Combine(this.TELRELOR_QTC101MFolderPath, "SIFdata")
                                                                    };
            #region foreach分
            foreach (string _currentDir in directories.ToList())
            {
                if (!Directory.Exists(_currentDir))
                {
                    Directory.CreateDirectory(_currentDir);
                }
            }
            #endregion foreach分

            _task.LoggingDir = directories[2];
            _task.SetDataDir = directories[3];
            _task.SIFDataDir = directories[4];
            //%APPLICATION_DATA%\Example Instruments\TELRELOR-QTC101M_T3174B_V100

            string sappdatapath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string makerPath2 = Path.Combine(sappdatapath, "Example Instruments");
            this.AppDataPath = Path.Combine(makerPath2, "TELRELOR-QTC101M_T3174B_V100");
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            string applicationDataSoft = Path.Combine(AppDataPath, "QTC1 Software");
            if (!Directory.Exists(applicationDataSoft))
            {
                Directory.CreateDirectory(applicationDataSoft);
            }

            // This fills OCK.Com, which LoadComSet reads below, so it must come first.
            ComXMLtoDevice();//通信条件のロード

            _task.CreateDictionary();//データ辞書作成

            this._task.MonitorVer = Common.GetAssemblyVersion();
            _task.Live = true;

            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(100);

            _task.Protocol_Update(false);

            _task.LoadComSet(_task.OCK.Com.Protocol,//プロトコル
                                      _task.OCK.Com.Port,//comポート
                                      _task.OCK.Com.Speed,  //ボーレート(Low速度)
                                      _task.OCK.Com.Parity,//パリティ
                                      _task.OCK.Com.Databit,//桁数
                                      _task.OCK.Com.Stopbit, //ストップビット
                                      _task.OCK.Com.TimeOut,//タイムアウト
                                      _task.OCK.Com.Sendwait);//送信ウエイト

            //通信条件をセット

            if (_task.ComPortHandle == false)
            {
                MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                _task.Live = false;
                return ECState.END;
            }
            else
            {
                bool connected = false;
                // ConnectChk result 1 means not connected, and the open port is closed. Result 2
                // adds the unit to RunItemArr. Any other result changes nothing and leaves
                // connected false.
                if (_task.ComHandleChk(_task.OCK.Com.Port))
                {
                    int ecNo = _task.OCK.ConnectNo;

                    switch (_task.Sendcomm.ConnectChk(ecNo))
                    {
                        case 1://未接続
                            MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);
                            if (this._task.QTCCom != null)
                            {
                                if (_task.ComPortOpen == true)
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                }
                            }
                            break;
                        case 2://接続
                            connected = true;
                            _task.RunItemArr.Add((Int16)ecNo);
                            break;
                    }

                    if (_task.ForceEnd == true)
                        return ECState.END;
                }

                // READ needs all three: ValueRead equal to 0, an open port handle and a confirmed
                // connection. Anything else gives SHOW.
                if (_task.SystemXML.Paramater.ValueRead == 0 && _task.ComPortHandle == true && connected)
                {
                    state = ECState.READ;
                }
                else
                {
                    state = ECState.SHOW;
                }
                return state;
            }
        }

        private void ComXMLtoDevice()
        {
            _task.OCK.Com.Port = _task.SystemXML.Paramater.CommPort;
            // The protocol is fixed at 3, whatever the XML holds.
            _task.OCK.Com.Protocol = 3;
            _task.OCK.ConnectNo = _task.SystemXML.Paramater.CommNo;

            _task.OCK.Com.Speed = _task.SystemXML.Paramater.CommSpeed;
            string strBuf = _task.SystemXML.Paramater.CommDatabitParity;
            #region switch分
            // An unknown or empty string falls back to 8 data bits with even parity, the same as
            // "8 even".
            switch (strBuf)
            {
                case "8 none":
                    _task.OCK.Com.Parity = Parity.None;
                    _task.OCK.Com.Databit = "8";
                    break;
                case "8 even":
                    _task.OCK.Com.Parity = Parity.Even;
                    _task.OCK.Com.Databit = "8";
                    break;
                case "8 odd":
                    _task.OCK.Com.Parity = Parity.Odd;
                    _task.OCK.Com.Databit = "8";
                    break;
                default:
                    _task.OCK.Com.Parity = Parity.Even;
                    _task.OCK.Com.Databit = "8";
                    break;
            }
            #endregion switch分

            strBuf = _task.SystemXML.Paramater.CommStopbit;
            #region switch分
            // Any value other than "1" or "2" leaves Stopbit unchanged.
            switch (strBuf)
            {
                case "1":
                    _task.OCK.Com.Stopbit = StopBits.One;
                    break;
                case "2":
                    _task.OCK.Com.Stopbit = StopBits.Two;
                    break;
            }            
            #endregion switch分
            _task.DeviceTimeout = 1000;  //タイムアウト時間(QTCのタイムアウトに100ms足す)
            _task.OCK.Com.TimeOut = 1200;
            _task.OCK.Com.Sendwait = 0;//念のためにゼロを入れる
        }

        /// <summary>
        /// This builds five groups (image 0) holding six leaves (image 1). Group 2 holds leaves 02
        /// and 03, and groupMain_03 is never used. BeginUpdate and EndUpdate hold back redraws
        /// while the nodes are added.
        /// </summary>
        private void InitializeTreeView()
        {
            treeView1.BeginUpdate();
            treeView1.ImageList = this.imageList1;

            treeView1.Nodes.Add(Resources.formMain_groupMain_00);
            treeView1.Nodes[0].ImageIndex = 0;
            treeView1.Nodes[0].SelectedImageIndex = 0;
            treeView1.Nodes[0].Nodes.Add(Resources.formMain_group_00);
            treeView1.Nodes[0].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[0].Nodes[0].SelectedImageIndex = 1;

            treeView1.Nodes.Add(Resources.formMain_groupMain_01);
            treeView1.Nodes[1].ImageIndex = 0;
            treeView1.Nodes[1].SelectedImageIndex = 0;
            treeView1.Nodes[1].Nodes.Add(Resources.formMain_group_01);
            treeView1.Nodes[1].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[1].Nodes[0].SelectedImageIndex = 1;

            treeView1.Nodes.Add(Resources.formMain_groupMain_02);
            treeView1.Nodes[2].ImageIndex = 0;
            treeView1.Nodes[2].SelectedImageIndex = 0;
            treeView1.Nodes[2].Nodes.Add(Resources.formMain_group_02);
            treeView1.Nodes[2].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[2].Nodes[0].SelectedImageIndex = 1;
            treeView1.Nodes[2].Nodes.Add(Resources.formMain_group_03);
            treeView1.Nodes[2].Nodes[1].ImageIndex = 1;
            treeView1.Nodes[2].Nodes[1].SelectedImageIndex = 1;

            treeView1.Nodes.Add(Resources.formMain_groupMain_04);
            treeView1.Nodes[3].ImageIndex = 0;
            treeView1.Nodes[3].SelectedImageIndex = 0;
            treeView1.Nodes[3].Nodes.Add(Resources.formMain_group_04);
            treeView1.Nodes[3].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[3].Nodes[0].SelectedImageIndex = 1;

            treeView1.Nodes.Add(Resources.formMain_groupMain_05);
            treeView1.Nodes[4].ImageIndex = 0;
            treeView1.Nodes[4].SelectedImageIndex = 0;
            treeView1.Nodes[4].Nodes.Add(Resources.formMain_group_05);
            treeView1.Nodes[4].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[4].Nodes[0].SelectedImageIndex = 1;

            treeView1.EndUpdate();
        }

        #endregion 起動時初期化処理

        public void Treeview1LoadProc()
        {
            // Setting SelectedNode raises AfterSelect, which loads the grid for node 0 before the
            // explanation text is set here.
            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
            _task.SelectedNodeNo = 0;

            ResourceManager rm = Resources.ResourceManager;
            richTextBox1.Text = rm.GetString(string.Format("KmkExplain_Group" + _task.SelectedNodeNo.ToString("00") + "_" + 0.ToString("00")));

            treeView1.Focus();
            treeView1.Select();
        }
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Int16 sect = 0;
            Int16 i = 0;

            // Nodes are matched by text, not by position. A top-level group node matches none of
            // the six names, so sect stays 0 and the explanation box shows Group00's text. If two
            // names were equal, the first index would win.
            for (i = 0; i < 6; i++)
            {
                if (e.Node.Text == NodeNamesText[i])
                {
                    _task.SelectedNodeNo = i;
                    sect = i;
                    // DataRDTypeUpdate backs up DataRD into DataTemporary1 before overwriting it,
                    // and ReturnToDataRD below restores it. The two calls must stay paired around
                    // the grid refresh, or DataRD keeps the swapped-in source data.
                    DataRDTypeUpdate();
                    Datagridview1_koushin(i);

                    //通信エラーの場合は、表題・現在値以外は書込不可設定
                    if (_task.OnlineStat == OnlineStatus._Online)
                    {
                        // The status read for key (100, 1) marks data missing after a
                        // communication error. An open port with data still present keeps the
                        // cells writable.
                        string key = Common.GetDicKey(100, 1);
                        if (_task.DataEmpty[key])
                        {
                            UpdateEnableDatagridviewcell_ChangeNode_ComError();
                        }
                        else if (!_task.ComPortOpen)
                        {
                            UpdateEnableDatagridviewcell_ChangeNode_ComError();
                        }
                    }

                    ReturnToDataRD();
                    break;
                }             
            }
            ResourceManager rm = Resources.ResourceManager;
            // This shows the explanation text for the chosen group, entry 00.
            richTextBox1.Text = rm.GetString(string.Format("KmkExplain_Group" + sect.ToString("00") + "_00"));
        }

        private void UpdateEnableDatagridviewcell_ChangeNode_ComError()
        {
            // _BasicSet has no cell restriction, and an unknown node number changes nothing.
            switch (_task.SelectedNodeNo)
            {
                case NodeName._Monitor:
                    CheckCellEnableMonitor();
                    break;
                case NodeName._Unten:
                    CheckCellEnableUnten();
                    break;
                case NodeName._DetailSet:
                    CheckCellEnableCH24();
                    break;
                case NodeName._Input:
                    CheckCellEnableInputSample();
                    break;
                case NodeName._Option:
                    CheckCellEnableOptionKmk();
                    break;
                case NodeName._BasicSet:
                    break;
                case NodeName._Alarm:
                    CheckCellEnableAlarm(_task.SelectedNodeNo);
                    break;
                case NodeName._Output:
                    CheckCellEnableOutput();
                    break;
                case NodeName._Control:
                    CheckCellEnableControl();
                    break;
                case NodeName._Kakuchou:
                    CheckCellEnableKakuchou();
                    break;
                case NodeName._ProductAbout:
                    CheckCellEnableQTCProAbout();
                    break;
                case NodeName._ErrorHistory:
                    CheckCellEnableErrorHistory();
                    break;
                default:
                    break;
            }
        }

        //データ取得タイプ 変更
        public void DataRDTypeUpdate()
        {
            // For a QTC file, DataRD is left as it is and nothing is backed up. For other states
            // DataRD is saved first, then replaced from the source that matches RDFStat. A state
            // with no case here keeps the saved values unchanged.
            if ((_task.RDFStat != ERDFs._QTCFile))
            {
                // The full read list is used for both the backup and the restore, so they cover
                // the same keys.
                _task.DictionaryCopy(_task.DataRD, _task.DataTemporary1, _task.GetItemList(EListType._AllRD, 0));
                switch (_task.RDFStat)
                {
                    case ERDFs._CopyData:
                        _task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                        break;
                    case ERDFs._ReadFile:
                        _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                        break;//パラメータ設定データ－表示用データに転送
                    case ERDFs._ScreenSettingValue:
                        _task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                        break;//パラメータ設定データ－表示用データに転送
                    case ERDFs._NoneFile:
                        _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                        break;
                }
            }
            //各種フラグ状態入手
            _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
            _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];
            _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];
            for (int i = 1; i <= 4; i++)
            {
                _task.OutPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(135, i)];
                _task.InPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(136, i)];
            }
            for (UInt16 i = 0; i < 4; i++)
            {
                _task.ParaCheck(i);//ch列情報各パラメータチェック
            }//全チャンネル情報読み出し
        }

        //データ取得タイプ 戻す
        public void ReturnToDataRD()
        {
            if (_task.RDFStat != ERDFs._QTCFile)
            {
                // This restores the DataRD saved by DataRDTypeUpdate. For a QTC file nothing was
                // saved, and DataRD is left as it is.
                _task.DictionaryCopy(_task.DataTemporary1, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
            }
            //各種フラグ状態入手
            _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
            _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];
            _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];
            for (int i = 1; i <= 4; i++)
            {
                _task.OutPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(135, i)];
                _task.InPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(136, i)];
            }
        }
        #endregion
    }
}
