/*
 * A modal dialog offered when a quota limit is already active, letting the user overwrite it, add
 * more time to it, or cancel. The caller fills the three quota fields, in seconds, before showing
 * it. The choice is reported both through this form's public flag fields and by writing into the
 * owning frmQuota: its m_intOverrideQuota and m_intAddAdditionalQuota fields and the static
 * frmQuota.m_intClose. The Owner must be a frmQuota. Otherwise the cast yields null, the first
 * write to it throws, and the catch only logs it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
    public class frmQuotaEnable : Form
    {
        private IContainer components;
        private Button btnOverride;
        private Button btnCancel;
        private Button btnAddAdditional;
        private Label lblDescription;
        private GroupBox groupBox1;

        /// <summary>
        /// Each of these three flags is set to 0 or 1 by the button handlers and read by the caller
        /// after the dialog closes.
        /// </summary>
        public int m_intEnableOverride;
        public int m_intEnableAdditional;
        public int m_intCancel;
        /// <summary>
        /// The quota fields hold seconds and are passed to TimeSpan.FromSeconds.
        /// </summary>
        public int m_intExistingQuota;
        public int m_intAdditionalQuota;
        public int m_intExistingTempQuota;

        public frmQuotaEnable()
        {
            InitializeComponent();
        }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            try
            {
                frmQuota.m_intClose = 0;
                // The owner is looked up again on each click because the Load handler sets
                // objfrmQuota back to null in its finally block.
                objfrmQuota = Owner as frmQuota;
                m_intCancel = 0;
                DialogResult ret = MessageBox.Show("Are you sure you want to clear the existing quota usage and apply the new quota limit?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    m_intEnableOverride = 1;
                    objfrmQuota.m_intOverrideQuota = 1;
                    this.Close();
                }
                else
                {
                    m_intEnableOverride = 0;
                    objfrmQuota.m_intOverrideQuota = 0;
                    // Choosing No leaves the dialog open with both override flags at 0, so the
                    // user can pick another button.
                    frmQuota.m_intClose = 0;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private frmQuota objfrmQuota;

        //To call the form load event conetnt while loading the form
        private void frmQuotaEnable_Load(object sender, EventArgs e)
        {
            string strDescription = "";
            string strExistingHrsMins = "";
            try
            {
                objfrmQuota = Owner as frmQuota;
                frmQuota.m_intClose = 0;
                // The owner's choice flags are reset on every load, so an earlier showing's answer
                // does not carry over.
                objfrmQuota.m_intOverrideQuota = 0;
                objfrmQuota.m_intAddAdditionalQuota = 0;
                TimeSpan span = TimeSpan.FromSeconds(m_intExistingQuota);
                // Only the Hours and Minutes parts are shown. Seconds are dropped, and a whole day
                // would also be dropped. For example, 5400 s gives "01 hr(s) 30 min(s)".
                strExistingHrsMins = span.Hours.ToString().PadLeft(2, '0') + " hr(s) " + span.Minutes.ToString().PadLeft(2, '0') + " min(s)";
                strDescription = "A quota limit of " + strExistingHrsMins + " is already active.";
                lblDescription.Text = strDescription;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objfrmQuota = null;
            }
        }

        private void btnAddAdditional_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult;
            string strConfirm = "";
            TimeSpan span1,span2,span3;
            string strCurrentQuotaHrsMins = "";
            string strAdditionalQuotaHrsMins = "";
            string strTotalQuotaHrsMins = "";

            try
            {
                objfrmQuota = Owner as frmQuota;

                span1 = TimeSpan.FromSeconds(m_intExistingQuota);
                strCurrentQuotaHrsMins = span1.Hours.ToString().PadLeft(2, '0') + " hr(s) " + span1.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                // The "additional" amount shown includes any temporary quota that is already
                // granted, not just the new additional time.
                span2 = TimeSpan.FromSeconds(m_intAdditionalQuota + m_intExistingTempQuota);
                strAdditionalQuotaHrsMins = span2.Hours.ToString().PadLeft(2, '0') + " hr(s) " + span2.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                span3 = TimeSpan.FromSeconds(m_intExistingQuota + m_intAdditionalQuota + m_intExistingTempQuota);
                strTotalQuotaHrsMins = span3.Hours.ToString().PadLeft(2, '0') + " hr(s) " + span3.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                // The total must stay below one day. For example, 72000 + 10800 + 7200 = 90000 s,
                // which is 1 day 1 hr, so Days is 1 and the request is refused. Exactly 86400 s is
                // refused too.
                if (span3.Days >= 1)
                {
                    MessageBox.Show("The quota limit exceeds 24 hr(s). Please apply a valid time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // On refusal the flags are set as for Cancel, but the dialog stays open with
                    // focus on Cancel.
                    frmQuota.m_intClose = 1;
                    m_intCancel = 1;
                    btnCancel.Focus();
                    return;
                }

                // The tabs line up the three labels inside the message box.
                strConfirm =
                    string.Format("Current Quota Limit\t\t: {0}\nAdditional Quota Limit\t: {1}\nTotal Quota Limit\t\t: {2}", strCurrentQuotaHrsMins, strAdditionalQuotaHrsMins, strTotalQuotaHrsMins) +
                    Environment.NewLine + Environment.NewLine + "Are you sure you want to proceed with this new quota limit?.";

                dlgResult = MessageBox.Show(strConfirm, Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    m_intEnableAdditional = 1;
                    objfrmQuota.m_intAddAdditionalQuota = 1;
                    this.Close();
                }
                else
                {
                    // Answering No keeps the dialog open and clears only the additional-quota
                    // flags.
                    m_intEnableAdditional = 0;
                    objfrmQuota.m_intAddAdditionalQuota = 0;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                m_intCancel = 1;
                // btnCancel is also the form's CancelButton, so pressing Escape runs this handler
                // as well.
                frmQuota.m_intClose = 1;
                this.Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox is false, so there is no title-bar close button, and Load is wired here to
        /// fill lblDescription before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmQuotaEnable));
            this.btnOverride = new Button();
            this.btnCancel = new Button();
            this.btnAddAdditional = new Button();
            this.lblDescription = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOverride
            // 
            this.btnOverride.FlatStyle = FlatStyle.System;
            this.btnOverride.Location = new Point(17, 72);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new Size(169, 21);
            this.btnOverride.TabIndex = 0;
            this.btnOverride.Text = "Overwrite Quota Limit";
            this.btnOverride.UseVisualStyleBackColor = true;
            this.btnOverride.Click += new EventHandler(this.btnOverride_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.Location = new Point(355, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(107, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnAddAdditional
            // 
            this.btnAddAdditional.FlatStyle = FlatStyle.System;
            this.btnAddAdditional.Location = new Point(192, 72);
            this.btnAddAdditional.Name = "btnAddAdditional";
            this.btnAddAdditional.Size = new Size(157, 21);
            this.btnAddAdditional.TabIndex = 1;
            this.btnAddAdditional.Text = "Add an Additional Quota Limit";
            this.btnAddAdditional.UseVisualStyleBackColor = true;
            this.btnAddAdditional.Click += new EventHandler(this.btnAddAdditional_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(21, 32);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(0, 13);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.btnAddAdditional);
            this.groupBox1.Controls.Add(this.btnOverride);
            this.groupBox1.Location = new Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(481, 107);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // frmQuotaEnable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(491, 112);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuotaEnable";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Quota Limit";
            this.Load += new EventHandler(this.frmQuotaEnable_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
