/*
 * Edits one bypass entry, made of an application name or checksum and a description, in a dialog
 * whose public fields the caller sets before showing it. Load copies those fields into the text
 * boxes, and the TextChanged handlers enable Update and mark a name edit. Update checks both boxes
 * and rejects an edited name already in g_alList. It saves through schSettings only when an entry
 * ID is set, then hands the trimmed values to the owning frmBypassApplication with intUpdate set
 * to 1. Cancel instead clears those owner fields and sets intUpdate to 0.
 */
namespace VeldeRel
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Runtime.InteropServices;

    #endregion

    #region frmUpdateBypassApplication

    public class frmUpdateBypassApplication : Form
    {
        #region Local Variables Declaration

        /// <summary>
        /// The caller sets these before the form loads, and Load copies both into the text boxes.
        /// </summary>
        public string g_strApplicationName = "";
        public string g_strDescription = "";
        /// <summary>
        /// Non-zero means a stored entry, so Update also saves it through schSettings; zero means
        /// the values only go back to the owner.
        /// </summary>
        public int g_intByePassExeID = 0;
        public int g_intLstviewIndex = 0;
        /// <summary>
        /// Set only by a name edit made after Update is already enabled, and cleared after a
        /// finished Update; while set, Update runs the duplicate check.
        /// </summary>
        bool blnUpdate = false;
        bool blnDescUpdate = true;
        /// <summary>
        /// Entries searched by CheckApplication, compared by their trimmed ToString text.
        /// </summary>
        public ArrayList g_alList;
        /// <summary>
        /// Owner form, cast again at each click; it gets the result through m_strApplication,
        /// m_strDescription and intUpdate.
        /// </summary>
        frmBypassApplication objBypassApplication;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GBBypassApplication;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.TextBox txtApp;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox PBURL;

        #endregion

        #region Constructor

        public frmUpdateBypassApplication()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            schSettings objSch = null;
           
            try
            {
                objSch = new schSettings();
                // A name of only spaces fails here too, because the text is trimmed before the
                // test.
                if (txtApp.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the Application Name/Checksum to be bypassed", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                    return;
                }

                // The name and the description are checked against two different character sets
                // from Config, and an empty description passes.
                if (txtApp.Text.IndexOfAny(Config.g_NewanyOfName) !=-1)
                {
                    MessageBox.Show("Application Name/Checksum contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                    return;
                }

                if (txtDesc.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDesc.Focus();
                    return;
                }

                if (g_intByePassExeID != 0)
                {
                    objBypassApplication = Owner as frmBypassApplication;
                    // The duplicate check runs only when the name was edited. On a duplicate,
                    // Update stays disabled until the next edit re-enables it, and that edit is
                    // checked again.
                    if (blnUpdate)
                    {
                        // A false result means no entry of g_alList matches the trimmed name.
                        if (!CheckApplication(txtApp.Text.Trim()))
                        {
                            objSch.UpdateByPassApplication(g_intByePassExeID, txtApp.Text.Trim(), txtDesc.Text.Trim());
                            objBypassApplication.m_strApplication = txtApp.Text.Trim();
                            objBypassApplication.m_strDescription = txtDesc.Text.Trim();
                            objBypassApplication.intUpdate = 1;
                        }
                        else
                        {
                            MessageBox.Show("Application already exists.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtApp.Focus();
                            btnUpdate.Enabled = false;
                            return;
                        }
                    }
                    else if(blnDescUpdate)
                    {
                        objSch.UpdateByPassApplication(g_intByePassExeID, txtApp.Text.Trim(), txtDesc.Text.Trim());
                        objBypassApplication = Owner as frmBypassApplication;
                        objBypassApplication.m_strApplication = txtApp.Text.Trim();
                        objBypassApplication.m_strDescription = txtDesc.Text.Trim();
                        objBypassApplication.intUpdate = 1;
                    }
                }
                else
                {
                    objBypassApplication = Owner as frmBypassApplication;
                    // With no frmBypassApplication owner nothing is handed back, but the form
                    // still closes.
                    if (objBypassApplication != null)
                    {
                        if (blnUpdate)
                        {
                            if (!CheckApplication(txtApp.Text.Trim()))
                            {
                                objBypassApplication.m_strApplication = txtApp.Text.Trim();
                                objBypassApplication.m_strDescription = txtDesc.Text.Trim();
                                objBypassApplication.intUpdate = 1;
                            }
                            else
                            {
                                MessageBox.Show("Application already exists.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtApp.Focus();
                                btnUpdate.Enabled = false;
                                return;
                            }
                        }
                        else
                        {
                            objBypassApplication.m_strApplication = txtApp.Text.Trim();
                            objBypassApplication.m_strDescription = txtDesc.Text.Trim();
                            objBypassApplication.intUpdate = 1;
                        }
                    }
                }
                // Reached only when nothing threw. After an exception the error is logged and
                // shown, and the dialog stays open with the edit. A click that stops before this
                // point leaves the name marked as edited, so the next click checks it again.
                blnUpdate = false;
                Close();

            }
            catch (Exception Exce)
            {
                // The HRESULT from Marshal.GetHRForException comes before the message both in the
                // log and in the error box.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Marshal.GetHRForException(Exce) + ": " + Exce.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                objSch = null;
            }
        }

        /// <summary>
        /// Scans every entry of g_alList without stopping at a match, and returns true if any
        /// trimmed entry text equals the trimmed name, compared case-sensitively. If the scan
        /// throws, for example on a null list, the error is logged and false is returned, so the
        /// name counts as new.
        /// </summary>
        private bool CheckApplication(string strApplication)
        {
            bool blnAlreadyPresent = false;
            int i=0;
            try
            {
                for (i = 0; i <= g_alList.Count - 1; i++)
                {
                    if (g_alList[i].ToString().Trim() == strApplication.Trim())
                    {
                        blnAlreadyPresent = true;
                    }
                }
            }
            catch (Exception Exce)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
            return blnAlreadyPresent;
        }

        /// <summary>
        /// Runs from the button or from Esc, since this is the form's CancelButton; it tells the
        /// owner nothing changed by clearing its fields and setting intUpdate to 0.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                objBypassApplication = Owner as frmBypassApplication;
                objBypassApplication.m_strApplication = "";
                objBypassApplication.m_strDescription = "";
                objBypassApplication.intUpdate = 0;
                Close();

            }
            catch (Exception Exce)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        /// <summary>
        /// Setting the text here raises TextChanged. Because the designer leaves Update disabled, a
        /// non-empty name only enables it and marks no edit, so just later name edits start the
        /// duplicate check. Example: loading "app.exe" enables Update with blnUpdate false, and
        /// typing one more character then sets blnUpdate true.
        /// </summary>
        private void frmUpdateBypassApplication_Load(object sender, EventArgs e)
        {
            try
            {
                txtApp.Text = g_strApplicationName;
                txtDesc.Text = g_strDescription;
            }
            catch (Exception Exce)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void txtApp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The first change while Update is disabled, such as the fill at load, only
                // enables the button; later changes mark the name as edited.
                if (btnUpdate.Enabled)
                {
                    blnUpdate = true;
                }
                
                btnUpdate.Enabled = true;
            }
            catch (Exception Exce)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void txtDesc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Works like the name handler but sets blnDescUpdate, which decides the save
                // branch used when the name was not edited.
                if (btnUpdate.Enabled)
                {
                    blnDescUpdate = true;
                }

                btnUpdate.Enabled = true;
            }
            catch (Exception Exce)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exce) + ": " + Exce.Message + Environment.NewLine + Exce.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Update starts disabled until a text change enables it and is the form's AcceptButton;
        /// MaxLength limits the name to 100 and the description to 150 characters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateBypassApplication));
            this.GBBypassApplication = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtApp = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.GBBypassApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.SuspendLayout();
            // 
            // GBBypassApplication
            // 
            this.GBBypassApplication.Controls.Add(this.label2);
            this.GBBypassApplication.Controls.Add(this.label3);
            this.GBBypassApplication.Controls.Add(this.txtDesc);
            this.GBBypassApplication.Controls.Add(this.txtApp);
            this.GBBypassApplication.Location = new System.Drawing.Point(7, 43);
            this.GBBypassApplication.Name = "GBBypassApplication";
            this.GBBypassApplication.Size = new System.Drawing.Size(328, 70);
            this.GBBypassApplication.TabIndex = 0;
            this.GBBypassApplication.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(162, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Description";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Application Name/Checksum";
            // 
            // txtDesc
            // 
            this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtDesc.Location = new System.Drawing.Point(162, 38);
            this.txtDesc.MaxLength = 150;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(155, 20);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            // 
            // txtApp
            // 
            this.txtApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApp.Location = new System.Drawing.Point(9, 38);
            this.txtApp.MaxLength = 100;
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new System.Drawing.Size(147, 20);
            this.txtApp.TabIndex = 0;
            this.txtApp.TextChanged += new System.EventHandler(this.txtApp_TextChanged);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Location = new System.Drawing.Point(194, 119);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(68, 21);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "&Update ";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(267, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(47, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(216, 21);
            this.lblHeader.TabIndex = 52;
            this.lblHeader.Text = "Update Bypass Application";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(45, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Update Bypass application name";
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.BYpassAppli321;
            this.PBURL.Location = new System.Drawing.Point(8, 8);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(35, 34);
            this.PBURL.TabIndex = 50;
            this.PBURL.TabStop = false;
            // 
            // frmUpdateBypassApplication
            // 
            this.AcceptButton = this.btnUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(339, 144);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.GBBypassApplication);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateBypassApplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Bypass Application";
            this.Load += new System.EventHandler(this.frmUpdateBypassApplication_Load);
            this.GBBypassApplication.ResumeLayout(false);
            this.GBBypassApplication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    #endregion
}
