using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace VeldeRel
{
    /// <summary>
    /// This form displays URL filter
    /// </summary>
    public partial class frmURLfilter : System.Windows.Forms.Form
    {
        #region "URL Operations"  
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {

                // Only a pending removal on a non-custom list sends the group's change command to
                // the console; custom schedule lists never send it from here.
                if ((m_blnRemove == true) && (this.blnCustom == false))
                {
                    BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intURLGroup.ToString(), "0", "URL", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                }
                // blnChange records whether a push was pending before the flag is reset, so later
                // code can still see that something changed.
                blnChange = m_blnRemove;
                m_blnRemove = false;
                btnApply.Enabled = false;
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                btnOk.Focus();
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared on the shared form instance that the worker threads poll,
                // which is what makes a running import or removal stop at its next check.
                Config.g_frmURLFilter.m_blnURLload = false;
                m_blnURLload = false;
                // Pumps pending messages so that Invoke calls the worker has already queued can
                // run before the controls are re-enabled.
                Application.DoEvents();
                this.PnlLoading.Visible = false;
                this.pnlURL.Enabled = true;
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                this.btnCopy.Enabled = true;
                this.chkEnable.Enabled = true;
                Config.g_frmURLFilter.m_blnURLload = false;
                EnableAllControls();
                if (threadUser != null)
                {
                    // Abort is tried only when the thread is Running; a worker blocked inside
                    // Invoke is in another state and is instead stopped by the cleared flag.
                    if (threadUser.ThreadState == System.Threading.ThreadState.Running)
                        threadUser.Abort();
                }
                threadUser = null;
                Config.g_frmURLFilter.m_blnURLload = false;
                txtURL.Focus();
            }
            catch (System.Threading.ThreadAbortException)
            {                
            }
            catch (System.Threading.ThreadInterruptedException)
            {                
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string equrl = "";
            string strError = "";
            try
            {
                if (txtURL.Text.Trim() == "")
                {
                    MessageBox.Show("Please type in URL that you want to add to the list.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                // The URL is lowercased and trimmed before it is validated, so duplicate checks in
                // the database are not case-sensitive.
                equrl = this.ValidatedURL(txtURL.Text.ToLower().Trim());
                if (equrl.Trim() == "")
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                else if (equrl.IndexOf("'") > 0)
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                else if (equrl.Length > 100)
                {
                    MessageBox.Show("URL length should be less than 100.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                // Clears the old selection so that only the newly added row ends up selected.
                this.lvwURL.SelectedItems.Clear();
                strError = m_objURL.insertURL(equrl, ((ComboItem)this.cmbCategory.SelectedItem).Value);

                // insertURL returns an empty string on success; any other text is treated as the
                // URL already existing.
                if (strError == "")
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(equrl, 2);
                    this.lvwURL.Items.Add(item);
                    // The sorter is attached only for this one Sort and then detached, so later
                    // adds from worker threads do not re-sort the list on every insert.
                    this.lvwURL.ListViewItemSorter = m_lvwColumnSorter;
                    this.lvwURL.Sort();
                    this.lvwURL.ListViewItemSorter = null;
                    item.Selected = true;
                    item.EnsureVisible();
                    // Once there are more than 15 rows the vertical scrollbar appears, so the
                    // column is narrowed to stop a horizontal scrollbar from showing.
                    if (lvwURL.Items.Count > 15)
                        lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                    txtURL.Text = "";
                    txtURL.Focus();

                }
                else
                {
                    MessageBox.Show("This URL already exists.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // Add stays disabled after a duplicate, presumably until the text changes.
                    btnAdd.Enabled = false;
                    txtURL.SelectAll();
                    txtURL.Focus();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                return;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                // These two HRESULTs are taken to mean that the group or computer has been
                // removed, so the user is told to refresh instead of being shown the raw error.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Removes one URL from the URL table; the confirmation prompt warns that this affects
        /// every group filter, not just the current one.
        /// </summary>
        public bool removeURL(string strURLval)
        {
            bool rslt = false;
            cwDB objDB = null;
            cwDataTable objParams = null;
            int intResult = 0;
            try
            {
                objDB = new cwDB();
                objParams = new cwDataTable();
                objParams.InsertParam("@URL", Convert.ToString(strURLval));
                // The stored procedure returns a count; anything below 1, and any exception, makes
                // this method return false.
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("URL_TABLE_REMOVE_BC", objParams));
                if (intResult >= 1)
                    rslt = true;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return rslt;
        }
        delegate void RemListItem(string strUrl);
        private static void RemoveURLs()
        {
            SetColumsWidthURlList objsetColumnWidth = null;
            DisplayDelegate objDispDelegate = null;
            ArrayList allListItems;
            lvwURLsCollection getAllItems = null;
            RemListItem RemoveListItembyThread = null;
            VisLoading PanelLoad = null;
            inVisLoading PanelInLoad = null;
            DisableControls objDisableCTRL = null;
            EnableControls objEnableCTRL = null;
            string bcURL = "";
            try
            {
                objsetColumnWidth = new SetColumsWidthURlList(SetColumnWidth_URLList);
                RemoveListItembyThread = new RemListItem(RemoveListItem);
                getAllItems = new lvwURLsCollection(GetSelectedURLs);
                // The selected URLs are copied through Invoke into a list first, because the
                // ListView can only be read on the UI thread and rows are removed from it while
                // the loop runs.
                allListItems = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(getAllItems);
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                PanelLoad = new VisLoading(makePanelVisible);
                PanelInLoad = new inVisLoading(makePanelInVisible);
                objDisableCTRL = new DisableControls(DisableAllControls);
                objEnableCTRL = new EnableControls(EnableAllControls);
                objDispDelegate = new DisplayDelegate(DisplayStatusMessage);
                // InvokeRequired is true here only when this runs on the worker thread; if it were
                // ever called on the UI thread, these panel and control updates would be skipped.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(objDisableCTRL);
                    Config.g_frmURLFilter.Invoke(PanelLoad);
                    Config.g_frmURLFilter.Invoke(objDispDelegate, "Removing URLs... ");
                }

                Config.g_frmURLFilter.m_blnURLload = true;
                // Runs off the UI thread; each URL is removed from the database first, and its
                // list row is dropped only if removeURL reports at least one row affected, so rows
                // that failed to delete stay visible.
                for (int intVar = 0; intVar <= allListItems.Count - 1; intVar++)
                {
                    // An empty entry is skipped without being counted, so it does not move the
                    // progress count forward.
                    if (Config.g_frmURLFilter.m_blnURLload && allListItems[intVar].ToString()!="")
                    {
                    
                        bcURL = allListItems[intVar].ToString();
                        if (Config.g_frmURLFilter.removeURL(bcURL) && (Config.g_frmURLFilter.lvwURL.InvokeRequired))
                        {
                            Config.g_frmURLFilter.lvwURL.Invoke(RemoveListItembyThread, allListItems[intVar].ToString());
                        }
                        Config.g_frmURLFilter.m_intTotalURLcount++;
                        // Progress text is updated only every m_cINTURLLIMIT URLs, to limit
                        // cross-thread calls; with a limit of 100 the label shows 100, 200, 300
                        // and so on.
                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                        {
                            if ((Config.g_frmURLFilter.lvwWhite.InvokeRequired))
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(objDispDelegate, "Removing URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString());
                            }
                        }
                        // Cancel clears m_blnURLload, so the loop stops after the URL in progress
                        // finishes; URLs already removed stay removed and the rest are left
                        // untouched.
                        if (Config.g_frmURLFilter.checkInput() == true && Config.g_frmURLFilter.m_blnURLload == false)
                        {
                            break;
                        }

                    }
                }
                if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                {
                    Config.g_frmURLFilter.lvwURL.Invoke(objsetColumnWidth);
                }
                // Roles other than 0 and -1 must also pass operator check 11 before the URL filter
                // permissions are applied again; if the check fails, the Add button stays
                // disabled.
                if (Config.g_INTUSERROLE != 0 && Config.g_INTUSERROLE != -1)
                {
                    operations objOp = new operations();
                    if (!objOp.allowOperation(Config.g_INTOPERATOR, 11))
                    {
                        Config.g_frmURLFilter.btnAdd.Enabled = false;
                    }
                    else
                    {
                        Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    }
                }
                else
                {
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(PanelInLoad);
                    Config.g_frmURLFilter.Invoke(objEnableCTRL);
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
            finally
            {
                PanelLoad = null;
                PanelInLoad = null;
                objDispDelegate = null;
                objDisableCTRL = null;
                objEnableCTRL = null;
                objsetColumnWidth = null;
                allListItems = null;
                getAllItems = null;
                RemoveListItembyThread = null;
            }
        }
        /// <summary>
        /// The removal runs on threadUser so the form stays responsive, and btnCancel_Click can
        /// stop it through m_blnURLload or Abort.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwURL.SelectedItems.Count != 0)
                {
                    DialogResult rslt = MessageBox.Show("Are you sure you want to delete the URL(s)?" + System.Environment.NewLine + "This URL will be removed for all group filters.", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The worker's loop only runs while this flag is true, so it must be set
                        // before the thread starts.
                        m_blnURLload = true;
                        threadUser = new Thread(new ThreadStart(RemoveURLs));
                        threadUser.Start();
                    }
                }
                else
                {
                    MessageBox.Show("Please select the URL that you want to delete!", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        private void txtURL_Enter(object sender, EventArgs e)
        {
            try
            {
                txtURL.SelectAll();
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);

            }
        }
        private void txtURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control == true && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtURL.SelectAll();
                }
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);

            }
        }
        #region "Import"
        /// <summary>
        /// Despite the name, this starts getImportBlockedURLs on threadUser with the chosen file
        /// path; m_blnURLload must be true before the thread starts, or nothing gets imported.
        /// </summary>
        private void btnImpBlack_Click(object sender, EventArgs e)
        {
            ClearURLText objctlText = null;
            try
            {
                objctlText = new ClearURLText(ClearURLTextBox);
                this.OFD.Filter = "Text Files|*.txt";
                this.OFD.Title = "Select a Text File";
                if (this.OFD.ShowDialog() == DialogResult.OK)
                {
                    m_intTotalURLcount = 0;
                    m_blnURLload = true;
                    if (Config.g_frmURLFilter != null)
                    {
                        // This runs on the UI thread, so InvokeRequired is false and the URL text
                        // box is not cleared here.
                        if (Config.g_frmURLFilter.InvokeRequired)
                        {
                            Config.g_frmURLFilter.Invoke(objctlText);
                        }
                    }
                    threadUser = new Thread(new ParameterizedThreadStart(getImportBlockedURLs));
                    threadUser.Start(OFD.FileName.ToString());
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                return;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                this.m_blnURLload = true;
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            finally
            {
                objctlText = null;
                // Tabs and the copy button are re-enabled as soon as the thread starts, even
                // though the worker disables controls again through Invoke.
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                this.btnCopy.Enabled = true;
            }
        }
        #region "Delegates"
        /// <summary>
        /// Removes the list view item.
        /// </summary>
        /// <param name="strUrl">The STR URL.</param>
        private static void RemoveListItem(string strUrl)
        {
            try
            {
                // Removing a row from Items while a foreach is walking it throws; the catch logs
                // the error, so at most the first match is reliably removed.
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }
        private static void RemoveWhiteListItem(string strUrl)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }
        private static void RemoveBlackListItem(string strUrl)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }

        #endregion
        /// <summary>
        /// Runs on a worker thread with the file path as its argument; every control access goes
        /// through Invoke on the shared form instance.
        /// </summary>
        private static void getImportAllowedURLs(Object objFileName)
        {
            ArrayList arrListurls = null;
            string[] strulrarray = null;
            addDelegate addItemDelegate = null;
            DisplayDelegate dispDelegate = null;
            VisLoading PanelLoad = null;
            inVisLoading PanelInLoad = null;
            CheckListItem TestListItem = null;
            RemListItem RemoveListItembyThread = null;
            ShowMessages objDelegate = null;
            DisableControls objDisableCTRL = null;
            EnableControls objEnableCTRL = null;
            System.IO.StreamReader objreader = null;
            System.Windows.Forms.ListViewItem objWhitelistviewitem = null;
            bool blnConversionError = false;
            bool blnInvalid = false;
            bool blnSucceed = false;
            bool blnSucceedfirst = false;
            int dbvarMaxlimit = 100;
            string strFile = "";
            string policy = null;
            int count = 0;
            string strmsg;
            string strden = null;
            EnableApplyToClients objEnabelApply = null;
            lvwSortDel objSortText = null;
            SetColumsWidthWhiteList objsetColumnWidth = null;
            string strURL = "";

            try
            {
                arrListurls = new ArrayList();
                strFile = Convert.ToString(objFileName);
                addItemDelegate = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                dispDelegate = new DisplayDelegate(DisplayStatusMessage);
                PanelLoad = new VisLoading(makePanelVisible);
                PanelInLoad = new inVisLoading(makePanelInVisible);
                TestListItem = new CheckListItem(UrlListItemCheck);
                RemoveListItembyThread = new RemListItem(RemoveListItem);
                objDelegate = new ShowMessages(ShowMessage);
                objDisableCTRL = new DisableControls(DisableAllControls);
                objEnableCTRL = new EnableControls(EnableAllControls);
                objEnabelApply = new EnableApplyToClients(EnableApply);
                objSortText = new lvwSortDel(lvwSort);
                objsetColumnWidth = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(PanelLoad);
                    Config.g_frmURLFilter.Invoke(objDisableCTRL);
                    Config.g_frmURLFilter.lvwWhite.Invoke(dispDelegate, "Importing URLs... ");
                }
                if (strFile != "")
                {
                    objreader = new System.IO.StreamReader(strFile.Trim());

                    while ((policy = objreader.ReadLine()) != null)
                    {
                        // Both checks test for a comma, so a line with only spaces goes to the
                        // else branch and is added whole; the space split below is reached only
                        // for lines that also contain a comma.
                        if (policy.Contains(",") || policy.Contains(","))
                        {
                            // A line longer than 100 characters is cut to its first 99, and this
                            // happens before it is split into URLs.
                            if (policy.Length > 100)
                            {
                                policy = policy.Substring(0, 99);
                            }
                            policy = policy.ToLower().Trim();
                            // A line with an apostrophe after index 0 is dropped entirely and the
                            // final message will mention invalid URLs; strulrarray is still null
                            // here, so nothing is added.
                            if (policy.IndexOf("'") > 0)
                            {
                                blnConversionError = true;
                            }
                            //Retrieve Value into Array with spliting  by ,
                            else if (policy.Contains(","))
                                strulrarray = policy.Split(',');
                            else if (policy.Contains(" "))
                                strulrarray = policy.Split(' ');

                            if (strulrarray != null)
                            {
                                for (int intArraycount = 0; intArraycount <= Convert.ToInt32(strulrarray.Length) - 1; intArraycount++)
                                {
                                    arrListurls.Add(strulrarray[intArraycount]);
                                }
                            }
                            // Reset so that a later line with an apostrophe does not add the
                            // previous line's URLs a second time.
                            strulrarray = null;

                        }
                        else
                        {
                            arrListurls.Add(policy);

                        }
                        count++;
                    }
                    objreader.Close();
                    for (int intVar = 0; intVar <= arrListurls.Count - 1; intVar++)
                    {
                        if (Config.g_frmURLFilter.m_blnURLload == true)
                        {
                            strURL = Config.g_frmURLFilter.ValidatedURL(arrListurls[intVar].ToString().Trim());
                            if (strURL.Trim() != "")
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    // Progress is shown at items 100, 200 and so on, counting
                                    // every entry, including invalid ones that were skipped.
                                    if (dbvarMaxlimit == intVar)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(dispDelegate, "Importing URLs... " + dbvarMaxlimit.ToString());
                                        dbvarMaxlimit = intVar + 100;
                                    }
                                    if (Config.g_frmURLFilter.m_blnURLload == true)
                                    {
                                        strden = Config.g_frmURLFilter.m_objURL.insertURL(strURL.Trim(), ((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value);
                                        // A return value equal to the selected category's text is
                                        // also accepted, so a URL already in that category can
                                        // still be put on the allowed list.
                                        if (strden == "" || strden == Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString())
                                        {
                                            if (Config.g_frmURLFilter.blnCustom == true)
                                            {
                                                // The custom list is capped at intCustomURLcount
                                                // rows; reaching the cap stops the whole import and
                                                // adds the cap to the final message.
                                                if (Config.g_frmURLFilter.lvwWhite.Items.Count < Config.g_frmURLFilter.intCustomURLcount)
                                                {
                                                    blnSucceed = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                                }
                                                else
                                                {
                                                    blnInvalid = true;
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                if (Config.g_frmURLFilter.m_blnURLload == true)
                                                    blnSucceed = Config.g_frmURLFilter.m_objURL.insertWhiteList(strURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                            }
                                            // blnSucceed is not reset for each item, so once an
                                            // insert succeeds, later items that skip the insert
                                            // still reach this block.
                                            if (blnSucceed)
                                            {
                                                // UrlListItemCheck searches lvwURL, not lvwWhite, so
                                                // the item it finds comes from the URL list; it is
                                                // removed there and its text is added to the allowed
                                                // list with image 0.
                                                objWhitelistviewitem = (System.Windows.Forms.ListViewItem)(Config.g_frmURLFilter.lvwWhite.Invoke(TestListItem, strURL.Trim()));
                                                if (objWhitelistviewitem != null)
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(RemoveListItembyThread, objWhitelistviewitem.Text.ToString());
                                                    objWhitelistviewitem.ImageIndex = 0;
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(addItemDelegate, objWhitelistviewitem.Text.ToString(), 0);
                                                    objWhitelistviewitem.Selected = true;
                                                }
                                                else
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(addItemDelegate, strURL.Trim(), 0);
                                                }
                                                blnSucceedfirst = true;
                                            }
                                        }
                                        else
                                        {
                                            blnConversionError = true;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(PanelInLoad);
                        Config.g_frmURLFilter.Invoke(objEnableCTRL);
                    }
                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(objsetColumnWidth);
                    }
                }
                strmsg = "Successfully imported Allowed List";
                if (blnConversionError)
                {
                    strmsg += ", avoiding invalid URLs.";
                }
                else
                {
                    strmsg += ".";
                }
                if (blnInvalid)
                {
                    strmsg += "\nMaximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + ".";
                }
                // Apply, the push flag and the summary message happen only if at least one URL was
                // added; an import where every URL fails ends with no message.
                if (blnSucceedfirst)
                {
                    Config.g_frmURLFilter.m_blnRemove = true;
                    if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                    {
                        Config.g_frmURLFilter.Invoke(objEnabelApply);
                    }
                    // If the import was cancelled, the summary message and the re-sort are both
                    // skipped.
                    if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.m_blnURLload == true))
                    {
                        if ((Config.g_frmURLFilter.InvokeRequired))
                        {
                            Config.g_frmURLFilter.Invoke(objDelegate, strmsg);
                            Config.g_frmURLFilter.Invoke(objSortText, "2");
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
            finally
            {
                arrListurls = null;
                strulrarray = null;
                addItemDelegate = null;
                dispDelegate = null;
                TestListItem = null;
                RemoveListItembyThread = null;
                PanelLoad = null;
                PanelInLoad = null;
                objreader = null;
                objWhitelistviewitem = null;
                objDelegate = null;
                objDisableCTRL = null;
                objEnableCTRL = null;
                objEnabelApply = null;
                objSortText = null;
                objsetColumnWidth = null;
            }
        }
        delegate void ShowMessages(string strMessage);
        private static void ShowMessage(string strMessage)
        {
            try
            {
                System.Windows.Forms.MessageBox.Show(Config.g_frmURLFilter, strMessage, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
        }

        delegate System.Windows.Forms.ListViewItem CheckListItem(string strUrl);
        /// <summary>
        /// Returns the first lvwURL row whose text matches exactly, or null; the comparison is
        /// case-sensitive.
        /// </summary>
        private static System.Windows.Forms.ListViewItem UrlListItemCheck(string strUrl)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        return litem;
                    }
                }
                return null;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
            return null;
        }
        #endregion
        #endregion
    }
}
