#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Collections;

#endregion

#region frmURLfilter

namespace VeldeRel
{
    public partial class frmURLfilter : Form
    {

        #region Local Variables

        public delegate ListViewItem addDelegate(string str, int intImageindex);
        public delegate System.Windows.Forms.ListView.ListViewItemCollection lvwURLCollection();
        public delegate System.Collections.ArrayList lvwURLsCollection();
        delegate void DisableControls();
        delegate void EnableControls();
        delegate void SetColumsWidthURlList();
        delegate void SetColumsWidthWhiteList();
        delegate void SetColumsWidthBlackList();
        delegate void VisLoading();
        delegate void inVisLoading();
        public delegate void ShowMessages(string strMessage);
        delegate void RemListItem(string strItem);
        delegate ListViewItem CheckListItem(string strItem);
        delegate int SelectedCount();
        delegate int SelectedTab();
        delegate void ClearURLText();


        delegate void lvwSortDel(string strType);
        delegate void EnableApplyToClients();
       
        delegate void EnableRemoveButton(string strEnable);
        delegate void EnableImportButton(string strEnable);
        delegate void EnableAddButton(string strEnable);
        delegate void DisplayDelegate(string strMsg);
        #endregion

        #region Events

        /// <summary>
        /// Clicking empty space in the list removes focus from the last focused item. A click on an
        /// item leaves focus as it is.
        /// </summary>
        private void lvwWhite_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView lvw = null;
            ListViewItem lvwitm = null;

            try
            {
                lvw = (ListView)sender;
                Point pnt = new Point(e.X, e.Y);
                lvwitm = lvw.GetItemAt(pnt.X, pnt.Y);

                if (lvwitm == null)
                {
                    if (lvw.FocusedItem != null)
                    {
                        lvw.FocusedItem.Focused = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                lvw = null;
                lvwitm = null;
            }
        }

        /// <summary>
        /// Double-click does the same as the move-back button, so both paths share one behaviour.
        /// </summary>
        private void lvwWhite_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                btnMoveBack_Click(sender, e);
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void lvwWhite_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            System.EventArgs ee = null;

            try
            {
                // Marking the key handled stops the default Enter processing. The EventArgs passed
                // on is always null here, so btnMoveBack_Click must not read it.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = true;
                    btnMoveBack_Click(sender, ee);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        /// <summary>
        /// Remove is enabled only when lvwURL has items. For an operator with role 1, it also needs
        /// the permission character at index 8 to be '1'. An operator id of 0, or any other role,
        /// depends only on the item count.
        /// </summary>
        private void lvwURL_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int i = 0;

            try
            {
                // With an empty permission string, i stays 0, so a role-1 operator gets Remove
                // disabled. A non-empty string shorter than 9 characters throws, the error is
                // logged, and Remove keeps its previous state.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    i = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
                }

                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (i == 1)
                        {
                            if (lvwURL.Items.Count > 0)
                            {
                                btnRemove.Enabled = true;
                            }
                            else
                            {
                                btnRemove.Enabled = false;
                            }
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                    else
                    {
                        if (lvwURL.Items.Count > 0)
                        {
                            btnRemove.Enabled = true;
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                }
                else
                {
                    if (lvwURL.Items.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                func.showCopy(Convert.ToInt32(m_intURLGroup));
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Apply is disabled before closing, so it no longer shows as pending.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = false;
                Close();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        /// <summary>
        /// The file is read on a worker thread, with the chosen path as its argument.
        /// </summary>
        private void btnImpWhite_Click(object sender, EventArgs e)
        {
            ClearURLText ddd = null;
            try
            {
                ddd = new ClearURLText(ClearURLTextBox);
            
                OFD.Filter = "Text Files|*.txt";
                OFD.Title = "Select a Text File";
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    // The counter and the load flag are set before the worker starts, so it begins
                    // from zero.
                    m_intTotalURLcount = 0;
                    Config.g_frmURLFilter.m_blnURLload = true;
                    // The URL text box is cleared only through Invoke, when the call comes from
                    // another thread.
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                        Config.g_frmURLFilter.Invoke(ddd);

                    
                    threadUser = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(getImportAllowedURLs));
                    threadUser.Start(OFD.FileName.ToString());
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                m_blnURLload = true;
                // These two HRESULTs are treated as the group or computer having been removed, so
                // the form closes after telling the user. Any other error shows its code and
                // message.
                if (Marshal.GetHRForException(Ex) == -2147467262 || Marshal.GetHRForException(Ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show(Marshal.GetHRForException(Ex) + ": " + Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // This runs on success, on cancel and on failure. The import worker may still be
                // running when the controls are re-enabled.
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                ddd = null;
            }
        }

        /// <summary>
        /// Writes the text of each lvwWhite item on its own line. An empty FileName is taken as no
        /// file chosen.
        /// </summary>
        private void btnExpWhite_Click(object sender, EventArgs e)
        {
            StreamWriter objWrite = null;

            try
            {
                
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";
                SFD.ShowDialog();
                if (SFD.FileName != "")
                {
                    // This StreamWriter constructor overwrites an existing file and writes UTF-8.
                    objWrite = new System.IO.StreamWriter(SFD.FileName);
                    foreach (ListViewItem itm in this.lvwWhite.Items)
                    {
                        objWrite.WriteLine(itm.Text);
                    }
                    objWrite.Close();
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                objWrite = null;
            }
        }
        #endregion
    }
    #endregion
}
