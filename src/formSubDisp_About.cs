/*
 * Shows an About box with the program version and, when the caller asks, a second version decoded
 * from a hex string. The constructor only stores its inputs. The Load handler then writes them
 * into the labels, replacing the resource text set by InitLang_formSubDisp_About.
 */
using System;
using System.Windows.Forms;
using NORDATRO.Properties;

namespace NORDATRO
{
    public class formSubDisp_About : Form
    {
        internal Button Button1;
        internal Label lblVersion;
        internal Label Label4;
        internal Label Label2;
        internal Label Label3;
        internal Label Label1;
        internal Label Label8;
        internal Label lblQTC1Ver;
        private System.ComponentModel.IContainer components = null;
        private string _szVersuion;
        private string _szQTC1Version;
        /// <summary>
        /// Set by the caller. When false, the second version label is blanked on load instead of
        /// decoded.
        /// </summary>
        private bool QTC1VerDispFlg = false;

        public formSubDisp_About(string szVersion, string szQTC1Version, bool VerDispFlg)
        {
            InitializeComponent();
            InitLang_formSubDisp_About();
            _szVersuion = szVersion;
            _szQTC1Version = szQTC1Version;
            QTC1VerDispFlg = VerDispFlg;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSubDisp_About));
            this.Button1 = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.lblQTC1Ver = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Button1
            // 
            resources.ApplyResources(this.Button1, "Button1");
            this.Button1.Name = "Button1";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.Label8.Name = "Label8";
            // 
            // lblQTC1Ver
            // 
            resources.ApplyResources(this.lblQTC1Ver, "lblQTC1Ver");
            this.lblQTC1Ver.Name = "lblQTC1Ver";
            // 
            // formSubDisp_About
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(215)))), ((int)(((byte)(166)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblQTC1Ver);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSubDisp_About";
            this.Load += new System.EventHandler(this.formSubDisp_About_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private void InitLang_formSubDisp_About()
        {
            this.Text = NORDATRO.Properties.Resources.SubDisp_About_000_formSubDisp_About;
            Button1.Text = NORDATRO.Properties.Resources.SubDisp_About_001_Button1;
            Label1.Text = NORDATRO.Properties.Resources.SubDisp_About_002_Label1;
            Label2.Text = NORDATRO.Properties.Resources.SubDisp_About_003_Label2;
            Label4.Text = NORDATRO.Properties.Resources.SubDisp_About_005_Label4;
            lblVersion.Text = NORDATRO.Properties.Resources.SubDisp_About_006_lblVersion;
            Label8.Text = NORDATRO.Properties.Resources.SubDisp_About_007_Label8;
            // Whatever this resource holds is replaced in the Load handler, by the decoded version
            // or by an empty string.
            lblQTC1Ver.Text = NORDATRO.Properties.Resources.SubDisp_About_006_lblVersion;
        }

        private void formSubDisp_About_Load(object sender, EventArgs e)
        {
            lblVersion.Text = _szVersuion;

            if (QTC1VerDispFlg == true)
            {
                // Two characters taken by API.Mid from position 1 and the last two characters are
                // each passed to ConvHexToInt. The second result gets "00" prepended and API.Right
                // keeps two characters, so a minor part of 3 shows as 03. If ConvHexToInt reads
                // hex, "0A03" displays as 10.03.
                lblQTC1Ver.Text = (API.ConvHexToInt(API.Mid(_szQTC1Version, 1, 2)) + "." + (API.Right("00" + API.ConvHexToInt(API.Right(_szQTC1Version, 2)), 2)));
            }
            else
            {
                lblQTC1Ver.Text = "";
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
