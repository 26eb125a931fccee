/*
 * Shows and saves the advanced quota settings (default session period, limit message and periodic
 * notification) for the object currently selected in the console. Load reads that object from
 * BCAddin's static fields, fills both combos from fixed tables, then overwrites the controls with
 * the stored row from Quota.getQuotaDetails. Any edit enables Apply. Apply checks the session
 * period against m_intNewQuotaValue, saves through Quota.SetAdvancedQuotaDetails and pushes the
 * new data to the console. Apply's enabled state also serves as the success flag that OK reads to
 * decide whether to close. Handlers log exceptions rather than let them escape, except OK, which
 * rethrows after logging.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    public partial class frmAdvancedQuotaOptions : Form
    {
        /// <summary>
        /// Group id taken from BCAddin in Load: the parent id when intConsoleImageIndex is 3 or 4,
        /// otherwise intConsoleGroupId. It is read by FillQuotaDetails and btnApply_Click only in
        /// the second case.
        /// </summary>
        public int m_intQuotaGroup;
        /// <summary>
        /// Object id from BCAddin.intConsoleObjectId when intConsoleImageIndex is 3 or 4, otherwise
        /// 0. It is used as both the system id and the id sent to the console.
        /// </summary>
        public int m_intQuotaSystem;
        /// <summary>
        /// Filled from the QUOTA column when that column is non-blank, and left unchanged when it
        /// is blank or no row is returned.
        /// </summary>
        public int m_intQuotaValue;
        /// <summary>
        /// Upper bound for the session value, read only by btnApply_Click and never assigned here.
        /// It must be set before Apply runs, since at its default of 0 every session value fails
        /// the check.
        /// </summary>
        public int m_intNewQuotaValue;

        public frmAdvancedQuotaOptions()
        {
            InitializeComponent();
        }

        #region Quota Methods

        /// <summary>
        /// Builds the five session choices, each showing "1" to "5" with a value sixty times the
        /// shown number, so "3" carries "180". If construction throws, the error is logged and null
        /// is returned.
        /// </summary>
        private cwDataTable CreateGetDefaultSessionParamTable()
        {
            cwDataTable objSessionParam = null;
            try
            {
                objSessionParam = new cwDataTable();
                objSessionParam.InsertParam("1", "60");
                objSessionParam.InsertParam("2", "120");
                objSessionParam.InsertParam("3", "180");
                objSessionParam.InsertParam("4", "240");
                objSessionParam.InsertParam("5", "300");
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
            return objSessionParam;
        }

        /// <summary>
        /// Same pattern as the session table, with twenty entries: "1" to "20" shown, and values 60
        /// to 1200 in steps of 60.
        /// </summary>
        private cwDataTable CreateGetNotifyParamTable()
        {
            cwDataTable objNotifyParam = null;
            try
            {
                objNotifyParam = new cwDataTable();
                objNotifyParam.InsertParam("1", "60");
                objNotifyParam.InsertParam("2", "120");
                objNotifyParam.InsertParam("3", "180");
                objNotifyParam.InsertParam("4", "240");
                objNotifyParam.InsertParam("5", "300");
                objNotifyParam.InsertParam("6", "360");
                objNotifyParam.InsertParam("7", "420");
                objNotifyParam.InsertParam("8", "480");
                objNotifyParam.InsertParam("9", "540");
                objNotifyParam.InsertParam("10", "600");
                objNotifyParam.InsertParam("11", "660");
                objNotifyParam.InsertParam("12", "720");
                objNotifyParam.InsertParam("13", "780");
                objNotifyParam.InsertParam("14", "840");
                objNotifyParam.InsertParam("15", "900");
                objNotifyParam.InsertParam("16", "960");
                objNotifyParam.InsertParam("17", "1020");
                objNotifyParam.InsertParam("18", "1080");
                objNotifyParam.InsertParam("19", "1140");
                objNotifyParam.InsertParam("20", "1200");
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
            return objNotifyParam;
        }

        /// <summary>
        /// Binds the session table with Param shown and Value returned. Index 3 is the fourth
        /// entry, so the default is "4" with value "240" until FillQuotaDetails replaces it from a
        /// stored row.
        /// </summary>
        private void FillQuotaSessionCombo()
        {
            try
            {
                cmbDefaultSession.DataSource = CreateGetDefaultSessionParamTable();
                cmbDefaultSession.DisplayMember = "Param";
                cmbDefaultSession.ValueMember = "Value";
                cmbDefaultSession.SelectedIndex = 3;
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Binds the notify table the same way, also defaulting to index 3 ("4", value "240").
        /// </summary>
        private void FillQuotaNotifyCombo()
        {
            try
            {
                cmbNotifyTime.DataSource = CreateGetNotifyParamTable();
                cmbNotifyTime.DisplayMember = "Param";
                cmbNotifyTime.ValueMember = "Value";
                cmbNotifyTime.SelectedIndex = 3;
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Chooses the key the same way btnApply_Click does, then copies the stored columns into
        /// the controls. If the reader yields several rows, the last row's values stay. If it
        /// yields none, the combo defaults remain, the message stays as designed, and notification
        /// ends up off.
        /// </summary>
        private void FillQuotaDetails()
        {
            FbDataReader readerObj = null;
            Quota quotaObj = null;
            int intGroup = 0;
            int intSystem = 0;
            int intType = 0;
            int intUserNotification = 0;
            try
            {
                quotaObj = new Quota();

                // When intConsoleImageIndex is 3 or 4, the lookup is by system with group 0.
                // intConsoleGroupType 0 maps to type 1 and 1 maps to type 2, and any other group
                // type leaves type 0. Otherwise the lookup is by group with system 0 and type 0.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2;
                    }
                    intGroup = 0;
                    intSystem = m_intQuotaSystem;
                }
                else
                {
                    intGroup = m_intQuotaGroup;
                    intSystem = 0;
                    intType = 0;
                }

                readerObj = quotaObj.getQuotaDetails(intSystem, intGroup, intType);
                while (readerObj.Read())
                {
                    // Blank columns are skipped, so a null QUOTA_SESSION keeps the combo default
                    // instead of failing in Convert.ToInt32.
                    if (readerObj["QUOTA"].ToString().Trim() != "")
                    {
                        m_intQuotaValue = Convert.ToInt32(readerObj["QUOTA"]);
                    }

                    txtQuotaMessage.Text = readerObj["QUOTA_MESSAGE"].ToString();

                    if (readerObj["QUOTA_SESSION"].ToString().Trim() != "")
                    {
                        // Converting through an int turns a stored number such as 240 into "240",
                        // the same string form that was passed to InsertParam, so SelectedValue
                        // can match an entry.
                        cmbDefaultSession.SelectedValue = Convert.ToString(Convert.ToInt32(readerObj["QUOTA_SESSION"]));
                    }
                    if (readerObj["USER_NOTIFICATION"].ToString().Trim() != "")
                    {
                        intUserNotification = Convert.ToInt32(readerObj["USER_NOTIFICATION"]);
                    }
                    if (readerObj["NOTIFY_TIME"].ToString().Trim() != "")
                    {
                        cmbNotifyTime.SelectedValue = Convert.ToString(Convert.ToInt32(readerObj["NOTIFY_TIME"]));
                    }

                }
                readerObj.Close();
                readerObj = null;

                // The checkbox and the notify combo's enabled state are set together after the
                // reader closes, mirroring chkNotification_CheckedChanged. Any value other than 1,
                // including a missing row, counts as off.
                if (intUserNotification == 1)
                {
                    chkNotification.Checked = true;
                    cmbNotifyTime.Enabled = true;
                }
                else
                {
                    chkNotification.Checked = false;
                    cmbNotifyTime.Enabled = false;
                }
            }
            catch (Exception err)
            {
                // Errors are logged to the console with the HRESULT, message and stack trace, and
                // the form stays open with whatever was filled so far.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
            finally
            {
                readerObj = null;
                quotaObj = null;
            }
        }

        #endregion

        #region Form Event Procedures

        private void frmAdvancedQuotaOptions_Load(object sender, EventArgs e)
        {
            try
            {
                // In the 3 or 4 case, the parent's name goes to the group box and the object's
                // name goes to the system box, which is made visible. Otherwise only the group
                // name is shown and the system id is cleared to 0.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    lblSys.Visible = true;
                    txtSystemName.Visible = true;
                    txtGroupName.Text = BCAddin.strConsoleParentName;
                    txtSystemName.Text = BCAddin.strConsoleObjectName;
                    m_intQuotaGroup = BCAddin.intConsoleParentId;
                    m_intQuotaSystem = BCAddin.intConsoleObjectId;
                }
                else
                {
                    lblSys.Visible = false;
                    txtSystemName.Visible = false;
                    txtSystemName.Text = "";
                    txtGroupName.Text = BCAddin.strConsoleObjectName;
                    m_intQuotaGroup = BCAddin.intConsoleGroupId;
                    m_intQuotaSystem = 0;
                }
                // Order matters: the combos must be bound before FillQuotaDetails sets
                // SelectedValue on them. The binding, the SelectedIndex settings, the message text
                // and the checkbox change all raise the change handlers, which enable Apply.
                FillQuotaSessionCombo();
                FillQuotaNotifyCombo();
                FillQuotaDetails();
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
            finally
            {
                // Runs after all that filling, even on error, so Apply starts disabled and is only
                // enabled by a user edit.
                btnApply.Enabled = false;
            }
        }

        private void cmbDefaultSession_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        private void txtQuotaMessage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Also enables Apply, and keeps the notify combo usable only while notification is
        /// checked.
        /// </summary>
        private void chkNotification_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
                if (chkNotification.Checked)
                {
                    cmbNotifyTime.Enabled = true;
                }
                else
                {
                    cmbNotifyTime.Enabled = false;
                }
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        private void cmbNotifyTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The help position is the form's screen location plus the link's location plus
                // fixed offsets. For example, a form at (100, 200) with the link at (7, 223) gives
                // (114, 447).
                func.showHelp(this.Location.X + lnkHelp.Location.X + 7, this.Location.Y + lnkHelp.Location.Y + 24, this);
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
            }
        }

        #endregion

        #region Button Click Events
        private void btnApply_Click(object sender, EventArgs e)
        {
            int intUserSession = 0;
            int intGroup = 0;
            int intSystem = 0;
            int intSystemId = 0;
            int intType = 0;
            Quota quotaObj = null;
            int intUserNotification = 0;
            try
            {
                quotaObj = new Quota();
                // Apply is switched off before validating. A rejected value or a failed save
                // turns it back on, so OK keeps the dialog open.
                btnApply.Enabled = false;

                // Same key selection as FillQuotaDetails. intSystemId is kept separately for the
                // console message and equals intSystem in both branches.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2;
                    }
                    intGroup = 0;
                    intSystem = m_intQuotaSystem;
                    intSystemId = m_intQuotaSystem;
                }
                else
                {
                    intSystem = 0;
                    intGroup = m_intQuotaGroup;
                    intSystemId = 0;
                    intType = 0;

                }

                // A null selection converts to 0. As an example, choosing "4" gives 240, which is
                // rejected when m_intNewQuotaValue is 240 and accepted when it is 241.
                intUserSession = Convert.ToInt32(cmbDefaultSession.SelectedValue);
                // m_intNewQuotaValue is the quota in seconds (hour combo plus minute combo) that
                // frmQuota sets before showing this dialog. The session period must be below it: a
                // value equal to or above it is rejected here and nothing is saved.
                if (intUserSession >= m_intNewQuotaValue)
                {
                    MessageBox.Show("Default session period should be less than the quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnApply.Enabled = true;
                    cmbDefaultSession.SelectAll();
                    cmbDefaultSession.Focus();
                    return;
                }
                // The flag is stored as 1 or 0, matching the USER_NOTIFICATION check in
                // FillQuotaDetails.
                if (chkNotification.Checked)
                {
                    intUserNotification = 1;
                }
                else
                {
                    intUserNotification = 0;
                }
                // The notify time is saved even when notification is unchecked, so the last chosen
                // interval returns when the box is ticked again.
                quotaObj.SetAdvancedQuotaDetails(intGroup, intSystem, intType, BCAddin.intConsoleGroupType, txtQuotaMessage.Text.Trim(), Convert.ToInt32(cmbDefaultSession.SelectedValue), intUserNotification, Convert.ToInt32(cmbNotifyTime.SelectedValue));
                // The console is told only after SetAdvancedQuotaDetails returns. If the save
                // throws, no message is sent and the error is logged.
                BCAddin.SendMessageToConsole(BCDataProcess.getAdvancedQuotaData(intGroup.ToString(), intSystemId.ToString(), BCAddin.intConsoleGroupType, intType, BCAddin.strConsoleObjectName.ToString()));
            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
                // Re-enabling Apply here makes a failed save keep the dialog open when it was
                // started by OK.
                btnApply.Enabled = true;
            }
            finally
            {
                quotaObj = null;
            }

        }

        /// <summary>
        /// If Apply is enabled, changes are pending, so they are applied first. Apply ends disabled
        /// only on success, so the second check closes the form on success or when nothing was
        /// changed, and leaves it open after a rejection or a failure.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnApply.Enabled == true)
                {
                    btnApply_Click(sender, e);
                }

                if (btnApply.Enabled == false)
                {
                    Close();
                }

            }
            catch (Exception err)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + Environment.NewLine + err.StackTrace, 0, true);
                // The error is logged and then propagated to whatever raised the click.
                throw err;
            }
        }
        #endregion

    }
}
