/*
 * Keeps the blocked applications of one group, one category at a time, with two list views that
 * hold items tagged with their EXE_ID. Loading fills both category boxes and selects the first
 * category, and that selection loads both lists through the one appBlocker instance.
 * btnApply.Enabled doubles as the pending-change flag: moves, toggling chkEnable and a saved
 * warning message set it, and a successful Apply clears it. Changing category and OK both check it
 * before they go on. The static intUpdateMsg is shared with the warning message dialog, and
 * Config.g_frmAppBlocker points at this form while it is open.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace VeldeRel {
    /// <summary>
    /// Applications blocked for one group, by category: the applications of the category on the
    /// left, the group's blocked ones on the right. Moves between the lists, the enable state and a
    /// saved warning message are pending until Apply; adding, removing and changing the category
    /// of an application are stored at once.
    /// </summary>
    public partial class frmAppBlocker : Form {

        /// <summary>
        /// Set to 1 by frmDisplayWarningMessageAppBlocker when it has saved the message.
        /// </summary>
        public static int intUpdateMsg;
        /// <summary>
        /// Load reads this, so a caller that sets it for another group must do so before showing
        /// the form.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;
        /// <summary>
        /// Every database read and write in this form goes through this single instance.
        /// </summary>
        private appBlocker m_objApp = new appBlocker();
        // The category whose lists are shown, and which Apply saves.
        private int m_intCategory;

        public frmAppBlocker() {
            InitializeComponent();
        }

        private void frmAppBlocker_Load(object sender, EventArgs e) {
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
            try {
                // Set here and cleared in frmAppBlocker_FormClosed, so it refers to this form only
                // while it is open.
                Config.g_frmAppBlocker = this;
                dr = m_objApp.getCategory();
                while (dr.Read()) {
                    // The same ComboItem object goes into both boxes in the same order, so their
                    // indexes match.
                    ComboItem objCategory = new ComboItem(Convert.ToInt32(dr["EXE_CATEGORY_ID"]), dr["CATEGORY_NAME"].ToString());
                    cmbCategory.Items.Add(objCategory);
                    cmbChangeCategory.Items.Add(objCategory);
                }
                // The reader is closed before a category is selected, because that selection runs
                // cmbCategory_SelectedIndexChanged, which loads both lists through m_objApp.
                dr.Close();
                if (cmbCategory.Items.Count > 0) {
                    // With no categories nothing is selected, the lists stay empty and
                    // m_intCategory stays 0, so an application added then is stored under category
                    // 0.
                    cmbCategory.SelectedIndex = 0;
                    cmbChangeCategory.SelectedIndex = 0;
                }
                // Any nonzero state counts as enabled.
                chkEnable.Checked = m_objApp.getAppBlockerState(m_intGroupID) != 0;
            }
            catch (Exception ex) {
                // Every catch block in this form logs the HRESULT, the message and the stack trace
                // in this form; the dialog then stays open with whatever loaded before the error.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                // Covers an exception thrown while reading, when the Close above was never
                // reached.
                if (dr != null) { if (!dr.IsClosed) { dr.Close(); } dr = null; }
                // Checking chkEnable above enables Apply; a fresh load shows no pending change.
                btnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Apply saves the blocked list of one category, so pending changes are applied before
        /// the lists of another category are loaded.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // The save must run before m_intCategory and the lists change, because
                // btnApply_Click stores lvwBlocked under the current m_intCategory.
                if (btnApply.Enabled) {
                    btnApply_Click(sender, e);
                }
                m_intCategory = ((ComboItem)cmbCategory.SelectedItem).Value;
                // getEXEs and getBlockedEXEList are handed the list views to fill, so both are
                // emptied first.
                lvwEXE.Items.Clear();
                lvwBlocked.Items.Clear();
                m_objApp.getEXEs(lvwEXE, m_intGroupID, m_intCategory);
                m_objApp.getBlockedEXEList(lvwBlocked, m_intGroupID, m_intCategory);
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e) {
            // Any toggle counts as a change, even one back to the stored state.
            btnApply.Enabled = true;
        }

        private void btnBlock_Click(object sender, EventArgs e) {
            // Image 1 marks blocked items and image 0 available ones, the same image btnAdd_Click
            // gives new applications.
            moveItems(lvwEXE, lvwBlocked, 1);
        }

        private void btnUnblock_Click(object sender, EventArgs e) {
            moveItems(lvwBlocked, lvwEXE, 0);
        }

        /// <summary>
        /// Moves the selected applications to the other list, with that list's image; the Tag
        /// (EXE_ID) goes with them.
        /// </summary>
        private void moveItems(ListView lvwFrom, ListView lvwTo, int intImage) {
            try {
                // The selection is copied to a list first, because removing items changes
                // SelectedItems while it is being enumerated.
                foreach (ListViewItem objItem in lvwFrom.SelectedItems.Cast<ListViewItem>().ToList()) {
                    objItem.Selected = false;
                    // A ListViewItem can belong to only one ListView, so it must leave lvwFrom
                    // before lvwTo.Items.Add, which would otherwise throw.
                    objItem.Remove();
                    objItem.ImageIndex = intImage;
                    lvwTo.Items.Add(objItem);
                    // Set only when at least one item moves, so an empty selection leaves the
                    // pending state as it was.
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Fills the name and description from the chosen file's version information, as
        /// frmBypassApplication does, and adds it.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e) {
            try {
                OFD.Filter = "Executables|*.exe;*.scr;*.com|All files|*.*";
                OFD.Title = "Select Executable File";
                if (OFD.ShowDialog(this) == DialogResult.OK) {
                    // GetVersionInfo throws if the file is gone; the catch below reports it.
                    System.Diagnostics.FileVersionInfo objFV = System.Diagnostics.FileVersionInfo.GetVersionInfo(OFD.FileName);
                    string strFile = System.IO.Path.GetFileName(OFD.FileName);
                    // Blank version fields fall back to the file name: a "tool.exe" with no
                    // version resource gets "tool.exe" as both name and description.
                    txtApp.Text = String.IsNullOrWhiteSpace(objFV.OriginalFilename) ? strFile : objFV.OriginalFilename.Trim();
                    txtDesc.Text = String.IsNullOrWhiteSpace(objFV.FileDescription) ? strFile : objFV.FileDescription.Trim();
                    // The entry goes through the same checks as typed input; if a check fails, the
                    // text stays in the boxes for editing.
                    btnAdd_Click(sender, e);
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            try {
                // The checks run in order and only the first failure is shown, with focus on its
                // box.
                if (txtApp.Text.Trim() == "") {
                    MessageBox.Show("Please enter the Original File name of the application", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                }
                else if (txtApp.Text.IndexOfAny(Config.g_NewanyOfName) != -1) {
                    MessageBox.Show("Original File name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                }
                else if (txtDesc.Text.IndexOfAny(Config.g_anyOfName) != -1) {
                    MessageBox.Show("Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDesc.Focus();
                }
                else {
                    // Stored at once under the category shown; any result of 0 or less is reported
                    // as a duplicate.
                    int intEXEID = m_objApp.insertEXE(txtApp.Text.Trim(), txtDesc.Text.Trim(), m_intCategory);
                    if (intEXEID > 0) {
                        // The new item joins the available list with image 0, and its Tag holds
                        // the id that removal and Apply read.
                        ListViewItem objItem = lvwEXE.Items.Add(txtApp.Text.Trim(), 0);
                        objItem.SubItems.Add(txtDesc.Text.Trim());
                        objItem.Tag = intEXEID;
                        // The boxes are cleared only on success, so after a duplicate the text
                        // stays for correction.
                        txtApp.Text = "";
                        txtDesc.Text = "";
                    }
                    else {
                        MessageBox.Show("The application already exists.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    txtApp.Focus();
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Removes the selected applications from the applications table, for every group.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            try {
                if (lvwEXE.SelectedItems.Count == 0) {
                    MessageBox.Show("Select the application to be removed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only a Yes answer removes anything.
                if (MessageBox.Show("Are you sure you want to remove the application(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    foreach (ListViewItem objItem in lvwEXE.SelectedItems.Cast<ListViewItem>().ToList()) {
                        // Each application is removed separately; if removeEXE returns false the
                        // item stays in the list and no message is shown.
                        if (m_objApp.removeEXE(Convert.ToInt32(objItem.Tag))) {
                            objItem.Remove();
                        }
                    }
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the selected applications to the category chosen beside the button; they leave
        /// the lists of the category shown.
        /// </summary>
        private void btnChangeCategory_Click(object sender, EventArgs e) {
            try {
                // Only selections in the available list are used; the blocked list is not touched.
                if (lvwEXE.SelectedItems.Count == 0) {
                    MessageBox.Show("Select the application whose category is to be changed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This box holds the same ComboItem objects as cmbCategory.
                ComboItem objCategory = (ComboItem)cmbChangeCategory.SelectedItem;
                foreach (ListViewItem objItem in lvwEXE.SelectedItems.Cast<ListViewItem>().ToList()) {
                    // When the chosen category is the one shown, the short-circuit skips
                    // ChangeAppCategory and nothing moves; the call passes the application's name
                    // and the category's name, not their ids.
                    if (objCategory.Value != m_intCategory && m_objApp.ChangeAppCategory(objItem.Text, objCategory.strItem)) {
                        objItem.Remove();
                    }
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The warning message dialog stores the message itself and sets intUpdateMsg; the
        /// console hears of it on Apply.
        /// </summary>
        private void btnWarning_Click(object sender, EventArgs e) {
            try {
                // Reset first so a value left from an earlier dialog cannot enable Apply.
                intUpdateMsg = 0;
                using (frmDisplayWarningMessageAppBlocker frmMessage = new frmDisplayWarningMessageAppBlocker()) {
                    frmMessage.m_intGroupID = m_intGroupID;
                    // ShowDialog blocks until the dialog closes, so the flag is read only after
                    // the dialog has had its chance to set it.
                    frmMessage.ShowDialog(this);
                }
                if (intUpdateMsg == 1) {
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // The help is placed from the form's screen position plus the link's offset,
                // nudged 6 right and 1 down.
                func.showHelp(Location.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y + 1, this);
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            try {
                // Pending changes are saved first; if nothing is pending this is skipped.
                if (btnApply.Enabled) {
                    btnApply_Click(sender, e);
                }
                // The form closes only when nothing is left pending, so a list over the limit or
                // an exception inside btnApply_Click keeps it open.
                if (!btnApply.Enabled) {
                    this.Close();
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                // Closing here discards pending moves and enable changes; additions, removals and
                // category changes are already stored.
                this.Close();
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Stores the enable state and the blocked list of the category shown, then tells the
        /// console. Past the limit of applyBlockedList the first 200 are stored and Apply stays
        /// enabled.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e) {
            try {
                // The enable state is stored before the list, so it is kept even when the list
                // hits the limit.
                m_objApp.UpdateAppBlockerState(m_intGroupID, chkEnable.Checked ? 1 : 0);
                if (m_objApp.applyBlockedList(lvwBlocked, m_intGroupID, m_intCategory)) {
                    btnApply.Enabled = false;
                }
                else {
                    MessageBox.Show("Maximum no. of applications which can be blocked in a category is 200", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The message flag is consumed here whether or not the list was saved.
                intUpdateMsg = 0;
                // The console is sent the group's blocked program data after every Apply,
                // including one that hit the limit.
                BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void frmAppBlocker_FormClosed(object sender, FormClosedEventArgs e) {
            // Clears the reference set in frmAppBlocker_FormClosed's counterpart in Load.
            Config.g_frmAppBlocker = null;
        }
    }
}
