/*
 * Shows a fixed notice that an evaluation period has ended, with two links that each open a web
 * page and an OK button that closes the form. Each handler logs any exception to the console
 * instead of letting it escape, so a failed launch leaves the form open and usable.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

namespace VeldeRel
{
    public class frmExpireMessage : Form
    {
        private IContainer components;
        private Button btnOK;
        private LinkLabel lnkContactUs;
        private LinkLabel lnkOrder;
        internal Label lblHeader;
        private Label lblDownloadLink;
        private GroupBox gboxMessageExpired;
        private Label label3;
        private Label label1;

        public frmExpireMessage()
        {
            InitializeComponent();
        }

        private void lnkOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Marked before the launch, so the link shows as visited even when Process.Start
                // throws.
                lnkOrder.LinkVisited = true;
                // On .NET Framework, Process.Start with a URL string goes through the shell, which
                // opens the page in the default browser.
                System.Diagnostics.Process.Start("https://www.vendor.example/price-list-com.php?prid=1");
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here, so the dialog stays up instead of
                // crashing its caller.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void lnkContactUs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                lnkContactUs.LinkVisited = true;
                System.Diagnostics.Process.Start("https://www.vendor.example/contact-us.php?prid=1");
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // btnOK also carries DialogResult.Cancel, so when the form is shown modally the
                // click ends the dialog even apart from this Close call.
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExpireMessage));
            this.btnOK = new Button();
            this.lnkContactUs = new LinkLabel();
            this.lnkOrder = new LinkLabel();
            this.lblHeader = new Label();
            this.lblDownloadLink = new Label();
            this.gboxMessageExpired = new GroupBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.gboxMessageExpired.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.FlatStyle = FlatStyle.System;
            this.btnOK.Location = new Point(639, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 21);
            this.btnOK.TabIndex = 56;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lnkContactUs
            // 
            this.lnkContactUs.AutoSize = true;
            this.lnkContactUs.LinkColor = SystemColors.Highlight;
            this.lnkContactUs.Location = new Point(435, 51);
            this.lnkContactUs.Name = "lnkContactUs";
            this.lnkContactUs.Size = new Size(268, 13);
            this.lnkContactUs.TabIndex = 11;
            this.lnkContactUs.TabStop = true;
            this.lnkContactUs.Text = "https://www.vendor.example/contact-us.php?prid=1";
            this.lnkContactUs.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkContactUs_LinkClicked);
            // 
            // lnkOrder
            // 
            this.lnkOrder.AutoSize = true;
            this.lnkOrder.LinkColor = SystemColors.Highlight;
            this.lnkOrder.Location = new Point(160, 23);
            this.lnkOrder.Name = "lnkOrder";
            this.lnkOrder.Size = new Size(280, 13);
            this.lnkOrder.TabIndex = 7;
            this.lnkOrder.TabStop = true;
            this.lnkOrder.Text = "https://www.vendor.example/price-list-com.php?prid=1";
            this.lnkOrder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkOrder_LinkClicked);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = FlatStyle.System;
            this.lblHeader.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = Color.Green;
            this.lblHeader.Location = new Point(6, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(331, 21);
            this.lblHeader.TabIndex = 58;
            this.lblHeader.Text = "The BrowseControl evaluation has expired";
            // 
            // lblDownloadLink
            // 
            this.lblDownloadLink.AutoSize = true;
            this.lblDownloadLink.ForeColor = SystemColors.WindowText;
            this.lblDownloadLink.Location = new Point(10, 23);
            this.lblDownloadLink.Name = "lblDownloadLink";
            this.lblDownloadLink.Size = new Size(151, 13);
            this.lblDownloadLink.TabIndex = 6;
            this.lblDownloadLink.Text = "To place an order, please visit";
            // 
            // gboxMessageExpired
            // 
            this.gboxMessageExpired.Controls.Add(this.lnkContactUs);
            this.gboxMessageExpired.Controls.Add(this.label3);
            this.gboxMessageExpired.Controls.Add(this.label1);
            this.gboxMessageExpired.Controls.Add(this.lnkOrder);
            this.gboxMessageExpired.Controls.Add(this.lblDownloadLink);
            this.gboxMessageExpired.ForeColor = SystemColors.Highlight;
            this.gboxMessageExpired.Location = new Point(5, 29);
            this.gboxMessageExpired.Name = "gboxMessageExpired";
            this.gboxMessageExpired.Size = new Size(709, 109);
            this.gboxMessageExpired.TabIndex = 57;
            this.gboxMessageExpired.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(10, 79);
            this.label3.Name = "label3";
            this.label3.Size = new Size(422, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "To apply your new license key, on the Contoso Console, click on Help > Licensing.\r\n";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.WindowText;
            this.label1.Location = new Point(10, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(427, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Or please contact a sales representative in your region. For contact details, please visit";
            // 
            // frmExpireMessage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(718, 175);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.gboxMessageExpired);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExpireMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BrowseControl Message";
            this.gboxMessageExpired.ResumeLayout(false);
            this.gboxMessageExpired.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
