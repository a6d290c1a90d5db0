/*
 * Runs the send and receive of parameter data with a connected device, using state held in a
 * shared TaskMgr. download stages the values to send into DataRD, resets the error records and
 * starts a ThreadWrite. upload starts a ThreadRead and attaches one of two completion handlers.
 * While either thread field is non-null a transfer counts as running: tmRefresh swaps the enabled
 * buttons. Once a completion handler or Stop clears the field, tmRefresh re-enables the main
 * screen and hides this form. Closing the window only hides it until EndFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORDATRO.Properties;

namespace NORDATRO
{
    public class formSubDisp_TRS : Form
    {
        /// <summary>
        /// 対象先番号
        /// </summary>
        private int _nTargetEqNo;

        private TaskMgr _task = null;

        /// <summary>
        /// 通信スレッド
        /// </summary>
        private ThreadWrite _writeThread = null;
        /// <summary>
        /// Both thread fields are non-null only between a start and the completion handler or Stop
        /// that clears them. tmRefresh reads them to decide whether a transfer is running.
        /// </summary>
        private ThreadRead _readThread = null;

        /// <summary>
        /// When true, FormClosing lets the close proceed. While false, a close request is cancelled
        /// and the form is only hidden so it can be shown again.
        /// </summary>
        private bool _bEndFlag = false;
        /// <summary>
        /// Copied from the menu argument of download or upload. The completion handlers read it to
        /// pick between the state change after a normal transfer and the port handling after a
        /// menu-started one.
        /// </summary>
        private bool MenuFlg = false;
        internal Button btnEND;
        internal Button btnSTOP;
        internal Button btnReci;
        internal Button btnSend;
        /// <summary>
        /// Not started here; download and upload start it. Its Interval is never set, so it ticks
        /// at the WinForms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer tmRefresh;
        internal Button btnConnect;
        private System.ComponentModel.IContainer components = null;

        public formSubDisp_TRS(TaskMgr task)
        {
            InitializeComponent();
            InitLang_formSubDisp_TRS();
            _task = task;
        }

        public bool EndFlag
        {
            set
            {
                _bEndFlag = value;
            }
        }

        private void formSubDisp_TRS_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns every close request into a hide unless EndFlag was set. The port is closed only
        /// when the task is not online, so an online session keeps its port.
        /// </summary>
        private void formSubDisp_TRS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bEndFlag) return;

            e.Cancel = true;
            if (_task.OnlineStat != OnlineStatus._Online)
            {
                if (_task.QTCCom != null && _task.ComPortOpen == true)
                {
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }
            this.Hide();
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void btnEND_Click(object sender, EventArgs e)
        {
            // Unlike a window close, the port is closed here whatever the online status.
            if (_task.QTCCom != null && _task.ComPortOpen == true)
            {
                _task.QTCCom.PortClose();
                _task.ComPortOpen = false;
            }
            this.Hide();
        }

        /// <summary>
        /// 送信
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            download(false);
        }

        /// <summary>
        /// OptionChk results 0 and 1 each show their own message, re-enable the main screen and
        /// return to it without writing. Any other result starts the write. Order matters: the old
        /// write is dropped, the new thread gets its list, the error records are reset and DataRD
        /// is restaged, and only then is the handler attached and WriteStart called.
        /// </summary>
        public void download(bool _menuFlg)
        {
            switch (_task.Sendcomm.OptionChk(_task.OCK.ConnectNo))
            {
                case 0:
                    MessageBox.Show(NORDATRO.Properties.Resources.msg043, NORDATRO.Properties.Resources.msg000, MessageBoxButtons.OK);
                    _task.MainDispEnable = true;
                    this.Hide();
                    System.Windows.Forms.Application.OpenForms["formMain"].BringToFront();
                    return;
                case 1:
                    MessageBox.Show(NORDATRO.Properties.Resources.msg160, NORDATRO.Properties.Resources.msg000, MessageBoxButtons.OK);
                    _task.MainDispEnable = true;
                    this.Hide();
                    System.Windows.Forms.Application.OpenForms["formMain"].BringToFront();
                    return;
                default:
                    _task.DownloadloadComunicationError = false;
                    _nTargetEqNo = _task.OCK.ConnectNo;

                    // The handler is removed before WriteAbort so the aborted thread cannot call
                    // it. That handler reads and nulls the _writeThread field, which by then holds
                    // the new thread.
                    if (_writeThread != null)
                    {
                        _writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
                        _writeThread.WriteAbort();
                        _writeThread = null;
                    }
                    _writeThread = new ThreadWrite(_task);
                    _writeThread.LoadingDisp = true;
                    if (_task.Sendcomm.QTC1_4CHor2CHCheck(1))
                    {
                        _writeThread.SetParameter(_nTargetEqNo, _task.GetItemList(EListType._WRITEALL, 0));
                    }
                    else
                    {
                        _writeThread.SetParameter(_nTargetEqNo, _task.GetItemList(EListType._WRITEALL_QTC1_2CH, 0));
                    }
                    // The error records are rebuilt empty, with room for the longest write list an
                    // item table can give, and the count is reset, before the write begins.
                    _task.ComErrorLst.KmkIndex = null;
                    _task.ComErrorLst.CHIndex = null;
                    _task.ComErrorLst.ErrorIndex = null;
                    _task.ComErrorLst.MemoStrIndex = null;
                    _task.ComErrorNo = 0;
                    _task.ComErrorLst.KmkIndex = new System.UInt16[Common.MaxAdrCount * Common.MaxCHCount];
                    _task.ComErrorLst.CHIndex = new System.UInt16[Common.MaxAdrCount * Common.MaxCHCount];
                    _task.ComErrorLst.ErrorIndex = new Ecst[Common.MaxAdrCount * Common.MaxCHCount];
                    _task.ComErrorLst.MemoStrIndex = new System.UInt16[Common.MaxAdrCount * Common.MaxCHCount];

                    String _key;
                    int _nProcessNumber, _nLoopCount;
                    UInt16 _nProcessNo, _hundredsDigit;
                    // Staging walks the _AllRD read list, not the write list just chosen. An item
                    // with DataNo above zero and hundredsDigit 0 gives DataNo keys for consecutive
                    // process numbers from nCom. A nonzero hundredsDigit gives DataNo / 4 process
                    // numbers, each with digits 1 to 4. Example: nCom 200, DataNo 8, hundredsDigit
                    // 1 gives keys for 200 and 201 with digits 1 to 4, eight in all. DataNo 6
                    // would give only the four keys of 200, since the division truncates.
                    List<ComRWInf> pItemList = _task.GetItemList(EListType._AllRD ,0);
                    for(int i = 0; i < pItemList.Count; i++)
                    {
                        _nProcessNo = pItemList[i].nCom;
                        _hundredsDigit = pItemList[i].hundredsDigit;
                        _nProcessNumber = pItemList[i].DataNo;
                        //対象のプロセス数の設定
                        if (pItemList[i].hundredsDigit == 0)
                        {
                            _nLoopCount = _nProcessNumber;
                        }
                        else
                        {
                            _nLoopCount = _nProcessNumber / 4;
                        }
                        // An item with DataNo 0 stands for one key, built from nCom and the item's
                        // own hundredsDigit.
                        if (_nProcessNumber == 0)
                        {
                            _key = Common.GetDicKey(_nProcessNo, _hundredsDigit);
                            // Before any change, the current DataRD value is saved in
                            // DataTemporary. RDFStat then picks the source: DataCopy, DataRead,
                            // DataDefaut or DataScreenSetting. For any other status, DataRD keeps
                            // its value.
                            _task.DataTemporary[_key] = _task.DataRD[_key];

                            if (_task.RDFStat == ERDFs._CopyData)
                            {
                                _task.DataRD[_key] = _task.DataCopy[_key];
                            }
                            if (_task.RDFStat == ERDFs._ReadFile)
                            {
                                _task.DataRD[_key] = _task.DataRead[_key];
                            }
                            if (_task.RDFStat == ERDFs._NoneFile)
                            {
                                _task.DataRD[_key] = _task.DataDefaut[_key];
                            }
                            if (_task.RDFStat == ERDFs._ScreenSettingValue)
                            {
                                _task.DataRD[_key] = _task.DataScreenSetting[_key];
                            }
                        }
                        else
                        {
                            for (UInt16 j = 0; j < _nLoopCount; j++)
                            {
                                if (pItemList[i].hundredsDigit == 0)
                                {

                                    _key = Common.GetDicKey((UInt16)(_nProcessNo + j), _hundredsDigit);
                                    _task.DataTemporary[_key] = _task.DataRD[_key];

                                    if (_task.RDFStat == ERDFs._CopyData)
                                    {
                                        _task.DataRD[_key] = _task.DataCopy[_key];
                                    }
                                    if (_task.RDFStat == ERDFs._ReadFile)
                                    {
                                        _task.DataRD[_key] = _task.DataRead[_key];
                                    }
                                    if (_task.RDFStat == ERDFs._NoneFile)
                                    {
                                        _task.DataRD[_key] = _task.DataDefaut[_key];
                                    }
                                    if (_task.RDFStat == ERDFs._ScreenSettingValue)
                                    {
                                        _task.DataRD[_key] = _task.DataScreenSetting[_key];
                                    }
                                }
                                else
                                {
                                    // The item's own hundredsDigit is not used here; all four
                                    // digits 1 to 4 are staged for each process number.
                                    for (int hundredsDigit = 1; hundredsDigit <= 4; hundredsDigit++)
                                    {
                                        _key = Common.GetDicKey((UInt16)(_nProcessNo + j), hundredsDigit);
                                        _task.DataTemporary[_key] = _task.DataRD[_key];

                                        if (_task.RDFStat == ERDFs._CopyData)
                                        {
                                            _task.DataRD[_key] = _task.DataCopy[_key];
                                        }
                                        if (_task.RDFStat == ERDFs._ReadFile)
                                        {
                                            _task.DataRD[_key] = _task.DataRead[_key];
                                        }
                                        if (_task.RDFStat == ERDFs._NoneFile)
                                        {
                                            _task.DataRD[_key] = _task.DataDefaut[_key];
                                        }
                                        if (_task.RDFStat == ERDFs._ScreenSettingValue)
                                        {
                                            _task.DataRD[_key] = _task.DataScreenSetting[_key];
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                    if (_menuFlg) MenuFlg = true;
                    else MenuFlg = false;
                    // The handler is attached after staging and before WriteStart, so it is
                    // listening before the thread can complete.
                    _writeThread.OnComplete += new EventHandler(_writeThread_OnComplete);
                    _writeThread.WriteStart();
                    // The main screen stays disabled until tmRefresh finds both thread fields
                    // empty.
                    _task.MainDispEnable = false;
                    tmRefresh.Start();
                    break;
            }
        }

        /// <summary>
        /// After an aborted or failed write, an online task has the target's pending read cancelled
        /// and regular reading restarted. An offline task has its Mon1 and Mon2 state flags cleared
        /// at indices 0 to 3. After success, messages are pumped for about half a second (5 × 100
        /// ms). A non-menu write then marks the task as moving to online with QTC file data. A menu
        /// write closes the port when offline or restarts regular reading when online.
        /// </summary>
        private void _writeThread_OnComplete(object sender, EventArgs e)
        {
            if (_writeThread.Abort || _task.DownloadloadComunicationError)
            {
                _task.DownloadloadComunicationError = false;

                if (_task.OnlineStat == OnlineStatus._Online)
                {
                    _task.ReadCancel(_nTargetEqNo, EListType._OnlineRD);
                    _task.ThreadRegularReadingStart();
                }
                else
                {
                    //パラメータ変更すると0は残る
                    string _key = Common.GetDicKey(103, 0);
                    for (int i = 1; i < 5; i++)
                        _task.Mon1_StateFlag[i - 1].IntData = 0;
                    _key = Common.GetDicKey(104, 0);
                    for (int i = 1; i < 5; i++)
                        _task.Mon2_StateFlag[i - 1].IntData = 0;
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                if (MenuFlg == false)
                {
                    _task.OnlineStat = OnlineStatus._OfflineToOnlineDuring; // オンラインから
                    _task.ReadStat = true;                                  // 読み込み完了時
                    _task.RDFStat = ERDFs._QTCFile;                         // の設定 QTCファイル
                }
                else
                {
                    if (_task.QTCCom != null && _task.ComPortOpen == true)
                    {
                        if (_task.OnlineStat != OnlineStatus._Online)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                        else
                        {
                            _task.ThreadRegularReadingStart();
                        }
                    }
                }
            }
            // These requests are raised on every path, failure included, before the thread field
            // is cleared.
            _task.SubDispUpdateReq = true;
            _task.FormErrorUpdateReq = true;
            //QTC1 4CH/2CH切り替え読込防止処理
            _task.ReReadQTC1_2or4CH_Flg = true;
            // 2017/12/14 QTC1スぺ切替
            _task.ReReadQTC1_SpecOrStandard_Flg = true;
            // 2018/07/13 アンプタイプ、アンプ接続CH表示対応
            _task.DispUpdateReq_CH2or4_TorD = true;

            // Clearing the field is what lets the next tmRefresh tick treat the transfer as
            // finished, hide this form and re-enable the main screen.
            _writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
            _writeThread = null;
        }

        /// <summary>
        /// 受信
        /// </summary>
        private void btnReci_Click(object sender, EventArgs e)
        {
            // With all set to true, upload attaches _readThread_OnComplete, and MenuFlg is
            // cleared.
            upload(true, false);
        }

        /// <summary>
        /// Mirrors the write handler with three differences. A failed read while online only
        /// restarts regular reading, without ReadCancel. An offline failure clears MaxCHCount state
        /// flag entries. A successful menu read while offline also sets RDFStat to _QTCFile after
        /// closing the port. Only SubDispUpdateReq and DispUpdateReq_CH2or4_TorD are raised
        /// afterwards.
        /// </summary>
        public void _readThread_OnComplete(object sender, EventArgs e)
        {
            if (_readThread.Abort || _task.UploadComunicationError)
            {
                _task.UploadComunicationError = false;

                if (_task.OnlineStat == OnlineStatus._Online)
                {
                    _task.ThreadRegularReadingStart();
                }
                else
                {
                    //パラメータ変更すると0は残る
                    string _key = Common.GetDicKey(103, 0);
                    for (int i = 0; i < Common.MaxCHCount; i++)
                        _task.Mon1_StateFlag[i].IntData = 0;
                    _key = Common.GetDicKey(104, 0);
                    for (int i = 0; i < Common.MaxCHCount; i++)
                        _task.Mon2_StateFlag[i].IntData = 0;
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                if (MenuFlg == false)
                {
                    _task.OnlineStat = OnlineStatus._OfflineToOnlineDuring; // オンラインから
                    _task.ReadStat = true;                                  // 読み込み完了時
                    _task.RDFStat = ERDFs._QTCFile;                         // の設定 QTCファイル
                }
                else
                {
                    if (_task.QTCCom != null && _task.ComPortOpen == true)
                    {
                        if (_task.OnlineStat != OnlineStatus._Online)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                            // 2018/11/13 QTCバグ
                            // QTC起動時QTCファイルで起動
                            _task.RDFStat = ERDFs._QTCFile;
                        }
                        else
                        {
                            _task.ThreadRegularReadingStart();
                        }
                    }
                }
            }
            _task.SubDispUpdateReq = true;
            _task.DispUpdateReq_CH2or4_TorD = true;

            _readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
            _readThread = null;
        }


        /// <summary>
        /// A write is stopped first; a read is stopped only when no write is running. Both read
        /// handlers are removed because upload may have attached either, and removing a delegate
        /// that is not attached does nothing. With the handlers gone no completion code runs, so
        /// the read branch raises its display update requests here. The write branch sets none. The
        /// main screen is re-enabled by tmRefresh on its next tick.
        /// </summary>
        private void btnSTOP_Click(object sender, EventArgs e)
        {
            if (_writeThread != null)
            {
                _writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
                _writeThread.WriteAbort(); // 送信中断
                _writeThread = null;
            }
            else if (_readThread != null)
            {
                _readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
                _readThread.OnComplete -= new EventHandler(_intreadThread_OnComplete);
                _readThread.ReadAbort(); // 受信中断
                _task.SubDispUpdateReq = true;
                _task.DispUpdateReq_CH2or4_TorD = true;
                _readThread = null;
            }
        }

        /// <summary>
        /// While either thread field is set, Stop is the only one of the five buttons enabled. Once
        /// both are null, the main screen is re-enabled, the timer stops and this form hides behind
        /// the main form.
        /// </summary>
        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            bool _bStop = false;
            bool _bEnable = true;

            if (_writeThread != null)
            {
                _bEnable = false;
            }
            else if (_readThread != null)
            {
                _bEnable = false;
            }
            else
            {
                _task.MainDispEnable = true;
                _bStop = true;
            }

            btnSend.Enabled = _bEnable;
            btnReci.Enabled = _bEnable;
            btnConnect.Enabled = _bEnable;
            btnEND.Enabled = _bEnable;
            btnSTOP.Enabled = !_bEnable;

            if (_bStop == true)
            {
                tmRefresh.Stop();
                this.Hide();
                System.Windows.Forms.Application.OpenForms["formMain"].BringToFront();
            }
        }

        /// <summary>
        /// With all set to false, the read completes through _intreadThread_OnComplete, which only
        /// sets the online state or closes the port.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            upload(false, false);
        }

        /// <summary>
        /// Both branches of all pass the same _AllRD list, so all only decides which completion
        /// handler runs. A previous read is aborted after its _readThread_OnComplete subscription
        /// is removed. The target's ComunicationError entry is cleared before ReadStart.
        /// </summary>
        public void upload(bool all, bool _menuFlg)
        {
            _task.UploadComunicationError = false;
            _nTargetEqNo = _task.OCK.ConnectNo;
            if (_readThread != null)
            {
                _readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
                _readThread.ReadAbort(); // 受信中断
                _readThread = null;
            }
            _readThread = new ThreadRead(_task);
            _readThread.SIFReadFlg = false;
            _readThread.LoadingDisp = true;

            if (all == true)
            {
                _readThread.SetParameter(_nTargetEqNo, _task.GetItemList(EListType._AllRD, 0), false);
            }
            else
            {
                _readThread.SetParameter(_nTargetEqNo, _task.GetItemList(EListType._AllRD, 0), false);
            }
            
            if (_menuFlg) MenuFlg = true;
            else MenuFlg = false;
            if (all == true)
                _readThread.OnComplete += new EventHandler(_readThread_OnComplete);
            else
                _readThread.OnComplete += new EventHandler(_intreadThread_OnComplete);
            _task.ComunicationError[_nTargetEqNo] = false;
            _readThread.ReadStart(); // 受信開始
            _task.MainDispEnable = false;
            tmRefresh.Start();
        }

        /// <summary>
        /// Failure sets the task offline without touching the state flags. Success pumps messages
        /// for about half a second. A non-menu read then marks the task as moving to online. A menu
        /// read closes the port whatever the online status. No display update is requested here.
        /// </summary>
        public void _intreadThread_OnComplete(object sender, EventArgs e)
        {
            // アプリケーション強制終了時や通信エラー時だけ値を初期化
            if (_readThread.Abort || _task.UploadComunicationError)
            {
                _task.UploadComunicationError = false;
                _task.OnlineStat = OnlineStatus._Offline;
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                if (MenuFlg == false)
                {
                    _task.OnlineStat = OnlineStatus._OfflineToOnlineDuring; // オンラインから
                }
                else
                {
                    if (_task.QTCCom != null && _task.ComPortOpen == true)
                    {
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                }
            }

            //終了通知イベントを削除
            _readThread.OnComplete -= new EventHandler(_intreadThread_OnComplete);
            _readThread = null;
        }

        private void InitLang_formSubDisp_TRS()
        {
            this.Text = NORDATRO.Properties.Resources.Main_033_onlineoffline;
            btnEND.Text = NORDATRO.Properties.Resources.SubDisp_TRS_001_btnEND;
            btnReci.Text = NORDATRO.Properties.Resources.SubDisp_TRS_002_btnReci;
            btnSend.Text = NORDATRO.Properties.Resources.SubDisp_TRS_003_btnSend;
            btnSTOP.Text = NORDATRO.Properties.Resources.SubDisp_TRS_004_btnSTOP;
            btnConnect.Text = NORDATRO.Properties.Resources.SubDisp_TRS_006_btnConnect;
        }

        /// <summary>
        /// components holds tmRefresh, so disposing the form also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSubDisp_TRS));
            this.btnEND = new System.Windows.Forms.Button();
            this.btnSTOP = new System.Windows.Forms.Button();
            this.btnReci = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.tmRefresh = new System.Windows.Forms.Timer(this.components);
            this.btnConnect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnEND
            // 
            resources.ApplyResources(this.btnEND, "btnEND");
            this.btnEND.Name = "btnEND";
            this.btnEND.Tag = "4";
            this.btnEND.UseVisualStyleBackColor = true;
            this.btnEND.Click += new System.EventHandler(this.btnEND_Click);
            // 
            // btnSTOP
            // 
            resources.ApplyResources(this.btnSTOP, "btnSTOP");
            this.btnSTOP.Name = "btnSTOP";
            this.btnSTOP.Tag = "3";
            this.btnSTOP.UseVisualStyleBackColor = true;
            this.btnSTOP.Click += new System.EventHandler(this.btnSTOP_Click);
            // 
            // btnReci
            // 
            resources.ApplyResources(this.btnReci, "btnReci");
            this.btnReci.Name = "btnReci";
            this.btnReci.Tag = "2";
            this.btnReci.UseVisualStyleBackColor = true;
            this.btnReci.Click += new System.EventHandler(this.btnReci_Click);
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.Tag = "1";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // tmRefresh
            // 
            this.tmRefresh.Tick += new System.EventHandler(this.tmRefresh_Tick);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Tag = "3";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // formSubDisp_TRS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(215)))), ((int)(((byte)(166)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnEND);
            this.Controls.Add(this.btnSTOP);
            this.Controls.Add(this.btnReci);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSubDisp_TRS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSubDisp_TRS_FormClosing);
            this.Load += new System.EventHandler(this.formSubDisp_TRS_Load);
            this.ResumeLayout(false);

        }
    }
}
