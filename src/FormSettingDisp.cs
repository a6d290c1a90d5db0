/*
 * Runs a modal keypad dialog that edits one setting value and stores or sends the result through
 * the shared TaskMgr. The value is edited either as a minutes:seconds time or as a scaled decimal
 * number. The caller sets the write-only properties and then shows the form. Load wires the text
 * box and keypad handlers, gets the range and unit text from TaskMgr, and fills the boxes from the
 * current value. Typed keys and keypad buttons both rebuild the text from a snapshot of the active
 * box's text, caret and selection, which TextIchi refreshes, and write it back. Text_Validating
 * rejects out-of-range input, Text_Validated turns the visible text into the raw short
 * _sSettingValue, and cmdOk_Click writes it online or updates TaskMgr's dictionaries offline.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace NORDATRO
{
    public partial class formSettingDisp : Form
    {
        #region 定数


        #endregion

        #region 列挙体


        /// <summary>
        /// Chooses which boxes Load shows. TIME uses txtMin and txtSec and holds the value in
        /// seconds. VALUE uses txtSetDisp and holds the value scaled by 10 to the power of the
        /// range's Digit.
        /// </summary>
        public enum EDispMode
        {
            TIME,
            VALUE
        }


        #endregion


        #region 変数

        /// <summary>
        /// Shared task object that supplies the range, unit and item lists, the data dictionaries
        /// and the online writer; only the constructor sets it.
        /// </summary>
        TaskMgr _task;

        /// <summary>
        /// These fields are filled through the write-only properties and read in Load and
        /// cmdOk_Click, so the caller must set them before the form is shown.
        /// </summary>
        int _nEqNo;
        UInt16 _nCHNo;
        UInt16 _sznCom;
        UInt16 _szhundredsDigit;
        /// <summary>
        /// Raw value passed in by the caller. In TIME mode a negative value is shown as "--" in
        /// both boxes.
        /// </summary>
        short _sCurrentValue;
        /// <summary>
        /// Raw value that the OK handler stores or sends. It starts equal to _sCurrentValue in Load
        /// and is replaced in Text_Validated.
        /// </summary>
        short _sSettingValue;
        EDispMode _dispMpde;

        /// <summary>
        /// Range from TaskMgr.MakeRange. Lower and Upper are raw scaled values and Digit is the
        /// number of decimal places; MakeText, the validation and the '-' and '.' button states all
        /// read it.
        /// </summary>
        RANGE _range;

        /// <summary>
        /// True only after the minutes box was entered. Cmd_Click passes it to SelectNextControl as
        /// the forward flag.
        /// </summary>
        bool _bInMs;

        /// <summary>
        /// Order matters: index 0 is txtMin, 1 is txtSec and 2 is txtSetDisp, which match the
        /// values the focus and key handlers put in _nIndex.
        /// </summary>
        List<TextBox> _lstTexts;
        /// <summary>
        /// Index into _lstTexts of the box that keypad buttons and error handling act on. It keeps
        /// the last box that lost focus or received a key.
        /// </summary>
        int _nIndex;
        /// <summary>
        /// Snapshot from TextIchi of the active box: caret position, selection length, text length
        /// and text. Edits rebuild the text from this snapshot and then set the caret to _nStart +
        /// 1, so a handler that must leave the caret in place decrements _nStart first.
        /// </summary>
        int _nStart;
        int _nSel;
        int _nTextLen;
        string _szTextSet;

        #endregion


        #region プロパティ

        /// <summary>
        /// 機番を設定する
        /// </summary>
        public int EqNo { set { _nEqNo = value; } }
       
        /// <summary>
        /// Chを設定する
        /// </summary>
        public UInt16 CHNo { set { _nCHNo = value; } }

        /// <summary>
        /// COM番号を設定
        /// </summary>
        public UInt16 nCom { set { _sznCom = value; } }


        /// <summary>
        /// プロパティのCOM番号より下1桁を切り捨てたCOM番号を設定
        /// </summary>
        public UInt16 hundredsDigit { set { _szhundredsDigit = value; } }


        /// <summary>
        /// 設定モードを設定する
        /// </summary>
        public EDispMode DispMode { set { _dispMpde = value; } }

        /// <summary>
        /// 現在値を設定する
        /// </summary>
        public short CurrentValue { set { _sCurrentValue = value; } }

        #endregion


        /// <summary>
        /// 言語リソース
        /// </summary>
        private void InitLang_formSettingDisp()
        {
            // Takes the caption, two label texts and the OK and Cancel texts from the resource
            // file. It runs after InitializeComponent, so these replace the texts the designer
            // resources applied.
            this.Text    = Properties.Resources.SettingDisp_000_formSettingDisp;
            Label1.Text  = Properties.Resources.SettingDisp_001_Label1;
            Label3.Text  = Properties.Resources.SettingDisp_002_Label3; 

            cmdOk.Text     = Properties.Resources.SettingDisp_003_cmdOk;
            cmdCancel.Text = Properties.Resources.SettingDisp_004_cmdCancel;

        }




        /// <summary>
        /// Takes the shared TaskMgr. The properties are set after construction and are only read
        /// once Load runs.
        /// </summary>
        public formSettingDisp(TaskMgr task)
        {
            //コントロールを使用可能状態にするメソッド
            InitializeComponent();
            
            //言語リソース
            InitLang_formSettingDisp();

            _task = task;
        }




        /// <summary>
        /// フォームロード
        /// </summary>
        private void formSettingDisp_Load(object sender, EventArgs e)
        {
            #region イベントハンドラ

            // テキストの入力に関するイベント
            this.txtMin.Enter += new EventHandler(this.Text_Enter);
            this.txtSec.Enter += new EventHandler(this.Text_Enter);
            this.txtSetDisp.Enter += new EventHandler(this.Text_Enter);

            // Validating and Validated run when focus leaves a box for a control whose
            // CausesValidation is true. The designer turns it off for the keypad and Cancel
            // buttons but not for OK.
            this.txtMin.Validating += new CancelEventHandler(this.Text_Validating);
            this.txtSec.Validating += new CancelEventHandler(this.Text_Validating);
            this.txtSetDisp.Validating += new CancelEventHandler(this.Text_Validating);

            this.txtMin.Validated += new EventHandler(this.Text_Validated);
            this.txtSec.Validated += new EventHandler(this.Text_Validated);
            this.txtSetDisp.Validated += new EventHandler(this.Text_Validated);

            // LostFocus records which box was left and snapshots its caret and selection. This
            // matters because clicking a keypad button takes the focus before Cmd_Click runs.
            this.txtMin.LostFocus += new EventHandler(this.Text_LostFocus);
            this.txtSec.LostFocus += new EventHandler(this.Text_LostFocus);
            this.txtSetDisp.LostFocus += new EventHandler(this.Text_LostFocus);

            // KeyPress does all typing itself and marks every key handled, so the text box never
            // inserts a character on its own.
            this.txtMin.KeyPress += new KeyPressEventHandler(this.Text_KeyPress);
            this.txtSec.KeyPress += new KeyPressEventHandler(this.Text_KeyPress);
            this.txtSetDisp.KeyPress += new KeyPressEventHandler(this.Text_KeyPress);


            // 数字入力ボタンのクリックに関するイベント
            this.cmd0.Click += new EventHandler(this.Cmd_Click);
            this.cmd1.Click += new EventHandler(this.Cmd_Click);
            this.cmd2.Click += new EventHandler(this.Cmd_Click);
            this.cmd3.Click += new EventHandler(this.Cmd_Click);
            this.cmd4.Click += new EventHandler(this.Cmd_Click);
            this.cmd5.Click += new EventHandler(this.Cmd_Click);
            this.cmd6.Click += new EventHandler(this.Cmd_Click);
            this.cmd7.Click += new EventHandler(this.Cmd_Click);
            this.cmd8.Click += new EventHandler(this.Cmd_Click);
            this.cmd9.Click += new EventHandler(this.Cmd_Click);
            // All keypad buttons share one handler that reads the button's Tag: 0–9 are digits, 10
            // is '.', 11 is '-', 12 deletes and 13 clears.
            this.cmdTen.Click += new EventHandler(this.Cmd_Click);
            this.cmdSign.Click += new EventHandler(this.Cmd_Click);
            this.cmdDel.Click += new EventHandler(this.Cmd_Click);
            this.cmdCe.Click += new EventHandler(this.Cmd_Click);

            #endregion


            // テキストボックスをリストに格納
            this._lstTexts = new List<TextBox>();
            _lstTexts.Add(this.txtMin);
            _lstTexts.Add(this.txtSec);
            _lstTexts.Add(this.txtSetDisp);


            // 設定値に現在値をセットする
            _sSettingValue = _sCurrentValue;



            // The range is looked up by equipment number, channel and COM number, and the unit by
            // channel and COM number. Both modes append the unit text to the value label.
            _range             = _task.MakeRange(_nEqNo, _nCHNo, _sznCom);
            var szunit         = _task.MakeUnit( _nCHNo, _sznCom);



            // Any other _dispMpde value leaves every box as the designer made it.
            switch (_dispMpde)
            {
                case EDispMode.TIME:    // 時間の場合
                     txtMin.Visible = true;
                     txtSec.Visible = true;
                     lblNiten.Visible = true;
                     txtSetDisp.Visible = false;
                     // Time is never negative or fractional, so the '-' and '.' keypad buttons are
                     // disabled.
                     cmdSign.Enabled = false;
                     cmdTen.Enabled = false;
    
                    // テキストボックスに表示する数値を用意
                    if(_sCurrentValue < 0){
                        // A negative current value shows "--" in both boxes. Validating accepts
                        // "--", and Validated turns "--" in both boxes into -1.
                        txtMin.Text = "--";
                        txtSec.Text = "--";
                        lblValue.Text = string.Format("----{0}", szunit);
                    }else{
                        // The value is in seconds: 330 shows "05" and "30", and the label shows
                        // "05:30" followed by the unit.
                        txtMin.Text = string.Format("{0:00}",_sCurrentValue / 60);
                        txtSec.Text = string.Format("{0:00}", _sCurrentValue % 60);
                        lblValue.Text = string.Format("{0}:{1}{2}", txtMin.Text, txtSec.Text, szunit);
                    }

                    // Fixed range of 00:00 to 99:59, joined by the tani010 resource text.
                    lblRange.Text = string.Format("00:00 {0} 99:59", NORDATRO.Properties.Resources.tani010);
                    

                    break;

                case EDispMode.VALUE:   // 数値の場合
                     txtMin.Visible = false;
                     txtSec.Visible = false;
                     lblNiten.Visible = false;
                     // Value mode shows only the single number box.
                     txtSetDisp.Visible = true;

                    // 最小値により、「-」ボタンを使用可能にするかどうかの判定
                    if (_range.Lower < 0) cmdSign.Enabled = true;
                    else cmdSign.Enabled = false;

                    // 小数点以下桁数により、「.」ボタンを使用可能にするかどうかの判定
                    if (_range.Digit == 0) cmdTen.Enabled = false;
                    else cmdTen.Enabled = true;

                    // テキストボックスに表示する数値を用意
                    txtSetDisp.Text = MakeText(_sCurrentValue , _range.Digit);
                    // The current raw value is shown scaled: with Digit 1, the value 125 appears
                    // as "12.5".
                    lblValue.Text = string.Format("{0}{1}", txtSetDisp.Text, szunit);

                    // Both limits use the same format. Text_Validating later counts the decimals
                    // after the last '.' in this label to limit how many decimals may be typed.
                    lblRange.Text = string.Format("{0} {1} {2}", MakeText((short)_range.Lower, _range.Digit), NORDATRO.Properties.Resources.tani010, MakeText((short)_range.Upper, _range.Digit));
                    

                    break;
            }


        }




        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void cmdOk_Click(object eventSender, EventArgs eventArgs)
        {


            // Nothing is stored when the value is unchanged, except for COM number 0x0008, which
            // is written even then. The dialog closes with OK either way.
            if (_sCurrentValue != _sSettingValue || (_sCurrentValue == _sSettingValue && _sznCom == 0x0008))
            {
                // Four-character hex text of the raw value; in this method only the online write
                // below uses it.
                string szHexValue = API.Right("0000" + API.ConvShortToHex(_sSettingValue), 4);

                // 変更パターン１(オンラインONでCOM8以外)
                if (_task.RDFStat == ERDFs._QTCFile && _task.OnlineStat == OnlineStatus._Online)
                {
                    // When online with RDFStat set to _QTCFile, the value goes straight to the
                    // device through Sendcomm and no dictionary is changed in this method.
                    _task.Sendcomm.OneItemWrite(_nEqNo, _sznCom, _szhundredsDigit, _nCHNo, 0, szHexValue, true);
                }
                else
                {

                    //オンラインモードOFFライン状態にて０～Ｆまで設定したものを復元させるため
                    if (_task.RDFStat != ERDFs._ScreenSettingValue)
                    {

                        int comCount;
                        string key = "";
                        // Before the first offline change, every item in the _AllRD list is copied
                        // into DataScreenSetting from the dictionary that RDFStat names. RDFStat
                        // then becomes _ScreenSettingValue, so later OK clicks skip this copy. An
                        // RDFStat outside the four cases copies nothing but still switches.
                        List<ComRWInf> setDatalist = _task.GetItemList(EListType._AllRD, 0);

                        for (var loop = 0; loop < setDatalist.Count; loop++)
                        {
                            UInt16 nCom = setDatalist[loop].nCom;
                            UInt16 hundredsDigit = setDatalist[loop].hundredsDigit;
                            int dataNo = setDatalist[loop].DataNo;

                            // comCount is the number of consecutive COM numbers the item covers.
                            // It is DataNo itself when hundredsDigit is 0; otherwise it is DataNo
                            // / 4, because each COM then has four sub-keys.
                            if (setDatalist[loop].hundredsDigit == 0)
                            {
                                comCount = dataNo;
                            }
                            else
                            {
                                comCount = dataNo / 4;
                            }


                            // DataNo 0 means a single key made from the item's own COM number and
                            // hundredsDigit.
                            if (dataNo == 0)
                            {
                                //DataNoが0の場合
                                key = Common.GetDicKey(nCom, hundredsDigit);
                                switch (_task.RDFStat)
                                {
                                    case ERDFs._CopyData:
                                        _task.DataScreenSetting[key] = _task.DataCopy[key];
                                        break;

                                    case ERDFs._ReadFile:
                                        _task.DataScreenSetting[key] = _task.DataRead[key];
                                        break;

                                    case ERDFs._NoneFile:
                                        _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                        break;

                                    case ERDFs._QTCFile:
                                        _task.DataScreenSetting[key] = _task.DataRD[key];
                                        break;
                                }
                            }
                            else
                            {//DataNoが0以外の場合
                                // Example with nCom 20: DataNo 8 and a nonzero hundredsDigit give
                                // comCount 2 and keys for COM 20 and 21 with sub-keys 1 to 4.
                                // DataNo 3 with hundredsDigit 0 gives COM 20, 21 and 22, each with
                                // 0.
                                for (UInt16 cnt = 0; cnt < comCount; cnt++)
                                {
                                    if (setDatalist[loop].hundredsDigit == 0)
                                    {
                                        //小数点以下通信の場合
                                        key =
                                            Common.GetDicKey((UInt16)(nCom + cnt), hundredsDigit);

                                        switch (_task.RDFStat)
                                        {
                                            case ERDFs._CopyData:
                                                _task.DataScreenSetting[key] = _task.DataCopy[key];
                                                break;

                                            case ERDFs._ReadFile:
                                                _task.DataScreenSetting[key] = _task.DataRead[key];
                                                break;

                                            case ERDFs._NoneFile:
                                                _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                                break;

                                            case ERDFs._QTCFile:
                                                _task.DataScreenSetting[key] = _task.DataRD[key];
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        //小数点以下　以外の通信の場合
                                        for (var hundredsCom = 1; hundredsCom <= 4; hundredsCom++)
                                        {
                                            // In this branch sub-keys 1 to 4 replace the item's
                                            // own hundredsDigit.
                                            key =
                                                Common.GetDicKey((ushort)(nCom + cnt), hundredsCom);

                                            switch (_task.RDFStat)
                                            {
                                                case ERDFs._CopyData:
                                                    _task.DataScreenSetting[key] = _task.DataCopy[key];
                                                    break;

                                                case ERDFs._ReadFile:
                                                    _task.DataScreenSetting[key] = _task.DataRead[key];
                                                    break;
                                                    
                                                case ERDFs._NoneFile:
                                                    _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                                    break;

                                                case ERDFs._QTCFile:
                                                    _task.DataScreenSetting[key] = _task.DataRD[key];
                                                    break;
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        _task.RDFStat = ERDFs._ScreenSettingValue;
                    }

                    //変更パターン2（オンラインOFFで実機に書込みかつ、変更した一品先を実機へ書込みCOM番号8以外)
                    var key2 = Common.GetDicKey(_sznCom, _nCHNo);
                    // The new raw value is stored in the screen, RD and temporary dictionaries
                    // under the key made from the COM number and the channel.
                    _task.DataScreenSetting[key2] = _sSettingValue;
                    _task.DataRD[key2] = _sSettingValue;
                    _task.DataTemporary[key2] = _sSettingValue;
                    // ParaCheck receives a zero-based channel: channel 3 passes 2, and channel 0
                    // passes 0.
                    if (_nCHNo != 0)
                        _task.ParaCheck(_nCHNo - 1);   
                    else
                        _task.ParaCheck(_nCHNo);
                    // Next the offline data for this COM's list type is refreshed and
                    // DataTemporary is copied over DataRD for the _AllRD items. After that,
                    // ParaCheck runs again on the same channel.
                    _task.GetDataOffline(_task.GetEListType(_sznCom), _nCHNo, 0);
                    _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                    if (_nCHNo != 0)
                        _task.ParaCheck(_nCHNo - 1);
                    else 
                        _task.ParaCheck(_nCHNo);
                }

            }

            // The designer also gives cmdOk DialogResult.OK. Setting it here and closing gives the
            // same result when the click comes from PerformClick on Enter.
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
        {
            // Escape also reaches this handler through PerformClick. No setting value is stored.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// テキストボックスのEnterイベント
        /// </summary>
        private void Text_Enter(object sender, EventArgs e)
        {
            // 全選択
            if (sender.Equals(txtSec))
            {
                // SelectAll means the first typed key replaces the whole value. _bInMs is true
                // only when the minutes box is entered.
                _bInMs = false;
                this.txtSec.SelectAll();
            }
            if (sender.Equals(txtMin))
            {
                _bInMs = true;
                this.txtMin.SelectAll();
            }
            if (sender.Equals(txtSetDisp))
            {
                _bInMs = false;
                this.txtSetDisp.SelectAll();
            }
        }


        /// <summary>
        /// テキストボックスのValidatingイベント
        /// </summary>
        private void Text_Validating(object sender, CancelEventArgs e)
        {
            // Skips the check when the form's active control or the form itself has
            // CausesValidation off; the keypad and Cancel buttons have it off.
            if (!this.ActiveControl.CausesValidation || !this.CausesValidation)
                return;

            // 非表示のテキスト（VALUE時の分・秒、TIME時の数値）は検証しない：Mono は閉じる時に全子コントロールを検証する
            if (!((Control)sender).Visible)
                return;

            try // テキストの数値チェック
            {
                // 数値チェック
                bool ret;
                bool bForce = false;




                // 時間の場合
                if (sender.Equals(txtSec))
                {
                    // The seconds box is checked with the minutes as context, and unparsable
                    // minutes count as 0.
                    short sMin;
                    ret = Int16.TryParse(txtMin.Text, out sMin);
                    if (!ret) sMin = 0;

                    short sSec;
                    ret = Int16.TryParse(txtSec.Text, out sSec);
                    if (!ret)
                    {
                        sSec = 0;
                        bForce = true;
                    }

                    // Unparsable seconds are accepted only as the "--" placeholder. Anything else
                    // shows msg040, cancels the focus change and selects the text of the box at
                    // _nIndex.
                    if (bForce)
                    {
                        if (txtSec.Text == "--") { }
                        else
                        {
                            MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                            e.Cancel = true;
                            _lstTexts[_nIndex].SelectAll();
                        }
                    }
                    else
                    {
                        // Seconds must be 0 to 59.
                        if (sSec < 00 || sSec > 59 || 99 < sMin && sSec != 0)
                        {
                            MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                            e.Cancel = true;
                            _lstTexts[_nIndex].SelectAll();
                        }
                    }
                }
                if (sender.Equals(txtMin))
                {
                    short sMin;
                    ret = Int16.TryParse(txtMin.Text, out sMin);
                    if (!ret)
                    {
                        sMin = 0;
                        bForce = true;
                    }

                    short sSec;
                    ret = Int16.TryParse(txtSec.Text, out sSec);
                    if (!ret) sSec = 0;

                    // Minutes follow the same rule: "--" is allowed, other unparsable text is
                    // rejected, and a number must be 0 to 99.
                    if (bForce)
                    {
                        if (txtMin.Text == "--") { }
                        else
                        {
                            MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                            e.Cancel = true;
                            _lstTexts[_nIndex].SelectAll();
                        }
                    }
                    else
                    {
                        if (sMin < 00 || sMin > 99 || 99 < sMin && 0 < sSec)
                        {
                            MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                            e.Cancel = true;
                            _lstTexts[_nIndex].SelectAll();
                        }
                    }
                }

                // 数値の場合
                if (sender.Equals(txtSetDisp))
                {
                    // Counts the decimals after the last '.'. A label ending in "100.0" gives 1,
                    // so the input "12.34", which gives 2, is rejected. With Digit 0 the label has
                    // no '.' and the limit is -1, so any '.' in the input fails.
                    int rangeIndex = lblRange.Text.LastIndexOf(".");
                    int lblRangeCount = (rangeIndex > -1) ? lblRange.Text.Length - 1 - rangeIndex : -1;
                    int txtSetDispIndex = txtSetDisp.Text.LastIndexOf(".");
                    int txtSetDispCount = (txtSetDispIndex > -1) ? txtSetDisp.Text.Length - 1 - txtSetDispIndex : -1;

                    float fValue;
                    // Unparsable text counts as 0, so it passes whenever 0 lies in the range. The
                    // limits are compared after formatting them back as decimal text: Lower -100
                    // with Digit 1 becomes -10.0.
                    ret = float.TryParse(txtSetDisp.Text, out fValue);
                    if (!ret) fValue = 0;

                    //入力値が設定範囲外かそれとも小数点以下の桁数がオーバーするかの判定
                    if ((fValue < float.Parse(MakeText((short)_range.Lower, _range.Digit))) ||
                        (fValue > float.Parse(MakeText((short)_range.Upper, _range.Digit))) ||
                        (txtSetDispCount > lblRangeCount))
                    {
                        MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                        e.Cancel = true;
                        _lstTexts[_nIndex].SelectAll();
                    }
                }
            }
            catch (Exception excep)
            {
                // Any exception is handled like a bad value. An example is float.Parse on the
                // empty text MakeText returns when Digit is outside 0 to 4.
                string sMessage = excep.Message;
                MessageBox.Show(Properties.Resources.msg040, Properties.Resources.msg000);
                e.Cancel = true;
                _lstTexts[_nIndex].SelectAll();
            }
        }

        private void Text_Validated(object sender, EventArgs e)
        {
            // Uses the same gate as Text_Validating, so the setting value changes only where
            // validation also ran.
            if (!this.ActiveControl.CausesValidation || !this.CausesValidation)
                return;

            // 数値チェック
            bool ret;
            bool bForce = false;


            // 時間の場合
            if (sender.Equals(txtSec) || sender.Equals(txtMin))
            {
                short sMin;
                ret = Int16.TryParse(txtMin.Text, out sMin);
                if (!ret)
                {
                    sMin = 0;
                    bForce = true;
                }

                short sSec;
                ret = Int16.TryParse(txtSec.Text, out sSec);
                if (!ret)
                {
                    sSec = 0;
                    bForce = true;
                }

                // "05" and "30" give 330. "--" in both boxes gives -1, while "--" in only one box
                // counts that box as 0, so "--" and "30" give 30.
                if (bForce && txtSec.Text == "--" && txtMin.Text == "--") _sSettingValue = -1;
                else _sSettingValue = (short)(sMin * 60 + sSec);
            }

            // 数値の場合
            if (sender.Equals(txtSetDisp))
            {
                float fValue;
                ret = float.TryParse(txtSetDisp.Text, out fValue);
                if (!ret) fValue = 0;
                else
                {
                    // Scales the text back to the raw value: "12.5" with Digit 1 gives 125. The
                    // cast truncates, so for Digit 3 or more the product is rounded first;
                    // otherwise a result such as 1233.9999 would become 1233. Unparsable text
                    // gives 0.
                    fValue *= (float)Math.Pow(10, _range.Digit);
                    if (_range.Digit >= 3) // 浮動小数点数の精度による
                    {
                        fValue = (float)Math.Round(fValue);
                    }
                }

                _sSettingValue = (short)(fValue);
            }
        }



        /// <summary>
        /// テキストボックスのLostFocusイベント
        /// </summary>
        private void Text_LostFocus(object sender, EventArgs e)
        {
            // TextIchi runs here so the caret and selection are saved before a keypad button takes
            // the focus.
            if (sender.Equals(txtMin)) _nIndex = 0;
            if (sender.Equals(txtSec)) _nIndex = 1;
            if (sender.Equals(txtSetDisp)) _nIndex = 2;
            TextIchi();
        }


        /// <summary>
        /// テキストボックスのKeyPressイベント
        /// </summary>
        private void Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            // テキストの入力チェック
            if (e.Handled) return;


            // KeyPress refreshes the snapshot itself, because focus may not have left the box
            // since the last edit.
            if (sender.Equals(txtMin)) _nIndex = 0;
            if (sender.Equals(txtSec)) _nIndex = 1;
            if (sender.Equals(txtSetDisp)) _nIndex = 2;
            TextIchi();

            string szNewText = string.Empty;
            // szNewText is the text with the current selection removed. "1234" with start 1 and
            // selection 2 gives "14". An empty or unparsable text starts from "".
            if (_nTextLen != 0)
            {
                szNewText = string.Format("{0}{1}", _szTextSet.Substring(0, _nStart),
                                           _szTextSet.Substring(_nStart + _nSel, _nTextLen - (_nStart + _nSel)));
            }

            switch (e.KeyChar)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    // 桁数入力チェック
                    if(_lstTexts[_nIndex].Text.Length >= _lstTexts[_nIndex].MaxLength && _nSel == 0){
                        // A full box with no selection ignores the digit. Decrementing _nStart
                        // cancels the final + 1, so the caret stays where it was.
                        _nStart--;
                    }else szNewText = szNewText.Insert(_nStart, string.Format("{0}", e.KeyChar));
                    break;

                // Unlike the keypad sign button, a typed '-' is inserted at the caret instead of
                // at the start.
                case '-':
                    if (!cmdSign.Enabled)
                    {
                        e.Handled = true;
                        return;
                    }
                    szNewText = szNewText.Insert(_nStart, string.Format("{0}", e.KeyChar));
                    break;

                case '.':
                    if (!cmdTen.Enabled)
                    {
                        e.Handled = true;
                        return;
                    }

                    // 桁数入力チェック
                    if (_lstTexts[_nIndex].TextLength >= _lstTexts[_nIndex].MaxLength && _nSel == 0)
                    {
                        _nStart--;
                    }
                    else if (szNewText.IndexOf(".") >= 0 && _nSel == 0)
                    {
                        _nStart--;
                    }
                    else szNewText = szNewText.Insert(_nStart, string.Format("{0}", e.KeyChar));
                    break;

                case '\b':
                    // Backspace on an empty text or over a selection only removes the selection,
                    // which szNewText already did.
                    if (szNewText == string.Empty || _nSel != 0)
                    {
                        _nStart--;
                    }
                    else
                    {
                        if (_nStart == 0)
                        {
                            // At the start of the text, the first character is removed instead.
                            szNewText = szNewText.Substring(1);
                        }
                        else if (_nStart == _nTextLen)
                        {
                            szNewText = szNewText.Substring(0, _nTextLen - 1);
                        }
                        else
                        {
                            szNewText = string.Format("{0}{1}", szNewText.Substring(0, _nStart - 1),szNewText.Substring(_nStart));
                        }
                        // Removes the character before the caret: "1234" with the caret at 2
                        // becomes "134". _nStart - 2 plus the final + 1 puts the caret at 1. The
                        // -1 floor keeps SelectionStart from going below 0 when the caret was at
                        // 0.
                        _nStart = Math.Max(-1, _nStart - 2);
                    }
                    break;

                // Arrow keys never come as characters here: these codes are '%' and '\'', which
                // are swallowed like any other character.
                case (char)Keys.Left:
                case (char)Keys.Right:
                    e.Handled = true;
                    return;

                case (char)Keys.Escape:
                    // Escape clears Modified and cancels the dialog.
                    _lstTexts[_nIndex].Modified = false;
                    cmdCancel.PerformClick();
                    break;

                case (char)Keys.Enter:
                    _lstTexts[_nIndex].Modified = true;
                    // Mono の PerformClick は入力中のテキストを検証しない：先に表示中のテキストを検証する
                    if (!this.ValidateChildren(ValidationConstraints.Visible)) break;
                    // If any visible box fails validation, OK is not clicked and the rebuilt text
                    // is still written back below.
                    cmdOk.PerformClick();
                    break;

                default:
                    e.Handled = true;
                    return;
            }

            // The rebuilt text replaces the box contents and the caret goes to _nStart + 1. The
            // snapshot is then refreshed, so the next key starts from the new state.
            _lstTexts[_nIndex].Text = szNewText;
            _lstTexts[_nIndex].SelectionStart = _nStart + 1;
            TextIchi();
            _lstTexts[_nIndex].Modified = true;
            e.Handled = true;
        }




        /// <summary>
        /// 数値入力ボタンのクリックイベント
        /// </summary>
        private void Cmd_Click(object sender, EventArgs e)
        {
            // Indexed by the button Tag: 0–9 give the digits, 10 gives '.' and 11 gives '-'. Tags
            // 12 and 13 do not use this table.
            string[] szChar = { 
                                "0", 
                                "1", 
                                "2", 
                                "3", 
                                "4", 
                                "5", 
                                "6", 
                                "7", 
                                "8", 
                                "9", 
                                ".", 
                                "-"
                              };

            // Focus moves off the keypad button, forward or backward depending on _bInMs. A text
            // box leaving focus fires LostFocus, which refreshes _nIndex and the caret state
            // (under Mono it can come late, so the end of this handler refreshes them too).
            TopLevelControl.SelectNextControl(this, _bInMs, true, true, true);

            string szNewText = string.Empty;
            // Removes the current selection the same way Text_KeyPress does, using the snapshot
            // taken when the box lost focus.
            if (_nTextLen != 0)
            {
                szNewText = string.Format("{0}{1}", _szTextSet.Substring(0, _nStart), 
                                           _szTextSet.Substring(_nStart + _nSel, _nTextLen - (_nStart + _nSel)));
            }

            Button wkButton = sender as Button;
            // The Tag set in the designer chooses the action. A Tag outside 0 to 13 writes back
            // the text with the selection already removed.
            int nButton = Convert.ToInt32(wkButton.Tag);

            switch (nButton)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    // 桁数入力チェック
                    if(_lstTexts[_nIndex].Text.Length >= _lstTexts[_nIndex].MaxLength && _nSel == 0){
                        _nStart--;
                    }else szNewText = szNewText.Insert(_nStart, szChar[nButton]);
                    break;

                case 10:


                    // 桁数入力チェック
                    if (_lstTexts[_nIndex].TextLength >= _lstTexts[_nIndex].MaxLength && _nSel == 0){
                        _nStart--;
                    }else if (szNewText.IndexOf(".") >= 0 && _nSel == 0){
                        _nStart--;
                    }else szNewText = szNewText.Insert(_nStart, szChar[nButton]);
                    break;

                // '-' toggles the sign at the front. "12" with the caret at 2 becomes "-12" with
                // the caret at 3, and pressing again gives "12" with the caret back at 2.
                case 11:
                    // 桁数入力チェック
                    if (_lstTexts[_nIndex].TextLength >= _lstTexts[_nIndex].MaxLength
                         && _lstTexts[_nIndex].Text.Substring(0, 1) != "-"
                         && _nSel == 0)
                    {
                        _nStart--;
                    }else if (szNewText.IndexOf("-") >= 0){
                        szNewText = szNewText.Substring(1);
                        _nStart = Math.Max(-1, _nStart - 2);
                    }else{
                        szNewText = szNewText.Insert(0, szChar[nButton]);
                    }
                    break;

                // Tag 12 deletes the same way Backspace does in Text_KeyPress.
                case 12:
                    if (szNewText == string.Empty || _nSel != 0)
                    {
                        _nStart--;
                    }
                    else
                    {
                        if (_nStart == 0)
                        {
                            szNewText = szNewText.Substring(1);
                        }
                        else if (_nStart == _nTextLen)
                        {
                            szNewText = szNewText.Substring(0, _nTextLen - 1);
                        }
                        else
                        {
                            szNewText = string.Format("{0}{1}", szNewText.Substring(0, _nStart - 1), szNewText.Substring(_nStart));
                        }
                        _nStart = Math.Max(-1, _nStart - 2);
                    }
                    break;

                // Tag 13 clears the box.
                case 13:
                    szNewText = string.Empty;
                    _nStart--;
                    break;

                default:
                    break;
            }


            _lstTexts[_nIndex].Text = szNewText;
            _lstTexts[_nIndex].SelectionStart = _nStart + 1;
            // SelectionLength is reset so the next snapshot has no selection.
            _lstTexts[_nIndex].SelectionLength = 0;
            TextIchi();
            _lstTexts[_nIndex].Modified = true;
        }




        /// <summary>
        /// Refreshes the snapshot of the box at _nIndex. Text that is neither a number nor a
        /// partial number ("-", "-." or ".") resets the snapshot to empty, so the next edit
        /// replaces it: the "--" placeholder becomes "7" after pressing 7.
        /// </summary>
        private void TextIchi()
        {
            _szTextSet = _lstTexts[_nIndex].Text;

            double dValue;
            bool bNumber = Double.TryParse(_szTextSet, out dValue);
            if (!bNumber && _szTextSet != "-" && _szTextSet != "-." && _szTextSet != ".")
            {
                _nStart = 0;
                _nSel = 0;
                _nTextLen = 0;
                _szTextSet = string.Empty;
            }
            else
            {
                _nStart = _lstTexts[_nIndex].SelectionStart;
                _nSel = _lstTexts[_nIndex].SelectionLength;
                _nTextLen = _lstTexts[_nIndex].TextLength;
            }
        }



        /// <summary>
        /// Turns a raw value into display text: 125 with Digit 1 becomes 12.5 and is formatted as
        /// "12.5". The number of decimals comes from _range.Digit, not from sDigit.
        /// </summary>
        private string MakeText(short sValue , short sDigit)            
        {
            double fValue = sValue / Math.Pow(10, sDigit);
            return MakeRangeText((float)fValue);
        }


        private string MakeRangeText(float fValue)
        {
            string szText = string.Empty;

            // Digit 0 to 4 selects the F0 to F4 format; any other Digit returns an empty string.
            switch (_range.Digit)
            {
                case 0: // デジット0
                    szText = string.Format("{0:F0}",fValue);
                    break;

                case 1: // デジット1
                    szText = string.Format("{0:F1}", fValue);
                    break;

                case 2: // デジット2
                    szText = string.Format("{0:F2}", fValue);
                    break;

                case 3: // デジット3
                    szText = string.Format("{0:F3}", fValue);
                    break;

                case 4: // デジット4
                    szText = string.Format("{0:F4}", fValue);
                    break;
            }

            return szText;
        }
    }
}
