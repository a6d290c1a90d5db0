/*
 * Startup form that shows a splash image and a progress bar, and lets the user edit the
 * serial-link settings held in _task.SystemXML.Paramater. Load copies those settings into the
 * controls, and btnOK_Click copies them back and writes them. The port list comes from two
 * sources: ports reported by SerialPort.GetPortNames, or every name COM1..COM256 when ckbAllPort
 * is checked. FormLoadingFlg lets Load set that checkbox without its handler rebuilding the list.
 * The window refuses to close until EndFlag has been set true. The Yes answer in the close prompt
 * only sets _task.ForceEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Reflection;


namespace NORDATRO
{
    public partial class formOpening : Form
    {
        /// <summary>
        /// Write-only switch read by formOpening_FormClosing; until it is set true, every close
        /// attempt is cancelled.
        /// </summary>
        public bool EndFlag
        {
            set { _bEndFlag = value; }
        }

        /// <summary>
        /// Takes a percentage and scales it by 10 to fit the bar's 0..1000 range, so 45.5 becomes
        /// 455. Values outside 0..100 fall outside that range, and ProgressBar rejects them with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double ProgressValue
        {
            set
            {
                progressBar1.Value = (int)(value * 10);
                // Repaints immediately instead of waiting for the message loop to get round to it.
                progressBar1.Refresh();
            }
        }

        /// <summary>
        /// Replaces the designer's resource texts with Properties.Resources strings. cmbValueRead
        /// is cleared and refilled with exactly two items, so the 0/1 index stored in ValueRead
        /// keeps pointing at the same entries.
        /// </summary>
        private void InitLang_formOpening()
        {
            //------Title-------------------------------------------------------------
            this.Text = Properties.Resources.Opening_0000_formOpening; 
            //langchange cmbValueRead_Items1
            cmbValueRead.Items.Clear();
            cmbValueRead.Items.AddRange(new object[] {Properties.Resources.Opening_0001_cmbValueRead_Items,
            Properties.Resources.Opening_0002_cmbValueRead_Items1});

            //------Label-------------------------------------------------------------
            lblCommPort.Text = Properties.Resources.Main_024_Label4;
            lblCommProtocol.Text = Properties.Resources.Main_029_Label1;
            lblCommNo.Text = Properties.Resources.Main_031_Label;
            lblCommSpeed.Text = Properties.Resources.Main_025_Label3;
            lblCommDatabitParity.Text = Properties.Resources.Main_030_Label5;
            lblMaxConnect.Text = Properties.Resources.Main_023_Label7;
            lblReading.Text = Properties.Resources.Main_026_Label2;
            toolStripStatusLabelMakerName.Text = Properties.Resources.Opening_0007_toolStripStatusLabelMakerName;

            lblCommStopbit.Text = Properties.Resources.Main_032_stopbit;
            ckbAllPort.Text = Properties.Resources.ckbAllPort;
            btnDeviceMng.Text = Properties.Resources.btnDeviceMng;
        }

        /// <summary>
        /// InitializeComponent must run first because InitLang_formOpening writes to the controls
        /// it creates. _task is assigned last, so neither of those calls may use it.
        /// </summary>
        public formOpening(TaskMgr task)
        {
            InitializeComponent();
            InitLang_formOpening();
            _task = task;
        }

        bool _bEndFlag = false;
        /// <summary>
        /// True only while Load sets ckbAllPort.Checked, so ckbAllPort_CheckedChanged skips its
        /// rebuild and Load fills the port list itself.
        /// </summary>
        bool FormLoadingFlg = false; //AllPort項目が変更されているかどうかのチェック

        private void formOpening_Load(object sender, EventArgs e)
        {
            try
            {
                //アイコン表示
                this.Icon = Properties.Resources.icon_main;

                Bitmap bmp;

                // An Open.png in the Image folder beside the executable takes priority over the
                // embedded image.
                string path = Path.Combine(Application.StartupPath, "Image", "Open.png");
                if (File.Exists(path))
                {
                    bmp = new Bitmap(path);
                }
                else
                {
                    bmp = new Bitmap(Properties.Resources.Open);
                }

                picLoad.Height = bmp.Height;
                picLoad.Width = bmp.Width;

                // The picture box gets a copy, so the loaded bitmap can be disposed straight away;
                // the box was sized to the image beforehand.
                picLoad.Image = (Image)bmp.Clone();
                bmp.Dispose();

                FormLoadingFlg = true;
                ckbAllPort.Checked = _task.SystemXML.Paramater.AllPortCheck;
                FormLoadingFlg = false;

                // With all-port off, only ports present on the machine are listed, and COM1 stands
                // in when none are found, so the list is never empty. Selection prefers the saved
                // port, then COM1, then the first entry. Example: present ports COM3 and COM5 with
                // COM4 saved gives COM3.
                if (ckbAllPort.Checked == false)
                {
                    //Port取得
                    string[] theSerialPorts = SerialPort.GetPortNames();
                    cmbCommPort.Items.Clear();
                    List<string> listSerialName = new List<string>();
                    if (theSerialPorts.Count() > 0)
                    {
                        //ｺﾝﾎﾞﾎﾞｯｸｽのｱｲﾃﾑ欄を削除して設定しなおす
                        for (int i = 0; i < theSerialPorts.Length; i++)
                        {
                            cmbCommPort.Items.Add(theSerialPorts[i]);
                            listSerialName.Add(theSerialPorts[i]);
                        }
                    }
                    else
                    {
                        cmbCommPort.Items.Add("COM1");
                        listSerialName.Add("COM1");
                    }

                    if (listSerialName.Contains(_task.SystemXML.Paramater.CommPort))
                    {
                        cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                    }
                    else if (listSerialName.Contains("COM1"))
                    {
                        cmbCommPort.Text = "COM1";
                    }
                    else
                    {
                        cmbCommPort.Text = listSerialName[0];
                    }
                }
                else
                {
                    // With all-port on, Load does not rebuild the items and matches the saved port
                    // against the designer's list.
                    cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                }

                // NumericUpDown throws if MaxConnect lies outside 1..95.
                numMaxConnect.Value = _task.SystemXML.Paramater.MaxConnect;
                cmbCommProtocol.Text = _task.SystemXML.Paramater.CommProtocol;
                // CommNo is stored 1-based and the index is 0-based, so CommNo 1 selects index 0.
                // Values outside 1..16 overrun the 16 designer items and throw.
                cmbCommNo.SelectedIndex = _task.SystemXML.Paramater.CommNo - 1;
                cmbCommDatabitParity.Text = _task.SystemXML.Paramater.CommDatabitParity;
                cmbCommSpeed.Text = _task.SystemXML.Paramater.CommSpeed;
                cmbCommStopbit.Text = _task.SystemXML.Paramater.CommStopbit;
                cmbValueRead.SelectedIndex = _task.SystemXML.Paramater.ValueRead;

            }
            catch (Exception ex)
            {
                // Any failure is shown with the method name as caption, and settings after the
                // failing line stay unapplied.
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

        }

        private void formOpening_FormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is set even when the user answers Yes. The form stays open, and ending is
            // left to whatever reads ForceEnd.
            if (_bEndFlag == false)
            {
                DialogResult ret;
                string message;
                string caption;
                message = Properties.Resources.msg001;
                caption = Properties.Resources.msg002;
                ret = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    _task.ForceEnd = true;
                }
                e.Cancel = true;
            }
            else
            {
                //プログレスバー更新処理
                for (int i = 0; i < 50; i++)
                {
                    // Fifty rounds of 10 ms pump messages for about half a second, so pending
                    // repaints such as the progress bar can show before the window goes.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //Opening.xml or アプリ構成が書き込まれていない時
            if (!_task.SystemXML.bInitSystemFileFlag)
            {
                // Without bInitSystemFileFlag set, nothing is saved; the panel is just hidden
                // again.
                pnlCommCondition.Visible = false;
                btnportset.Visible = true;
            }
            else
            {
                _task.SystemXML.Paramater.MaxConnect = (int)numMaxConnect.Value;
                _task.SystemXML.Paramater.CommPort = cmbCommPort.Text;
                _task.SystemXML.Paramater.CommProtocol = cmbCommProtocol.Text;
                // Converts the 0-based index back to the 1-based CommNo, the reverse of Load.
                _task.SystemXML.Paramater.CommNo = cmbCommNo.SelectedIndex + 1;
                _task.SystemXML.Paramater.CommDatabitParity = cmbCommDatabitParity.Text;
                _task.SystemXML.Paramater.CommSpeed = cmbCommSpeed.Text;
                _task.SystemXML.Paramater.CommStopbit = cmbCommStopbit.Text;
                _task.SystemXML.Paramater.ValueRead = cmbValueRead.SelectedIndex;
                _task.SystemXML.Paramater.AllPortCheck = ckbAllPort.Checked;
                _task.SystemXML.Write();

                // If Write leaves the flag set, it is cleared and the panel hidden; otherwise
                // ForceEnd is raised.
                if (_task.SystemXML.bInitSystemFileFlag)
                {
                    _task.SystemXML.bInitSystemFileFlag = false;
                    pnlCommCondition.Visible = false;
                    btnportset.Visible = true;
                }
                else
                    _task.ForceEnd = true;

            }

        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnportset_Click(object sender, EventArgs e)
        {
            // Shows the settings panel; btnOK_Click hides it again, so exactly one of the panel
            // and this button is visible.
            pnlCommCondition.Visible = true;
            btnportset.Visible = false;
        }

        private void btnDeviceMng_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");                 
        }

        private void ckbAllPort_CheckedChanged(object sender, EventArgs e)
        {
            if (FormLoadingFlg == false)
            {
                if (ckbAllPort.Checked)
                {
                    cmbCommPort.Items.Clear();
                    // Lists all 256 names whether or not the hardware exists, then reselects the
                    // saved port.
                    for (int icomport = 1; icomport <= 256; icomport++)
                    {
                        cmbCommPort.Items.Add("COM" + icomport.ToString());
                    }
                    cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                }
                else
                {
                    //Port取得
                    string[] theSerialPorts = SerialPort.GetPortNames();
                    cmbCommPort.Items.Clear();
                    List<string> listSerialName = new List<string>();
                    if (theSerialPorts.Count() > 0)
                    {
                        //ｺﾝﾎﾞﾎﾞｯｸｽのｱｲﾃﾑ欄を削除して設定しなおす
                        for (int i = 0; i < theSerialPorts.Length; i++)
                        {
                            cmbCommPort.Items.Add(theSerialPorts[i]);
                            listSerialName.Add(theSerialPorts[i]);
                        }
                    }
                    else
                    {
                        cmbCommPort.Items.Add("COM1");
                        listSerialName.Add("COM1");
                    }

                    if (listSerialName.Contains(_task.SystemXML.Paramater.CommPort))
                    {
                        cmbCommPort.Text = _task.SystemXML.Paramater.CommPort;
                    }
                    else if (listSerialName.Contains("COM1"))
                    {
                        cmbCommPort.Text = "COM1";
                    }
                    else
                    {
                        cmbCommPort.Text = listSerialName[0];
                    }
                }
            }
        }
    }
}
