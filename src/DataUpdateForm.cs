/*
 * Drives a firmware update of a controller from a Windows form. The version button reads a version
 * data file, checks the controller's current version, copies the matching hex file into the
 * application-data folder and parses it on a separate thread. The write button then runs ComStart
 * on a background thread: it opens the port, checks the code number, asks for update mode,
 * searches serial ports for the one that answers, streams the image in 16-byte blocks while
 * summing bytes, sends that sum and ends with a data-clear command. ErrorWriteStepNo keeps the
 * failing step between runs, and the port-open flags live on the shared TaskMgr.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using NORDATRO.Properties;

namespace NORDATRO
{
    //QTCデータ書き込みクラス
    public class DataUpdateForm : Form
    {
        /// <summary>
        /// データ書き込みFromのタスクを取得設定
        /// </summary>
        private TaskMgr _task = null;

        //Hexファイル読み込みスレッド
        private System.Threading.Thread HexFileAnalize;

        //Hex解析変数（クラス）
        public HexFileParser Hex = new HexFileParser();

        /// <summary>
        /// Set true when Analys starts parsing. SetWriteFile checks it so that a parse thread still
        /// running is aborted before the parser is cleared and a new thread is started.
        /// </summary>
        private bool ReadNow = false;

        /// <summary>
        /// Index of the first parsed record whose Offset equals _task.HexStartWriteAddrNo. Analys
        /// searches for it only while this field is still 0.
        /// </summary>
        private int HexStartRecordIndex;

        //メッセージ表示の列挙型宣言
        private enum MBox : int
        {
            /// <summary> 完了 </summary>      
            Complete = 0,
            /// <summary> 不完全終了 </summary>        
            Failure = 1,
            /// <summary> 不完全終了，要プログラム出荷値チェック</summary>        
            Failure_NeedCheck = 2
        };

        //通信ポート情報
        public string[] strListPorts_SoftStart;
        /// <summary>
        /// Port names taken just before UpdateStartRequest. Ports listed in strListPorts_BootAfter
        /// but missing here are tried first when looking for the controller's update port.
        /// </summary>
        public string[] strListPorts_BootBefore;
        /// <summary>
        /// Port names taken after the wait that follows the update-mode request. ComStart searches
        /// this list for a port that answers UpdateStartGouzuSend, and DataClear later compares
        /// against it to find ports that appeared afterwards.
        /// </summary>
        public string[] strListPorts_BootAfter;
        /// <summary>
        /// Port names taken at the start of DataClear when the previous-failure box is shown and
        /// ticked; every entry not in strListPorts_BootAfter is tried first for the clear command.
        /// </summary>
        public string[] strListPorts_DataClearBefore;

        //データチェックサム
        private uint checkSum = 0;

        /// <summary>
        /// プログラム状態判定のエラーコード
        /// </summary>
        private enum Err : int
        {
            /// <summary>
            /// Each value is cast to int and used as an index into ErrComment, which has 21 entries
            /// for values 0 to 20, so members must not be added or reordered unless that array
            /// changes with them.
            /// </summary>
            NoError,                   // 異常無し
            Write_Complete,               //書き込み終了
            Hex_File_Read_OK,             //Hexファイル読み込み終了
            Hex_File_Read_err,              //Hexファイル読み込みエラー
            Port_Open_Disable,            //通信ポートオープンエラー
            No_Response,                //コントローラ無応答
            PRS_No_Disable,               //コード番号不一致
            Reset_Disable,                //リセット送信エラー
            Flash_Clear_Disable,          //フラッシュメモリのクリアーエラー
            Flash_Write_Disable,          //ブロック単位の書き込みエラー
            Checksum_Write_Disable,       //データサムの書き込みエラー

            /// <summary>
            /// Returned when DataUpdate_ComErrMk reports _ReSendRequest, both for the update start
            /// notice and for the checksum send.
            /// </summary>
            GouzuSend_ReSendRequest,
            DataSend_ErrorEnd,              //書き込み中エラー
            DataSend_OK,              //正常終了
            DataSend_Erasing,              //SRAMデータ消去中
            DataSend_Writing,               //書き込み中
            DataSend_Error,              //書き込み中エラー
            CheckSumSend_OK,              //正常終了
            CheckSumSend_Error,
            CheckSumSend_ReceiveByteNo_Error,              //受信バイト数エラー
            Hex_File_NoExist
        }

        /// <summary>
        ///ライターとコントローラ間のやり取りの状況
        /// </summary>
        private enum DataSend_ReplyStatus : int
        {
            Erasing,
            Writing,
            Error,
            OK
        };

        /// <summary>
        /// Set by UpdateSumSend from the two characters at index 4 of the string DataUpdateSendDT
        /// returned: "00" gives OK_End, "01" Sum_Error, "02" ReceiveByteNo_Error and anything else
        /// Other_Error. A string shorter than 6 characters counts as ReceiveByteNo_Error, and a
        /// null or empty one as Other_Error.
        /// </summary>
        private enum CheckSumSend_ReplyStatus : int
        {
            OK_End,
            Sum_Error,
            ReceiveByteNo_Error,
            Other_Error
        }

        //アップデートフォームの終了制御フラグ（親Fromからの制御）
        public bool EndFlag
        {
            // Write-only; the parent form sets it and the value is only stored in _bEndFlag.
            set
            {
                _bEndFlag = value;
            }
        }

        //書き込み終了要求。
        private bool WritingFlg = false; // True 書き込み中 false 書き込み未実施
        /// <summary>
        /// Write_Click starts a write only while this is true. Analys clears it when parsing starts
        /// and sets it on reaching the end of the file without a parse error.
        /// </summary>
        private bool FileLord = false;     //Hexファイルの読み込みフラグ
        /// <summary>
        /// Written by UpdateSumSend and read by ComStart only after UpdateSumSend has returned
        /// NoError, so a stale value from an earlier run is never used on a failed send.
        /// </summary>
        private CheckSumSend_ReplyStatus SumSend_ReplySts;

        /// <summary>
        /// Full path of the hex file inside the application-data version folder. SetWriteFile sets
        /// it before starting Analys, which opens it.
        /// </summary>
        private string WriteFileName;                    //書き込みファイル名（パス）

        //スレッド
        private int progress_value;                        //プログレス位置
        /// <summary>
        /// Set true once a write thread has run; Write_Click then aborts the previous thread before
        /// creating a new one.
        /// </summary>
        private bool WriteNow = false;                      //書き込み検査
        /// <summary>
        /// True when the controller's firmware version was read. It decides whether the version
        /// label is filled, whether the control-inhibit write is sent, and which version check
        /// VerUpbtn_Click applies.
        /// </summary>
        private bool QTC1VerDispFlgFW = false;
        //Hexファイル状況取得
        private bool ReadFileOKFlag = false;
        /// <summary>
        /// VerUpbtn_Click clears this and polls it. Every exit of SetWriteFile that does not start
        /// Analys sets it, and Analys sets it after a parse error or at the end of the file.
        /// </summary>
        private bool ReadFileEndFlag = false;

        /// <summary>
        /// Delegates used with Invoke so the write and parse threads can update the progress bar,
        /// log box and result dialog on the UI thread.
        /// </summary>
        private delegate void AddBar(int value);          //プログレスバー更新
        private delegate void AddMsg(string message);     //メッセージ追加
        private delegate void ErrMsg(Err ErrNo);          //結果メッセージ表示
        private delegate void Msgok();                    //状態メッセージ表示

        /// <summary>
        /// Replaces the designer's fixed Japanese captions with resource strings for the current UI
        /// culture. The constructor calls it after InitializeComponent, because the controls must
        /// exist first.
        /// </summary>
        private void InitLang_DataUpdateForm()
        {
            this.Text = Resources.DataUpdate_form_00;
            this.Restart.Text = Resources.DataUpdate_form_03_Restart;
            this.WriteBtn.Text = Resources.DataUpdate_form_04_WriteBtn;
            this.grbNowVer.Text = Resources.DataUpdate_form_08;
            this.lblNowVer.Text = Resources.DataUpdate_form_09;
            this.grbNewVer.Text = Resources.DataUpdate_form_10;
            this.lblNewVer.Text = Resources.DataUpdate_form_09;
            this.VerUpbtn.Text = Resources.DataUpdate_form_11;
            this.FileSavebtn.Text = Resources.DataUpdate_form_14;
            this.lblmemo.Text = Resources.DataUpdate_form_15;

        }

        /// <summary>
        /// Indexed with MBox values in OutputMsgBox. The third entry joins two resource strings on
        /// separate lines for the case where the controller's program may need checking.
        /// </summary>
        private string[] ShowMesBox = new string[3]{
            Resources.DataUpdate_ShowMesBox_00,
            Resources.DataUpdate_ShowMesBox_01,
            Resources.DataUpdate_ShowMesBox_02 + "\n" + Resources.DataUpdate_ShowMesBox_03 };

        /// <summary>
        /// Filled in MainForm_Load for the UI language. Entry 0 is the "OK" suffix appended after a
        /// step succeeds, and entries 1 to 9 are step captions. Tabs pad each caption so that the
        /// suffix lines up in the log box.
        /// </summary>
        private string[] nowMessage = new string[10];

        /// <summary>
        /// Used instead of nowMessage[0] after a successful control-inhibit write when the UI
        /// language is not Japanese.
        /// </summary>
        private string nowMessage_English = "\t\tOK\r\n";
        /// <summary>
        /// Appended by Message_Error when the control-inhibit write or the data clear fails.
        /// </summary>
        private string nowMessage_ControlOffError = "\t\t" + Resources.DataUpdate_ErrControlOff + "\r\n";

        //プログラム書き込みのエラーメッセージ
        private string[] ErrComment = new string[21] {
            Resources.DataUpdate_ErrComment_00 + "\r\n",
            Resources.DataUpdate_ErrComment_01 + "\r\n\r\n",
            Resources.DataUpdate_ErrComment_02 + "\r\n",
            Resources.DataUpdate_ErrComment_03 + "\r\n",
            Resources.DataUpdate_ErrComment_04 + "\r\n",
            Resources.DataUpdate_ErrComment_05 + "\r\n",
            Resources.DataUpdate_ErrComment_06 + "\r\n",

            Resources.DataUpdate_ErrComment_07 + "\r\n",
            Resources.DataUpdate_ErrComment_08 + "\r\n",
            Resources.DataUpdate_ErrComment_09 + "\r\n",
            Resources.DataUpdate_ErrComment_10 + "\r\n",
            Resources.DataUpdate_ErrComment_11 + "\r\n",

            Resources.DataUpdate_ErrComment_12 + "\r\n",
            Resources.DataUpdate_ErrComment_13 + "\r\n",
            Resources.DataUpdate_ErrComment_14 + "\r\n",
            Resources.DataUpdate_ErrComment_15 + "\r\n",
            Resources.DataUpdate_ErrComment_16 + "\r\n",
            Resources.DataUpdate_ErrComment_17 + "\r\n",

            Resources.DataUpdate_ErrComment_18 + "\r\n",
            Resources.DataUpdate_ErrComment_19 + "\r\n",

            Resources.DataUpdate_ErrComment_20 + "\r\n",
        };

        private OpenFileDialog ofd = new OpenFileDialog();

        private bool _bEndFlag = false;               //データ書き込みFromからの終了情報 

        /// <summary>
        /// Counts clicks on toolStripStatusLabel2. The fourth click opens the same-version dialog
        /// and resets it; MainForm_Load also resets it.
        /// </summary>
        private int VersionCheckClickTime = 0;         //バージョン確認タイム

        //バージョンアップの為変数追加
        private string _QTC1Version;
        /// <summary>
        /// Port QTCCom used when DataClear began. After trying other ports, DataClear switches
        /// QTCCom back to it.
        /// </summary>
        private string PortNo_DataClearBefore;

        /// <summary>
        /// Stops VerUpbtn_Click from running twice. It pumps messages with DoEvents while it waits
        /// for the hex file, so a second click could otherwise enter it again. Every return path
        /// clears the flag.
        /// </summary>
        private bool VerUpBtnBusyFlg = false;

        //書き込みエラーが発生した工程
        private WriteErrorStep ErrorWriteStepNo;

        private System.Windows.Forms.Button WriteBtn;
        private System.Windows.Forms.TextBox NowDataShow;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolstrip;
        private System.Windows.Forms.ProgressBar NowCounter;
        /// <summary>
        /// The previous-failure check box. txbPRS_KeyUp shows it only when the typed code matches a
        /// known code number. When ticked, ComStart skips the code check and the update-mode
        /// request and goes straight to the port search.
        /// </summary>
        private System.Windows.Forms.CheckBox Restart;
        private System.Windows.Forms.GroupBox grbNowVer;
        private System.Windows.Forms.Label lblNowVerText;
        private System.Windows.Forms.Label lblNowVer;
        private System.Windows.Forms.GroupBox grbNewVer;
        private System.Windows.Forms.Label lblNewVerText;
        private System.Windows.Forms.Label lblNewVer;
        private System.Windows.Forms.Button VerUpbtn;
        private System.Windows.Forms.Button FileSavebtn;
        private System.Windows.Forms.TextBox txbPRS;
        private System.Windows.Forms.Label lblmemo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// コンポーネントの利用開始
        /// </summary>
        /// <param name="task"></param>
        public DataUpdateForm(TaskMgr task, string szQTC1Version, bool VerDispFlgFW)
        {
            // InitializeComponent must run before InitLang_DataUpdateForm and before any field
            // that touches a control.
            InitializeComponent();
            InitLang_DataUpdateForm();

            _task = task;                                //タスク
            // Hex version text from the caller. MainForm_Load splits it into major and minor parts
            // for the label, and VerUpbtn_Click compares it with the new version.
            _QTC1Version = szQTC1Version;                //QTCバージョン(HEX)
            this.QTC1VerDispFlgFW = VerDispFlgFW;        //ファームウェアバージョンの読み込み
        }

        /// <summary>
        /// 画面の初期化設定
        /// </summary>
        private void initialProc()
        {
            // Marks the shared task as live before the form uses it.
            _task.Live = true;

            // Lets pending window messages run and waits 100 ms before the port list is read.
            Application.DoEvents();
            Thread.Sleep(100);



            toolstrip.Text = Resources.DataUpdate_form_13;


            // Port list at form load. In previous-failure mode, ComStart tries ports absent from
            // this list first, because they appeared after the form opened.
            strListPorts_SoftStart = SerialPort.GetPortNames();

            // A fresh form starts with no recorded failure, so the first write runs the full
            // sequence.
            ErrorWriteStepNo = WriteErrorStep._NoError;

        }


        /// <summary>
        /// 共通部分
        /// 書き込み中以外がオープンしていれば，強制的にクローズしオープン順をはかる
        /// </summary>
        /// <returns></returns>
        private bool PortOpen()
        {
            // If the flag says the normal port is closed, the update port is closed first when
            // open, and the normal port is closed and reopened. The flag then follows the result.
            // If the flag already says open, it returns true without touching the port.
            if (!_task.ComPortOpen)
            {
                if (_task.ComUpdate_ComPortOpen)
                {
                    _task.DataUpdateCom.PortClose();
                    _task.ComUpdate_ComPortOpen = false;
                }

                _task.QTCCom.PortClose();

                bool ret = _task.QTCCom.PortOpen();

                if (ret == true)
                {
                    _task.ComPortOpen = true;
                }
                else
                {
                    _task.ComPortOpen = false;
                }

                return ret;
            }
            else
            {
                return true;
            }
        }



        /// <summary>
        /// コントローラのxmlファイルからのポート情報を取得する
        /// </summary>
        private void ComXMLtoDevice()
        {
            // Copies the controller connection settings from the system XML into _task.OCK. An
            // unknown protocol falls back to Modbus RTU, and an unknown data/parity text falls
            // back to 8 bits with even parity.
            _task.OCK.Com.Port = _task.SystemXML.Paramater.CommPort;
            string s = _task.SystemXML.Paramater.CommProtocol;
            switch (s)
            {
                case "Shinko": _task.OCK.Com.Protocol = CProtocol.CP_SHINKO; break;
                case "Modbus ASCII": _task.OCK.Com.Protocol = CProtocol.CP_MODBUS_ASCII; break;
                case "Modbus RTU": _task.OCK.Com.Protocol = CProtocol.CP_MODBUS_RTU; break;
                default: _task.OCK.Com.Protocol = CProtocol.CP_MODBUS_RTU; break;
            }
            _task.OCK.ConnectNo = _task.SystemXML.Paramater.CommNo;
            _task.OCK.Com.Speed = _task.SystemXML.Paramater.CommSpeed;

            s = _task.SystemXML.Paramater.CommDatabitParity;
            switch (s)
            {

                case "8 none": _task.OCK.Com.Parity = System.IO.Ports.Parity.None; _task.OCK.Com.Databit = "8"; break;
                case "7 none": _task.OCK.Com.Parity = System.IO.Ports.Parity.None; _task.OCK.Com.Databit = "7"; break;
                case "8 even": _task.OCK.Com.Parity = System.IO.Ports.Parity.Even; _task.OCK.Com.Databit = "8"; break;
                case "7 even": _task.OCK.Com.Parity = System.IO.Ports.Parity.Even; _task.OCK.Com.Databit = "7"; break;
                case "8 odd": _task.OCK.Com.Parity = System.IO.Ports.Parity.Odd; _task.OCK.Com.Databit = "8"; break;
                case "7 odd": _task.OCK.Com.Parity = System.IO.Ports.Parity.Odd; _task.OCK.Com.Databit = "7"; break;
                default: _task.OCK.Com.Parity = System.IO.Ports.Parity.Even; _task.OCK.Com.Databit = "8"; break;
            }

            s = _task.SystemXML.Paramater.CommStopbit;
            switch (s)
            {
                // Stop-bit text other than "1" or "2" leaves the previous Stopbit unchanged.
                case "1": _task.OCK.Com.Stopbit = System.IO.Ports.StopBits.One; break;
                case "2": _task.OCK.Com.Stopbit = System.IO.Ports.StopBits.Two; break;
            }

            // Timeout and send wait are fixed here whatever the XML holds.
            _task.OCK.Com.TimeOut = 1200;                                           //通信待ち時間(コントローラ側)
            _task.OCK.Com.Sendwait = 0;                                               //送信前待ち時間
        }

        /// <summary>
        /// 書き込みボタンイベント開始部
        /// </summary>
        private void Write_Click(object sender, EventArgs e)
        {
            //Hexファイルの読み込み後OK例外処理
            if (FileLord)
            {
                //初期化状態は０ スレッドの開始
                if (WritingFlg == false)
                {
                    // Runs only when a hex file has loaded and no write is in progress; otherwise
                    // a click does nothing. It resets the progress bar and log, starts ComStart on
                    // a new thread and locks the buttons until OutputMsgBox unlocks them.
                    toolstrip.Text = Resources.DataUpdate_ToolStriptext_00;

                    progress_value = 0;
                    NowCounter.Minimum = 0;
                    // Allows 16 steps per record plus 100 for the fixed steps. With 500 records
                    // the maximum is 500 × 16 + 100 = 8100. ComStart jumps to the maximum at the
                    // end, and ProgresBarSet clamps values that overshoot.
                    NowCounter.Maximum = Hex.HexData.Count * 16 + 100;
                    NowCounter.Value = 0;
                    NowDataShow.Clear();

                    // A thread from an earlier run is aborted before its field is replaced.
                    if (WriteNow == true)
                    {
                        PortWrriten.Abort();
                    }

                    PortWrriten = new Thread(new ThreadStart(ComStart));

                    // A background thread does not keep the process alive once the UI has closed.
                    PortWrriten.IsBackground = true;                //互換設定用

                    PortWrriten.Start();

                    //書き込み中は基本ボタンを押すことを出来なくする
                    this.WriteBtn.Enabled = false;
                    // Every control that could start a load, a save or another write is disabled.
                    // OutputMsgBox re-enables them on every result, including failures.
                    this.Restart.Enabled = false;
                    this.grbNowVer.Enabled = false;
                    this.grbNewVer.Enabled = false;
                    this.VerUpbtn.Enabled = false;
                    this.FileSavebtn.Enabled = false;
                    this.txbPRS.Enabled = false;
                }
            }

        }
        /// <summary>
        /// Thread running ComStart. It is replaced on every write, and Write_Click aborts the old
        /// one when WriteNow is set.
        /// </summary>
        private System.Threading.Thread PortWrriten;

        /// <summary>
        /// 書き込みスレッド本体
        /// </summary>
        private void ComStart()
        {
            // Runs the update steps in order. Each failure records the step in ErrorWriteStepNo,
            // closes the port where needed, shows the error through OutputMsgBox and returns.
            // Progress adds 10 or 20 per step, plus one per data block.
            try
            {
                //書き込み中
                WritingFlg = true;
                WriteNow = true;

                Err ErrNo;

                // A retry after a failure at or beyond the update-start step opens the port only.
                // The other path also sends the control-inhibit write. Both paths continue to the
                // same later steps.
                if (ErrorWriteStepNo >= WriteErrorStep._UpdateStartGozuSendStepError)     // 4以上
                {
                    //更新モード移行後の失敗からの再書き込みはポートオープンのみ
                    AddMessage(nowMessage[1]);
                    if (!PortOpen())
                    {
                        ErrorWriteStepNo = WriteErrorStep._PortOpenStepError;
                        OutputMsgBox(Err.Port_Open_Disable);
                        return;
                    }
                    Message_OK();
                    progress_value += 10;
                    ProgresBarSet(progress_value);
                }
                else
                {
                    AddMessage(nowMessage[1]);
                    if (!PortOpen())
                    {
                        ErrorWriteStepNo = WriteErrorStep._PortOpenStepError;
                        OutputMsgBox(Err.Port_Open_Disable);
                        return;
                    }
                    Message_OK();
                    progress_value += 10;
                    ProgresBarSet(progress_value);

                    //コントローラの制御禁止を送信
                    if (QTC1VerDispFlgFW && !Restart.Visible && !Restart.Checked)
                    {
                        AddMessage(nowMessage[8]);

                        int connectNo = _task.OCK.ConnectNo;
                        ushort address = 0;
                        ushort group = 4;
                        ushort channel = 0;
                        // Sixteen zero characters are written as a 4-length item to group 4,
                        // address 0, channel 0 of the connected controller.
                        string data = API.Right("0000000000000000", 16);
                        int length = 4;

                        Ecst comErr = _task.Sendcomm.OneItemWrite(connectNo, group, address, channel, length, data, false);
                        // A failed inhibit is logged and recorded as _SeiGyoKinsiError, but the
                        // sequence does not return here; it goes on to the code check.
                        if (comErr != Ecst._OK)
                        {
                            ErrorWriteStepNo = WriteErrorStep._SeiGyoKinsiError;
                            Message_Error();
                        }
                        else
                        {
                            // The first two letters of the UI culture name choose the Japanese or
                            // the English "OK" suffix.
                            string strlang = Thread.CurrentThread.CurrentUICulture.Name;
                            strlang = API.Left(strlang, 2);
                            if (strlang == "ja")
                            {
                                Message_OK();
                            }
                            else
                            {
                                Message_OK_English();
                            }
                            progress_value += 10;
                            ProgresBarSet(progress_value);
                        }
                    }
                }

                // When the previous-failure box is ticked, the code check and the update-mode
                // request are skipped, and the port search below looks for a controller already in
                // update mode.
                if (!Restart.Checked)
                {
                    //コード番号のチェック
                    AddMessage(nowMessage[2]);
                    ErrNo = PRSCheck();
                    if (ErrNo != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._PRSReadStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    }
                    Message_OK();
                    progress_value += 20;
                    ProgresBarSet(progress_value);

                    //更新モードへの移行要求
                    AddMessage(nowMessage[3]);
                    // Taken immediately before the request, so a port that appears after the
                    // controller switches mode shows up as new in strListPorts_BootAfter.
                    strListPorts_BootBefore = SerialPort.GetPortNames();
                    ErrNo = UpdateStartRequest();
                    if (ErrNo != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._GoToBootModeStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    }
                    Message_OK();
                    progress_value += 20;
                    ProgresBarSet(progress_value);
                    // Waits 5 seconds after the request before the port list is read again.
                    Thread.Sleep(5000);
                }

                //更新開始通知
                AddMessage(nowMessage[4]);
                strListPorts_BootAfter = SerialPort.GetPortNames();
                // Starts as a failure so that an empty port list, or no port being tried, ends in
                // No_Response.
                ErrNo = Err.No_Response;

                // Search order in previous-failure mode: each port not present at form load, with
                // RetryMore true. If the last port was already present, it is also tried with
                // RetryMore true. Example: load {COM1, COM3}, now {COM1, COM3, COM5} tries COM5.
                // Now {COM1, COM3} tries only COM3. The loop stops at the first port that answers.
                if (Restart.Checked)
                {
                    for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                    {
                        //ソフト起動後に増えたポートを対象とする
                        if (strListPorts_SoftStart.ToList().Contains(strListPorts_BootAfter[i]) == false)
                        {
                            ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                            if (ErrNo == Err.NoError)
                            {
                                break;
                            }
                        }

                        if (strListPorts_BootAfter.Length >= 1)
                        {
                            if (strListPorts_SoftStart.ToList().Contains(strListPorts_BootAfter[i]) == true && i == strListPorts_BootAfter.Length - 1)
                            {
                                ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                                if (ErrNo == Err.NoError)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // If no new port answered, the configured port is tried without extra retries
                    // when it is listed, followed by every other listed port. If it is not listed,
                    // every listed port is tried in order.
                    if (ErrNo != Err.NoError)
                    {
                        if (strListPorts_BootAfter.ToList().Contains(_task.OCK.Com.Port))
                        {
                            ErrNo = UpdateStartGouzuSend(_task.OCK.Com.Port, false);
                            if (ErrNo != Err.NoError)
                            {
                                for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                                {
                                    if (_task.OCK.Com.Port != strListPorts_BootAfter[i])
                                    {
                                        ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], false);
                                        if (ErrNo == Err.NoError)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                            {
                                ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], false);
                                if (ErrNo == Err.NoError)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    if (ErrNo != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._UpdateStartGozuSendStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    }
                }
                else
                {
                    // Same search as above, but compared with the list taken before the
                    // update-mode request. After the configured port fails, only the other ports
                    // are tried.
                    if (ErrorWriteStepNo >= WriteErrorStep._UpdateStartGozuSendStepError)     // 4以上
                    {
                        for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                        {
                            //更新モード移行後に増えたポートを対象とする
                            if (strListPorts_BootBefore.ToList().Contains(strListPorts_BootAfter[i]) == false)
                            {
                                ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                                if (ErrNo == Err.NoError)
                                {
                                    break;
                                }
                            }

                            if (strListPorts_BootAfter.Length >= 1)
                            {
                                if (strListPorts_BootBefore.ToList().Contains(strListPorts_BootAfter[i]) == true && i == strListPorts_BootAfter.Length - 1)
                                {
                                    ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                                    if (ErrNo == Err.NoError)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (ErrNo != Err.NoError)
                        {
                            if (strListPorts_BootAfter.ToList().Contains(_task.OCK.Com.Port))
                            {
                                ErrNo = UpdateStartGouzuSend(_task.OCK.Com.Port, false);
                                if (ErrNo != Err.NoError)
                                {
                                    for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                                    {
                                        if (_task.OCK.Com.Port != strListPorts_BootAfter[i])
                                        {
                                            ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], false);
                                            if (ErrNo == Err.NoError)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                                {
                                    ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], false);
                                    if (ErrNo == Err.NoError)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Normal path: new ports first, then the configured port if listed. If
                        // that fails, every listed port is tried, the configured one included.
                        for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                        {
                            //更新モード移行後に増えたポートを対象とする
                            if (strListPorts_BootBefore.ToList().Contains(strListPorts_BootAfter[i]) == false)
                            {
                                ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                                if (ErrNo == Err.NoError)
                                {
                                    break;
                                }
                            }

                            if (strListPorts_BootAfter.Length >= 1)
                            {
                                if (strListPorts_BootBefore.ToList().Contains(strListPorts_BootAfter[i]) == true && i == strListPorts_BootAfter.Length - 1)
                                {
                                    ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], true);
                                    if (ErrNo == Err.NoError)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (ErrNo != Err.NoError)
                        {
                            if (strListPorts_BootAfter.ToList().Contains(_task.OCK.Com.Port))
                            {
                                ErrNo = UpdateStartGouzuSend(_task.OCK.Com.Port, false);
                            }

                            if (ErrNo != Err.NoError)
                            {
                                for (int i = 0; i < strListPorts_BootAfter.Length; i++)
                                {
                                    ErrNo = UpdateStartGouzuSend(strListPorts_BootAfter[i], false);
                                    if (ErrNo == Err.NoError)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (ErrNo != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._UpdateStartGozuSendStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    }
                }
                // Reached only when some port answered UpdateStartGouzuSend; that call left the
                // update port set up for the data write.
                Message_OK();
                progress_value += 20;
                ProgresBarSet(progress_value);

                //プログラムデータ書き込み
                AddMessage(nowMessage[5]);
                // Any failure during the block transfer marks _WriteDataStepError, which is at
                // least 4, so the next attempt takes the retry path and the result dialog asks for
                // a program check.
                ErrNo = UpdateDataWrite();
                if (ErrNo != Err.NoError)
                {
                    ErrorWriteStepNo = WriteErrorStep._WriteDataStepError;
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                    OutputMsgBox(ErrNo);
                    return;
                }
                Message_OK();
                progress_value += 20;
                ProgresBarSet(progress_value);

                //チェックサム送信
                AddMessage(nowMessage[6]);
                // A send failure here returns without closing the normal port in this method;
                // OutputMsgBox closes it when it shows the result.
                ErrNo = UpdateSumSend();
                if (ErrNo != Err.NoError)
                {
                    ErrorWriteStepNo = WriteErrorStep._WriteEndCheckSumStepError;
                    OutputMsgBox(ErrNo);
                    return;
                }

                // A successful send may still carry a negative reply. Only OK_End goes on; every
                // other status is reported as a checksum failure.
                switch (SumSend_ReplySts)
                {
                    case CheckSumSend_ReplyStatus.OK_End:
                        ErrNo = Err.CheckSumSend_OK;
                        break;
                    case CheckSumSend_ReplyStatus.Sum_Error:
                        ErrNo = Err.CheckSumSend_Error;
                        ErrorWriteStepNo = WriteErrorStep._WriteEndCheckSumStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    case CheckSumSend_ReplyStatus.ReceiveByteNo_Error:
                        ErrNo = Err.CheckSumSend_ReceiveByteNo_Error;
                        ErrorWriteStepNo = WriteErrorStep._WriteEndCheckSumStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                    case CheckSumSend_ReplyStatus.Other_Error:
                    default:
                        ErrNo = Err.CheckSumSend_Error;
                        ErrorWriteStepNo = WriteErrorStep._WriteEndCheckSumStepError;
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(ErrNo);
                        return;
                }
                Message_OK();
                progress_value += 20;
                ProgresBarSet(progress_value);

                // Cleared before the data clear, so the next write runs the full sequence even if
                // the clear fails.
                ErrorWriteStepNo = WriteErrorStep._NoError;

                //データクリア
                AddMessage(nowMessage[9]);
                // Waits 3 seconds before the clear command.
                Thread.Sleep(3000);
                // DataClear reports its own failure in the log and does not change the result, so
                // the completion dialog is shown either way.
                DataClear();
                progress_value += 10;
                ProgresBarSet(progress_value);

                // Fills the bar, since the step increments rarely add up exactly to the maximum.
                ProgresBarSet(NowCounter.Maximum);
                OutputMsgBox(Err.Write_Complete);
            }
            catch (Exception)
            {
                // Any other failure on this thread still ends the write, so the buttons come back
                // and a result is shown.
                _task.ComPortOpen = false;
                // Maps to ErrComment[16]. Because ErrorWriteStepNo keeps whatever step was last
                // recorded, the dialog can still be the one asking for a program check.
                OutputMsgBox(Err.DataSend_Error);
            }
        }

        /// <summary>
        /// Changes the normal port only when the name differs: the port is closed and the new name
        /// stored. Nothing is opened here.
        /// </summary>
        public void ResetComPort(string Port)
        {
            if (_task.QTCCom.Port != Port)
            {
                _task.QTCCom.PortClose();
                _task.QTCCom.Port = Port;
            }
        }

        //書き込んだらデータクリアを送信して書き込んだデータを
        //クリアーする
        private void DataClear()
        {
            // newport records whether QTCCom was pointed at another port, so the catch can switch
            // it back to PortNo_DataClearBefore.
            bool newport = false;
            Err ErrNo;

            try
            {
                ErrNo = Err.No_Response;

                // In previous-failure mode the controller may now answer on a different port, so
                // the ports present now are searched. Otherwise the clear goes once to the current
                // port.
                if (Restart.Visible == true && Restart.Checked == true)
                {
                    PortNo_DataClearBefore = _task.QTCCom.Port;
                    strListPorts_DataClearBefore = SerialPort.GetPortNames();

                    // Ports not in strListPorts_BootAfter appeared after the update start. Each is
                    // tried, and after each attempt QTCCom is closed and switched back to the
                    // starting port.
                    for (int i = 0; i < strListPorts_DataClearBefore.Length; i++)
                    {
                        //DataUpdate開始後増えたポートを対象とする
                        if (strListPorts_BootAfter.ToList().Contains(strListPorts_DataClearBefore[i]) == false)
                        {
                            //DataUpdate開始後増えたポートをオープンにする
                            if (_task.ComPortOpen == true)
                            {
                                _task.QTCCom.PortClose();
                                _task.ComPortOpen = false;
                            }
                            ResetComPort(strListPorts_DataClearBefore[i]);
                            newport = true;

                            ErrNo = SubDataClear();
                            if (ErrNo == Err.NoError)
                            {
                                //クリアが終わればポートクローズし停止する。
                                _task.QTCCom.PortClose();
                                _task.ComPortOpen = false;
                                ResetComPort(PortNo_DataClearBefore);
                                newport = false;

                                break;
                            }
                            else
                            {
                                _task.QTCCom.PortClose();
                                _task.ComPortOpen = false;
                                ResetComPort(PortNo_DataClearBefore);
                                newport = false;
                            }
                        }

                        // As in ComStart's search, the last listed port is also tried when it was
                        // already present, so a list with no new ports still gets one attempt.
                        if (strListPorts_DataClearBefore.Length >= 1)
                        {
                            if (strListPorts_BootAfter.ToList().Contains(strListPorts_DataClearBefore[i]) == true && i == strListPorts_DataClearBefore.Length - 1)
                            {
                                if (_task.ComPortOpen == true)
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                }
                                ResetComPort(strListPorts_DataClearBefore[i]);
                                newport = true;

                                ErrNo = SubDataClear();
                                if (ErrNo == Err.NoError)
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                    ResetComPort(PortNo_DataClearBefore);
                                    newport = false;

                                    break;
                                }
                                else
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                    ResetComPort(PortNo_DataClearBefore);
                                    newport = false;
                                }
                            }
                        }

                    }

                    // The configured port is tried next when it is listed; otherwise every listed
                    // port is tried.
                    if (ErrNo != Err.NoError)
                    {
                        if (strListPorts_DataClearBefore.ToList().Contains(_task.OCK.Com.Port))
                        {
                            if (_task.ComPortOpen == true)
                            {
                                _task.QTCCom.PortClose();
                                _task.ComPortOpen = false;
                            }

                            // No ResetComPort is needed here: every earlier attempt switched
                            // QTCCom back to PortNo_DataClearBefore, so the clear goes to that
                            // port.
                            ErrNo = SubDataClear();

                            if (ErrNo != Err.NoError)
                            {
                                for (int i = 0; i < strListPorts_DataClearBefore.Length; i++)
                                {
                                    if (_task.OCK.Com.Port != strListPorts_DataClearBefore[i])
                                    {
                                        if (_task.ComPortOpen == true)
                                        {
                                            _task.QTCCom.PortClose();
                                            _task.ComPortOpen = false;
                                        }
                                        ResetComPort(strListPorts_DataClearBefore[i]);
                                        newport = true;

                                        ErrNo = SubDataClear();
                                        if (ErrNo == Err.NoError)
                                        {
                                            _task.QTCCom.PortClose();
                                            _task.ComPortOpen = false;
                                            ResetComPort(PortNo_DataClearBefore);
                                            newport = false;

                                            break;
                                        }
                                    }
                                }
                            }

                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                            ResetComPort(PortNo_DataClearBefore);
                            newport = false;
                        }
                        else
                        {
                            // Unlike the loop above, this one does not switch back after a failed
                            // attempt. The check at the end of the method switches back once all
                            // have failed.
                            for (int i = 0; i < strListPorts_DataClearBefore.Length; i++)
                            {
                                if (_task.ComPortOpen == true)
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                }
                                ResetComPort(strListPorts_DataClearBefore[i]);

                                newport = true;

                                ErrNo = SubDataClear();
                                if (ErrNo == Err.NoError)
                                {
                                    _task.QTCCom.PortClose();
                                    _task.ComPortOpen = false;
                                    ResetComPort(PortNo_DataClearBefore);
                                    newport = false;

                                    break;
                                }
                            }
                        }
                    }

                    // Every attempt failed: the log shows the error line and QTCCom goes back to
                    // the starting port.
                    if (ErrNo != Err.NoError)
                    {
                        Message_Error();

                        _task.QTCCom.PortClose();     //OCK
                        _task.ComPortOpen = false;
                        ResetComPort(PortNo_DataClearBefore);
                        newport = false;
                    }
                }
                else
                {
                    // A failure here only adds the error line to the log; ComStart continues to
                    // the completion dialog.
                    ErrNo = SubDataClear();

                    if (ErrNo == Err.NoError)
                    {
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                    else
                    {
                        Message_Error();
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error itself is not reported; only the port is switched back if it had been
                // changed.
                if (newport == true)
                {
                    ResetComPort(PortNo_DataClearBefore);
                    newport = false;
                }
            }
        }
        private Err SubDataClear()
        {
            try
            {
                // Sends the clear command to the controller's device address with a longer
                // timeout. It returns NoError and logs "OK" on a good reply, and No_Response on a
                // bad reply or any exception.
                int connectNo;
                string ClearCode;
                string EQAddr;
                string sendcomm;

                _task.ComPortOpen = false;
                connectNo = _task.OCK.ConnectNo;

                // Right(..., 4) keeps the code at exactly four characters.
                ClearCode = API.Right("3695", 4);

                sendcomm = "0000";

                _task.ComPortOpen = false;

                EQAddr = _task.GetEqAddr(_task.OCK.ConnectNo);                              //機器アドレスの取得
                EQAddr = EQAddr.ToUpper();

                int OldTimeOut;

                // The normal timeout is saved so it can be restored before either return.
                OldTimeOut = _task.QTCCom.TimeOut;

                //書き込み終了時のリセット命令時間が待ち時間が長くキャンセルに待ち時間合計を短縮するため
                //通常通信の書き込み終了待ち時間として通信のタイムアウト時間を短縮とする

                _task.QTCCom.TimeOut = 3000 + _task.DeviceTimeout;

                //データクリアのコマンドを送信
                sendcomm = _task.Sendcomm.WriteDT(EQAddr, sendcomm, ClearCode, 3);

                // Sends the built frame on the normal port and checks the reply for connection
                // connectNo.
                Ecst comErr = _task.ComErrMk(connectNo, sendcomm);

                if (comErr == Ecst._OK)
                {
                    _task.QTCCom.TimeOut = OldTimeOut;
                    // Logging "OK" here means DataClear does not log success itself.
                    Message_OK();
                    return Err.NoError;
                }
                else
                {
                    _task.QTCCom.TimeOut = OldTimeOut;
                    return Err.No_Response;
                }
            }
            catch (Exception ex)
            {
                return Err.No_Response;
            }
        }


        //COMX更新開始要求
        private Err UpdateStartRequest()
        {
            int connectNo;
            string EQAddr;                           //コントローラの機器アドレス格納用
            string PRSNo;                            //コード番号
            int Address_no = 0;                     //設計上どのデバイスを呼び出すかを計算すための変数
            string Address;                       //どのデバイスを呼び出すか格納する変数
            string num;

            string s_Data;
            Ecst comErr;

            num = string.Format("{0:x4}", Address_no + 1);
            string WriteReq_Count_txt = string.Format("{0:x2}", 2 * (Address_no + 1));

            // Builds a write of the code number, upper-cased, to address "0000" of the
            // controller's device address and sends it on the normal port. Success closes that
            // port, since later steps use the separate update port.
            connectNo = _task.OCK.ConnectNo;
            PRSNo = _task.QTCPRSNo_Hex;



            try
            {
                Address = "0000";

                _task.ComPortOpen = false;

                EQAddr = _task.GetEqAddr(_task.OCK.ConnectNo);                              //機器アドレスの取得
                EQAddr = EQAddr.ToUpper();

                try
                {
                    PRSNo = PRSNo.ToUpper();

                    // An exception while building the frame shows the communication error and
                    // counts as no response.
                    s_Data = _task.Sendcomm.WriteDT(EQAddr, Address, PRSNo, 1);
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    _task.Sendcomm.CommErrorShow();

                    return Err.No_Response;
                }

                comErr = _task.ComErrMk(connectNo, s_Data);

                if (comErr == Ecst._OK)
                {
                }
                else
                {
                    return Err.No_Response;
                }
            }
            catch
            {
                return Err.No_Response;
            }

            // The port is closed only on success; the failure paths return before this point.
            _task.QTCCom.PortClose();
            _task.ComPortOpen = false;      //手動で切る

            return Err.NoError;             //正常処理の場合は矛盾のない情報を返す

        }

        /// <summary>
        /// 書き込み専用ソフト送信
        /// </summary>
        /// <param name="ComNo"></param>
        /// <param name="RetryMore"></param>
        private Err UpdateStartGouzuSend(string ComNo, bool RetryMore)
        {
            // Sends the update start notice on port ComNo through the update port: a header frame
            // with data code "00", count "04" and the code number. It returns NoError,
            // GouzuSend_ReSendRequest or No_Response.
            string PRSNo;
            int Address_no = 0;                     //設計上どのデバイスを呼び出すかを計算すための変数
            string num;
            string WriteReq_Count_txt;

            string commtxt;                         //送信文
            string Data_Code = "00";              //ブロックデータ種別判定（ヘッダー確認データ）
            string Data_No = "04";                //データ数
            string Data_Start = "";                 //スタートアドレス
            string Data_No_txt = "00";            //データ数 
            string Data_txt = "";                 //データ
            Ecst comErr;

            short sendNo;

            num = string.Format("{0:x4}", Address_no + 1);
            WriteReq_Count_txt = string.Format("{0:x2}", 2 * (Address_no + 1));

            //送信文の作成
            Data_Start = "";
            PRSNo = _task.QTCPRSNo_Hex;
            Data_Code = "00";           //起動指示をヘッダーに置き換え
            Data_txt = "";

            //開始通知対応
            if (RetryMore)
            {
                // RetryMore passes 3 instead of 2 as DataUpdateSendDT's send count; ComStart uses
                // 3 for ports that look new.
                sendNo = 3;
            }
            else
            {
                sendNo = 2;
            }

            // The normal port is closed first when open, so only the update port talks to the
            // controller during the update steps.
            if (_task.ComPortOpen)
            {
                _task.QTCCom.PortClose();      //OCK
                _task.ComPortOpen = false;
            }

            // The update port gets ComNo with the controller's speed, parity, data bits, stop
            // bits, timeout and send wait from _task.OCK.Com.
            _task.DataUpdateCom.QTCDataUpdate_LoadComSet(ComNo, _task.OCK.Com.Speed, _task.OCK.Com.Parity, _task.OCK.Com.Databit, _task.OCK.Com.Stopbit
                , _task.OCK.Com.TimeOut, _task.OCK.Com.Sendwait);

            try
            {
                _task.ComPortOpen = false;

                try
                {
                    PRSNo = PRSNo.ToUpper();
                    //更新関係は送信フレームが違う為、データ更新専用送信部を利用（DataUpdateSendDT）
                    commtxt = _task.Sendcomm.DataUpdateSendDT(Data_Code, Data_No, Data_Start, PRSNo, Data_No_txt, Data_txt, sendNo, "", "");
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    _task.Sendcomm.CommErrorShow();
                    return Err.No_Response;
                }

                // The update port's open flag is cleared on every failure path, so the next step
                // or retry does not treat it as open.
                comErr = _task.DataUpdate_ComErrMk(commtxt);

                if (comErr != Ecst._OK)
                {
                    _task.ComUpdate_ComPortOpen = false;

                    if (comErr == Ecst._ReSendRequest)
                    {
                        return Err.GouzuSend_ReSendRequest;
                    }
                    else
                    {
                        return Err.No_Response;
                    }
                    //送信エラーで終了
                }
            }
            catch
            {
                _task.ComUpdate_ComPortOpen = false;
                return Err.No_Response;
            }

            return Err.NoError;             //正常処理の場合は矛隔のない情報を返す
        }

        /// <summary>
        /// 書き込みエラーが発生した工程
        /// </summary>
        private enum WriteErrorStep : int
        {
            /// <summary>
            /// Order matters: ComStart and OutputMsgBox test &gt;= _UpdateStartGozuSendStepError,
            /// meaning the failure came after the update-mode request. _SeiGyoKinsiError is 7, so
            /// it also passes that test until a later step overwrites it.
            /// </summary>
            _NoError = 0,
            _PortOpenStepError = 1,
            _PRSReadStepError = 2,
            _GoToBootModeStepError = 3,
            _UpdateStartGozuSendStepError = 4,
            _WriteDataStepError = 5,
            _WriteEndCheckSumStepError = 6,
            _SeiGyoKinsiError = 7

        }

        /// <summary>
        /// プログラム書き込み
        /// </summary>
        private Err UpdateDataWrite()
        {

            // First joins all hex records into one hex-digit string, then sends it in 16-byte
            // blocks with data code "0F". Each byte is added to checkSum for UpdateSumSend, and
            // the progress bar moves one step per block.
            int connectNo;

            string commtxt;                                         //データ送信部
            string Address;                                       //書き込み開始アドレス
            string Data_Code;                                     //ブロックデータ種別判定（ヘッダー確認データ）         
            string Data_No;                                       //データ数
            string Delete = "0";
            string DataOK_txt = "";


            connectNo = 0;
            string num = string.Format("{0:x4}", connectNo + 1);
            string WriteReq_Count_txt = string.Format("{0:x2}", 2 * (connectNo + 1));

            //送信文の作成
            Data_Code = "0F";
            Data_No = "12";
            Address = "00000000";
            Delete = "0";
            string Clear_txt = "";
            string Data_txt;
            int Last_StartAddr;
            int HexData_offset = 0;
            Last_StartAddr = 0;

            try
            {
                _task.ComPortOpen = false;

                // The sum restarts on every write; UpdateSumSend relies on it covering exactly the
                // bytes sent in this run.
                checkSum = 0;

                //Hexファイルのデータ数分ループ
                foreach (var item in Hex.HexData)
                {
                    //Hexデータブロック読み込み１回目
                    if (Last_StartAddr == 0)
                    {
                        // Writing starts at the first record's offset. HexData_offset then tracks
                        // the byte just past the data joined so far.
                        Last_StartAddr = item.Offset;                               //ここで最終Offsetと最初のOffset座標を一緒にする
                        HexData_offset = Last_StartAddr;                            //
                    }

                    //受け取ったデータオフセットの余裕データが最終Hexデータのオフセットに満たないとき
                    if (HexData_offset < item.Offset)
                    {
                        // A gap between records is filled with one "FF" per missing byte. Example:
                        // data joined up to 0x110 and the next record at 0x114 adds "FFFFFFFF". An
                        // overlapping record adds no filler and its data is simply appended.
                        for (; HexData_offset < item.Offset; HexData_offset++)     //受け取ったデータオフセットの余裕データが最終Hexデータのオフセットに満たないと
                        {
                            DataOK_txt = DataOK_txt + "FF";                             //その間をFFで埋める
                        }
                    }
                    //全データ取得
                    DataOK_txt = DataOK_txt + item.Data;
                    //内部でそのHexDataの分のデータオフセットを追加
                    HexData_offset = HexData_offset + item.Size;
                }

                int DataOK_leng = DataOK_txt.Length;
                string Check_txt;
                int DataOK_count = 0;
                int i;

                // DataOK_count counts hex characters already sent, which is two per byte.
                while (DataOK_leng - DataOK_count > 0)
                {
                    // The block address is the byte index within the joined string, not the file
                    // offset. Example: the third block starts at character 64, so its address is
                    // "00000020".
                    Address = (DataOK_count / 2).ToString("X8");                          //Offset情報の16進数変換
                    if (DataOK_leng - DataOK_count >= 32)
                    {//先頭からOffsetDataが32文字以上あるとき

                        // A full block is 32 characters, 16 bytes. Its count field is 21 (hex
                        // "15"), which is the byte count plus 5, the same rule as the last block.
                        Data_txt = DataOK_txt.Substring(DataOK_count, 32);                //初回の書き込みデータ取りだす

                        for (i = 0; i < 16; i++)
                        {
                            Check_txt = Data_txt.Substring(i * 2, 2);
                            checkSum = checkSum + Convert.ToUInt32(Check_txt, 16);
                        }


                        DataOK_count = DataOK_count + 32;
                        Data_No = 21.ToString("X2");
                    }
                    else
                    {
                        Data_txt = DataOK_txt.Substring(DataOK_count, DataOK_leng - DataOK_count);

                        for (i = 0; i < (DataOK_leng - DataOK_count) / 2; i++)
                        {
                            Check_txt = Data_txt.Substring(i * 2, 2);
                            checkSum = checkSum + Convert.ToUInt32(Check_txt, 16);
                        }
                        // The last, shorter block uses byte count plus 5. Example: 12 characters
                        // left is 6 bytes, giving 11, "0B".
                        Data_No = (((DataOK_leng - DataOK_count) / 2) + 5).ToString("X2");
                        DataOK_count = DataOK_count + (DataOK_leng - DataOK_count);
                    }

                    try
                    {
                        Data_txt = Data_txt.ToUpper();
                        // Each block goes through the update port set up by UpdateStartGouzuSend.
                        // Any reply other than _OK stops the whole transfer with
                        // DataSend_ErrorEnd.
                        commtxt = _task.Sendcomm.DataUpdateSendDT(Data_Code, Data_No, Address, Data_txt, Delete, Clear_txt, 1, "", "");

                        Ecst comErr = _task.DataUpdate_ComErrMk(commtxt);
                        if (comErr != Ecst._OK)
                        {
                            _task.ComUpdate_ComPortOpen = false;
                            return Err.DataSend_ErrorEnd;
                        }
                        // One step per block, which is why Write_Click sizes the bar from the
                        // record count.
                        progress_value++;
                        ProgresBarSet(progress_value);

                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;

                        _task.ComUpdate_ComPortOpen = false;

                        return Err.No_Response;
                    }
                }
            }
            catch
            {
                return Err.No_Response;
            }

            return Err.NoError;             //正常処理の場合は整合のとれた情報を返す

        }

        /// <summary>
        /// Sends the low byte of the running sum with data code "F0" through the update port, then
        /// reads the reply status into SumSend_ReplySts. The return value covers only the send;
        /// ComStart checks the status separately.
        /// </summary>
        private Err UpdateSumSend()
        {
            int connectNo;                           //通信文格納
            string num;
            string WriteReq_Count_txt;
            string commtxt;                       //送信文

            string Attribute = null;                     //返信の応答種別
            string Data_Code;
            const string Data_No = "02";                //データ数

            string Data_Start = "";                 //スタートアドレス
            string Data_No_txt = "00";            //データ数
            string Data_txt = "";
            string Sendcommchecksum = "";
            Ecst comErr;

            // Only the low 8 bits are sent. Example: a sum of 0x1234 becomes 0x34, sent as "34".
            checkSum &= 0xFF;

            connectNo = 0;
            num = string.Format("{0:x4}", connectNo + 1);
            WriteReq_Count_txt = string.Format("{0:x2}", 2 * (connectNo + 1));

            Data_Code = "F0";

            //送信文の作成
            Data_Start = "";
            Data_txt = "";
            Data_No_txt = "00";
            Sendcommchecksum = checkSum.ToString("X2");

            try
            {
                _task.ComPortOpen = false;

                try
                {
                    Data_txt = Data_txt.ToUpper();
                    // The checksum text goes in the field that follows the count "00"; start
                    // address and data are empty.
                    commtxt = _task.Sendcomm.DataUpdateSendDT(Data_Code, Data_No, Data_Start, Data_txt, Data_No_txt, Sendcommchecksum, 1, "", "");
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    _task.Sendcomm.CommErrorShow();
                    return Err.No_Response;
                }

                comErr = _task.DataUpdate_ComErrMk(commtxt);

                if (comErr != Ecst._OK)
                {
                    _task.ComUpdate_ComPortOpen = false;
                    // Resend requests and error ends get their own codes. ComStart treats every
                    // non-NoError value the same way.
                    if (comErr == Ecst._ReSendRequest)
                    {
                        return Err.GouzuSend_ReSendRequest;
                    }
                    else if (comErr == Ecst._ErrorEnd)
                    {
                        return Err.DataSend_ErrorEnd;
                    }
                    else
                    {
                        return Err.No_Response;
                    }
                    //送信エラーで終了
                }
                if (commtxt != null && commtxt != "")
                {
                    if (commtxt.Length >= 6)
                    {
                        // Characters 4 and 5 of the string DataUpdateSendDT returned give the
                        // status code.
                        Attribute = commtxt.Substring(4, 2);
                        switch (Attribute)
                        {
                            case "00":
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.OK_End;
                                break;
                            case "01":
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.Sum_Error;
                                break;
                            case "02":
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.ReceiveByteNo_Error;
                                break;
                            default:
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;
                                break;
                        }

                    }
                    else
                    {
                        SumSend_ReplySts = CheckSumSend_ReplyStatus.ReceiveByteNo_Error;
                    }
                }
                else
                {
                    SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;
                }
            }
            catch
            {
                _task.ComUpdate_ComPortOpen = false;
                return Err.No_Response;
            }

            // The update port is closed only on success; the failure paths cleared the flag
            // without closing it here.
            if (_task.ComUpdate_ComPortOpen)
            {
                _task.DataUpdateCom.PortClose();
                _task.ComUpdate_ComPortOpen = false;
            }

            return Err.NoError;             //正常処理の場合は整合のとれた情報を返す
        }




        /// <summary>
        /// プログレスバー作成
        /// </summary>
        /// <param name="value"></param>
        private void ProgresBarSet(int value)
        {
            // Called from the write thread. Invoke blocks that thread until the UI thread has
            // applied the value.
            if (this.InvokeRequired)
            {
                AddBar ph = new AddBar(ProgresBarSet);
                this.Invoke(ph, new object[] { value });
            }
            else
            {
                // The steps can pass the maximum (one record, or records far apart), so the bar
                // stops full instead of throwing.
                NowCounter.Value = Math.Min(value, NowCounter.Maximum);
                NowCounter.Update();
            }
        }

        private void Message_OK()
        {
            // Appends the "OK" suffix to the log line that AddMessage started, on the UI thread.
            if (this.InvokeRequired)
            {
                Msgok ph = new Msgok(Message_OK);
                this.Invoke(ph, new object[] { });
            }
            else
            {
                NowDataShow.Text = NowDataShow.Text + nowMessage[0];
            }
        }

        /// <summary>
        /// Same as Message_OK but uses the suffix fixed for non-Japanese UI text.
        /// </summary>
        private void Message_OK_English()
        {
            if (this.InvokeRequired)
            {
                Msgok ph = new Msgok(Message_OK_English);
                this.Invoke(ph, new object[] { });
            }
            else
            {
                NowDataShow.Text = NowDataShow.Text + nowMessage_English;
            }
        }

        /// <summary>
        /// Appends the control-off error suffix, used for a failed inhibit or clear.
        /// </summary>
        private void Message_Error()
        {
            if (this.InvokeRequired)
            {
                Msgok ph = new Msgok(Message_Error);
                this.Invoke(ph, new object[] { });
            }
            else
            {
                NowDataShow.Text = NowDataShow.Text + nowMessage_ControlOffError;
            }
        }


        /// <summary>
        /// Shows the final result on the UI thread. Because Invoke is synchronous, the write thread
        /// waits until the message box is closed. It then closes the normal port, clears WritingFlg
        /// and re-enables the buttons, which ends a run on every path.
        /// </summary>
        private void OutputMsgBox(Err ErrNo)
        {
            if (this.InvokeRequired)
            {
                ErrMsg m = new ErrMsg(OutputMsgBox);
                this.Invoke(m, new object[] { ErrNo });
            }
            else
            {
                // ErrNo is used directly as an index into ErrComment, which is why the Err order
                // must match that array.
                NowDataShow.AppendText(ErrComment[(int)ErrNo]);

                if (ErrNo == Err.Write_Complete)
                {
                    toolstrip.Text = Resources.DataUpdate_ToolStriptext_01;
                    MessageBox.Show(ShowMesBox[(int)MBox.Complete] + "\n" + Resources.msg164);
                    NowCounter.Value = 0;
                }
                else
                {
                    // Failures at or after the update-start step use the message asking for the
                    // program to be checked.
                    if (ErrorWriteStepNo >= WriteErrorStep._UpdateStartGozuSendStepError)     // 4以上
                    {
                        MessageBox.Show(ShowMesBox[(int)MBox.Failure_NeedCheck]);
                    }
                    else
                    {
                        MessageBox.Show(ShowMesBox[(int)MBox.Failure]);
                    }
                    toolstrip.Text = Resources.DataUpdate_ToolStriptext_02;
                }

                _task.QTCCom.PortClose();
                this.WriteBtn.Enabled = true;
                //書き込み終了
                WritingFlg = false;
                //ボタンを活性化
                this.Restart.Enabled = true;
                this.grbNowVer.Enabled = true;
                this.grbNewVer.Enabled = true;
                this.VerUpbtn.Enabled = true;
                this.FileSavebtn.Enabled = true;
                this.txbPRS.Enabled = true;
            }
        }

        #region イベント
        /// <summary>
        /// MainFormが呼び出された時
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs initialProc, then sets the controls for online or offline use, the version
            // labels and the step captions for the UI language.
            initialProc();

            // Online, the write and version controls are disabled. Offline, they are enabled,
            // except the write button, which stays disabled until a hex file loads.
            if (_task.OnlineStat == OnlineStatus._Online)
            {
                this.grbNowVer.Enabled = false;
                this.grbNewVer.Enabled = false;
                this.VerUpbtn.Enabled = false;
                this.Restart.Enabled = false;
                this.WriteBtn.Enabled = false;
                this.NowCounter.Enabled = false;
                this.NowDataShow.Enabled = false;
                this.lblmemo.Enabled = false;
                this.txbPRS.Enabled = false;
            }
            else
            {
                this.grbNowVer.Enabled = true;
                this.grbNewVer.Enabled = true;
                this.VerUpbtn.Enabled = true;
                this.Restart.Enabled = true;
                this.FileSavebtn.Enabled = true;
                this.NowCounter.Enabled = true;
                this.NowDataShow.Enabled = true;
                this.lblmemo.Enabled = true;
                this.txbPRS.Enabled = true;
            }

            VersionCheckClickTime = 0;

            if (_task.UpdateVerNoStr != null)
            {
                lblNewVerText.Text = _task.UpdateVerNoStr;
            }
            else
            {
                lblNewVerText.Text = "";
            }

            // Hidden at start; txbPRS_KeyUp shows it when a known code is typed.
            Restart.Visible = false;

            //バージョンアップの為値書き換え
            if (QTC1VerDispFlgFW == true)
            {
                // The label is "V", then the first hex pair as an integer, a dot, and the last hex
                // pair as an integer padded to two digits.
                lblNowVerText.Text = "V" + API.ConvHexToInt(API.Mid(_QTC1Version, 1, 2)) + "." + API.Right("00" + API.ConvHexToInt(API.Right(_QTC1Version, 2)), 2);
            }
            else
            {
                lblNowVerText.Text = "";
            }

            string strlang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            strlang = API.Left(strlang, 2);

            // Japanese and other captions get different tab padding, so the "OK" column lines up
            // for the text length of each language.
            if (strlang == "ja")
            {
                this.nowMessage = new string[10]
                {
            "\t\t\tOK\r\n",
            Resources.DataUpdate_nowMessage_00 + "\t\t",
            Resources.DataUpdate_nowMessage_01 + "\t\t",
            Resources.DataUpdate_nowMessage_02 + "\t\t",
            Resources.DataUpdate_nowMessage_03 + "\t",
            Resources.DataUpdate_nowMessage_04 + "\t\t",
            Resources.DataUpdate_nowMessage_05 + "\t\t",
            Resources.DataUpdate_nowMessage_06,
            Resources.DataUpdate_nowMessage_07 + "\t\t",
            Resources.DataUpdate_nowMessage_08 + "\t\t"

            };
            }
            else
            {
                //海外用に文字数を調整
                this.nowMessage = new string[10]
                {
            "\t\t\tOK\r\n",
            Resources.DataUpdate_nowMessage_00 + "\t\t\t",
            Resources.DataUpdate_nowMessage_01 + "\t",
            Resources.DataUpdate_nowMessage_02 + "\t\t",
            Resources.DataUpdate_nowMessage_03,
            Resources.DataUpdate_nowMessage_04 + "\t",
            Resources.DataUpdate_nowMessage_05 + "\t\t",
            Resources.DataUpdate_nowMessage_06,
            Resources.DataUpdate_nowMessage_07,
            Resources.DataUpdate_nowMessage_08
            };
            }
        }

        /// <summary>
        /// Closing is refused while a write runs, so the write thread cannot lose its form.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WritingFlg == false)
            {
                if (_task.ComUpdate_ComPortOpen)
                {
                    _task.DataUpdateCom.PortClose();
                    _task.ComUpdate_ComPortOpen = false;
                }
                // The normal port is closed only when offline; online it stays open.
                if (_task.OnlineStat != OnlineStatus._Online)
                {
                    if (_task.QTCCom != null)
                    {
                        _task.QTCCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }

        }
        #endregion

        /// <summary>
        /// プログラム書き込みファイルのパスを指定する
        /// </summary>
        private void HexFileButton_Click(object sender, EventArgs e)
        {
            SetWriteFile();
        }

        /// <summary>
        /// 書き込みファイルを設定し読み込みを開始する
        /// </summary>
        protected void SetWriteFile()
        {
            // Stops any running parse, clears earlier results, makes sure the hex file exists in
            // the application-data version folder, and starts Analys on a new thread. Paths that
            // do not start Analys set ReadFileEndFlag so the caller's wait ends.
            try
            {
                //ファイル読み込みスレッドの停止
                if (ReadNow == true)
                {
                    // An unfinished parse must stop before clearParseInfo empties the data it is
                    // filling.
                    HexFileAnalize.Abort();
                }

                Hex.clearParseInfo();                   //取得済みのHex情報をクリアーする

                // ベースディレクトリのフルパスを取得する
                string baseLBD = "";
                string versionLBD = "";
                string softTypeLBD = "";
                string LBDFilePath = "";
                string UpdateDirPath = "";

                // The working copy lives in a fixed folder chain under the roaming
                // application-data folder, created when missing.
                baseLBD = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);            // Application Data　フォルダーを取得する

                baseLBD = Path.Combine(baseLBD, "Example Vendor");                                          // メーカーフォルダー
                versionLBD = Path.Combine(baseLBD, "TELRELOR-QTC101M_T3174B_V100");                                     // ソフトフォルダー
                softTypeLBD = Path.Combine(versionLBD, "QTC1 Software");                                   // QTC1 Software フォルダー

                // SoftTypeのフォルダが存在しなければ作る
                if (!Directory.Exists(softTypeLBD))
                {
                    Directory.CreateDirectory(softTypeLBD);
                }

                // Both the version folder name and the file name come from the version data file
                // read by VerUpbtn_Click. If either is missing, nothing can be loaded.
                if (_task.UpdateVerNoStr != null && _task.UpdateVerHexFile != null)
                {
                    //バージョンフォルダーのフルパスを取得する
                    LBDFilePath = Path.Combine(softTypeLBD, _task.UpdateVerNoStr);
                    if (!System.IO.Directory.Exists(LBDFilePath))
                    {
                        System.IO.Directory.CreateDirectory(LBDFilePath);
                    }
                    string UpdateFilePath;
                    WriteFileName = Path.Combine(LBDFilePath, _task.UpdateVerHexFile);

                    // A missing working copy is copied from "QTC1 Software\<version>" under the
                    // program folder, overwriting any target file. Both folders are created when
                    // missing.
                    if (!File.Exists(WriteFileName))
                    {
                        UpdateDirPath = Path.Combine(Application.StartupPath, "QTC1 Software");                //Application.StartupPath"\QTC1 Software"
                        if (!Directory.Exists(UpdateDirPath))
                        {
                            Directory.CreateDirectory(UpdateDirPath);
                        }
                        UpdateDirPath = Path.Combine(UpdateDirPath, _task.UpdateVerNoStr);          //Application.StartupPath"\QTC1 Software\UpdateVerNoStr"
                        if (!Directory.Exists(UpdateDirPath))
                        {
                            Directory.CreateDirectory(UpdateDirPath);
                        }
                        UpdateFilePath = Path.Combine(UpdateDirPath, _task.UpdateVerHexFile);
                        // No source file: the load ends as failed, with the missing-file message
                        // in the log.
                        if (!File.Exists(UpdateFilePath))
                        {
                            ReadFileEndFlag = true;
                            WriteBtn.Enabled = false;
                            ReadFileOKFlag = false;
                            AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                            return;
                        }
                        System.IO.File.Copy(UpdateFilePath, WriteFileName, true);               //最新のHEXファイルを置く

                        if (!File.Exists(WriteFileName))
                        {
                            ReadFileEndFlag = true;
                            WriteBtn.Enabled = false;
                            ReadFileOKFlag = false;
                            AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                            return;
                        }

                    }

                    //ファイルの呼び出しスレッド起動
                    HexFileAnalize = new Thread(new ThreadStart(Analys));
                    // This thread is not marked as a background thread.
                    HexFileAnalize.Start();
                }
                else
                {
                    // No version information has been read, so the load ends as failed.
                    ReadFileEndFlag = true;
                    WriteBtn.Enabled = false;
                    ReadFileOKFlag = false;
                    AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception also ends the load as failed, so VerUpbtn_Click's wait loop can
                // finish.
                ReadFileEndFlag = true;
                ReadFileOKFlag = false;
            }
        }

        //Hexファイルの読み込み
        private void Analys()
        {
            // Parses the hex file line by line into Hex. It stops at the first parse error, and at
            // the end of the file it marks the load as good.
            FileLord = false;        //ファイルの読み取り開始前info
            ReadNow = true;          //　読み込み中

            // The reader is disposed on every exit, including the return after a parse error.
            using (StreamReader sr = new StreamReader(WriteFileName))
            {
                string Lineinfo;
                int recordIndex = 0;
                

                for (; ; )
                {
                    Lineinfo = sr.ReadLine();       //1行読み込み、取得データをLineinfoに格納

                    // End of file: FileLord is set before ReadFileOKFlag and ReadFileEndFlag,
                    // which are set after the loop.
                    if (Lineinfo == null)           //ファイルの終わりまで全てのデータを見通したら
                    {
                        AddMessage(ErrComment[(int)Err.Hex_File_Read_OK]);      //Hexファイル読み込み終了、フラグをOKに
                        FileLord = true;
                        break;
                    }

                    // recordIndex is used as the index of the record the parser just added.
                    Hex.parseLine(recordIndex,Lineinfo);             //クラスデータに取得したデータを更新させる

                    // Looks for the record at the configured start address only while
                    // HexStartRecordIndex is still 0.
                    if (HexStartRecordIndex == 0)
                    {
                        try
                        {
                            if (Hex.HexData[recordIndex].Offset == _task.HexStartWriteAddrNo)
                            {
                                HexStartRecordIndex = recordIndex;
                            }
                        }
                        catch
                        {
                            // If HexData has no record at this index, the line added none.
                            // Stepping back lets the next line reuse the same index once
                            // recordIndex++ runs. This happens only while the search above is
                            // active.
                            recordIndex--;
                        }
                    }

                    // Parse errors are checked after every line, so the first bad line stops the
                    // load with the read-error message.
                    if (Hex.ParseErrorInfo.Count > 0)              //解析エラーの有無を確認する
                    {
                        ReadFileEndFlag = true;
                        ReadFileOKFlag = false;
                        AddMessage(ErrComment[(int)Err.Hex_File_Read_err]);     //Hexファイル読み込みエラー
                        FileLord = false;
                        return;                                                //終了
                    }

                    recordIndex++;
                }

                // Reached only through the break above.
                ReadFileOKFlag = true;           //読み込みOK
                ReadFileEndFlag = true;
            }
        }


        /// <summary>
        /// 表示するメッセージの追加
        /// </summary>
        /// <param name="Message"></param>
        private void AddMessage(String Message)
        {
            // Appends text to the log box. When called from a worker thread, Invoke runs it on the
            // UI thread and waits for it.
            if (this.InvokeRequired)
            {
                AddMsg m = new AddMsg(AddMessage);
                this.Invoke(m, new object[] { Message });
            }
            else
            {
                NowDataShow.AppendText(Message);
            }
        }

        /// <summary>
        /// コントローラのコード番号チェック
        /// </summary>
        /// <returns></returns>
        private Err PRSCheck()
        {
            // Return value 2 is the only success. 3 means no response, and 0, 1 or any other value
            // mean the code number does not match.
            switch (_task.Sendcomm.ConnectChk_DataUpdate())
            {
                case 0: return Err.PRS_No_Disable;
                case 1: return Err.PRS_No_Disable;
                case 2: break;
                case 3: return Err.No_Response;
                default: return Err.PRS_No_Disable;
            }

            return Err.NoError;             //正常処理の場合は矛隔のない情報を返す

        }

        /// <summary>
        /// 最新バージョンアップ
        /// バージョン情報ファイルから情報を引き出す
        /// 記述内容のHexをデータ書き込みの対象とする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerUpbtn_Click(object sender, EventArgs e)
        {
            //連続押下不可にする
            if (VerUpBtnBusyFlg) return;
            // Reads the new version from the version data file, reads the controller's current
            // version, refuses writes that would not move forward, asks for confirmation, and then
            // loads the hex file and waits for the parse to finish.
            VerUpBtnBusyFlg = true;
            try
            {
                //Hexファイルの列挙変数
                string[] strlist;

                try
                {
                    // If the version data file is missing, the values read earlier are kept.
                    if (File.Exists(_task.VersionDatFilePath))
                    {
                        //読み込みtxtの行数カウンター
                        int line = 0;

                        using (TextFieldParser tfp = new TextFieldParser(_task.VersionDatFilePath))
                        {
                            tfp.Delimiters = new string[] { "," };
                            while (!tfp.EndOfData)
                            {
                                //バージョン.datファイルの呼び出しの解析フォーマット
                                if (line == 0)
                                {
                                    strlist = tfp.ReadFields();

                                    // Only the first line is used, as three comma-separated
                                    // fields. A line with fewer fields throws, and the catch shows
                                    // the read-error message.
                                    _task.NewVersionStr = strlist[0];
                                    _task.UpdateVerNoStr = strlist[1];
                                    _task.UpdateVerHexFile = strlist[2];
                                }
                                else
                                {
                                    // Later lines are skipped, so that the loop ends.
                                    tfp.ReadLine();
                                }
                                line++; //行数取得
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading the version data file shows an error and leaves
                    // the write button unchanged.
                    MessageBox.Show(Resources.msg014, Resources.msg000);
                    VerUpBtnBusyFlg = false;
                    return;
                }

                if (_task.QTCCom != null)
                {
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }

                // A result of 2 means the version was read; the normal port is closed before and
                // after so the check starts from a closed port.
                if (_task.Sendcomm.QTC1VersionChk(1) == 2)             //通信本体拾ったらバージョン引っ張ってくる
                {
                    QTC1VerDispFlgFW = true;
                }
                else
                {
                    QTC1VerDispFlgFW = false;
                }

                if (_task.QTCCom != null)
                {
                    _task.QTCCom.PortClose();
                    _task.ComPortOpen = false;
                }

                //バージョンアップの為値書き換え
                if (QTC1VerDispFlgFW == true)
                {
                    lblNowVerText.Text = "V" + API.ConvHexToInt(API.Mid(_task.RD_VER_number_text, 1, 2)) + "." + API.Right("00" + API.ConvHexToInt(API.Right(_task.RD_VER_number_text, 2)), 2);       //上位と下位を切り分けて整数で変換して、小数点以下２桁表示
                    _QTC1Version = _task.RD_VER_number_text;
                }
                else
                {
                    // With no version read, the process continues only in previous-failure mode,
                    // with the box shown and ticked. Otherwise it stops after the message.
                    _QTC1Version = null;
                    lblNowVerText.Text = "";
                    this.WriteBtn.Enabled = false;

                    string strTitle = Resources.msg000;

                    string strMsg = Resources.msg165;

                    MessageBox.Show(strMsg, strTitle, System.Windows.Forms.MessageBoxButtons.OK);

                    if (Restart.Visible == true && Restart.Checked == true)
                    {
                        this.WriteBtn.Enabled = true;
                    }
                    else
                    {
                        VerUpBtnBusyFlg = false;
                        return;
                    }
                }

                if (QTC1VerDispFlgFW == true)
                {
                    // Without the same-version flag, a new version at or below the current one is
                    // refused. With the flag, only a lower version is refused. Both are compared
                    // after API.ConvHexToInt.
                    if (_task.QTCSameVerUpdateFlg == false)            //ここの時点でバージョンアップを続行するかを決定する
                    {
                        if (_QTC1Version != null)
                        {
                            if (API.ConvHexToInt(_task.NewVersionStr) <= API.ConvHexToInt(_QTC1Version))                //新しいバージョンと現行するバージョンを比較する
                            {
                                this.WriteBtn.Enabled = false;

                                string strTitle = Resources.msg000;

                                string strMsg = Resources.msg163;

                                MessageBox.Show(strMsg, strTitle, System.Windows.Forms.MessageBoxButtons.OK);
                                VerUpBtnBusyFlg = false;
                                return;
                            }
                        }

                    }
                    else
                    {
                        if (_QTC1Version != null)
                        {
                            //同じバージョンへの書き込みを許可する比較
                            if (API.ConvHexToInt(_task.NewVersionStr) < API.ConvHexToInt(_QTC1Version))                //新しいバージョンと現行するバージョンを比較する
                            {
                                this.WriteBtn.Enabled = false;

                                string strTitle = Resources.msg000;

                                string strMsg = Resources.msg163;

                                MessageBox.Show(strMsg, strTitle, System.Windows.Forms.MessageBoxButtons.OK);
                                VerUpBtnBusyFlg = false;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (Restart.Visible == false && Restart.Checked == false) // 通常の自動更新
                    {
                        if (_task.QTCSameVerUpdateFlg == false) // バージョンが同じだったら書き込まないという判定
                        {
                            if (_QTC1Version != null)
                            {
                                if (API.ConvHexToInt(_task.NewVersionStr) <= API.ConvHexToInt(_QTC1Version))                //新しいバージョンと現行するバージョンを比較する
                                {
                                    this.WriteBtn.Enabled = false;

                                    string strTitle = Resources.msg000;

                                    string strMsg = Resources.msg163;

                                    MessageBox.Show(strMsg, strTitle, System.Windows.Forms.MessageBoxButtons.OK);
                                    VerUpBtnBusyFlg = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (_QTC1Version != null)
                            {
                                //同じバージョンへの書き込みを許可する比較
                                if (API.ConvHexToInt(_task.NewVersionStr) < API.ConvHexToInt(_QTC1Version))                //新しいバージョンと現行するバージョンを比較する
                                {
                                    this.WriteBtn.Enabled = false;

                                    string strTitle = Resources.msg000;

                                    string strMsg = Resources.msg163;

                                    MessageBox.Show(strMsg, strTitle, System.Windows.Forms.MessageBoxButtons.OK);
                                    VerUpBtnBusyFlg = false;
                                    return;
                                }
                            }
                        }
                    }
                }

                String strConfirmTitle = Resources.msg000;

                String strConfirmMsg = Resources.msg162;

                DialogResult result;
                // Answering No disables writing and leaves any loaded hex data as it is.
                result = MessageBox.Show(strConfirmMsg, strConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    this.WriteBtn.Enabled = false;
                    VerUpBtnBusyFlg = false;
                    return;
                }

                NowDataShow.Clear();

                // Cleared before SetWriteFile, so the loop below waits for this load and not an
                // earlier one.
                ReadFileEndFlag = false;

                SetWriteFile();

                //Hex読み込み終了待ち
                while (ReadFileEndFlag != true)
                {
                    // Polls every 50 ms and keeps the window responsive with DoEvents, which is
                    // why VerUpBtnBusyFlg blocks a second click.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }

                // The write button reflects only the result of this load.
                if (ReadFileOKFlag != true)
                {
                    this.WriteBtn.Enabled = false;
                }
                else
                {
                    this.WriteBtn.Enabled = true;
                }

                VerUpBtnBusyFlg = false;
            }
            catch
            {
                VerUpBtnBusyFlg = false;
            }
        }

        /// <summary>
        /// ファイルに保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileSavebtn_Click(object sender, EventArgs e)
        {
            // Saves data through _task.DatFileSaveProc to a file picked in a save dialog, which
            // opens in _task.SetDataDir; the folder is created when missing.
            string LogFileName;
            SaveFileDialog savefileDialog1 = new SaveFileDialog();

                //保存先のフォルダーが無ければ作る
                if (Directory.Exists(_task.SetDataDir) == false)
                {
                    Directory.CreateDirectory(_task.SetDataDir);
                }
                savefileDialog1.InitialDirectory = _task.SetDataDir;

                savefileDialog1.Filter = "*.dat(Data file)|*.dat";                              //ファイルの種類
                savefileDialog1.DefaultExt = "dat";
                
                // The file prefix is QTC1_2_ only when online without the 4-channel flag, and
                // QTC1_4_ otherwise.
                if ((_task.OnlineStat == OnlineStatus._Online) && (_task.QTC1CH4Flg == false))
                {
                    LogFileName = "QTC1_2_";
                }
                else
                {
                    LogFileName = "QTC1_4_";
                }

                // The name is the prefix plus year, month, day, hour, minute and second, joined by
                // underscores without zero padding.
                savefileDialog1.FileName = LogFileName + string.Format("{0}_{1}_{2}_{3}_{4}_{5}.dat", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                                                    DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                savefileDialog1.RestoreDirectory = true;

                //ダイアログ表示
                DialogResult dialogResult;
                dialogResult = savefileDialog1.ShowDialog();

                // A cancelled dialog saves nothing.
                if (dialogResult != DialogResult.OK) return;

                _task.DatFileSaveProc(savefileDialog1.FileName);                //ファイル保存メソッド呼出し
            
        }

        /// <summary>
        /// 入力フィルタの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbPRS_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through; with MaxLength 4 the box
            // holds at most four digits.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
        /// <summary>
        /// 正式コード入力時に前バージョン識別を容易にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbPRS_KeyUp(object sender, KeyEventArgs e)
        {
            //コードが同じ時だけ前回書き込み失敗時のチェックが現れる。
            if (this.txbPRS.Text == _task.QTCPRSNo_T3174.ToString() || this.txbPRS.Text == _task.QTCPRSNo.ToString())
            {
                // A match with either known code number shows the previous-failure box. Any other
                // text hides and unticks it.
                this.Restart.Visible = true;
            }
            else
            {
                this.Restart.Visible = false;
                // A hidden box is not previous-failure mode, so it does not stay ticked.
                this.Restart.Checked = false;
            }
        }

        /// <summary>
        /// 同じバージョンへの書き込み許可の切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            // The fourth click (count above 3) opens a Yes/No dialog and resets the count. Yes
            // allows writing the same version, and No forbids it again.
            VersionCheckClickTime++;

            if (VersionCheckClickTime > 3)
            {
                DialogResult result;
                string strMsg;
                string strTitle = Resources.msg000;

                VersionCheckClickTime = 0;

                strMsg = Resources.msg169;
                result = MessageBox.Show(strMsg, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    _task.QTCSameVerUpdateFlg = false;
                }
                else
                {
                    _task.QTCSameVerUpdateFlg = true;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the write button starts disabled, the previous-failure box starts
        /// hidden, the code box takes at most 4 characters, and the second status label carries
        /// only blank text while still taking clicks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataUpdateForm));
            this.WriteBtn = new System.Windows.Forms.Button();
            this.NowDataShow = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolstrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.NowCounter = new System.Windows.Forms.ProgressBar();
            this.Restart = new System.Windows.Forms.CheckBox();
            this.grbNowVer = new System.Windows.Forms.GroupBox();
            this.lblNowVerText = new System.Windows.Forms.Label();
            this.lblNowVer = new System.Windows.Forms.Label();
            this.grbNewVer = new System.Windows.Forms.GroupBox();
            this.lblNewVerText = new System.Windows.Forms.Label();
            this.lblNewVer = new System.Windows.Forms.Label();
            this.VerUpbtn = new System.Windows.Forms.Button();
            this.FileSavebtn = new System.Windows.Forms.Button();
            this.txbPRS = new System.Windows.Forms.TextBox();
            this.lblmemo = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.grbNowVer.SuspendLayout();
            this.grbNewVer.SuspendLayout();
            this.SuspendLayout();
            // 
            // WriteBtn
            // 
            this.WriteBtn.Enabled = false;
            this.WriteBtn.Font = new System.Drawing.Font("Arial", 9F);
            this.WriteBtn.Location = new System.Drawing.Point(21, 146);
            this.WriteBtn.Name = "WriteBtn";
            this.WriteBtn.Size = new System.Drawing.Size(414, 51);
            this.WriteBtn.TabIndex = 14;
            this.WriteBtn.Text = "書き込み開始";
            this.WriteBtn.UseVisualStyleBackColor = true;
            this.WriteBtn.Click += new System.EventHandler(this.Write_Click);
            // 
            // NowDataShow
            // 
            this.NowDataShow.BackColor = System.Drawing.Color.White;
            this.NowDataShow.Font = new System.Drawing.Font("Arial", 9F);
            this.NowDataShow.Location = new System.Drawing.Point(21, 258);
            this.NowDataShow.Multiline = true;
            this.NowDataShow.Name = "NowDataShow";
            this.NowDataShow.ReadOnly = true;
            this.NowDataShow.Size = new System.Drawing.Size(414, 181);
            this.NowDataShow.TabIndex = 17;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolstrip,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 447);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(452, 22);
            this.statusStrip1.TabIndex = 20;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolstrip
            // 
            this.toolstrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolstrip.Name = "toolstrip";
            this.toolstrip.Size = new System.Drawing.Size(118, 17);
            this.toolstrip.Text = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel2.DoubleClickEnabled = true;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(40, 17);
            this.toolStripStatusLabel2.Text = "           ";
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // NowCounter
            // 
            this.NowCounter.Location = new System.Drawing.Point(21, 227);
            this.NowCounter.Name = "NowCounter";
            this.NowCounter.Size = new System.Drawing.Size(414, 25);
            this.NowCounter.TabIndex = 21;
            // 
            // Restart
            // 
            this.Restart.AutoSize = true;
            this.Restart.Font = new System.Drawing.Font("Arial", 9F);
            this.Restart.Location = new System.Drawing.Point(23, 123);
            this.Restart.Name = "Restart";
            this.Restart.Size = new System.Drawing.Size(160, 19);
            this.Restart.TabIndex = 22;
            this.Restart.Text = "前回書き込み失敗時クリック";
            this.Restart.UseVisualStyleBackColor = true;
            this.Restart.Visible = false;
            // 
            // grbNowVer
            // 
            this.grbNowVer.Controls.Add(this.lblNowVerText);
            this.grbNowVer.Controls.Add(this.lblNowVer);
            this.grbNowVer.Font = new System.Drawing.Font("Arial", 9F);
            this.grbNowVer.Location = new System.Drawing.Point(21, 9);
            this.grbNowVer.Name = "grbNowVer";
            this.grbNowVer.Size = new System.Drawing.Size(198, 55);
            this.grbNowVer.TabIndex = 23;
            this.grbNowVer.TabStop = false;
            this.grbNowVer.Text = "現行のバージョン";
            // 
            // lblNowVerText
            // 
            this.lblNowVerText.AutoSize = true;
            this.lblNowVerText.Location = new System.Drawing.Point(99, 26);
            this.lblNowVerText.Name = "lblNowVerText";
            this.lblNowVerText.Size = new System.Drawing.Size(0, 15);
            this.lblNowVerText.TabIndex = 3;
            // 
            // lblNowVer
            // 
            this.lblNowVer.AutoSize = true;
            this.lblNowVer.Location = new System.Drawing.Point(8, 26);
            this.lblNowVer.Name = "lblNowVer";
            this.lblNowVer.Size = new System.Drawing.Size(58, 15);
            this.lblNowVer.TabIndex = 1;
            this.lblNowVer.Text = "バージョン：";
            // 
            // grbNewVer
            // 
            this.grbNewVer.Controls.Add(this.lblNewVerText);
            this.grbNewVer.Controls.Add(this.lblNewVer);
            this.grbNewVer.Font = new System.Drawing.Font("Arial", 9F);
            this.grbNewVer.Location = new System.Drawing.Point(237, 9);
            this.grbNewVer.Name = "grbNewVer";
            this.grbNewVer.Size = new System.Drawing.Size(198, 55);
            this.grbNewVer.TabIndex = 25;
            this.grbNewVer.TabStop = false;
            this.grbNewVer.Text = "最新のバージョン";
            // 
            // lblNewVerText
            // 
            this.lblNewVerText.AutoSize = true;
            this.lblNewVerText.Location = new System.Drawing.Point(99, 26);
            this.lblNewVerText.Name = "lblNewVerText";
            this.lblNewVerText.Size = new System.Drawing.Size(0, 15);
            this.lblNewVerText.TabIndex = 4;
            // 
            // lblNewVer
            // 
            this.lblNewVer.AutoSize = true;
            this.lblNewVer.Location = new System.Drawing.Point(8, 26);
            this.lblNewVer.Name = "lblNewVer";
            this.lblNewVer.Size = new System.Drawing.Size(58, 15);
            this.lblNewVer.TabIndex = 2;
            this.lblNewVer.Text = "バージョン：";
            // 
            // VerUpbtn
            // 
            this.VerUpbtn.Font = new System.Drawing.Font("Arial", 9F);
            this.VerUpbtn.Location = new System.Drawing.Point(21, 72);
            this.VerUpbtn.Name = "VerUpbtn";
            this.VerUpbtn.Size = new System.Drawing.Size(198, 44);
            this.VerUpbtn.TabIndex = 26;
            this.VerUpbtn.Text = "最新のバージョンアップ";
            this.VerUpbtn.UseVisualStyleBackColor = true;
            this.VerUpbtn.Click += new System.EventHandler(this.VerUpbtn_Click);
            // 
            // FileSavebtn
            // 
            this.FileSavebtn.Font = new System.Drawing.Font("Arial", 9F);
            this.FileSavebtn.Location = new System.Drawing.Point(237, 72);
            this.FileSavebtn.Name = "FileSavebtn";
            this.FileSavebtn.Size = new System.Drawing.Size(198, 44);
            this.FileSavebtn.TabIndex = 27;
            this.FileSavebtn.Text = "ファイルへ書込";
            this.FileSavebtn.UseVisualStyleBackColor = true;
            this.FileSavebtn.Click += new System.EventHandler(this.FileSavebtn_Click);
            // 
            // txbPRS
            // 
            this.txbPRS.BackColor = System.Drawing.Color.LightGray;
            this.txbPRS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbPRS.Location = new System.Drawing.Point(378, 122);
            this.txbPRS.MaxLength = 4;
            this.txbPRS.Name = "txbPRS";
            this.txbPRS.Size = new System.Drawing.Size(57, 20);
            this.txbPRS.TabIndex = 53;
            this.txbPRS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPRS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbPRS_KeyPress);
            this.txbPRS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txbPRS_KeyUp);
            // 
            // lblmemo
            // 
            this.lblmemo.AutoSize = true;
            this.lblmemo.Font = new System.Drawing.Font("Arial", 9F);
            this.lblmemo.Location = new System.Drawing.Point(20, 205);
            this.lblmemo.Name = "lblmemo";
            this.lblmemo.Size = new System.Drawing.Size(341, 15);
            this.lblmemo.TabIndex = 54;
            this.lblmemo.Text = "※ アップデートを開始すると全チャンネルの制御を強制的に禁止します。";
            // 
            // DataUpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(215)))), ((int)(((byte)(166)))));
            this.ClientSize = new System.Drawing.Size(452, 469);
            this.Controls.Add(this.lblmemo);
            this.Controls.Add(this.txbPRS);
            this.Controls.Add(this.FileSavebtn);
            this.Controls.Add(this.VerUpbtn);
            this.Controls.Add(this.grbNewVer);
            this.Controls.Add(this.grbNowVer);
            this.Controls.Add(this.Restart);
            this.Controls.Add(this.NowCounter);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.NowDataShow);
            this.Controls.Add(this.WriteBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(468, 508);
            this.MinimumSize = new System.Drawing.Size(468, 508);
            this.Name = "DataUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QTCシリーズアップデートソフト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grbNowVer.ResumeLayout(false);
            this.grbNowVer.PerformLayout();
            this.grbNewVer.ResumeLayout(false);
            this.grbNewVer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
