using System;
using System.Linq;
using System.Windows.Forms;

namespace VeldeRel
{
    public partial class frmDisplayWarningMessageAppBlocker : Form
    {

        public schSettings m_objSch = new schSettings();     //object from schSettings class
        /// <summary>
        /// Read once when the form is constructed. Being public, it can be set to another group
        /// before the form loads.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;  //group whose message settings are edited

        public frmDisplayWarningMessageAppBlocker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load event of the display warning message form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDisplayWarningMessageAppBlocker_Load(object sender, EventArgs e)
        {

            try
            {

                // settingsMsg catches and shows its own errors, so this catch only sees what
                // escapes that method.
                settingsMsg();

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Method to get the values of the fields from the database to display in the display warning message
        /// </summary>
        public void settingsMsg()
        {
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
            try
            {
                dr = m_objSch.getMessages(m_intGroupID);

                // Every row overwrites the controls, so with several rows the last one wins. With
                // no rows the designer defaults stay: Message Box checked and empty text.
                while (dr.Read())
                {
                    //returns the value of the fields into textbox
                    txtappMessage.Text = dr["APP_BLOCKER_MESSAGE"].ToString();
                    // 3 checks Message Box and 0 checks None. Any other value leaves the radio
                    // buttons as they were.
                    short intMsg = Convert.ToInt16(dr["ENABLE_APP_MESSAGE"]);
                    if (intMsg == 3)
                    {
                        rbAppPrompt.Checked = true;
                    }
                    else if (intMsg == 0)
                    {
                        rbAppNone.Checked = true;
                    }
                }
                dr.Close();
                // Filling the text box and checking a radio button fire TextChanged and
                // CheckedChanged, and both enable Apply. Disabling it last means a freshly loaded
                // dialog shows no pending change.
                btnApply.Enabled = false;

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (dr != null)
                {
                    if (!dr.IsClosed)
                    {
                        dr.Close();
                    }
                    dr = null;
                }
            }
        }

        /// <summary>
        /// For Message Box Display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbAppPrompt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs both when the button is checked and when it is unchecked, so any
                // switch between the two options enables Apply.
                txtappMessage.Enabled = true;
                btnApply.Enabled = true;

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// For None Display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbAppNone_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtappMessage.Enabled = false;
                btnApply.Enabled = true;

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// OK Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // btnApply_Click disables Apply only after it writes, so the second test closes the
                // form after a save and keeps it open after a failed one. With no pending change
                // the form closes straight away.
                if (btnApply.Enabled)
                {
                    btnApply_Click(sender, e);
                }
                if (!btnApply.Enabled)
                {
                    Close();
                }

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
        }

        /// <summary>
        /// Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                Close();
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
        }

        /// <summary>
        /// Apply Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            short intMsg = 0;
            try
            {
                // The None test below replaces this result, so the stored value is 0 when None is
                // checked and 1 otherwise.
                if (rbAppPrompt.Checked == true)
                {
                    intMsg = 1;
                }
                else
                {
                    intMsg = 0;
                }

                if (rbAppNone.Checked == true)
                {
                    intMsg = 0;
                }
                else
                {
                    intMsg = 1;
                }
                //call the procedure to update the changes in the database
                m_objSch.UpdateGroupMessagesApp(txtappMessage.Text.Trim(), intMsg, m_intGroupID);
                btnApply.Enabled = false;
                // Set only when the update returned without throwing.
                frmAppBlocker.intUpdateMsg = 1;
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Cleared in the finally block, so this happens whether or not the update
                // succeeded.
                Config.g_frmAppBlocker = null;
            }
        }

        /// <summary>
        /// For the text message typed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtappMessage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit enables Apply, including the text set while loading. settingsMsg
                // disables Apply again afterwards.
                btnApply.Enabled = true;

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
            }
        }
    }
}
