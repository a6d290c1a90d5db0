/*
 * Lets the user view and edit a device's option settings: input type and output type per channel,
 * serial communication, wiring, heater and event options. In Load, the value of _task.RDFStat
 * picks one of the task's dictionaries to read from, and the values are shown as radio buttons and
 * combo boxes. After Load, every change rebuilds a model code in TxtModel with make_inform.
 * Exchange (BtnChang_Click) saves only when that code or the heater flag differs from the baseline
 * taken at load. Saving runs Setopset, which calls dataupdate, and then CheckIfInTypeChanged.
 * Setopset writes the chosen values into DataScreenSetting, DataRD and DataTemporary and switches
 * RDFStat to _ScreenSettingValue. All state outside the form is shared through the TaskMgr object
 * passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using NORDATRO.Properties;

namespace NORDATRO
{
    /// <summary>
    /// Optionパラメータクラス
    /// </summary>
    public class formOptionSet : Form
    {
        /// <summary>
        /// 一時スレーブからTaskクラスのインスタンスを格納する
        /// </summary>
        private TaskMgr _task = null;
        /// <summary>
        /// 「Return」ボタンが押されたのかを格納する
        /// </summary>
        private bool _bCancelFlag = false;

        /// <summary>
        /// 「Return」ボタンが押されたのかを獲得する
        /// </summary>
        public bool CancelFlag
        {
            // Only the FormClosing handler sets this to true, when the form closes without
            // DialogResult.OK. It therefore reads true after Exit, after the window close box, or
            // after an Exchange with nothing changed. It stays false after a saved change.
            get
            {
                return _bCancelFlag;
            }
        }

        /// <summary>
        /// Number of output types. It equals the length of Outputstr and the number of
        /// OptionSet_OutputN resource strings loaded into each output combo, so a combo's
        /// SelectedIndex can index Outputstr directly. Load and make_inform fall back to index 0
        /// for values at or above this limit.
        /// </summary>
        const ushort OutputTypeMaxNo = 10;  //ComboBoxの要素数 

        /// <summary>
        /// Model-code letter for each output combo index, used by make_inform: index 0 adds R,
        /// index 4 adds A and index 9 adds 3. Keep its order in step with the OptionSet_Output0 to
        /// OptionSet_Output9 resource entries.
        /// </summary>
        private string[] Outputstr = new string[] { "R", "S", "C", "T", "A", "0", "V", "1", "2", "3" };

        /// <summary>
        /// チャンネル1のインデクス
        /// </summary>
        private const ushort CH1Index = 0;

        /// <summary>
        /// チャンネル2のインデクス
        /// </summary>
        private const ushort CH2Index = 1;

        /// <summary>
        /// チャンネル3のインデクス
        /// </summary>
        private const ushort CH3Index = 2;

        /// <summary>
        /// チャンネル4のインデクス
        /// </summary>
        private const ushort CH4Index = 3;

        /// <summary>
        /// Formのロードした処理
        /// </summary>
        private bool FormLoadedFlg = false;


        /// <summary>
        /// Holds the communication option read at load. An IntData of 1 checks ComYes; any other
        /// value checks ComNo.
        /// </summary>
        private StateMgr OptioncheckflagCom = new StateMgr();                           //COM Option

        /// <summary>
        /// Holds the wiring option read at load. Its value goes into a local, but Load always
        /// checks WiringTypeScrew whatever it holds.
        /// </summary>
        private StateMgr OptioncheckflagHaisenType = new StateMgr();                     //配線方式 Option UI非表示

        /// <summary>
        /// Holds the heater option read at load. Its raw IntData also becomes Heater3PhaseBackup,
        /// the baseline that Exchange compares against.
        /// </summary>
        private StateMgr OptioncheckflagHeater = new StateMgr();                        //Heater Option

        /// <summary>
        /// Holds the event option read at load: 1 checks EventInput, 2 checks EventOutput, and any
        /// other value checks EventNo.
        /// </summary>
        private StateMgr OptioncheckflagEvent = new StateMgr();                         //Event Option

        /// <summary>
        /// Per-channel holders, indexes 0 to 3 for channels 1 to 4. The array starts with null
        /// slots and Load creates each StateMgr before reading values into it, so no code may touch
        /// the slots before Load runs.
        /// </summary>
        private StateMgr[] OptioncheckflagInput = new StateMgr[4];                      //4ch InputType

        /// <summary>
        /// OUTのタイプ
        /// </summary>
        private StateMgr[] OptioncheckflagOutput = new StateMgr[4];                     //4ch OutputType

        /// <summary>
        /// Every option radio button, gathered in Load so that one loop can attach
        /// RadioButtons_CheckedChanged to all of them.
        /// </summary>
        private List<RadioButton> RadioButtons;
        /// <summary>
        /// The four output combos, gathered in Load so that one loop can attach
        /// ComboBox_SelectedIndexChanged to each.
        /// </summary>
        private List<ComboBox> ComboBoxs;

        /// <summary>
        /// Model code as it stood when Load finished, or after a model switch made while nothing
        /// had changed. BtnChang_Click treats any difference from TxtModel.Text as a change to
        /// save.
        /// </summary>
        private string modelText = null;

        /// <summary>
        /// Heater3Phaseのフラグ
        /// 0: 無し、１：20A、２：１００A
        /// </summary>
        private int Heater3PhaseFlag = 0;

        /// <summary>
        /// Heater3PhaseのFlagのバックアップ
        /// </summary>
        private int Heater3PhaseBackup = 0;

        /// <summary>
        /// INのタイプ
        /// </summary>
        private int[] INType = new int[4];

        /// <summary>
        /// OUTのタイプ
        /// </summary>
        private int[] OUTType = new int[4];

        /// <summary>
        /// 4chのINタイプ保存用
        /// </summary>
        private int[] SetData_Input = new int[4];

        /// <summary>
        /// 4chのOutputタイプ保存用
        /// </summary>
        private int[] SetData_Output = new int[4];

        /// <summary>
        /// Component Designer変数
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// Option設定用クラスの作成をする
        /// </summary>
        /// <param name="task">配列クラスのインスタンスを送ります</param>
        public formOptionSet(TaskMgr task)
        {
            // Must run before InitLang_formOptionSet, because that method sets text and items on
            // the controls created here; otherwise those fields would still be null.
            InitializeComponent();
            InitLang_formOptionSet();
            // _task is only stored here and first read in formOptionSet_Load, so option values
            // appear only once the form is loaded.
            _task = task;
            _bCancelFlag = false;
        }
        /// <summary>
        /// 言語リソースの適用処理
        /// </summary>
        private void InitLang_formOptionSet()
        {
            this.Text = Resources.ReadDisp_000_formReadDisp;

            Infogrb.Text = Resources.OptionSet_01;
            modellbl.Text = Resources.OptionSet_02;
            // BtnChang is the Exchange button that can save changes; BtnExit always leaves without
            // writing anything.
            BtnChang.Text = Resources.OptionSet_03;
            BtnExit.Text = Resources.OptionSet_04;
            ModelSelectlbl.Text = Resources.OptionSet_05;

            //入力1
            Ch1InputGrb.Text = Resources.OptionSet_Ch1InputGrb;
            //入力2
            Ch2InputGrb.Text = Resources.OptionSet_Ch2InputGrb;
            //入力3
            Ch3InputGrb.Text = Resources.OptionSet_Ch3InputGrb;
            //入力4
            Ch4InputGrb.Text = Resources.OptionSet_Ch4InputGrb;

            // All four channels use the same M, A and V resource labels; only the group captions
            // differ per channel.
            Ch1InputM.Text = Resources.OptionSet_InputM;
            Ch1InputA.Text = Resources.OptionSet_InputA;
            Ch1InputV.Text = Resources.OptionSet_InputV;

            Ch2InputM.Text = Resources.OptionSet_InputM;
            Ch2InputA.Text = Resources.OptionSet_InputA;
            Ch2InputV.Text = Resources.OptionSet_InputV;

            Ch3InputM.Text = Resources.OptionSet_InputM;
            Ch3InputA.Text = Resources.OptionSet_InputA;
            Ch3InputV.Text = Resources.OptionSet_InputV;

            Ch4InputM.Text = Resources.OptionSet_InputM;
            Ch4InputA.Text = Resources.OptionSet_InputA;
            Ch4InputV.Text = Resources.OptionSet_InputV;

            OutputGrB.Text = Resources.OptionSet_OutputGrB;

            Ch1OutputLbl.Text = Resources.OptionSet_Ch1OutputLbl;

            Ch2OutputLbl.Text = Resources.OptionSet_Ch2OutputLbl;

            Ch3OutputLbl.Text = Resources.OptionSet_Ch3OutputLbl;
            Ch4OutputLbl.Text = Resources.OptionSet_Ch4OutputLbl;

            HeaterGrb.Text = Resources.OptionSet_HeaterGrb;
            HeaterNo.Text = Resources.OptionSet_HeaterNo;
            Heater20ASingle.Text = Resources.OptionSet_Heater20ASingle;
            Heater100ASingle.Text = Resources.OptionSet_Heater100ASingle;
            Heater20A3Phase.Text = Resources.OptionSet_Heater20A3Phase;
            Heater100A3Phase.Text = Resources.OptionSet_Heater100A3Phase;

            EventGrb.Text = Resources.OptionSet_EventGrb;
            EventNo.Text = Resources.OptionSet_EventNo;
            EventInput.Text = Resources.OptionSet_EventInput;
            EventOutput.Text = Resources.OptionSet_EventOutput;

            ComGrb.Text = Resources.OptionSet_ComGrb;
            ComNo.Text = Resources.OptionSet_ComNo;
            ComYes.Text = Resources.OptionSet_ComYes;

            WiringTypeGrb.Text = Resources.OptionSet_WiringTypeGrb;
            WiringTypeScrew.Text = Resources.OptionSet_WiringTypeScrew;
            WiringTypeConnector.Text = Resources.OptionSet_WiringTypeConnector;


            //モデル選択コンボボックスの初期化
            ModelSelectCmb.Items.Clear();
            // One resource manager serves every lookup below. Entries are fetched by composed
            // names such as OptionSet_Model0 or OptionSet_Output9, so adding an output type means
            // adding a resource entry and raising OutputTypeMaxNo and extending Outputstr
            // together.
            ResourceManager rmInputTxtKind = Resources.ResourceManager;     //resxファイルの文字列を取得する為のマネージャ生成
            // Two model entries. make_inform and the visibility code treat index 0 as the
            // four-channel layout and index 1 as the two-channel layout.
            const ushort ModelMaxNo = 2;

            for (int i = 0; i < ModelMaxNo; i++)
            {
                ModelSelectCmb.Items.Add(rmInputTxtKind.GetString(string.Format("OptionSet_Model" + i.ToString())));
            }

            //チャンネル1の出力コンボボックスの初期化
            Ch1OutputCmb.Items.Clear();
            
            // Each of the four output combos gets the same ten entries in the same order, which
            // keeps every combo's SelectedIndex aligned with Outputstr.
            for (int i = 0; i < OutputTypeMaxNo; i++)
            {
                Ch1OutputCmb.Items.Add(rmInputTxtKind.GetString(string.Format("OptionSet_Output" + i.ToString())));
            }

            // Preselects the first entry so the combo never starts at index -1. Load later
            // replaces it with the stored output type.
            Ch1OutputCmb.SelectedIndex = 0;

            //チャンネル2の出力コンボボックスの初期化
            Ch2OutputCmb.Items.Clear();              
            for (int i = 0; i < OutputTypeMaxNo; i++)
            {
                Ch2OutputCmb.Items.Add(rmInputTxtKind.GetString(string.Format("OptionSet_Output" + i.ToString())));
            }
            Ch2OutputCmb.SelectedIndex = 0;

            //チャンネル3の出力コンボボックスの初期化
            Ch3OutputCmb.Items.Clear();
            for (int i = 0; i < OutputTypeMaxNo; i++)
            {
                Ch3OutputCmb.Items.Add(rmInputTxtKind.GetString(string.Format("OptionSet_Output" + i.ToString())));
            }
            Ch3OutputCmb.SelectedIndex = 0;

            //チャンネル4の出力コンボボックスの初期化
            Ch4OutputCmb.Items.Clear();
            for (int i = 0; i < OutputTypeMaxNo; i++)
            {
                Ch4OutputCmb.Items.Add(rmInputTxtKind.GetString(string.Format("OptionSet_Output" + i.ToString())));
            }
            Ch4OutputCmb.SelectedIndex = 0;
        }
        /// <summary>
        /// OptionForムのロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void formOptionSet_Load(object sender, EventArgs e)
        {
            int nOption;

            nOption = _task.OCK.ConnectNo;
            // Only an offline session without QTC1CH4Flg opens in the two-channel layout; online
            // sessions always start on index 0. Setting SelectedIndex here fires
            // ModelSelectCmb_SelectedIndexChanged. FormLoadedFlg is still false at this point, so
            // that handler only adjusts visibility and labels and skips make_inform.
            if (_task.OnlineStat == OnlineStatus._Offline && _task.QTC1CH4Flg == false)
            {
                ModelSelectCmb.SelectedIndex = 1;        //QTC1-2
            }
            else
            {
                ModelSelectCmb.SelectedIndex = 0;       //QTC1-4
            }

            //入出力情報の表示
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                // Same visibility and event-label switch as ModelSelectCmb_SelectedIndexChanged
                // performs. The two copies have to be kept identical, or Load and a later model
                // switch would show different layouts.
                Ch3OutputLbl.Visible = true;
                Ch4OutputLbl.Visible = true;
                Ch3OutputCmb.Visible = true;
                Ch4OutputCmb.Visible = true;
                Ch3InputGrb.Visible = true;
                Ch4InputGrb.Visible = true;

                //Event の項目を書き換え
                EventInput.Text = Resources.OptionSet_EventInput;
                EventOutput.Text = Resources.OptionSet_EventOutput;
            }
            else
            {
                //QTC2は入出力の数が違うからそれもUIから消す
                Ch3OutputLbl.Visible = false;
                Ch4OutputLbl.Visible = false;
                Ch3OutputCmb.Visible = false;
                Ch4OutputCmb.Visible = false;
                Ch3InputGrb.Visible = false;
                Ch4InputGrb.Visible = false;

                //Event の項目を書き換え
                EventInput.Text = Resources.OptionSet_EventInput_2CH;
                EventOutput.Text = Resources.OptionSet_EventOutput_2CH;
            }

            // Creates the per-channel holders before any branch below writes IntData. The loop
            // covers all four channels even in the two-channel layout, so indexes 2 and 3 are
            // always valid afterwards.
            for (int i = CH1Index; i <= CH4Index; i++)
            {
                OptioncheckflagInput[i] = new StateMgr();
                OptioncheckflagOutput[i] = new StateMgr();
            }
            // RDFStat picks the source dictionary: DataCopy, DataRead, DataDefaut, DataRD or
            // DataScreenSetting. Keys come from Common.GetDicKey. Input types use 136 with the
            // channel number 1 to 4, and output types use 135 with the channel number.
            // Communication, wiring, heater and event use 138, 139, 140 and 141 with 0. Setopset
            // writes back under these same keys.
            if (_task.RDFStat == ERDFs._CopyData)
            {
                //4chInputInit
                for (int i = CH1Index; i <= CH4Index; i++)
                {
                    // i + 1 turns the zero-based array index into the one-based channel number
                    // used in keys, so index 0 reads key (136, 1) and (135, 1).
                    OptioncheckflagInput[i].IntData = _task.DataCopy[Common.GetDicKey(136, i + 1)];
                    OptioncheckflagOutput[i].IntData = _task.DataCopy[Common.GetDicKey(135, i + 1)];
                }
                OptioncheckflagCom.IntData = _task.DataCopy[Common.GetDicKey(138, 0)];
                OptioncheckflagHaisenType.IntData = _task.DataCopy[Common.GetDicKey(139, 0)];
                OptioncheckflagHeater.IntData = _task.DataCopy[Common.GetDicKey(140, 0)];
                OptioncheckflagEvent.IntData = _task.DataCopy[Common.GetDicKey(141, 0)];
            }

            if (_task.RDFStat == ERDFs._ReadFile)
            {
                //4chInputInit
                for (int i = CH1Index; i <= CH4Index; i++)
                {
                    OptioncheckflagInput[i].IntData = _task.DataRead[Common.GetDicKey(136, i + 1)];
                    OptioncheckflagOutput[i].IntData = _task.DataRead[Common.GetDicKey(135, i + 1)];
                }
                OptioncheckflagCom.IntData = _task.DataRead[Common.GetDicKey(138, 0)];
                OptioncheckflagHaisenType.IntData = _task.DataRead[Common.GetDicKey(139, 0)];
                OptioncheckflagHeater.IntData = _task.DataRead[Common.GetDicKey(140, 0)];
                OptioncheckflagEvent.IntData = _task.DataRead[Common.GetDicKey(141, 0)];
            }

            if (_task.RDFStat == ERDFs._NoneFile)
            {
                //4chInputInit
                for (int i = CH1Index; i <= CH4Index; i++)
                {
                    OptioncheckflagInput[i].IntData = _task.DataDefaut[Common.GetDicKey(136, i + 1)];
                    OptioncheckflagOutput[i].IntData = _task.DataDefaut[Common.GetDicKey(135, i + 1)];
                }
                OptioncheckflagCom.IntData = _task.DataDefaut[Common.GetDicKey(138, 0)];
                OptioncheckflagHaisenType.IntData = _task.DataDefaut[Common.GetDicKey(139, 0)];
                OptioncheckflagHeater.IntData = _task.DataDefaut[Common.GetDicKey(140, 0)];
                OptioncheckflagEvent.IntData = _task.DataDefaut[Common.GetDicKey(141, 0)];
            }

            // The _QTCFile branch reads DataRD. The same state later disables every editing group,
            // so these values can be viewed but not changed.
            if (_task.RDFStat == ERDFs._QTCFile)
            {
                for (int i = CH1Index; i <= CH4Index; i++)
                {
                    OptioncheckflagInput[i].IntData = _task.DataRD[Common.GetDicKey(136, i + 1)];
                    OptioncheckflagOutput[i].IntData = _task.DataRD[Common.GetDicKey(135, i + 1)];
                }
                OptioncheckflagCom.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
                OptioncheckflagHaisenType.IntData = _task.DataRD[Common.GetDicKey(139, 0)];
                OptioncheckflagHeater.IntData = _task.DataRD[Common.GetDicKey(140, 0)];
                OptioncheckflagEvent.IntData = _task.DataRD[Common.GetDicKey(141, 0)];
            }

            // DataScreenSetting becomes the source once an earlier Exchange has run dataupdate, so
            // reopening the form shows the values saved then.
            if (_task.RDFStat == ERDFs._ScreenSettingValue)
            {
                //4chInputInit
                for (int i = CH1Index; i <= CH4Index; i++)
                {
                    OptioncheckflagInput[i].IntData = _task.DataScreenSetting[Common.GetDicKey(136, i + 1)];
                    OptioncheckflagOutput[i].IntData = _task.DataScreenSetting[Common.GetDicKey(135, i + 1)];
                }
                OptioncheckflagCom.IntData = _task.DataScreenSetting[Common.GetDicKey(138, 0)];
                OptioncheckflagHaisenType.IntData = _task.DataScreenSetting[Common.GetDicKey(139, 0)];
                OptioncheckflagHeater.IntData = _task.DataScreenSetting[Common.GetDicKey(140, 0)];
                OptioncheckflagEvent.IntData = _task.DataScreenSetting[Common.GetDicKey(141, 0)];
            }
            // Values are copied into locals and into the INType and OUTType arrays, so the rest of
            // Load works from plain ints. INType keeps these load-time input types, and
            // CheckIfInTypeChanged compares them with the new ones after Exchange.
            int nOptioncheckflagCom = OptioncheckflagCom.IntData;
            int nOptioncheckflagEvent = OptioncheckflagEvent.IntData;
            int nOptioncheckflagHeater = OptioncheckflagHeater.IntData;
            // Baseline for the heater check in BtnChang_Click. It is stored raw, so it may be 3, 4
            // or any other value, while make_inform only ever sets Heater3PhaseFlag to 0, 1 or 2.
            Heater3PhaseBackup = nOptioncheckflagHeater;
            int nOptioncheckflagHaisen = OptioncheckflagHaisenType.IntData;
            for (int i = CH1Index; i <= CH4Index; i++)
            {
                INType[i] = OptioncheckflagInput[i].IntData;
                OUTType[i] = OptioncheckflagOutput[i].IntData;
            }

            if (nOptioncheckflagCom == 1)
            {
                ComYes.Checked = true;
            }
            else
            {
                ComNo.Checked = true;
            }

            //運用開始後はスクリュータイプ固定
            WiringTypeScrew.Checked = true;

            switch (nOptioncheckflagEvent)
            {
                case 0: EventNo.Checked = true; break;
                case 1: EventInput.Checked = true; break;
                case 2: EventOutput.Checked = true; break;
                default: EventNo.Checked = true; break;
            }

            // Stored values 3 and 4 check the same buttons as 1 and 2, so the hidden 3-phase
            // buttons are never selected on load. Example: a stored 3 checks Heater20ASingle, and
            // make_inform then sets Heater3PhaseFlag to 1. Because the backup is 3, Exchange saves
            // even when the model code is unchanged, rewriting the heater value as
            // HEATERTYPE._1Phase20A.
            switch (nOptioncheckflagHeater)
            {
                case 0: HeaterNo.Checked = true; break;
                case 1: Heater20ASingle.Checked = true; break;
                case 2: Heater100ASingle.Checked = true; break;
                case 3: Heater20ASingle.Checked = true; break;                  //ヒータ機差吸収対応
                case 4: Heater100ASingle.Checked = true; break;                 //ヒータ機差吸収対応
                default: HeaterNo.Checked = true; break;
            }
            // Input types 0, 1 and 2 check the M, A and V buttons, and any other value falls back
            // to M. The channel 3 and 4 groups are set even when the two-channel layout hides
            // them.
            switch (INType[0])
            {
                case 0: Ch1InputM.Checked = true; break;
                case 1: Ch1InputA.Checked = true; break;
                case 2: Ch1InputV.Checked = true; break;
                default: Ch1InputM.Checked = true; break;
            }
            switch (INType[1])
            {
                case 0: Ch2InputM.Checked = true; break;
                case 1: Ch2InputA.Checked = true; break;
                case 2: Ch2InputV.Checked = true; break;
                default: Ch2InputM.Checked = true; break;
            }
            switch (INType[2])
            {
                case 0: Ch3InputM.Checked = true; break;
                case 1: Ch3InputA.Checked = true; break;
                case 2: Ch3InputV.Checked = true; break;
                default: Ch3InputM.Checked = true; break;
            }
            switch (INType[3])
            {
                case 0: Ch4InputM.Checked = true; break;
                case 1: Ch4InputA.Checked = true; break;
                case 2: Ch4InputV.Checked = true; break;
                default: Ch4InputM.Checked = true; break;
            }
            //setting output combobox
            if (OUTType[0] < OutputTypeMaxNo)                                                 //Ch1
            {
                Ch1OutputCmb.SelectedIndex = OUTType[0];
            }
            else
            {
                Ch1OutputCmb.SelectedIndex = 0;
            }

            if (OUTType[1] < OutputTypeMaxNo)                                                 //Ch2
            {
                Ch2OutputCmb.SelectedIndex = OUTType[1];
            }
            else
            {
                Ch2OutputCmb.SelectedIndex = 0;
            }
            if (OUTType[2] < OutputTypeMaxNo)                                                 //Ch3
            {
                Ch3OutputCmb.SelectedIndex = OUTType[2];
            }
            else
            {
                Ch3OutputCmb.SelectedIndex = 0;
            }
            if (OUTType[3] < OutputTypeMaxNo)                                                 //Ch4
            {
                Ch4OutputCmb.SelectedIndex = OUTType[3];
            }
            else
            {
                Ch4OutputCmb.SelectedIndex = 0;
            }

            // Builds the model code once from the restored selections. The change handlers are not
            // attached yet, so none of the Checked or SelectedIndex assignments above triggered
            // it.
            make_inform();
            // Records the baseline that the Exchange button compares against. Anything that
            // changes TxtModel after this point counts as a pending change.
            modelText = TxtModel.Text;

            // With data from _QTCFile, every editing group and the Exchange button are disabled.
            // The form then only displays values and can be left only by Exit or the close box,
            // both of which return Cancel.
            if (_task.RDFStat != ERDFs._QTCFile)
            {
                Infogrb.Enabled = true;
                OutputGrB.Enabled = true;
                HeaterGrb.Enabled = true;
                ComGrb.Enabled = true;
                Ch1InputGrb.Enabled = true;
                Ch2InputGrb.Enabled = true;
                Ch3InputGrb.Enabled = true;
                Ch4InputGrb.Enabled = true;
                EventGrb.Enabled = true;
                WiringTypeGrb.Enabled = true;
                BtnChang.Enabled = true;
            }
            else
            {
                Infogrb.Enabled = false;
                OutputGrB.Enabled = false;
                HeaterGrb.Enabled = false;
                ComGrb.Enabled = false;
                Ch1InputGrb.Enabled = false;
                Ch2InputGrb.Enabled = false;
                Ch3InputGrb.Enabled = false;
                Ch4InputGrb.Enabled = false;
                EventGrb.Enabled = false;
                WiringTypeGrb.Enabled = false;
                BtnChang.Enabled = false;
            }

            // Handlers are attached only after every initial value is set, so loading does not
            // fire make_inform once per control.
            RadioButtons = new List<RadioButton>();
            RadioButtons.Clear();
            RadioButtons.Add(Ch1InputM);
            RadioButtons.Add(Ch1InputA);
            RadioButtons.Add(Ch1InputV);
            RadioButtons.Add(Ch2InputM);
            RadioButtons.Add(Ch2InputA);
            RadioButtons.Add(Ch2InputV);
            RadioButtons.Add(Ch3InputM);
            RadioButtons.Add(Ch3InputA);
            RadioButtons.Add(Ch3InputV);
            RadioButtons.Add(Ch4InputM);
            RadioButtons.Add(Ch4InputA);
            RadioButtons.Add(Ch4InputV);
            RadioButtons.Add(EventNo);
            RadioButtons.Add(EventInput);
            RadioButtons.Add(EventOutput);
            RadioButtons.Add(WiringTypeScrew);
            RadioButtons.Add(WiringTypeConnector);
            RadioButtons.Add(HeaterNo);
            RadioButtons.Add(Heater20ASingle);
            RadioButtons.Add(Heater100ASingle);
            RadioButtons.Add(Heater20A3Phase);
            RadioButtons.Add(Heater100A3Phase);
            RadioButtons.Add(ComNo);
            RadioButtons.Add(ComYes);

            // A switch between two radio buttons in a group raises CheckedChanged on both of them.
            // make_inform can therefore run twice per click, and the last run sees the final
            // state.
            foreach (var rButton in RadioButtons.ToList())
            {
                rButton.CheckedChanged += RadioButtons_CheckedChanged;
            }

            ComboBoxs = new List<ComboBox>();
            ComboBoxs.Clear();
            ComboBoxs.Add(Ch1OutputCmb);
            ComboBoxs.Add(Ch2OutputCmb);
            ComboBoxs.Add(Ch3OutputCmb);
            ComboBoxs.Add(Ch4OutputCmb);

            foreach (var cmb in ComboBoxs.ToList())
            {
                cmb.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }

            // Set last so that ModelSelectCmb_SelectedIndexChanged, which already fired during
            // Load, recomputes the model code and baseline only for switches the user makes from
            // now on.
            FormLoadedFlg = true;

            //Visible属性の状態を再描画
            Refresh();
        }

        /// <summary>
        /// Rebuilds the model code after any option radio button changes; sender and e are not
        /// used.
        /// </summary>
        private void RadioButtons_CheckedChanged(object sender, EventArgs e)
        {
            make_inform();
        }

        /// <summary>
        /// Rebuilds the model code after any output combo changes; sender and e are not used.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            make_inform();
        }

        /// <summary>
        /// 選択内容からモデル名を作成する処理
        /// </summary>
        private void make_inform()
        {
            // Builds the code in a fixed order: model prefix, P or 0 for communication, then T and
            // a dash. Next come one Outputstr letter per output channel, one of A, V or M per
            // input channel, a dash with the heater code 2, A or 0, and an event digit 1, 2 or 0.
            // The two-channel layout skips channels 3 and 4. Example: four-channel, ComYes,
            // outputs at indexes 0, 1, 4 and 6, inputs M, A, V and M, a 20A heater and event input
            // give QTC1-4PT-RSAVMAVM-21.
            string szModel;
            szModel = "";

            if (ModelSelectCmb.SelectedIndex == 0)
            {
                szModel = "QTC1-4";
            }
            else
            {
                szModel = "QTC1-2";
            }
            // When neither communication button is checked, no character is added, and every later
            // character moves one place left.
            if (ComYes.Checked == true)
            {
                szModel = szModel + "P";
            }
            else if (ComNo.Checked == true)
            {
                szModel = szModel + "0";
            }
            szModel = szModel + "T";

            int index;

            // Indexes at or above OutputTypeMaxNo are clamped to 0 before indexing Outputstr, so
            // they appear as R.
            index = Ch1OutputCmb.SelectedIndex;
            if (index >= OutputTypeMaxNo)
            {
                index = 0;
            }
            szModel = szModel + "-" + Outputstr[index];
            index = Ch2OutputCmb.SelectedIndex;
            if (index >= OutputTypeMaxNo)
            {
                index = 0;
            }
            szModel = szModel + Outputstr[index];

            // Channels 3 and 4 add letters only in the four-channel layout. Their hidden controls
            // keep their values while the two-channel layout is selected and count again after
            // switching back.
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                index = Ch3OutputCmb.SelectedIndex;
                if (index >= OutputTypeMaxNo)
                {
                    index = 0;
                }
                szModel = szModel + Outputstr[index];
                index = Ch4OutputCmb.SelectedIndex;
                if (index >= OutputTypeMaxNo)
                {
                    index = 0;
                }
                szModel = szModel + Outputstr[index];
            }
            // Each channel adds exactly one of A, V or M when one of its buttons is checked. A
            // channel with no button checked adds nothing, which shortens the code.
            if (Ch1InputA.Checked == true)
            {
                szModel = szModel + "A";
            }
            else if (Ch1InputV.Checked == true)
            {
                szModel = szModel + "V";
            }
            else if (Ch1InputM.Checked == true)
            {
                szModel = szModel + "M";
            }
            if (Ch2InputA.Checked == true)
            {
                szModel = szModel + "A";
            }
            else if (Ch2InputV.Checked == true)
            {
                szModel = szModel + "V";
            }
            else if (Ch2InputM.Checked == true)
            {
                szModel = szModel + "M";
            }

            if (ModelSelectCmb.SelectedIndex == 0)
            {
                if (Ch3InputA.Checked == true)
                {
                    szModel = szModel + "A";
                }
                else if (Ch3InputV.Checked == true)
                {
                    szModel = szModel + "V";
                }
                else if (Ch3InputM.Checked == true)
                {
                    szModel = szModel + "M";
                }
                if (Ch4InputA.Checked == true)
                {
                    szModel = szModel + "A";
                }
                else if (Ch4InputV.Checked == true)
                {
                    szModel = szModel + "V";
                }
                else if (Ch4InputM.Checked == true)
                {
                    szModel = szModel + "M";
                }
            }
            // Besides the heater code, this sets Heater3PhaseFlag: 1 for either 20A choice, 2 for
            // either 100A choice and 0 for none. BtnChang_Click compares this flag with the raw
            // load-time value. When no heater button is checked, the flag keeps its previous
            // value.
            if ((Heater20ASingle.Checked == true) || (Heater20A3Phase.Checked == true))
            {
                szModel = szModel + "-2";
                Heater3PhaseFlag = 1;
            }
            else if ((Heater100ASingle.Checked == true) || (Heater100A3Phase.Checked == true))
            {
                szModel = szModel + "-A";
                Heater3PhaseFlag = 2;
            }
            else if (HeaterNo.Checked == true)
            {
                szModel = szModel + "-0";
                Heater3PhaseFlag = 0;
            }
            if (EventInput.Checked == true)
            {
                szModel = szModel + "1";
            }
            else if (EventOutput.Checked == true)
            {
                szModel = szModel + "2";
            }
            else if (EventNo.Checked == true)
            {
                szModel = szModel + "0";
            }

            // TxtModel is read-only in the designer and this is the only place in the form that
            // sets it. Its text therefore serves as the change indicator for Exchange.
            TxtModel.Text = szModel;
        }
        /// <summary>
        /// [BtnChang]ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnChang_Click(object sender, EventArgs e)
        {
            // A save happens only if the model code differs from the baseline or the heater flag
            // differs from the raw loaded heater value. A user who changes options and then
            // changes them back gets Cancel, and nothing is written.
            if ((TxtModel.Text != modelText) || (Heater3PhaseFlag != Heater3PhaseBackup))
            {
                // Setopset has to run before CheckIfInTypeChanged because it fills SetData_Input,
                // which the check compares with the load-time INType values.
                Setopset();

                //入力タイプ整合性確認
                CheckIfInTypeChanged();

                // Request flags are set on the task only after a save; this form never reads them
                // itself.
                _task.SubDispUpdateReq = true;
                _task.DispUpdateReq_CH2or4_TorD = true;
                // With OK set, the FormClosing handler leaves CancelFlag false.
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        /// <summary>
        /// Input type的整合性確認処理
        /// </summary>
        private void CheckIfInTypeChanged()
        {
            // Compares the load-time INType with the SetData_Input that Setopset filled, over four
            // channels or two depending on the model. If any differs, it runs ParaCheck on every
            // channel and copies the source dictionary into DataScreenSetting. It then calls
            // GetDataOffline for each changed channel, passes DataTemporary, DataRD and the full
            // RD item list to DictionaryCopy, and runs ParaCheck again. With no input change, none
            // of this runs.
            bool isChanged = false;

            if (ModelSelectCmb.SelectedIndex == 0)
            {
                if (INType[0] != SetData_Input[CH1Index] || INType[1] != SetData_Input[CH2Index] || INType[2] != SetData_Input[CH3Index] || INType[3] != SetData_Input[CH4Index])
                {
                    isChanged = true;
                }
            }
            else
            {
                if (INType[0] != SetData_Input[CH1Index] || INType[1] != SetData_Input[CH2Index])
                {
                    isChanged = true;
                }
            }

            if (isChanged)
            {
                // Common.MaxCHCount bounds this loop rather than the selected model, so every
                // channel is checked in both layouts.
                for (int ch = 0; ch < Common.MaxCHCount; ch++)
                {
                    _task.ParaCheck(ch);
                }

                CopyDataToDataSetting();
                if (INType[0] != SetData_Input[CH1Index])
                {
                    // The second argument is the one-based channel number, so 1 here matches
                    // SetData_Input[CH1Index]. Only channels whose input type actually changed get
                    // this call.
                    _task.GetDataOffline(_task.GetEListType(42), 1, 0);
                }
                if (INType[1] != SetData_Input[CH2Index])
                {
                    _task.GetDataOffline(_task.GetEListType(42), 2, 0);
                }

                //モデルによるインプットカウント
                if (ModelSelectCmb.SelectedIndex == 0)
                {
                    if (INType[2] != SetData_Input[CH3Index])
                    {
                        _task.GetDataOffline(_task.GetEListType(42), 3, 0);
                    }
                    if (INType[3] != SetData_Input[CH4Index])
                    {
                        _task.GetDataOffline(_task.GetEListType(42), 4, 0);
                    }
                }

                // Comes after the per-channel GetDataOffline calls and before the second ParaCheck
                // pass, so that pass runs on the data after the copy.
                _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD));

                for (int ch = 0; ch < Common.MaxCHCount; ch++)
                {
                    _task.ParaCheck(ch);
                }
            }
        }

        /// <summary>
        /// セット時処理関数
        /// </summary>
        private void CopyDataToDataSetting()
        {
            // Fills DataScreenSetting from the dictionary RDFStat names, for every key in the full
            // RD item list, then switches RDFStat to _ScreenSettingValue. Later reads, including
            // Load on a new form instance, then use the screen values. If RDFStat already is
            // _ScreenSettingValue, nothing happens. The body matches dataupdate, so a change to
            // one belongs in both.
            string key = string.Empty;
            if (_task.RDFStat != ERDFs._ScreenSettingValue)
            {
                int comCount;
                ushort nCom, hundredsDigit;
                int dataNo;
                List<ComRWInf> itemList = _task.GetItemList(EListType._AllRD);
                for (int i = 0; i < itemList.Count; i++)
                {
                    nCom = itemList[i].nCom;
                    hundredsDigit = itemList[i].hundredsDigit;
                    dataNo = itemList[i].DataNo;
                    // With hundredsDigit 0, the item covers DataNo consecutive command numbers,
                    // each keyed with that hundredsDigit. Otherwise it covers DataNo / 4 command
                    // numbers, each with sub keys 1 to 4. Example: nCom 300, hundredsDigit 1 and
                    // DataNo 8 give comCount 2 and the keys (300, 1..4) and (301, 1..4). Any
                    // remainder of the division is dropped.
                    if (itemList[i].hundredsDigit == 0)
                    {
                        comCount = dataNo;
                    }
                    else
                    {
                        comCount = dataNo / 4;
                    }

                    // A DataNo of 0 still copies one key, built from nCom and hundredsDigit.
                    if (dataNo == 0)
                    {
                        key = Common.GetDicKey(nCom, hundredsDigit);
                        // Each source is tested separately. For an RDFStat other than these four,
                        // nothing is copied, yet RDFStat is still switched to _ScreenSettingValue
                        // at the end.
                        if (_task.RDFStat == ERDFs._CopyData)
                        {
                            _task.DataScreenSetting[key] = _task.DataCopy[key];
                        }
                        if (_task.RDFStat == ERDFs._ReadFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataRead[key];
                        }
                        if (_task.RDFStat == ERDFs._NoneFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataDefaut[key];
                        }
                        if (_task.RDFStat == ERDFs._QTCFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataRD[key];
                        }
                    }
                    else
                    {
                        for (ushort j = 0; j < comCount; j++)
                        {
                            if (itemList[i].hundredsDigit == 0)
                            {
                                key = Common.GetDicKey((ushort)(nCom + j), hundredsDigit);
                                if (_task.RDFStat == ERDFs._CopyData)
                                {
                                    _task.DataScreenSetting[key] = _task.DataCopy[key];
                                }
                                if (_task.RDFStat == ERDFs._ReadFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRead[key];
                                }
                                if (_task.RDFStat == ERDFs._NoneFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                }
                                if (_task.RDFStat == ERDFs._QTCFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRD[key];
                                }

                            }
                            else
                            {
                                //user設定値の数は仕様書の通り“4”
                                for (int j2 = 1; j2 <= 4; j2++)
                                {
                                    // The key's first part advances with j, and its sub key runs 1
                                    // to 4, matching the DataNo / 4 division above.
                                    key = Common.GetDicKey((ushort)(nCom + j), j2);
                                    if (_task.RDFStat == ERDFs._CopyData)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataCopy[key];
                                    }
                                    if (_task.RDFStat == ERDFs._ReadFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataRead[key];
                                    }
                                    if (_task.RDFStat == ERDFs._NoneFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                    }
                                    if (_task.RDFStat == ERDFs._QTCFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataRD[key];
                                    }
                                }
                            }
                        }
                    }
                }
                // From here on, both copy methods return without copying until some other code
                // sets RDFStat to another source.
                _task.RDFStat = ERDFs._ScreenSettingValue;
            }
        }

        /// <summary>
        /// [BtnExit]ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Leaves without writing anything to the task. The FormClosing handler turns this
            // Cancel into CancelFlag true.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void formOptionSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // [BtnChang]で変更を反映した結果(OK)はそのまま返す
            if (DialogResult != DialogResult.OK)
            {
                _bCancelFlag = true;
                // Also covers the window close box, where DialogResult was never set, and an
                // Exchange with no change, which set Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Reads the controls into heater, communication, event, wiring and per-channel input and
        /// output values, then calls dataupdate. It writes each value under its key into
        /// DataScreenSetting, DataRD and DataTemporary alike, and mirrors the values into the task
        /// flags. In the two-channel layout only channels 1 and 2 are read and written, so channel
        /// 3 and 4 entries and SetData slots keep their earlier values.
        /// </summary>
        private void Setopset()
        {
            string key;
            int nHeater = 0;
            int nCom = 0;
            int nEvent = 0;
            int nHaisen = 0;

            // Each heater button is turned into a HEATERTYPE value, and _None is used when no
            // button is checked.
            if (HeaterNo.Checked == true) nHeater = (int)HEATERTYPE._None;
            else if (Heater20ASingle.Checked == true) nHeater = (int)HEATERTYPE._1Phase20A;
            else if (Heater100ASingle.Checked == true) nHeater = (int)HEATERTYPE._1Phase100A;
            else if (Heater20A3Phase.Checked == true) nHeater = (int)HEATERTYPE._1Phase20A;
            else if (Heater100A3Phase.Checked == true) nHeater = (int)HEATERTYPE._1Phase100A;
            else nHeater = (int)HEATERTYPE._None;

            // Anything other than ComYes, including no checked button, is stored as
            // CommunnicationF.NO.
            if (ComYes.Checked == true) nCom = (int)CommunnicationF.YES;
            else nCom = (int)CommunnicationF.NO;

            if (EventInput.Checked == true) nEvent = (int)OutputEventenF.InputEvent;
            else if (EventOutput.Checked == true) nEvent = (int)OutputEventenF.OutputEvent;
            else nEvent = (int)OutputEventenF.NoOPT;

            if (WiringTypeConnector.Checked == true) nHaisen = 1;
            else nHaisen = 0;

            // A channel with neither A nor V checked is stored as M, even when no button in its
            // group is checked.
            if (Ch1InputA.Checked == true) SetData_Input[CH1Index] = (int)INPUTTYPE._A;         //Ch1
            else if (Ch1InputV.Checked == true) SetData_Input[CH1Index] = (int)INPUTTYPE._V;
            else SetData_Input[CH1Index] = (int)INPUTTYPE._M;

            if (Ch2InputA.Checked == true) SetData_Input[CH2Index] = (int)INPUTTYPE._A;         //Ch2
            else if (Ch2InputV.Checked == true) SetData_Input[CH2Index] = (int)INPUTTYPE._V;
            else SetData_Input[CH2Index] = (int)INPUTTYPE._M;

            //モデルによるインプットカウント
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                if (Ch3InputA.Checked == true) SetData_Input[CH3Index] = (int)INPUTTYPE._A;     //Ch3
                else if (Ch3InputV.Checked == true) SetData_Input[CH3Index] = (int)INPUTTYPE._V;
                else SetData_Input[CH3Index] = (int)INPUTTYPE._M;

                if (Ch4InputA.Checked == true) SetData_Input[CH4Index] = (int)INPUTTYPE._A;     //Ch4
                else if (Ch4InputV.Checked == true) SetData_Input[CH4Index] = (int)INPUTTYPE._V;
                else SetData_Input[CH4Index] = (int)INPUTTYPE._M;
            }

            //SetOutputType                                                                         //outputType set
            SetData_Output[CH1Index] = Ch1OutputCmb.SelectedIndex;                              //0ch1
            SetData_Output[CH2Index] = Ch2OutputCmb.SelectedIndex;                              //0ch2
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                SetData_Output[CH3Index] = Ch3OutputCmb.SelectedIndex;                          //0ch3
                SetData_Output[CH4Index] = Ch4OutputCmb.SelectedIndex;                          //0ch4
            }

            // dataupdate runs before the writes below. When it copies the whole source dictionary
            // into DataScreenSetting, it cannot overwrite the option values written next.
            dataupdate();

            key = Common.GetDicKey(140, 0);
            _task.DataScreenSetting[key] = (short)nHeater;
            _task.DataRD[key] = (short)nHeater;
            _task.DataTemporary[key] = (short)nHeater;
            // Task flags are read back from DataScreenSetting after the write, so they hold the
            // same short value just stored.
            _task.HeaterTypeFlag = _task.DataScreenSetting[key];

            key = Common.GetDicKey(138, 0);
            _task.DataScreenSetting[key] = (short)nCom;
            _task.DataRD[key] = (short)nCom;
            _task.DataTemporary[key] = (short)nCom;

            _task.CommunnicationFlag.IntData = _task.DataScreenSetting[key];

            key = Common.GetDicKey(141, 0);
            _task.DataScreenSetting[key] = (short)nEvent;
            _task.DataRD[key] = (short)nEvent;
            _task.DataTemporary[key] = (short)nEvent;

            _task.EventOptionFlag.IntData = _task.DataScreenSetting[key];

            key = Common.GetDicKey(139, 0);
            _task.DataScreenSetting[key] = (short)nHaisen;
            _task.DataRD[key] = (short)nHaisen;
            _task.DataTemporary[key] = (short)nHaisen;

            //INPUTタイプ格納
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                for (ushort i = CH1Index; i <= CH4Index; i++)
                {
                    // Keys use the one-based channel number, so SetData_Input[0] is stored under
                    // key (136, 1).
                    key = Common.GetDicKey(136, (i + 1));
                    _task.DataScreenSetting[key] = (short)SetData_Input[i];
                    _task.DataRD[key] = (short)SetData_Input[i];
                    _task.DataTemporary[key] = (short)SetData_Input[i];
                }
            }
            else
            {
                for (ushort i = CH1Index; i <= CH2Index; i++)
                {
                    key = Common.GetDicKey(136, (i + 1));
                    _task.DataScreenSetting[key] = (short)SetData_Input[i];
                    _task.DataRD[key] = (short)SetData_Input[i];
                    _task.DataTemporary[key] = (short)SetData_Input[i];
                }
            }

            //OUTPUT--> 
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                for (ushort i = CH1Index; i <= CH4Index; i++)
                {
                    // Stores the combo index itself as the output type, the same number Load later
                    // uses as SelectedIndex.
                    key = Common.GetDicKey(135, (i + 1));
                    _task.DataScreenSetting[key] = (short)SetData_Output[i];
                    _task.DataRD[key] = (short)SetData_Output[i];
                    _task.DataTemporary[key] = (short)SetData_Output[i];
                }
            }
            else
            {
                for (ushort i = CH1Index; i <= CH2Index; i++)
                {
                    key = Common.GetDicKey(135, i + 1);
                    _task.DataScreenSetting[key] = (short)SetData_Output[i];
                    _task.DataRD[key] = (short)SetData_Output[i];
                    _task.DataTemporary[key] = (short)SetData_Output[i];
                }
            }

            if (ModelSelectCmb.SelectedIndex == 0)
            {
                for (int i = 1; i <= 4; i++)
                {
                    // OutPutTypeFlag and InPutTypeFlag are zero-based while the keys are
                    // one-based, hence i - 1.
                    _task.OutPutTypeFlag[i - 1] = _task.DataScreenSetting[Common.GetDicKey(135, i)];
                    _task.InPutTypeFlag[i - 1] = _task.DataScreenSetting[Common.GetDicKey(136, i)];
                }
            }
            else
            {
                for (int i = 1; i <= 2; i++)
                {
                    _task.OutPutTypeFlag[i - 1] = _task.DataScreenSetting[Common.GetDicKey(135, i)];
                    _task.InPutTypeFlag[i - 1] = _task.DataScreenSetting[Common.GetDicKey(136, i)];
                }
            }

        }

        /// <summary>
        /// Performs the same copy as CopyDataToDataSetting. When RDFStat names a source other than
        /// _ScreenSettingValue, every key of the full RD item list is copied from that source into
        /// DataScreenSetting, and RDFStat becomes _ScreenSettingValue. Otherwise nothing happens.
        /// </summary>
        private void dataupdate()
        {
            if (_task.RDFStat != ERDFs._ScreenSettingValue)
            {
                int comCount;
                string key = "";
                ushort nCom, hundredsDigit;
                int dataNo;
                List<ComRWInf> itemList = _task.GetItemList(EListType._AllRD);
                for (int i = 0; i < itemList.Count; i++)
                {
                    nCom = itemList[i].nCom;
                    hundredsDigit = itemList[i].hundredsDigit;
                    dataNo = itemList[i].DataNo;
                    // Key expansion is the same as in CopyDataToDataSetting: DataNo consecutive
                    // command numbers when hundredsDigit is 0, otherwise DataNo / 4 command
                    // numbers with sub keys 1 to 4 each.
                    if (itemList[i].hundredsDigit == 0)
                    {
                        comCount = dataNo;
                    }
                    else
                    {
                        comCount = dataNo / 4;
                    }

                    if (dataNo == 0)
                    {
                        key = Common.GetDicKey(nCom, hundredsDigit);
                        if (_task.RDFStat == ERDFs._CopyData)
                        {
                            _task.DataScreenSetting[key] = _task.DataCopy[key];
                        }
                        if (_task.RDFStat == ERDFs._ReadFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataRead[key];
                        }
                        if (_task.RDFStat == ERDFs._NoneFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataDefaut[key];
                        }
                        if (_task.RDFStat == ERDFs._QTCFile)
                        {
                            _task.DataScreenSetting[key] = _task.DataRD[key];
                        }
                    }
                    else
                    {
                        for (ushort j = 0; j < comCount; j++)
                        {
                            if (itemList[i].hundredsDigit == 0)
                            {
                                key = Common.GetDicKey((ushort)(nCom + j), hundredsDigit);
                                if (_task.RDFStat == ERDFs._CopyData)
                                {
                                    _task.DataScreenSetting[key] = _task.DataCopy[key];
                                }
                                if (_task.RDFStat == ERDFs._ReadFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRead[key];
                                }
                                if (_task.RDFStat == ERDFs._NoneFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                }
                                if (_task.RDFStat == ERDFs._QTCFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRD[key];
                                }

                            }
                            else
                            {
                                // Sub keys run 1 to 4, matching the DataNo / 4 division above.
                                for (int j2 = 1; j2 <= 4; j2++)
                                {
                                    key = Common.GetDicKey((ushort)(nCom + j), j2);
                                    if (_task.RDFStat == ERDFs._CopyData)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataCopy[key];
                                    }
                                    if (_task.RDFStat == ERDFs._ReadFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataRead[key];
                                    }
                                    if (_task.RDFStat == ERDFs._NoneFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                    }
                                    if (_task.RDFStat == ERDFs._QTCFile)
                                    {
                                        _task.DataScreenSetting[key] = _task.DataRD[key];
                                    }
                                }
                            }
                        }
                    }
                }
                // Once switched, later calls of this method and of CopyDataToDataSetting return
                // without copying.
                _task.RDFStat = ERDFs._ScreenSettingValue;
            }
        }

        /// <summary>
        /// モデル選択CmboBox SelectedIndexChanged イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModelSelectCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires both for user switches and when Load sets SelectedIndex. Visibility and event
            // texts are updated in both cases, but the model code is recomputed only after Load
            // has finished.
            if (ModelSelectCmb.SelectedIndex == 0)
            {
                Ch3OutputLbl.Visible = true;
                Ch4OutputLbl.Visible = true;
                Ch3OutputCmb.Visible = true;
                Ch4OutputCmb.Visible = true;
                Ch3InputGrb.Visible = true;
                Ch4InputGrb.Visible = true;

                //Event の項目を書き換え
                EventInput.Text = Resources.OptionSet_EventInput;
                EventOutput.Text = Resources.OptionSet_EventOutput;

                if (FormLoadedFlg == true) //機種選択切り替えによるイベント発生時にのみ、この処理を通す
                {
                    // 切替前に変更が無い場合だけ、切替後のモデル名を比較の基準にする
                    bool bNoChange = (TxtModel.Text == modelText);
                    make_inform();
                    // Example: if nothing was changed, switching from four to two channels
                    // shortens the code, and the shorter code becomes the new baseline, so
                    // Exchange alone returns Cancel. If an option had already been changed, the
                    // baseline stays, and the switch counts as part of the change.
                    if (bNoChange) modelText = TxtModel.Text;
                }
            }
            else
            {
                //QTC2は入出力の数が違うからそれもUIから消す
                Ch3OutputLbl.Visible = false;
                Ch4OutputLbl.Visible = false;
                Ch3OutputCmb.Visible = false;
                Ch4OutputCmb.Visible = false;
                Ch3InputGrb.Visible = false;
                Ch4InputGrb.Visible = false;

                //Event の項目を書き換え
                EventInput.Text = Resources.OptionSet_EventInput_2CH;
                EventOutput.Text = Resources.OptionSet_EventOutput_2CH;

                if (FormLoadedFlg == true) //機種選択切り替えによるイベント発生時にのみ、この処理を通す
                {
                    // 切替前に変更が無い場合だけ、切替後のモデル名を比較の基準にする
                    bool bNoChange = (TxtModel.Text == modelText);
                    make_inform();
                    // Same baseline rule as in the four-channel branch, applied after the switch
                    // to the two-channel layout.
                    if (bNoChange) modelText = TxtModel.Text;
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer.
            // base.Dispose then releases the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(formOptionSet));
            this.Infogrb = new GroupBox();
            this.ModelSelectlbl = new Label();
            this.ModelSelectCmb = new ComboBox();
            this.TxtModel = new TextBox();
            this.modellbl = new Label();
            this.OutputGrB = new GroupBox();
            this.Ch4OutputCmb = new ComboBox();
            this.Ch4OutputLbl = new Label();
            this.Ch3OutputCmb = new ComboBox();
            this.Ch3OutputLbl = new Label();
            this.Ch2OutputCmb = new ComboBox();
            this.Ch2OutputLbl = new Label();
            this.Ch1OutputCmb = new ComboBox();
            this.Ch1OutputLbl = new Label();
            this.ComGrb = new GroupBox();
            this.ComYes = new RadioButton();
            this.ComNo = new RadioButton();
            this.EventGrb = new GroupBox();
            this.EventOutput = new RadioButton();
            this.EventInput = new RadioButton();
            this.EventNo = new RadioButton();
            this.WiringTypeGrb = new GroupBox();
            this.WiringTypeConnector = new RadioButton();
            this.WiringTypeScrew = new RadioButton();
            this.HeaterGrb = new GroupBox();
            this.Heater100A3Phase = new RadioButton();
            this.HeaterNo = new RadioButton();
            this.Heater20A3Phase = new RadioButton();
            this.Heater100ASingle = new RadioButton();
            this.Heater20ASingle = new RadioButton();
            this.BtnExit = new Button();
            this.BtnChang = new Button();
            this.Ch4InputGrb = new GroupBox();
            this.Ch4InputV = new RadioButton();
            this.Ch4InputA = new RadioButton();
            this.Ch4InputM = new RadioButton();
            this.Ch3InputGrb = new GroupBox();
            this.Ch3InputV = new RadioButton();
            this.Ch3InputA = new RadioButton();
            this.Ch3InputM = new RadioButton();
            this.Ch2InputGrb = new GroupBox();
            this.Ch2InputV = new RadioButton();
            this.Ch2InputA = new RadioButton();
            this.Ch2InputM = new RadioButton();
            this.Ch1InputGrb = new GroupBox();
            this.Ch1InputV = new RadioButton();
            this.Ch1InputA = new RadioButton();
            this.Ch1InputM = new RadioButton();
            this.Infogrb.SuspendLayout();
            this.OutputGrB.SuspendLayout();
            this.ComGrb.SuspendLayout();
            this.EventGrb.SuspendLayout();
            this.WiringTypeGrb.SuspendLayout();
            this.HeaterGrb.SuspendLayout();
            this.Ch4InputGrb.SuspendLayout();
            this.Ch3InputGrb.SuspendLayout();
            this.Ch2InputGrb.SuspendLayout();
            this.Ch1InputGrb.SuspendLayout();
            this.SuspendLayout();
            // 
            // Infogrb
            // 
            this.Infogrb.Controls.Add(this.ModelSelectlbl);
            this.Infogrb.Controls.Add(this.ModelSelectCmb);
            this.Infogrb.Controls.Add(this.TxtModel);
            this.Infogrb.Controls.Add(this.modellbl);
            this.Infogrb.Location = new Point(5, 8);
            this.Infogrb.Name = "Infogrb";
            this.Infogrb.Size = new Size(316, 81);
            this.Infogrb.TabIndex = 33;
            this.Infogrb.TabStop = false;
            this.Infogrb.Text = "Information";
            // 
            // ModelSelectlbl
            // 
            this.ModelSelectlbl.ImeMode = ImeMode.NoControl;
            this.ModelSelectlbl.Location = new Point(12, 22);
            this.ModelSelectlbl.Name = "ModelSelectlbl";
            this.ModelSelectlbl.Size = new Size(95, 25);
            this.ModelSelectlbl.TabIndex = 11;
            this.ModelSelectlbl.Text = "Device";
            // 
            // ModelSelectCmb
            // 
            this.ModelSelectCmb.BackColor = SystemColors.Window;
            this.ModelSelectCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ModelSelectCmb.Font = new Font("Arial", 9F);
            this.ModelSelectCmb.FormattingEnabled = true;
            this.ModelSelectCmb.Location = new Point(114, 19);
            this.ModelSelectCmb.Name = "ModelSelectCmb";
            this.ModelSelectCmb.Size = new Size(190, 23);
            this.ModelSelectCmb.TabIndex = 10;
            this.ModelSelectCmb.SelectedIndexChanged += new EventHandler(this.ModelSelectCmb_SelectedIndexChanged);
            // 
            // TxtModel
            // 
            this.TxtModel.BackColor = SystemColors.Window;
            this.TxtModel.Location = new Point(114, 51);
            this.TxtModel.Name = "TxtModel";
            this.TxtModel.ReadOnly = true;
            this.TxtModel.Size = new Size(190, 21);
            this.TxtModel.TabIndex = 4;
            this.TxtModel.TabStop = false;
            // 
            // modellbl
            // 
            this.modellbl.ImeMode = ImeMode.NoControl;
            this.modellbl.Location = new Point(12, 54);
            this.modellbl.Name = "modellbl";
            this.modellbl.Size = new Size(78, 25);
            this.modellbl.TabIndex = 0;
            this.modellbl.Text = "Model";
            // 
            // OutputGrB
            // 
            this.OutputGrB.Controls.Add(this.Ch4OutputCmb);
            this.OutputGrB.Controls.Add(this.Ch4OutputLbl);
            this.OutputGrB.Controls.Add(this.Ch3OutputCmb);
            this.OutputGrB.Controls.Add(this.Ch3OutputLbl);
            this.OutputGrB.Controls.Add(this.Ch2OutputCmb);
            this.OutputGrB.Controls.Add(this.Ch2OutputLbl);
            this.OutputGrB.Controls.Add(this.Ch1OutputCmb);
            this.OutputGrB.Controls.Add(this.Ch1OutputLbl);
            this.OutputGrB.Location = new Point(5, 95);
            this.OutputGrB.Name = "OutputGrB";
            this.OutputGrB.Size = new Size(316, 166);
            this.OutputGrB.TabIndex = 37;
            this.OutputGrB.TabStop = false;
            this.OutputGrB.Text = "Output type";
            // 
            // Ch4OutputCmb
            // 
            this.Ch4OutputCmb.BackColor = Color.White;
            this.Ch4OutputCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ch4OutputCmb.Font = new Font("Arial", 9F);
            this.Ch4OutputCmb.FormattingEnabled = true;
            this.Ch4OutputCmb.Location = new Point(154, 126);
            this.Ch4OutputCmb.Name = "Ch4OutputCmb";
            this.Ch4OutputCmb.Size = new Size(150, 23);
            this.Ch4OutputCmb.TabIndex = 15;
            // 
            // Ch4OutputLbl
            // 
            this.Ch4OutputLbl.ImeMode = ImeMode.NoControl;
            this.Ch4OutputLbl.Location = new Point(12, 133);
            this.Ch4OutputLbl.Name = "Ch4OutputLbl";
            this.Ch4OutputLbl.Size = new Size(115, 25);
            this.Ch4OutputLbl.TabIndex = 14;
            this.Ch4OutputLbl.Text = "CH4 Output type";
            // 
            // Ch3OutputCmb
            // 
            this.Ch3OutputCmb.BackColor = Color.White;
            this.Ch3OutputCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ch3OutputCmb.Font = new Font("Arial", 9F);
            this.Ch3OutputCmb.FormattingEnabled = true;
            this.Ch3OutputCmb.Location = new Point(154, 91);
            this.Ch3OutputCmb.Name = "Ch3OutputCmb";
            this.Ch3OutputCmb.Size = new Size(150, 23);
            this.Ch3OutputCmb.TabIndex = 13;
            // 
            // Ch3OutputLbl
            // 
            this.Ch3OutputLbl.ImeMode = ImeMode.NoControl;
            this.Ch3OutputLbl.Location = new Point(12, 96);
            this.Ch3OutputLbl.Name = "Ch3OutputLbl";
            this.Ch3OutputLbl.Size = new Size(115, 25);
            this.Ch3OutputLbl.TabIndex = 12;
            this.Ch3OutputLbl.Text = "CH3 Output type";
            // 
            // Ch2OutputCmb
            // 
            this.Ch2OutputCmb.BackColor = Color.White;
            this.Ch2OutputCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ch2OutputCmb.Font = new Font("Arial", 9F);
            this.Ch2OutputCmb.FormattingEnabled = true;
            this.Ch2OutputCmb.Location = new Point(154, 55);
            this.Ch2OutputCmb.Name = "Ch2OutputCmb";
            this.Ch2OutputCmb.Size = new Size(150, 23);
            this.Ch2OutputCmb.TabIndex = 11;
            // 
            // Ch2OutputLbl
            // 
            this.Ch2OutputLbl.ImeMode = ImeMode.NoControl;
            this.Ch2OutputLbl.Location = new Point(12, 60);
            this.Ch2OutputLbl.Name = "Ch2OutputLbl";
            this.Ch2OutputLbl.Size = new Size(115, 25);
            this.Ch2OutputLbl.TabIndex = 10;
            this.Ch2OutputLbl.Text = "CH2 Output type";
            // 
            // Ch1OutputCmb
            // 
            this.Ch1OutputCmb.BackColor = SystemColors.Window;
            this.Ch1OutputCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ch1OutputCmb.Font = new Font("Arial", 9F);
            this.Ch1OutputCmb.FormattingEnabled = true;
            this.Ch1OutputCmb.Location = new Point(154, 20);
            this.Ch1OutputCmb.Name = "Ch1OutputCmb";
            this.Ch1OutputCmb.Size = new Size(150, 23);
            this.Ch1OutputCmb.TabIndex = 9;
            // 
            // Ch1OutputLbl
            // 
            this.Ch1OutputLbl.ImeMode = ImeMode.NoControl;
            this.Ch1OutputLbl.Location = new Point(12, 26);
            this.Ch1OutputLbl.Name = "Ch1OutputLbl";
            this.Ch1OutputLbl.Size = new Size(115, 25);
            this.Ch1OutputLbl.TabIndex = 1;
            this.Ch1OutputLbl.Text = "CH1 Output type";
            // 
            // ComGrb
            // 
            this.ComGrb.Controls.Add(this.ComYes);
            this.ComGrb.Controls.Add(this.ComNo);
            this.ComGrb.Location = new Point(5, 336);
            this.ComGrb.Name = "ComGrb";
            this.ComGrb.Size = new Size(316, 59);
            this.ComGrb.TabIndex = 38;
            this.ComGrb.TabStop = false;
            this.ComGrb.Text = "Serial communication option";
            // 
            // ComYes
            // 
            this.ComYes.Location = new Point(92, 22);
            this.ComYes.Name = "ComYes";
            this.ComYes.Size = new Size(77, 29);
            this.ComYes.TabIndex = 10;
            this.ComYes.TabStop = true;
            this.ComYes.Text = "Yes";
            this.ComYes.UseVisualStyleBackColor = true;
            // 
            // ComNo
            // 
            this.ComNo.Location = new Point(13, 22);
            this.ComNo.Name = "ComNo";
            this.ComNo.Size = new Size(55, 28);
            this.ComNo.TabIndex = 12;
            this.ComNo.Text = "No";
            // 
            // EventGrb
            // 
            this.EventGrb.Controls.Add(this.EventOutput);
            this.EventGrb.Controls.Add(this.EventInput);
            this.EventGrb.Controls.Add(this.EventNo);
            this.EventGrb.Location = new Point(335, 269);
            this.EventGrb.Name = "EventGrb";
            this.EventGrb.Size = new Size(412, 59);
            this.EventGrb.TabIndex = 39;
            this.EventGrb.TabStop = false;
            this.EventGrb.Text = "Event option";
            // 
            // EventOutput
            // 
            this.EventOutput.Location = new Point(258, 22);
            this.EventOutput.Name = "EventOutput";
            this.EventOutput.Size = new Size(150, 28);
            this.EventOutput.TabIndex = 13;
            this.EventOutput.TabStop = true;
            this.EventOutput.Text = "Event output (4 points)";
            this.EventOutput.UseVisualStyleBackColor = true;
            // 
            // EventInput
            // 
            this.EventInput.Location = new Point(110, 22);
            this.EventInput.Name = "EventInput";
            this.EventInput.Size = new Size(142, 28);
            this.EventInput.TabIndex = 10;
            this.EventInput.TabStop = true;
            this.EventInput.Text = "Event input (4 points)";
            this.EventInput.UseVisualStyleBackColor = true;
            // 
            // EventNo
            // 
            this.EventNo.Location = new Point(13, 22);
            this.EventNo.Name = "EventNo";
            this.EventNo.Size = new Size(91, 28);
            this.EventNo.TabIndex = 12;
            this.EventNo.Text = "No options";
            // 
            // WiringTypeGrb
            // 
            this.WiringTypeGrb.Controls.Add(this.WiringTypeConnector);
            this.WiringTypeGrb.Controls.Add(this.WiringTypeScrew);
            this.WiringTypeGrb.Location = new Point(335, 336);
            this.WiringTypeGrb.Name = "WiringTypeGrb";
            this.WiringTypeGrb.Size = new Size(412, 59);
            this.WiringTypeGrb.TabIndex = 40;
            this.WiringTypeGrb.TabStop = false;
            this.WiringTypeGrb.Text = "Wiring type";
            // 
            // WiringTypeConnector
            // 
            this.WiringTypeConnector.Location = new Point(135, 22);
            this.WiringTypeConnector.Name = "WiringTypeConnector";
            this.WiringTypeConnector.Size = new Size(164, 29);
            this.WiringTypeConnector.TabIndex = 10;
            this.WiringTypeConnector.TabStop = true;
            this.WiringTypeConnector.Text = "Connector type";
            this.WiringTypeConnector.UseVisualStyleBackColor = true;
            this.WiringTypeConnector.Visible = false;
            // 
            // WiringTypeScrew
            // 
            this.WiringTypeScrew.Location = new Point(13, 22);
            this.WiringTypeScrew.Name = "WiringTypeScrew";
            this.WiringTypeScrew.Size = new Size(109, 28);
            this.WiringTypeScrew.TabIndex = 12;
            this.WiringTypeScrew.Text = "Screw type";
            // 
            // HeaterGrb
            // 
            this.HeaterGrb.Controls.Add(this.Heater100A3Phase);
            this.HeaterGrb.Controls.Add(this.HeaterNo);
            this.HeaterGrb.Controls.Add(this.Heater20A3Phase);
            this.HeaterGrb.Controls.Add(this.Heater100ASingle);
            this.HeaterGrb.Controls.Add(this.Heater20ASingle);
            this.HeaterGrb.Location = new Point(5, 269);
            this.HeaterGrb.Name = "HeaterGrb";
            this.HeaterGrb.Size = new Size(316, 59);
            this.HeaterGrb.TabIndex = 41;
            this.HeaterGrb.TabStop = false;
            this.HeaterGrb.Text = "Heater burnout alarm option";
            // 
            // Heater100A3Phase
            // 
            this.Heater100A3Phase.AutoSize = true;
            this.Heater100A3Phase.Location = new Point(208, 24);
            this.Heater100A3Phase.Name = "Heater100A3Phase";
            this.Heater100A3Phase.Size = new Size(102, 19);
            this.Heater100A3Phase.TabIndex = 15;
            this.Heater100A3Phase.TabStop = true;
            this.Heater100A3Phase.Text = "3-phase 100A";
            this.Heater100A3Phase.UseVisualStyleBackColor = true;
            this.Heater100A3Phase.Visible = false;
            // 
            // HeaterNo
            // 
            this.HeaterNo.AutoSize = true;
            this.HeaterNo.Location = new Point(13, 24);
            this.HeaterNo.Name = "HeaterNo";
            this.HeaterNo.Size = new Size(41, 19);
            this.HeaterNo.TabIndex = 14;
            this.HeaterNo.TabStop = true;
            this.HeaterNo.Text = "No";
            this.HeaterNo.UseVisualStyleBackColor = true;
            // 
            // Heater20A3Phase
            // 
            this.Heater20A3Phase.AutoSize = true;
            this.Heater20A3Phase.Location = new Point(92, 24);
            this.Heater20A3Phase.Name = "Heater20A3Phase";
            this.Heater20A3Phase.Size = new Size(95, 19);
            this.Heater20A3Phase.TabIndex = 11;
            this.Heater20A3Phase.TabStop = true;
            this.Heater20A3Phase.Text = "3-phase 20A";
            this.Heater20A3Phase.UseVisualStyleBackColor = true;
            this.Heater20A3Phase.Visible = false;
            // 
            // Heater100ASingle
            // 
            this.Heater100ASingle.AutoSize = true;
            this.Heater100ASingle.Location = new Point(208, 24);
            this.Heater100ASingle.Name = "Heater100ASingle";
            this.Heater100ASingle.Size = new Size(89, 19);
            this.Heater100ASingle.TabIndex = 10;
            this.Heater100ASingle.TabStop = true;
            this.Heater100ASingle.Text = "Rated 100A";
            this.Heater100ASingle.UseVisualStyleBackColor = true;
            // 
            // Heater20ASingle
            // 
            this.Heater20ASingle.AutoSize = true;
            this.Heater20ASingle.Location = new Point(92, 24);
            this.Heater20ASingle.Name = "Heater20ASingle";
            this.Heater20ASingle.Size = new Size(82, 19);
            this.Heater20ASingle.TabIndex = 8;
            this.Heater20ASingle.TabStop = true;
            this.Heater20ASingle.Text = "Rated 20A";
            this.Heater20ASingle.UseVisualStyleBackColor = true;
            // 
            // BtnExit
            // 
            this.BtnExit.ImeMode = ImeMode.NoControl;
            this.BtnExit.Location = new Point(660, 403);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new Size(87, 39);
            this.BtnExit.TabIndex = 43;
            this.BtnExit.Text = "Exit";
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
            // 
            // BtnChang
            // 
            this.BtnChang.ImeMode = ImeMode.NoControl;
            this.BtnChang.Location = new Point(542, 403);
            this.BtnChang.Name = "BtnChang";
            this.BtnChang.Size = new Size(104, 39);
            this.BtnChang.TabIndex = 42;
            this.BtnChang.Text = "Exchange";
            this.BtnChang.UseVisualStyleBackColor = true;
            this.BtnChang.Click += new EventHandler(this.BtnChang_Click);
            // 
            // Ch4InputGrb
            // 
            this.Ch4InputGrb.Controls.Add(this.Ch4InputV);
            this.Ch4InputGrb.Controls.Add(this.Ch4InputA);
            this.Ch4InputGrb.Controls.Add(this.Ch4InputM);
            this.Ch4InputGrb.Location = new Point(335, 205);
            this.Ch4InputGrb.Name = "Ch4InputGrb";
            this.Ch4InputGrb.Size = new Size(412, 59);
            this.Ch4InputGrb.TabIndex = 50;
            this.Ch4InputGrb.TabStop = false;
            this.Ch4InputGrb.Text = "CH4 Input Type";
            // 
            // Ch4InputV
            // 
            this.Ch4InputV.Location = new Point(258, 22);
            this.Ch4InputV.Name = "Ch4InputV";
            this.Ch4InputV.Size = new Size(109, 28);
            this.Ch4InputV.TabIndex = 11;
            this.Ch4InputV.TabStop = true;
            this.Ch4InputV.Text = "Input Code V";
            this.Ch4InputV.UseVisualStyleBackColor = true;
            // 
            // Ch4InputA
            // 
            this.Ch4InputA.Location = new Point(135, 22);
            this.Ch4InputA.Name = "Ch4InputA";
            this.Ch4InputA.Size = new Size(109, 28);
            this.Ch4InputA.TabIndex = 10;
            this.Ch4InputA.TabStop = true;
            this.Ch4InputA.Text = "Input code A";
            this.Ch4InputA.UseVisualStyleBackColor = true;
            // 
            // Ch4InputM
            // 
            this.Ch4InputM.Location = new Point(13, 22);
            this.Ch4InputM.Name = "Ch4InputM";
            this.Ch4InputM.Size = new Size(109, 28);
            this.Ch4InputM.TabIndex = 12;
            this.Ch4InputM.Text = "Input code M";
            // 
            // Ch3InputGrb
            // 
            this.Ch3InputGrb.Controls.Add(this.Ch3InputV);
            this.Ch3InputGrb.Controls.Add(this.Ch3InputA);
            this.Ch3InputGrb.Controls.Add(this.Ch3InputM);
            this.Ch3InputGrb.Location = new Point(335, 140);
            this.Ch3InputGrb.Name = "Ch3InputGrb";
            this.Ch3InputGrb.Size = new Size(412, 59);
            this.Ch3InputGrb.TabIndex = 49;
            this.Ch3InputGrb.TabStop = false;
            this.Ch3InputGrb.Text = "CH3 Input Type";
            // 
            // Ch3InputV
            // 
            this.Ch3InputV.Location = new Point(258, 22);
            this.Ch3InputV.Name = "Ch3InputV";
            this.Ch3InputV.Size = new Size(109, 28);
            this.Ch3InputV.TabIndex = 11;
            this.Ch3InputV.TabStop = true;
            this.Ch3InputV.Text = "Input Code V";
            this.Ch3InputV.UseVisualStyleBackColor = true;
            // 
            // Ch3InputA
            // 
            this.Ch3InputA.Location = new Point(135, 22);
            this.Ch3InputA.Name = "Ch3InputA";
            this.Ch3InputA.Size = new Size(109, 28);
            this.Ch3InputA.TabIndex = 10;
            this.Ch3InputA.TabStop = true;
            this.Ch3InputA.Text = "Input code A";
            this.Ch3InputA.UseVisualStyleBackColor = true;
            // 
            // Ch3InputM
            // 
            this.Ch3InputM.Location = new Point(13, 22);
            this.Ch3InputM.Name = "Ch3InputM";
            this.Ch3InputM.Size = new Size(109, 28);
            this.Ch3InputM.TabIndex = 12;
            this.Ch3InputM.Text = "Input code M";
            // 
            // Ch2InputGrb
            // 
            this.Ch2InputGrb.Controls.Add(this.Ch2InputV);
            this.Ch2InputGrb.Controls.Add(this.Ch2InputA);
            this.Ch2InputGrb.Controls.Add(this.Ch2InputM);
            this.Ch2InputGrb.Location = new Point(335, 73);
            this.Ch2InputGrb.Name = "Ch2InputGrb";
            this.Ch2InputGrb.Size = new Size(412, 59);
            this.Ch2InputGrb.TabIndex = 48;
            this.Ch2InputGrb.TabStop = false;
            this.Ch2InputGrb.Text = "CH2 Input Type";
            // 
            // Ch2InputV
            // 
            this.Ch2InputV.Location = new Point(258, 22);
            this.Ch2InputV.Name = "Ch2InputV";
            this.Ch2InputV.Size = new Size(109, 28);
            this.Ch2InputV.TabIndex = 11;
            this.Ch2InputV.TabStop = true;
            this.Ch2InputV.Text = "Input Code V";
            this.Ch2InputV.UseVisualStyleBackColor = true;
            // 
            // Ch2InputA
            // 
            this.Ch2InputA.Location = new Point(135, 22);
            this.Ch2InputA.Name = "Ch2InputA";
            this.Ch2InputA.Size = new Size(109, 28);
            this.Ch2InputA.TabIndex = 10;
            this.Ch2InputA.TabStop = true;
            this.Ch2InputA.Text = "Input code A";
            this.Ch2InputA.UseVisualStyleBackColor = true;
            // 
            // Ch2InputM
            // 
            this.Ch2InputM.Location = new Point(13, 22);
            this.Ch2InputM.Name = "Ch2InputM";
            this.Ch2InputM.Size = new Size(109, 28);
            this.Ch2InputM.TabIndex = 12;
            this.Ch2InputM.Text = "Input code M";
            // 
            // Ch1InputGrb
            // 
            this.Ch1InputGrb.Controls.Add(this.Ch1InputV);
            this.Ch1InputGrb.Controls.Add(this.Ch1InputA);
            this.Ch1InputGrb.Controls.Add(this.Ch1InputM);
            this.Ch1InputGrb.Location = new Point(335, 8);
            this.Ch1InputGrb.Name = "Ch1InputGrb";
            this.Ch1InputGrb.Size = new Size(412, 59);
            this.Ch1InputGrb.TabIndex = 47;
            this.Ch1InputGrb.TabStop = false;
            this.Ch1InputGrb.Text = "CH1 Input Type";
            // 
            // Ch1InputV
            // 
            this.Ch1InputV.Location = new Point(258, 22);
            this.Ch1InputV.Name = "Ch1InputV";
            this.Ch1InputV.Size = new Size(109, 28);
            this.Ch1InputV.TabIndex = 11;
            this.Ch1InputV.TabStop = true;
            this.Ch1InputV.Text = "Input Code V";
            this.Ch1InputV.UseVisualStyleBackColor = true;
            // 
            // Ch1InputA
            // 
            this.Ch1InputA.Location = new Point(135, 22);
            this.Ch1InputA.Name = "Ch1InputA";
            this.Ch1InputA.Size = new Size(109, 28);
            this.Ch1InputA.TabIndex = 10;
            this.Ch1InputA.TabStop = true;
            this.Ch1InputA.Text = "Input code A";
            this.Ch1InputA.UseVisualStyleBackColor = true;
            // 
            // Ch1InputM
            // 
            this.Ch1InputM.Location = new Point(13, 22);
            this.Ch1InputM.Name = "Ch1InputM";
            this.Ch1InputM.Size = new Size(109, 28);
            this.Ch1InputM.TabIndex = 12;
            this.Ch1InputM.Text = "Input code M";
            // 
            // formOptionSet
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(186, 215, 166);
            this.ClientSize = new Size(755, 449);
            this.Controls.Add(this.Ch4InputGrb);
            this.Controls.Add(this.Ch3InputGrb);
            this.Controls.Add(this.Ch2InputGrb);
            this.Controls.Add(this.Ch1InputGrb);
            this.Controls.Add(this.EventGrb);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.BtnChang);
            this.Controls.Add(this.HeaterGrb);
            this.Controls.Add(this.WiringTypeGrb);
            this.Controls.Add(this.ComGrb);
            this.Controls.Add(this.OutputGrB);
            this.Controls.Add(this.Infogrb);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new Size(771, 488);
            this.MinimumSize = new Size(771, 488);
            this.Name = "formOptionSet";
            this.Text = "formOptionSet";
            this.FormClosing += new FormClosingEventHandler(this.formOptionSet_FormClosing);
            this.Load += new EventHandler(this.formOptionSet_Load);
            this.Infogrb.ResumeLayout(false);
            this.Infogrb.PerformLayout();
            this.OutputGrB.ResumeLayout(false);
            this.ComGrb.ResumeLayout(false);
            this.EventGrb.ResumeLayout(false);
            this.WiringTypeGrb.ResumeLayout(false);
            this.HeaterGrb.ResumeLayout(false);
            this.HeaterGrb.PerformLayout();
            this.Ch4InputGrb.ResumeLayout(false);
            this.Ch3InputGrb.ResumeLayout(false);
            this.Ch2InputGrb.ResumeLayout(false);
            this.Ch1InputGrb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fields for controls created in InitializeComponent. Those marked internal can be reached
        /// by other classes in the same assembly.
        /// </summary>
        internal GroupBox Infogrb;
        internal TextBox TxtModel;
        internal Label modellbl;
        private GroupBox OutputGrB;
        private GroupBox ComGrb;
        internal RadioButton ComYes;
        internal RadioButton ComNo;
        private GroupBox EventGrb;
        internal RadioButton EventInput;
        internal RadioButton EventNo;
        private GroupBox WiringTypeGrb;
        /// <summary>
        /// Hidden in the designer, so WiringTypeScrew remains the only selectable wiring choice.
        /// </summary>
        internal RadioButton WiringTypeConnector;
        internal RadioButton WiringTypeScrew;
        private GroupBox HeaterGrb;
        /// <summary>
        /// Heater100A3Phase and Heater20A3Phase are hidden in the designer, but make_inform and
        /// Setopset still handle them if checked.
        /// </summary>
        internal RadioButton Heater100A3Phase;
        internal RadioButton HeaterNo;
        internal RadioButton Heater20A3Phase;
        internal RadioButton Heater100ASingle;
        internal RadioButton Heater20ASingle;
        internal Button BtnExit;
        internal Button BtnChang;
        private GroupBox Ch4InputGrb;
        internal RadioButton Ch4InputV;
        internal RadioButton Ch4InputA;
        internal RadioButton Ch4InputM;
        private GroupBox Ch3InputGrb;
        internal RadioButton Ch3InputV;
        internal RadioButton Ch3InputA;
        internal RadioButton Ch3InputM;
        private GroupBox Ch2InputGrb;
        internal RadioButton Ch2InputV;
        internal RadioButton Ch2InputA;
        internal RadioButton Ch2InputM;
        private GroupBox Ch1InputGrb;
        internal RadioButton Ch1InputV;
        internal RadioButton Ch1InputA;
        internal RadioButton Ch1InputM;
        /// <summary>
        /// The four output combos are also collected in ComboBoxs during Load.
        /// </summary>
        internal ComboBox Ch4OutputCmb;
        internal Label Ch4OutputLbl;
        internal ComboBox Ch3OutputCmb;
        internal Label Ch3OutputLbl;
        internal ComboBox Ch2OutputCmb;
        internal Label Ch2OutputLbl;
        internal ComboBox Ch1OutputCmb;
        internal Label Ch1OutputLbl;
        internal RadioButton EventOutput;
        internal Label ModelSelectlbl;
        /// <summary>
        /// Its SelectedIndex, 0 for four channels and 1 for two, decides how many channels
        /// make_inform, Setopset and CheckIfInTypeChanged handle.
        /// </summary>
        internal ComboBox ModelSelectCmb;
    }
}
