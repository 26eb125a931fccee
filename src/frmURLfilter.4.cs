using System;
using System.Windows.Forms;
using System.Collections; 

namespace VeldeRel
{
    public partial class frmURLfilter : System.Windows.Forms.Form
    {
        #region MoveBackURLs
        /// <summary>
        /// Runs on a worker thread and moves the selected URLs on the active tab back into the URL
        /// list. Every control access goes through Invoke, because Windows Forms controls may only
        /// be touched on the thread that created them.
        /// </summary>
        private static void MoveBackURLs()
        {
            ArrayList arrSelectedURLs = new ArrayList();
            addDelegate lvwAdd = null;
            DisplayDelegate DisplayStatus = new DisplayDelegate(DisplayStatusMessage);
            VisLoading visLoading = new VisLoading(makePanelVisible);
            inVisLoading invisLoading = new inVisLoading(makePanelInVisible);
            CheckListItem checkURLItem = new CheckListItem(UrlListItemCheck);
            DisableControls DisbaleControlsDelegate = new DisableControls(DisableAllControls);
            EnableControls EnableControlsDelegate = new EnableControls(EnableAllControls);
            ShowMessages showmessages = new ShowMessages(ShowMessage);
            SelectedCount count = new SelectedCount(GetURLSelectedCount);
            ClearURLText ClearURLText = new ClearURLText(ClearURLTextBox);
            SelectedTab seltab = new SelectedTab(GetURLSelectedTab);
            int tabint = 0;
            RemListItem remitem = null;
            lvwURLsCollection coltemp = null;
            bool blnCustom = false;
            bool blnRemove = false;
            bool blnDBRemove = false;
            string strURL="";
            int i;
            EnableApplyToClients EnableApplyDelegate = new EnableApplyToClients(EnableApply);
           
            lvwSortDel lvwSorterDelegate = new lvwSortDel(lvwSort);
            
            SetColumsWidthWhiteList SetcolwidthWhiteList = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
            SetColumsWidthBlackList SetcolwidthBlackList = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
            SetColumsWidthURlList SetcolwidthURLList = new SetColumsWidthURlList(SetColumnWidth_URLList);
            try
            {
                // The add delegate is bound to the URL list's Items.Add, so items removed from the
                // allowed or blocked list reappear in the URL list. Image index 2 is passed when
                // it is invoked.
                lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                // This call runs on the UI thread only to read the selection count. Its return
                // value is discarded here.
                Config.g_frmURLFilter.lvwURL.Invoke(count, new object[] { });
                // The tab index decides the branch: 0 is the allowed list and 1 is the blocked
                // list. Any other value skips both branches and goes straight to the final UI
                // reset.
                tabint = (int)Config.g_frmURLFilter.TabBW.Invoke(seltab, new object[] { });
                if (tabint == 0)  // White List
                {
                    blnCustom = true;

                    // The selection is gathered on the UI thread into a plain ArrayList. The loop
                    // below then walks a snapshot and never reads the live ListView collection
                    // from this thread.
                    coltemp = new lvwURLsCollection(GetSelectedWhiteURLs);
                    remitem = new RemListItem(RemoveWhiteListItem);
                    arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(coltemp, new object[] { });
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        // The loading panel is shown and the controls are disabled only when the
                        // selection reaches the display limit. Smaller moves finish quickly enough
                        // to skip the panel.
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisbaleControlsDelegate);
                            Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                        }
                    }
                    #endregion
                    // The upper bound Count - 1 visits every item. An empty selection runs zero
                    // iterations and leaves blnRemove false.
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        // Empty entries are skipped. m_blnURLload is re-read on every pass, so
                        // clearing it from another thread stops the move between items. Items
                        // already moved stay moved.
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                                }
                            }
                            strURL = arrSelectedURLs[i].ToString();
                            // The custom flag on the form picks the per-schedule list keyed by
                            // m_intCustomSCHid. Otherwise the general list keyed by m_intURLGroup
                            // is used. The first argument true selects the allowed side.
                            if (Config.g_frmURLFilter.blnCustom)
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                            }
                            else if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromList(true, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                            }
                            // blnDBRemove is never reset inside the loop. When a pass makes no
                            // database call, the result from the previous item still decides the
                            // branch below.
                            if (blnDBRemove)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    // The item is removed from the displayed list and then added
                                    // back to the URL list. The UI only changes after the database
                                    // reports success.
                                    Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    Config.g_frmURLFilter.lvwWhite.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 2 });
                                }
                                blnRemove = true;
                            }                              
                            #endregion
                            // blnCustom was set to true above, so this counter advances for every
                            // non-empty item, whatever the database result.
                            if (blnCustom)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                #region Check for Thread Invoke
                                // A progress message is shown only on every m_cINTURLLIMIT-th
                                // item. For example, with a limit of 100, the status updates at
                                // 100, 200 and so on. A limit of zero would throw on the modulo
                                // and end in the general catch.
                                if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                } 
                                #endregion
                            }
                        }
                    }
                    // Apply is enabled and the columns are resized only if at least one database
                    // removal succeeded.
                    if (blnRemove)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        #region  Control BeginInvoke
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                            }
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthWhiteList);
                            }
                        }
                         #endregion
                    }
                    // The flag is cleared so a later branch in the same call starts without a
                    // success left over from this one.
                    blnRemove = false;
                }
                else if (tabint == 1)   //Black List
                {
                    // This mirrors the allowed-list branch. Here the form's blnBlocked chooses
                    // custom over general, and false is passed to select the blocked side.
                    blnCustom = true;
                    coltemp = new lvwURLsCollection(GetSelectedBlackURLs);
                    remitem = new RemListItem(RemoveBlackListItem);
                    arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(coltemp, new object[] { });
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisbaleControlsDelegate);
                            Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                        }
                    }
                    #endregion
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                strURL = arrSelectedURLs[i].ToString();
                                // Blocked-list removal uses blnBlocked, not blnCustom, to pick the
                                // per-schedule list.
                                if (Config.g_frmURLFilter.blnBlocked)
                                {
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                }
                                else if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromList(false, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                                if (blnDBRemove)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                        Config.g_frmURLFilter.lvwWhite.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 2 });
                                    }
                                    blnRemove = true;
                                }  
                            }
                            #endregion
                            if (blnCustom)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                #region Check for Thread Invoke
                                if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    if (blnRemove)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        #region Control BeginInvoke
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                            }
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthBlackList);
                            }
                        }
                         #endregion
                    }
                    blnRemove = false;
                }
                #region Control BeginInvoke
                // This final reset runs whether or not anything moved. It clears the input, hides
                // the loading panel, re-enables the controls, sorts the lists with key "1" and
                // resizes the URL list columns.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    /* clear input controls */
                    Config.g_frmURLFilter.Invoke(ClearURLText);
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "1" });
                    if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwURL.Invoke(SetcolwidthURLList);
                    }
                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is logged with its HRESULT and stack trace instead of being
                // rethrown. An unhandled exception on a worker thread would end the process.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                lvwAdd = null;
                DisplayStatus = null;
                visLoading = null;
                invisLoading = null;
                remitem = null;
                count = null;
                ClearURLText = null;
                seltab = null;
                coltemp = null;
                DisbaleControlsDelegate = null;
                EnableControlsDelegate = null;
                EnableApplyDelegate = null;
                // The shared counter is zeroed on every exit path, so the next move starts its
                // progress count from zero.
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                arrSelectedURLs = null;                
                lvwSorterDelegate = null;
                SetcolwidthWhiteList = null;
                SetcolwidthBlackList = null;
                SetcolwidthURLList = null;
            }
        }
        #endregion
        #region btnMoveTo_Click
        /// <summary>
        /// The move runs on a new thread so the form stays responsive during database work.
        /// m_blnURLload is set first because the worker checks it on every item. Clearing it later
        /// stops the loop.
        /// </summary>
        private void btnMoveTo_Click(object sender, System.EventArgs e)
        {
            try
            {
                Config.g_frmURLFilter.m_blnURLload = true;
                // threadUser is overwritten on every click. Starting a second move while one is
                // still running is not prevented here.
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(MoveToURLs));
                threadUser.Start();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }
        #endregion
        #region GetURLSelectedTab
        /// <summary>
        /// Maps the selected tab's name to an index: tabWhite is 0 and tabBlack is 1. Any other
        /// tab, or a failure, returns 0. Call it on the UI thread through Invoke.
        /// </summary>
        private static int GetURLSelectedTab()
        {
            int intSelected=0;
            try
            {
                if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabWhite")
                {
                    intSelected = 0;
                }
                else if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabBlack")
                {
                    intSelected = 1;
                }
                return intSelected;
            }
            catch(Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return intSelected;  
        }
        #endregion
        #region GetURLSelectedCount
        /// <summary>
        /// Returns the number of selected items in the URL list, or 0 if reading it throws. Call it
        /// through Invoke on the UI thread.
        /// </summary>
        private static int GetURLSelectedCount()
        {
            int inCount = 0;
            try
            {
                inCount = Config.g_frmURLFilter.lvwURL.SelectedItems.Count;
                return inCount;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }  
            return inCount;
        }
        #endregion
        #region GetSelectedURLs
        /// <summary>
        /// Copies the text of each selected URL list item, in list order. An empty selection gives
        /// an empty list. A failure partway returns the items gathered so far, and a failure before
        /// allocation returns null.
        /// </summary>
        private static ArrayList GetSelectedURLs()
        {
            ArrayList arrSelectedURLs = null;
            try
            {
                arrSelectedURLs = new ArrayList();
                foreach (System.Windows.Forms.ListViewItem lvwItem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (lvwItem.Selected)
                    {
                        arrSelectedURLs.Add(lvwItem.Text);
                    }
                }
                return arrSelectedURLs;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return arrSelectedURLs;
        }
        #endregion
        #region MoveToURLs
        /// <summary>
        /// Runs on a worker thread and inserts the selected URLs into the allowed or blocked list
        /// of the active tab. Each item is removed from the URL list only after its database insert
        /// succeeds.
        /// </summary>
        private static void MoveToURLs()
        {
            ArrayList arrSelectedURLs = null;
            addDelegate lvwAdd = null;
            DisplayDelegate DisplayStatus = new DisplayDelegate(DisplayStatusMessage);
            VisLoading visLoading = new VisLoading(makePanelVisible);
            inVisLoading invisLoading = new inVisLoading(makePanelInVisible);
            CheckListItem checkURLItem = new CheckListItem(UrlListItemCheck);
            RemListItem remitem = new RemListItem(RemoveListItem);
            ShowMessages showmessages = new ShowMessages(ShowMessage);
            SelectedCount count = new SelectedCount(GetURLSelectedCount);
            int inttotalcount = 0;
            ClearURLText ClearURLText = new ClearURLText(ClearURLTextBox);
            SelectedTab seltab = new SelectedTab(GetURLSelectedTab);
            int tabint = 0;
            lvwURLsCollection coltemp;
            bool blnSuccess = false;
            bool blnCustSuccess = false;
            bool blnCustom = false;
            System.Windows.Forms.ListViewItem lvwItem=null;
            string strURL;
            int i;
            DisableControls DisbaleControlsDelegate = new DisableControls(DisableAllControls);
            EnableControls EnableControlsDelegate = new EnableControls(EnableAllControls);
            EnableApplyToClients EnableApplyDelegate = new EnableApplyToClients(EnableApply);

            lvwSortDel lvwSorterDelegate = new lvwSortDel(lvwSort);
            
            SetColumsWidthWhiteList SetcolwidthWhiteList = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
            SetColumsWidthBlackList SetcolwidthBlackList = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
            SetColumsWidthURlList SetcolwidthURLList = new SetColumsWidthURlList(SetColumnWidth_URLList);
            try
            {
                // If the count is zero, the whole move is skipped and only the final UI reset
                // runs. The selection is still gathered first.
                inttotalcount = (int)Config.g_frmURLFilter.lvwURL.Invoke(count, new object[] { });
                tabint = (int)Config.g_frmURLFilter.TabBW.Invoke(seltab, new object[] { });
                arrSelectedURLs = new ArrayList();
                coltemp = new lvwURLsCollection(GetSelectedURLs);
                arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(coltemp, new object[] { });
                if (inttotalcount != 0)
                {
                    if (tabint == 0) //white List
                    {
                        // The add delegate targets the list of the active tab. For a tab index
                        // other than 0 or 1 it stays null.
                        lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    }
                    else if (tabint == 1)
                    { 
                        lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    }
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisbaleControlsDelegate);
                        }
                    }
                    #endregion
                    // A selection larger than m_cINTURLMOVELIMIT is refused outright when the
                    // target is a custom list. The user is shown the custom maximum, and the form
                    // is reset before returning. General lists go on and count progress from zero.
                    if (inttotalcount > Config.g_frmURLFilter.m_cINTURLMOVELIMIT)
                    {
                        #region Check for Thread Invoke
                        if (Config.g_frmURLFilter.blnCustom)
                        {
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                if (tabint == 0) //white List
                                {
                                    Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                }
                                else
                                {
                                    Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Blocked List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                }
                            }
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                /* clear input controls */
                                Config.g_frmURLFilter.Invoke(ClearURLText);
                                Config.g_frmURLFilter.Invoke(invisLoading);
                                Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                            }

                            // This early return still passes through finally, so the shared
                            // counter is reset.
                            return;
                        }
                        #endregion
                        blnCustom = true;
                        Config.g_frmURLFilter.m_intTotalURLcount = 0;                        
                    }
                    else
                    {
                        if (Config.g_frmURLFilter.blnCustom)
                        {
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                if (tabint == 0) //white List
                                {
                                    // At or below the move limit, a custom target that already
                                    // holds more than 50 entries is refused with a message, and
                                    // the UI is reset.
                                    if (Config.g_frmURLFilter.lvwWhite.Items.Count > 50)
                                    {
                                        Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                    }
                                }
                                else
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.Items.Count > 50)
                                    {
                                        Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Blocked List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                    }
                                }
                            }
                            #region Check for Thread Invoke
                            if (tabint == 0) //white List
                            {
                                if (Config.g_frmURLFilter.lvwWhite.Items.Count > 50)
                                {
                                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                                    {
                                        /* clear input controls */
                                        Config.g_frmURLFilter.Invoke(ClearURLText);
                                        Config.g_frmURLFilter.Invoke(invisLoading);
                                        Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                        Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                                    } 
                                    return;
                                }
                            }
                            else
                            {
                                if (Config.g_frmURLFilter.lvwBlack.Items.Count > 50)
                                {
                                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                                    {
                                        /* clear input controls */
                                        Config.g_frmURLFilter.Invoke(ClearURLText);
                                        Config.g_frmURLFilter.Invoke(invisLoading);
                                        Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                        Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                                    }
                                    return;
                                }
                            }
                            #endregion


                        }
                        // Progress counting is enabled and restarted for every move that passes
                        // the checks above.
                        blnCustom = true;
                        Config.g_frmURLFilter.m_intTotalURLcount = 0;                        
                    }
                    #region Check for Thread Invoke
                    // loop thru inserting URLs into the db
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs..."});
                    }
                    #endregion
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            strURL = arrSelectedURLs[i].ToString();
                            //white list
                            if (tabint == 0) //white List
                            {
                                if (Config.g_frmURLFilter.blnCustom) //Custom white List
                                {
                                    // The custom allowed list is capped at intCustomURLcount,
                                    // checked against the items shown before each insert. Once it
                                    // is full, the loop stops at this item and the remaining
                                    // selection stays in the URL list.
                                    if (Config.g_frmURLFilter.lvwWhite.Items.Count < Config.g_frmURLFilter.intCustomURLcount)
                                    {
                                        blnSuccess = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                    else
                                    {
                                        blnSuccess = false;
                                        if (Config.g_frmURLFilter.InvokeRequired)
                                        {
                                            Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                        }
                                        break;
                                    }
                                }
                                else
                                {
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        blnSuccess = Config.g_frmURLFilter.m_objURL.insertWhiteList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                    }
                                }
                                // blnSuccess keeps its value between passes. If no insert ran on
                                // this pass, the result from the previous item still decides.
                                if (blnSuccess)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        // The URL is removed from the URL list before it is added
                                        // to the target list, so a URL that was inserted never
                                        // shows in both.
                                        Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    }
                                    // This ListViewItem is only constructed and marked selected.
                                    // The item that appears on screen comes from the add delegate.
                                    lvwItem = new System.Windows.Forms.ListViewItem(strURL,0);
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 0 });
                                    }
                                    lvwItem.Selected = true;
                                    if (blnCustom)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                        // Progress is reported every m_cINTURLLIMIT successful
                                        // inserts. For example, a limit of 50 reports at 50 and
                                        // 100.
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthWhiteList);
                                    }
                                }
                            }
                            else if(tabint == 1)  //Black List
                            {
                                // On the blocked tab, blnBlocked picks the per-schedule list keyed
                                // by m_intCustomSCHid. Otherwise the general blocked list keyed by
                                // m_intURLGroup is used. No size cap is checked on this path.
                                if (Config.g_frmURLFilter.blnBlocked)  //Custom Black List
                                {
                                    blnCustSuccess = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                                else
                                {
                                    blnCustSuccess = Config.g_frmURLFilter.m_objURL.insertBlackList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                                if (blnCustSuccess)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    }
                                    lvwItem = new System.Windows.Forms.ListViewItem(strURL, 1);
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 1 });
                                    }
                                    lvwItem.Selected = true;
                                    if (blnCustom)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthBlackList);
                                    }
                                }
                            }
                            // This is set after every non-empty item, whether or not its insert
                            // succeeded. Apply is therefore enabled after any attempt.
                            Config.g_frmURLFilter.m_blnRemove = true;
                            #endregion
                        }
                    }
                    #region Check for Thread Invoke
                    // m_blnRemove lives on the form and is not cleared here. A value left from an
                    // earlier move also enables Apply.
                    if (Config.g_frmURLFilter.m_blnRemove)
                    {
                        /* Check Invoke, If required */
                        if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                        {
                            Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                        }
                    }
                } //end of check inttotalcount != 0
                /* Check Invoke, If required */
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    /* clear input controls */
                    Config.g_frmURLFilter.Invoke(ClearURLText);
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                arrSelectedURLs = null;
                lvwAdd = null;
                DisplayStatus = null;
                visLoading = null;
                invisLoading = null;
                remitem = null;
                showmessages = null;
                count = null;
                ClearURLText = null;
                coltemp = null;
                lvwItem = null;
                seltab = null;
                DisbaleControlsDelegate = null;
                EnableControlsDelegate = null;
                EnableApplyDelegate = null;
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
	            
                lvwSorterDelegate = null;
                SetcolwidthWhiteList = null;
                SetcolwidthBlackList = null;
                SetcolwidthURLList = null;
            }
        }

        #endregion
        #region cmbCategory_SelectedIndexChanged
        /// <summary>
        /// Loading a category runs on its own thread. The field is nulled in finally right after
        /// Start, which drops the reference but does not stop the thread, so it cannot be joined or
        /// aborted later.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                #region LoadCategory Thread
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(LoadCategory));
                threadUser.Start();
                #endregion
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                threadUser = null;
            }
        }
        #endregion
    } //End of Class
}
