/*
 * Dialog that lets the user pick one of two run modes, PC (stored as 0) or User (stored as 1), and
 * saves the choice through a schSettings instance. Load reads the stored mode into the radio
 * buttons and then disables Apply, and any radio change enables it again. Apply writes the mode,
 * sends two messages to the console and disables itself. OK reuses Apply before closing. The
 * enabled state of Apply is the shared flag that tells OK whether there are unsaved changes and
 * whether the save went through. Every handler logs a failure at high level and rethrows it.
 */
using System;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.InteropServices;

namespace VeldeRel
{
	public class frmMode : System.Windows.Forms.Form
	{
        /// <summary>
        /// Mode store that Load reads and Apply writes. Each form instance creates its own.
        /// </summary>
        public schSettings m_objSch = new schSettings();
		#region controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox PBAppBlocker;
        private System.Windows.Forms.GroupBox gboxMode;
        private System.Windows.Forms.RadioButton rbtnUserMode;
        private System.Windows.Forms.RadioButton rbtnPCMode;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label lblHeader;
 		#endregion

		#region "Constructor"
		public frmMode()
        {
            InitializeComponent();
		}
		#endregion

        #region "Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region "Cancel Button Click"
        /// <summary>
        /// Closes the dialog without saving. The designer also sets this button as CancelButton
        /// with DialogResult.Cancel, so pressing Escape reaches the same path.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			try
			{   
				this.Close();
			}
		    catch (Exception Exc)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High,true);
				throw Exc;
			}
		}
		#endregion

        #region "OK Button Click"
        private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
            try
			{   
                // btnApply_Click disables Apply once the mode is saved. After a normal return, the
                // second check is therefore true and the dialog closes. If the save throws, the
                // exception skips Close and is rethrown, and Apply stays enabled.
                if (btnApply.Enabled == true) 
				{
                    btnApply_Click(sender,e);
				}
				if (btnApply.Enabled == false)
				{
					this.Close();
				}
			}
		    catch (Exception Exc)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace,(int)LogLevel.High,true);
				throw Exc;
			}
		}
        #endregion

        #region "Apply Button Click"
        /// <summary>
        /// Maps the radio selection to the stored code. PC gives 0 and anything else gives 1, so
        /// User is the result whenever PC is not checked.
        /// </summary>
        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            short intMode = 0;
            try
            {
                if (rbtnPCMode.Checked == true) 
                {
                    intMode =0;
                }
                else 
                {
                    intMode = 1;
                } 
                m_objSch.UpdateAppMode(intMode);
                // For User the message holds the fields CWRE, REF, 0, 0, an empty field and 1,
                // each separated by Config.g_Chr. For PC the last field is 0. It is sent only
                // after UpdateAppMode returns.
                BCAddin.SendMessageToConsole(Config.g_Chr + "CWRE" + Config.g_Chr + "REF" + Config.g_Chr + "0" + Config.g_Chr + "0" + Config.g_Chr+Config.g_Chr + Convert.ToString(intMode) + Config.g_Chr);
                BCAddin.SendMessageToConsole("REF");
                // Disabled once saved, so that OK's follow-up check sees the apply as done; a
                // save that throws leaves it enabled for another try.
                btnApply.Enabled = false;
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High, true);
                throw Exc;
            }
            finally 
            {
                // Runs on both success and failure, so focus returns to OK before any exception
                // leaves the handler.
                btnOk.Focus();
            }
            
        }
		#endregion

        #region "Radio Button Events"
        /// <summary>
        /// Any change in either button enables Apply. A switch within the group fires both
        /// handlers: one for the button losing the check and one for the button gaining it.
        /// </summary>
        private void rbtnUserMode_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = true;
        }

        private void rbtnPCMode_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = true;
        }

        #endregion      

        #region "Load"
        /// <summary>
        /// Shows the stored mode. A value other than 0 or 1 leaves the designer default, PC,
        /// checked.
        /// </summary>
        private void frmMode_Load(object sender, System.EventArgs e)
        {
            short intMode = 0;
            try
            {
                intMode = m_objSch.getAppMode();
                if (intMode == 0)
                {
                    rbtnPCMode.Checked = true;
                    rbtnUserMode.Checked = false;
                }
                else if (intMode == 1) 
                {
                    rbtnUserMode.Checked = true;
                    rbtnPCMode.Checked = false;
                }
                // Setting Checked above fires the CheckedChanged handlers, which enable Apply.
                // Disabling it afterwards keeps a freshly loaded mode from counting as a change.
                btnApply.Enabled = false;
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High, true);
                throw Exc;
            }
        }
        #endregion

        #region " Windows Form Designer generated code "
                /// <summary>
                /// Designer layout. rbtnPCMode is checked before its CheckedChanged handler is
                /// attached, so that default does not enable Apply, and Apply starts disabled.
                /// </summary>
                private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMode));
            this.lblInfo = new System.Windows.Forms.Label();
            this.gboxMode = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbtnUserMode = new System.Windows.Forms.RadioButton();
            this.rbtnPCMode = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.PBAppBlocker = new System.Windows.Forms.PictureBox();
            this.gboxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblInfo.Location = new System.Drawing.Point(44, 28);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(266, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "BrowseControl will run according to the selected mode";
            // 
            // gboxMode
            // 
            this.gboxMode.Controls.Add(this.pictureBox2);
            this.gboxMode.Controls.Add(this.pictureBox1);
            this.gboxMode.Controls.Add(this.rbtnUserMode);
            this.gboxMode.Controls.Add(this.rbtnPCMode);
            this.gboxMode.Location = new System.Drawing.Point(7, 44);
            this.gboxMode.Name = "gboxMode";
            this.gboxMode.Size = new System.Drawing.Size(373, 50);
            this.gboxMode.TabIndex = 0;
            this.gboxMode.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::VeldeRel.Properties.Resources.user3;
            this.pictureBox2.Location = new System.Drawing.Point(216, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VeldeRel.Properties.Resources.computer32;
            this.pictureBox1.Location = new System.Drawing.Point(27, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // rbtnUserMode
            // 
            this.rbtnUserMode.AutoSize = true;
            this.rbtnUserMode.Location = new System.Drawing.Point(254, 18);
            this.rbtnUserMode.Name = "rbtnUserMode";
            this.rbtnUserMode.Size = new System.Drawing.Size(47, 17);
            this.rbtnUserMode.TabIndex = 1;
            this.rbtnUserMode.Text = "User";
            this.rbtnUserMode.UseVisualStyleBackColor = true;
            this.rbtnUserMode.CheckedChanged += new System.EventHandler(this.rbtnUserMode_CheckedChanged);
            // 
            // rbtnPCMode
            // 
            this.rbtnPCMode.AutoSize = true;
            this.rbtnPCMode.Checked = true;
            this.rbtnPCMode.Location = new System.Drawing.Point(65, 18);
            this.rbtnPCMode.Name = "rbtnPCMode";
            this.rbtnPCMode.Size = new System.Drawing.Size(38, 17);
            this.rbtnPCMode.TabIndex = 0;
            this.rbtnPCMode.TabStop = true;
            this.rbtnPCMode.Text = "PC";
            this.rbtnPCMode.UseVisualStyleBackColor = true;
            this.rbtnPCMode.CheckedChanged += new System.EventHandler(this.rbtnPCMode_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(226, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(146, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(306, 100);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "A&pply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(46, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(280, 21);
            this.lblHeader.TabIndex = 61;
            this.lblHeader.Text = "Mode";
            // 
            // PBAppBlocker
            // 
            this.PBAppBlocker.Image = global::VeldeRel.Properties.Resources.Mode;
            this.PBAppBlocker.Location = new System.Drawing.Point(7, 8);
            this.PBAppBlocker.Name = "PBAppBlocker";
            this.PBAppBlocker.Size = new System.Drawing.Size(35, 32);
            this.PBAppBlocker.TabIndex = 30;
            this.PBAppBlocker.TabStop = false;
            // 
            // frmMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(387, 127);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gboxMode);
            this.Controls.Add(this.PBAppBlocker);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mode";
            this.Load += new System.EventHandler(this.frmMode_Load);
            this.gboxMode.ResumeLayout(false);
            this.gboxMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
