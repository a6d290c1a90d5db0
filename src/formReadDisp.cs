/*
 * Shows a modeless progress dialog with a message label and a bar while data is read. Callers set
 * Message and ProgressValue as the work advances, poll CancelFlag to learn that the dialog was
 * closed, and end it with CloseScreen. Closing by either route raises FormClosing, which sets the
 * flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDATRO.Properties;

namespace NORDATRO
{
    public class formReadDisp : Form
    {
        internal ProgressBar pgrWaitBar;
        internal Label lblMsg;
        internal Label lblpercent;
        private TaskMgr _task = null;
        /// <summary>
        /// Becomes true on any close. A caller polling CancelFlag cannot tell a user close from
        /// CloseScreen.
        /// </summary>
        private bool _bCancelFlag = false;
        private IContainer components = null;

        public formReadDisp(TaskMgr task)
        {
            this.SuspendLayout();
            InitializeComponent();
            InitLang_formReadDisp();
            _task = task;
            _bCancelFlag = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string Message
        {
            set
            {
                lblMsg.Text = value;
            }
        }

        /// <summary>
        /// Takes a percentage. The bar's Maximum is 1000, so the value is scaled by ten and
        /// truncated: 45.67 gives 456. Inputs outside 0 to 100 fall outside the bar's range, and
        /// ProgressBar rejects those with an exception.
        /// </summary>
        public double ProgressValue
        {
            set
            {
                pgrWaitBar.Value = (int)(value * 10.0);
                pgrWaitBar.Refresh();
            }
        }

        public bool CancelFlag
        {
            get
            {
                return _bCancelFlag;
            }
        }

        public void ShowScreen()
        {
            this.BringToFront();
            base.Show();
            this.Refresh();
        }

        /// <summary>
        /// Pumps pending window messages 50 times with 10 ms pauses, about half a second, so the
        /// last progress and message updates are painted before the form closes.
        /// </summary>
        public void CloseScreen()
        {
            for (int i = 0; i < 50; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Close();
        }

        private void formReadDisp_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            _bCancelFlag = true;
        }

        private void formReadDisp_Load_1(object sender, EventArgs e)
        {
            pgrWaitBar.Value = 0;
            this.Refresh();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formReadDisp));
            this.pgrWaitBar = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblpercent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgrWaitBar
            // 
            resources.ApplyResources(this.pgrWaitBar, "pgrWaitBar");
            this.pgrWaitBar.Maximum = 1000;
            this.pgrWaitBar.Name = "pgrWaitBar";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // lblpercent
            // 
            resources.ApplyResources(this.lblpercent, "lblpercent");
            this.lblpercent.Name = "lblpercent";
            // 
            // formReadDisp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblpercent);
            this.Controls.Add(this.pgrWaitBar);
            this.Controls.Add(this.lblMsg);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formReadDisp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formReadDisp_FormClosing_1);
            this.Load += new System.EventHandler(this.formReadDisp_Load_1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private void InitLang_formReadDisp()
        {
            this.Text = NORDATRO.Properties.Resources.ReadDisp_000_formReadDisp;
            lblMsg.Text = NORDATRO.Properties.Resources.ReadDisp_002_lblMsg;
        }
    }
}
