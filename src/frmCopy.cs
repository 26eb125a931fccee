/*
 * Copies chosen kinds of group setting from one source group onto several destination groups.
 * Loading reads the group list once into both the source box and the destination check list,
 * preselecting m_intSourceGroup. Copy takes each checked box in gboxSettings and, for every
 * checked destination except the source, calls CopySetting with the box's number; one failure does
 * not stop the others. A single message reports the result at the end.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
	/// <summary>
	/// Copies the chosen kinds of group setting from a source group to destination groups. Each
	/// check box's Tag is the kind's number for COPY_SET_SETTING_BC: 1 URL filter, 2 Internet
	/// quota, 3 Internet timer, 4 blocked ports, 5 bypass applications, 6 download filter,
	/// 7 warning messages, 8 client settings, 9 App Blocker.
	/// </summary>
	public class frmCopy : System.Windows.Forms.Form
	{
        /// <summary>
        /// Performs every copy; each call reports success or failure.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        /// <summary>
        /// The group preselected as the source.
        /// </summary>
        public int m_intSourceGroup;

		#region controls
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.CheckedListBox chkLstDestination;
        private System.Windows.Forms.GroupBox gboxSettings;
        private System.Windows.Forms.CheckBox chkURLFilter;
        private System.Windows.Forms.CheckBox chkQuota;
        private System.Windows.Forms.CheckBox chkTimer;
        private System.Windows.Forms.CheckBox chkPorts;
        private System.Windows.Forms.CheckBox chkBypass;
        private System.Windows.Forms.CheckBox chkDownload;
        private System.Windows.Forms.CheckBox chkMessages;
        private System.Windows.Forms.CheckBox chkClientSettings;
        private System.Windows.Forms.CheckBox chkAppBlocker;
        private System.Windows.Forms.LinkLabel lnkHelp;
        internal System.Windows.Forms.Button btnCopy;
        internal System.Windows.Forms.Button btnClose;
		#endregion

		public frmCopy()
        {
            InitializeComponent();
		}

        private void frmCopy_Load(object sender, System.EventArgs e)
        {
            FbDataReader objReader = null;
            try
            {
                // GROUPS_GET_BC is run with an empty parameter table and its rows read one at a
                // time.
                objReader = new cwDB().SearchStoredProcedureReader("GROUPS_GET_BC", new cwDataTable());
                while (objReader.Read())
                {
                    ComboItem objGroup = new ComboItem(Convert.ToInt32(objReader["GROUP_ID"]), objReader["GROUP_NAME"].ToString());
                    cmbSource.Items.Add(objGroup);
                    // The same ComboItem object goes into both controls, so a group matches itself
                    // by Value in either.
                    chkLstDestination.Items.Add(objGroup);
                    // With no matching group, for example m_intSourceGroup left at 0, no source is
                    // selected and Copy asks for one.
                    if (objGroup.Value == m_intSourceGroup)
                    {
                        cmbSource.SelectedItem = objGroup;
                    }
                }
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High, true);
                MessageBox.Show(Exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (objReader != null)
                {
                    // Runs even when reading failed part way through.
                    objReader.Close();
                }
            }
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            // Starts true and only ever turns false, so one failed copy out of many gives the
            // partial message.
            bool blnCopied = true;
            try
            {
                if (cmbSource.SelectedItem == null)
                {
                    MessageBox.Show("Please select the source group.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (chkLstDestination.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select the destination group(s).", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int intSource = ((ComboItem)cmbSource.SelectedItem).Value;
                int intSettings = 0;
                // Every control in gboxSettings is cast to CheckBox; any other control there would
                // throw, and the catch below would report it after earlier copies had already run.
                foreach (Control ctlSetting in gboxSettings.Controls)
                {
                    CheckBox chkSetting = (CheckBox)ctlSetting;
                    if (!chkSetting.Checked)
                    {
                        continue;
                    }
                    // Counted before the destinations are tried, so this only tells whether any
                    // kind was checked.
                    intSettings++;
                    // Two checked kinds and three checked destinations, one of them the source,
                    // make four CopySetting calls.
                    foreach (ComboItem objDestination in chkLstDestination.CheckedItems)
                    {
                        // The source group is not copied onto itself.
                        if (objDestination.Value != intSource && !m_objSch.CopySetting(Convert.ToInt32(chkSetting.Tag), intSource, objDestination.Value, BCAddin.intConsoleGroupType))
                        {
                            blnCopied = false;
                        }
                    }
                }
                // Source and destinations are checked first, so this message only appears once
                // both are chosen.
                if (intSettings == 0)
                {
                    MessageBox.Show("Please select the settings to copy.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (blnCopied)
                {
                    MessageBox.Show("The selected settings have been copied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Some of the selected settings could not be copied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High, true);
                MessageBox.Show(Exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // btnClose is also the CancelButton, so Escape closes the form the same way.
            this.Close();
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Unlike frmAppBlocker, the help is placed 40 above the link rather than 1 below
                // it.
                func.showHelp(this.Location.X + lnkHelp.Location.X + 6, this.Location.Y + lnkHelp.Location.Y - 40, this);
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.High, true);
            }
        }

        #region " Windows Form Designer generated code "
        /// <summary>
        /// The Tag strings set here are what btnCopy_Click parses as setting numbers, so a new box
        /// in gboxSettings needs a numeric Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSource = new System.Windows.Forms.Label();
            this.cmbSource = new System.Windows.Forms.ComboBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.chkLstDestination = new System.Windows.Forms.CheckedListBox();
            this.gboxSettings = new System.Windows.Forms.GroupBox();
            this.chkURLFilter = new System.Windows.Forms.CheckBox();
            this.chkQuota = new System.Windows.Forms.CheckBox();
            this.chkTimer = new System.Windows.Forms.CheckBox();
            this.chkPorts = new System.Windows.Forms.CheckBox();
            this.chkBypass = new System.Windows.Forms.CheckBox();
            this.chkDownload = new System.Windows.Forms.CheckBox();
            this.chkMessages = new System.Windows.Forms.CheckBox();
            this.chkClientSettings = new System.Windows.Forms.CheckBox();
            this.chkAppBlocker = new System.Windows.Forms.CheckBox();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gboxSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(10, 12);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(200, 16);
            this.lblSource.Text = "Source group:";
            // 
            // cmbSource
            // 
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.Location = new System.Drawing.Point(10, 30);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(200, 21);
            this.cmbSource.TabIndex = 0;
            // 
            // lblDestination
            // 
            this.lblDestination.Location = new System.Drawing.Point(10, 60);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(200, 16);
            this.lblDestination.Text = "Destination group(s):";
            // 
            // chkLstDestination
            // 
            this.chkLstDestination.CheckOnClick = true;
            this.chkLstDestination.Location = new System.Drawing.Point(10, 78);
            this.chkLstDestination.Name = "chkLstDestination";
            this.chkLstDestination.Size = new System.Drawing.Size(200, 196);
            this.chkLstDestination.TabIndex = 1;
            // 
            // gboxSettings
            // 
            this.gboxSettings.Controls.Add(this.chkURLFilter);
            this.gboxSettings.Controls.Add(this.chkQuota);
            this.gboxSettings.Controls.Add(this.chkTimer);
            this.gboxSettings.Controls.Add(this.chkPorts);
            this.gboxSettings.Controls.Add(this.chkBypass);
            this.gboxSettings.Controls.Add(this.chkDownload);
            this.gboxSettings.Controls.Add(this.chkMessages);
            this.gboxSettings.Controls.Add(this.chkClientSettings);
            this.gboxSettings.Controls.Add(this.chkAppBlocker);
            this.gboxSettings.Location = new System.Drawing.Point(222, 12);
            this.gboxSettings.Name = "gboxSettings";
            this.gboxSettings.Size = new System.Drawing.Size(190, 262);
            this.gboxSettings.TabIndex = 2;
            this.gboxSettings.TabStop = false;
            this.gboxSettings.Text = "Settings to copy";
            // 
            // chkURLFilter
            // 
            this.chkURLFilter.Location = new System.Drawing.Point(12, 20);
            this.chkURLFilter.Name = "chkURLFilter";
            this.chkURLFilter.Size = new System.Drawing.Size(170, 22);
            this.chkURLFilter.TabIndex = 0;
            this.chkURLFilter.Tag = "1";
            this.chkURLFilter.Text = "URL filter";
            // 
            // chkQuota
            // 
            this.chkQuota.Location = new System.Drawing.Point(12, 46);
            this.chkQuota.Name = "chkQuota";
            this.chkQuota.Size = new System.Drawing.Size(170, 22);
            this.chkQuota.TabIndex = 1;
            this.chkQuota.Tag = "2";
            this.chkQuota.Text = "Internet quota";
            // 
            // chkTimer
            // 
            this.chkTimer.Location = new System.Drawing.Point(12, 72);
            this.chkTimer.Name = "chkTimer";
            this.chkTimer.Size = new System.Drawing.Size(170, 22);
            this.chkTimer.TabIndex = 2;
            this.chkTimer.Tag = "3";
            this.chkTimer.Text = "Internet timer";
            // 
            // chkPorts
            // 
            this.chkPorts.Location = new System.Drawing.Point(12, 98);
            this.chkPorts.Name = "chkPorts";
            this.chkPorts.Size = new System.Drawing.Size(170, 22);
            this.chkPorts.TabIndex = 3;
            this.chkPorts.Tag = "4";
            this.chkPorts.Text = "Blocked ports";
            // 
            // chkBypass
            // 
            this.chkBypass.Location = new System.Drawing.Point(12, 124);
            this.chkBypass.Name = "chkBypass";
            this.chkBypass.Size = new System.Drawing.Size(170, 22);
            this.chkBypass.TabIndex = 4;
            this.chkBypass.Tag = "5";
            this.chkBypass.Text = "Bypass applications";
            // 
            // chkDownload
            // 
            this.chkDownload.Location = new System.Drawing.Point(12, 150);
            this.chkDownload.Name = "chkDownload";
            this.chkDownload.Size = new System.Drawing.Size(170, 22);
            this.chkDownload.TabIndex = 5;
            this.chkDownload.Tag = "6";
            this.chkDownload.Text = "Download filter";
            // 
            // chkMessages
            // 
            this.chkMessages.Location = new System.Drawing.Point(12, 176);
            this.chkMessages.Name = "chkMessages";
            this.chkMessages.Size = new System.Drawing.Size(170, 22);
            this.chkMessages.TabIndex = 6;
            this.chkMessages.Tag = "7";
            this.chkMessages.Text = "Warning messages";
            // 
            // chkClientSettings
            // 
            this.chkClientSettings.Location = new System.Drawing.Point(12, 202);
            this.chkClientSettings.Name = "chkClientSettings";
            this.chkClientSettings.Size = new System.Drawing.Size(170, 22);
            this.chkClientSettings.TabIndex = 7;
            this.chkClientSettings.Tag = "8";
            this.chkClientSettings.Text = "Client settings";
            // 
            // chkAppBlocker
            // 
            this.chkAppBlocker.Location = new System.Drawing.Point(12, 228);
            this.chkAppBlocker.Name = "chkAppBlocker";
            this.chkAppBlocker.Size = new System.Drawing.Size(170, 22);
            this.chkAppBlocker.TabIndex = 8;
            this.chkAppBlocker.Tag = "9";
            this.chkAppBlocker.Text = "App Blocker";
            // 
            // lnkHelp
            // 
            this.lnkHelp.Location = new System.Drawing.Point(10, 290);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(40, 16);
            this.lnkHelp.TabIndex = 5;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(256, 286);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "&Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(337, 286);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "C&lose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 320);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cmbSource);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.chkLstDestination);
            this.Controls.Add(this.gboxSettings);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy Settings";
            this.Load += new System.EventHandler(this.frmCopy_Load);
            this.gboxSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
