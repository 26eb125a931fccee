/*
 * A dialog that edits one group's client settings for when the server is unavailable: an internet
 * access code and an AppBlocker flag. Load reads the current values through
 * clsOffline.GetBCClientSettings for intGroupId, which must be set before the form loads. The
 * Apply button's enabled state marks unsaved changes. It starts disabled, every control change
 * enables it, and only the end of Load and a successful save disable it again. Saving writes to
 * the database through clsOffline.UpdateBCClientSettings and then sends the same values to the
 * console.
 */
using System;
using System.Windows.Forms;

namespace VeldeRel {
    public partial class frmBCClientSettings : Form {

        #region === FORM PROPERTIES ===

        public frmBCClientSettings() {
            InitializeComponent();
        }

        #endregion

        #region === FORM EVENTS ===
        private void frmBCClientSettings_Load(object sender, EventArgs e) {
            clsOffline objclsOffline;
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
            try {
                objclsOffline = new clsOffline();

                dr = objclsOffline.GetBCClientSettings(intGroupId);

                // Every row is applied in turn, so with several rows the last one wins; with none,
                // the controls keep their designer defaults.
                while (dr.Read()) {
                    // Code 0 turns internet off and greys out both choices, 1 selects full access,
                    // and 2 selects applying the allowed and blocked lists; any other value
                    // changes nothing here.
                    switch (Convert.ToInt32(dr["INTERNET_STATUS"])) {
                        case 0:
                            chkInternet.Checked = false;
                            rbFull.Enabled = false;
                            rbApply.Enabled = false;
                            break;
                        case 1:
                            // chkInternet is set before the radio buttons because its
                            // CheckedChanged handler selects rbApply; the assignments that follow
                            // override that choice.
                            chkInternet.Checked = true;
                            rbFull.Enabled = true;
                            rbApply.Enabled = true;
                            rbFull.Checked = true;
                            rbApply.Checked = false;
                            break;
                        case 2:
                            chkInternet.Checked = true;
                            rbFull.Enabled = true;
                            rbApply.Enabled = true;
                            rbFull.Checked = false;
                            rbApply.Checked = true;
                            break;
                    }
                    // Only 1 checks AppBlocker; 0 or any other value leaves it unchecked.
                    if (Convert.ToInt32(dr["APP_BLOCKER_STATUS"]) == 1) {
                        chkApp.Checked = true;
                    }
                    else {
                        chkApp.Checked = false;
                    }
                }
                dr.Close();
            }
            catch (Exception ex) {
                if (dr != null) { if (!dr.IsClosed) { dr.Close(); } dr = null; }
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                // Setting Checked above raises the CheckedChanged handlers, which enable Apply.
                // Disabling it here keeps the loaded values from counting as unsaved changes.
                btnApply.Enabled = false;
                objclsOffline = null;
                if (dr != null) { if (!dr.IsClosed) { dr.Close(); } dr = null; }
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            try {
                // With pending changes, OK saves first. btnApply_Click disables Apply only when
                // the save succeeds, so a failed save leaves Apply enabled and the form stays
                // open.
                if (btnApply.Enabled) {
                    btnApply_Click(sender, e);
                }
                if (btnApply.Enabled == false) {
                    this.Close();
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Closes without saving. The designer also makes this button the form's CancelButton, so
        /// Escape takes the same path and pending changes are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                this.Close();
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnApply_Click(object sender, EventArgs e) {
            int intOfflineInternetAccess = 0, intAppBlocker = 0;
            clsOffline objclsOffline;

            try {
                objclsOffline = new clsOffline();

                // Maps the controls back to the codes Load reads: internet unchecked gives 0, full
                // access gives 1, otherwise 2. For example, internet on with rbApply selected and
                // AppBlocker off gives (2, 0).
                if (chkInternet.Checked) {
                    if (rbFull.Checked) {
                        intOfflineInternetAccess = 1;
                    }
                    else {
                        intOfflineInternetAccess = 2;
                    }
                }
                else {
                    intOfflineInternetAccess = 0;
                }

                if (chkApp.Checked) {
                    intAppBlocker = 1;
                }
                else {
                    intAppBlocker = 0;
                }

                // The database is written first; if that throws, the console message is skipped
                // and Apply stays enabled.
                objclsOffline.UpdateBCClientSettings(intGroupId, intOfflineInternetAccess, intAppBlocker);
                BCAddin.SendMessageToConsole(BCDataProcess.getBCClienteSettingsData(Convert.ToString(intGroupId), Convert.ToString(BCAddin.intConsoleGroupType), Convert.ToString(intOfflineInternetAccess), Convert.ToString(intAppBlocker)));
                btnApply.Enabled = false;
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objclsOffline = null;
                btnOk.Focus();
            }
        }

        private void chkInternet_CheckedChanged(object sender, EventArgs e) {
            try {
                if (chkInternet.Checked) {
                    rbFull.Enabled = true;
                    rbApply.Enabled = true;
                    // Turning internet on defaults to applying the existing lists. Turning it off
                    // only disables the radio buttons and keeps their state, which btnApply_Click
                    // ignores by saving 0.
                    rbApply.Checked = true;
                }
                else {
                    rbFull.Enabled = false;
                    rbApply.Enabled = false;
                }
                btnApply.Enabled = true;
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void rbFull_CheckedChanged(object sender, EventArgs e) {
            try {
                // One click on a radio button raises this for the newly checked button and for the
                // one it unchecks; either way, Apply is enabled.
                btnApply.Enabled = true;
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void rbApply_CheckedChanged(object sender, EventArgs e) {
            try {
                btnApply.Enabled = true;
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void chkApp_CheckedChanged(object sender, EventArgs e) {
            try {
                btnApply.Enabled = true;
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        #endregion
    }
}
