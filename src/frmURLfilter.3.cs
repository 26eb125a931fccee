using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace VeldeRel
{
    public partial class frmURLfilter : System.Windows.Forms.Form
    {

        #region FireBird GET URLS
        /// <summary>
        /// load the needed URLs while intialising the form for a spacific Group/Child SCH ID
        /// </summary>
        private void LoadCategory()
        {
            // The delegates are built once here and marshalled to the UI thread, because this
            // method runs on a worker thread and must not touch the controls directly.
            VisLoading vl = null;
            inVisLoading ivl = null;
            DisplayDelegate dd = null;
            DisableControls dc = null;
            EnableControls ec = null;

            try
            {
                //initialise the vlaue before load this form again for a different URL GROUP.
                m_intTotalURLcount = 0;

                vl = new VisLoading(this.makePanelVisible);
                ivl = new inVisLoading(this.makePanelInVisible);

                dc = new DisableControls(DisableAllControls);
                ec = new EnableControls(EnableAllControls);

                dd = new DisplayDelegate(DisplayStatusMessage);

                // The disable, panel and status steps only happen when called off the UI thread.
                // If this runs on the UI thread they are skipped, and the controls are not
                // disabled.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    // Controls are disabled before the loading panel is shown, so nothing can
                    // start a second load while this one runs.
                    Config.g_frmURLFilter.Invoke(dc);
                    Config.g_frmURLFilter.Invoke(vl);

                    Config.g_frmURLFilter.Invoke(dd, "Loading URLs... ");
                }
                m_blnURLload = true;

                // For a group, the blocked list loads only if the general list returned true,
                // because && stops early. The allowed list loads only if the blocked list also
                // returned true, so a cancel during the blocked list leaves the allowed list
                // empty.
                if (blnCustom == false)
                {

                    // getURLs returns true on every path shown, even when it catches an exception,
                    // so the blocked list always follows it.
                    if ((getURLs(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount, ref this.lvwURL, this.m_intURLGroup, ((ComboItem)this.cmbCategory.SelectedItem).Value) == true)
                        && (
                             getBlacklist(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount,
                                             ref lvwBlack, m_intURLGroup,
                                              ((ComboItem)cmbCategory.SelectedItem).Value) == true))
                    {
                        if ((getWhiteList(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount,
                                        ref lvwWhite, m_intURLGroup, ((ComboItem)cmbCategory.SelectedItem).Value) == true))
                        {

                        }
                    }
                }
                else
                {
                    // For a custom schedule, blnBlocked decides whether the second list goes into
                    // the blocked view (type 1) or the allowed view (type 0). The general list is
                    // loaded first in both cases.
                    if (!blnBlocked)
                    {
                        if (getCustomURLlist(ref lblURLcount,
                                             ref m_intTotalURLcount,
                                             ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid) == true)
                        {
                            if (getCustomAllowedList(ref lblURLcount,
                                                     ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwWhite,
                                                     m_intCustomSCHid, 0))
                            {
                            }
                        }
                    }
                    else
                    {
                        if (getCustomURLlist(ref lblURLcount,
                                             ref m_intTotalURLcount,
                                             ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid) == true)
                        {
                            if (getCustomAllowedList(ref lblURLcount,
                                                     ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwBlack,
                                                     m_intCustomSCHid, 1))
                            {
                            }
                        }
                    }
                }

                // The panel is hidden before the controls are enabled again, which is the reverse
                // of the order used at the start. If an exception is thrown before this point, the
                // catch does not run these steps, so the panel stays visible and the controls stay
                // disabled.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(ivl);
                    Config.g_frmURLFilter.Invoke(ec);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and also shown to the user. The list helpers below only log,
                // and they still return true.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                vl = null;
                ivl = null;

                dd = null;

                dc = null;
                ec = null;
            }
        }

        /// <summary>
        /// Get the urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intGroupTag">URL group ID</param>
        public bool getURLs(ref System.Windows.Forms.Button btnCancel, 
                                 ref System.Windows.Forms.Label lblURLStatus,
                                 ref int intURLcount, 
                                    ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            // This stays true in every path. Neither a cancel nor an exception changes it.
            bool blnReturnValue = true;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            addDelegate dlgAdd =null;
            DisplayDelegate dd =null;
            VisLoading vl =null;
            inVisLoading ivl =null;
            SetColumsWidthURlList sc=null;

            try
            {
                // The add delegate always targets the global form's general list, whatever list
                // view is passed in. The passed view is only used to marshal the call.
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(this.makePanelVisible);
                ivl = new inVisLoading(this.makePanelInVisible);
                sc = new SetColumsWidthURlList(SetColumnWidth_URLList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("URL_GET_TABLE_BC", objcwDataTable);

                // Clearing m_blnURLload does not end this loop. The remaining rows are still read
                // and then skipped, because this loop never calls checkInput.
                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {
                        // Rows are added only when this runs off the UI thread. Called on the UI
                        // thread, the reader is drained but nothing is added and the count does
                        // not change.
                        if (lvwURLbox.InvokeRequired)
                        {
                            // The integer is the image index passed to Items.Add. Here 2 marks the
                            // general list, 1 the blocked list and 0 the allowed list.
                            lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 2);

                            //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                            intURLcount += 1;
                            // With a limit of 100, the label updates at 100, 200, 300 and so on,
                            // not on every row. The running total includes rows already counted by
                            // earlier lists.
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                            }

                        }

                    }//if(m_blnURLload)

                }//while (objd.Read())
                // Column widths are set only after the reader is closed, so the resize sees the
                // full item count.
                objdrReader.Close();

                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                // This close only matters when an exception left the reader open. After a normal
                // run it was already closed above.
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get blocked urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"></param>
        /// <param name="lvwURLbox"></param>
        /// <param name="intGroupTag"></param>
        /// <param name="intCategory"></param>
        /// <returns></returns>
        public bool getBlacklist(ref System.Windows.Forms.Button btnCancel,
                                 ref System.Windows.Forms.Label lblURLStatus,
                                 ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox,
                                        int intGroupTag, int intCategory)
        {
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;
            SetColumsWidthBlackList sc=null;
            try
            {
                // The items go into the global form's blocked list, whatever view is passed in.
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(this.makePanelVisible);
                ivl = new inVisLoading(this.makePanelInVisible);
                sc = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("GROUP_GET_BLACKLIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {
                        if (lvwURLbox.InvokeRequired)
                        {
                            lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 1);

                            ////if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                            intURLcount += 1;
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                            }
                        }

                        // checkInput pumps pending messages. That lets a Cancel click clear
                        // m_blnURLload in the middle of the loop. The method then stops early and
                        // returns false, and LoadCategory skips the allowed list.
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                // Rows not yet read are dropped. The finally block closes the
                                // reader.
                                blnReturnValue = false;
                                break;
                            }
                        }//if(checkInput()==true)
                    }
                }
                objdrReader.Close();

                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get the urls from the database for custom browsing
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intGroupTag">Group scheduler ID</param>
        public bool getCustomURLlist(ref System.Windows.Forms.Label lblURLStatus,
            ref int intURLcount,
            ref ListViewSorter.MyListView lvwURLbox, int intSchid)
        {
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;
            SetColumsWidthURlList sc = null;
            try
            {
                // Unlike the group loaders, this calls Invoke without checking InvokeRequired.
                // Invoke on the owning thread runs the call directly.
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(this.makePanelVisible);
                ivl = new inVisLoading(this.makePanelInVisible);
                sc = new SetColumsWidthURlList(SetColumnWidth_URLList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));

                // Only the scheduler id is sent. Category plays no part in custom lists.
                objdrReader = objcwDB.SearchStoredProcedureReader("URL_GET_TABLE_CUSTOM_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {

                        // Image index 2 matches the general list icon used by getURLs.
                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 2);

                        //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }

                        //for check windows form input
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                // Returning false stops LoadCategory before the allowed or blocked
                                // list is loaded.
                                blnReturnValue = false;
                                break;
                            }

                        }

                    }// if(m_blnURLload == true)

                }//while (objd.Read())
                objdrReader.Close();

                lvwURLbox.Invoke(sc);
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get the urls from the database for custom browsing
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intType">what kind of list need to load</param>
        /// <param name="intGroupTag">Group scheduler ID</param>
        public bool getCustomAllowedList(ref System.Windows.Forms.Label lblURLStatus,
            ref int intURLcount,
            ref ListViewSorter.MyListView lvwURLbox, int intSchid, int intType)
        {
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;

            SetColumsWidthBlackList sb = null;
            SetColumsWidthWhiteList sw = null;
            // Any intType other than 0 is treated as blocked. The starting value 2 is always
            // overwritten before use.
            int listType = 2;
            try
            {
                // The add target and the resize delegate must match the same list. Only one of sw
                // or sb is created, and the matching one is invoked after the loop.
                if (intType == 0)
                {
                    //White
                    listType = 0;
                    dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    sw = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);

                }
                else
                {
                    //black
                    listType = 1;
                    dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    sb = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                }



                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(this.makePanelVisible);
                ivl = new inVisLoading(this.makePanelInVisible);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));

                // The same procedure serves both the allowed and the blocked case. intType only
                // chooses the target view and the icon.
                objdrReader = objcwDB.SearchStoredProcedureReader("CUSTOM_GET_WHITELIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {

                        // listType is the image index: 0 for allowed and 1 for blocked.
                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), listType);

                        //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }

                        //for check windows form input
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                blnReturnValue = false;
                                break;
                            }

                        }

                    }// if(m_blnURLload == true)

                }//while (objd.Read())
                objdrReader.Close();

                // The delegate that was never created stays null here. That is why this branch
                // repeats the same intType test that chose it.
                if (intType == 0)
                {
                    lvwURLbox.Invoke(sw);
                }
                else
                {
                    lvwURLbox.Invoke(sb);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sb = null;
                sw = null;
            }
            return blnReturnValue;
        }


        /// <summary>
        /// Returns a string representing the URL without http:// // www / prefixes
        /// 
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        private string ValidatedURL(string strURL)
        {
            string  strResult = "";

            try
            {
                // One or two leading slashes are removed. For example, "//a.com" becomes "a.com",
                // and "///a.com" becomes "/a.com".
                if (strURL.StartsWith("/") || strURL.StartsWith("//"))
                {
                    if (strURL.StartsWith("//"))
                    {
                        strResult = strURL.Substring(2, strURL.Length - 2);
                    }
                    else if (strURL.StartsWith("/"))
                    {
                        strResult = strURL.Substring(1, strURL.Length - 1);
                    }
                }
                else
                {
                    strResult = strURL;
                }


                if (strResult.Contains("www"))
                {
                    if (strResult.Contains("http://") || strResult.Contains("https://"))
                    {
                        if (strResult.Contains("http://"))
                        {
                            strResult = strResult.Replace("http://", "");
                        }
                        else if (strURL.Contains("https://"))
                        {
                            strResult = strResult.Replace("https://", "");
                        }
                    }
                }
                else
                {
                    if (strResult.Contains("http://") || strResult.Contains("https://"))
                    {
                        if (strResult.Contains("http://"))
                        {
                            strResult = strResult.Replace("http://", "");
                        }
                        else if (strURL.Contains("https://"))
                        {
                            strResult = strResult.Replace("https://", "");
                        }

                    }
                }
            }//try
            catch (Exception exc)
            {
                // A null input throws at StartsWith and is caught here, so the method returns an
                // empty string.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return strResult;
        }

        /// <summary>
        /// check whether the various components are currrently using
        /// </summary>
        /// <returns></returns>
        public bool checkInput()
        {
            bool retValue = false;
            try
            {
                // GetInputState is non-zero when mouse or keyboard input is waiting in the calling
                // thread's queue. Pumping only then avoids calling DoEvents on every row.
                if (GetInputState() != 0)
                {
                    // DoEvents can run any queued handler, including Cancel and close, before this
                    // returns. Callers must check m_blnURLload again afterwards.
                    Application.DoEvents();
                    retValue = true;

                }
                else
                {
                    retValue = false;
                }

            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return retValue;
        }

        /// <summary>
        /// Get white urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param>
        /// <param name="lvwCustom"></param>
        public bool getWhiteList(ref System.Windows.Forms.Button btnCancel,
                                 ref System.Windows.Forms.Label lblURLStatus,
                                    ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            SetColumsWidthWhiteList sc = null;
            inVisLoading ivl = null;
            try
            {
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(this.makePanelVisible);
                sc = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);

                ivl = new inVisLoading(this.makePanelInVisible);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();


                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("GROUP_GET_WHITELIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    // This loop never calls checkInput. A cancel during this list skips the
                    // remaining rows but still returns true.
                    if ((m_blnURLload == true) && (lvwURLbox.InvokeRequired == true))
                    {
                        // Image index 0 marks the allowed list.
                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 0);

                        ////if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }
                    }
                }
                objdrReader.Close();

                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }

            return blnReturnValue;
        }


        #endregion FireBird GET URLS

        private void btnManage_Click(object sender, System.EventArgs e)
        {
        }

 

        /// <summary>
        /// abort all thread using when closing the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmURLfilter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Only a thread that is Running is aborted. A thread that is blocked, for example
                // in Invoke or a database read, is left running. The load flag is cleared so its
                // loops skip the remaining rows.
                if ((this.threadUser != null) && (this.threadUser.ThreadState == System.Threading.ThreadState.Running))
                {
                    this.threadUser.Abort();
                }
                // The flag is cleared on both the global form and this instance, because the
                // loaders read it through whichever instance they were started from.
                Config.g_frmURLFilter.m_blnURLload = false;
                this.threadUser = null;

                m_blnURLload = false;
            }
            catch(ThreadAbortException){}
            catch (ThreadInterruptedException) { }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }

        }

        private void btnMoveBack_Click(object sender, EventArgs e)
        {
            try
            {

                ClearURLText dlgClearURLTextBox = new ClearURLText(ClearURLTextBox);

                // The shared counter is reset so progress for this move starts from zero.
                m_intTotalURLcount = 0;
                Config.g_frmURLFilter.m_blnURLload = true;
                // MoveBackURLs runs on its own thread. threadUser is replaced, so the close
                // handler can only abort the most recent one.
                threadUser = new System.Threading.Thread(new ThreadStart(MoveBackURLs));
                threadUser.Start();
            }//try
            catch (ThreadAbortException) { }
            catch (ThreadInterruptedException) { }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                #region THIS IS NOT IN DELEGATE CALL
                // This finally block runs right after Start, not when the thread finishes. The
                // widths and enabled states use the item counts at that moment. More than 15
                // general items gets the adjusted width, while 15 or fewer allowed or blocked
                // items gets the normal width.
                if (lvwURL.Items.Count>15)
                {
                    lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }

                if (lvwWhite.Items.Count<16)
                {
                    lvwWhite.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

                if (lvwBlack.Items.Count<16)
                {
                    lvwBlack.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

                // The tabs and copy button are enabled again immediately, while the worker may
                // still be running.
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                #endregion THIS IS NOT IN DELEGATE CALL
            }
        }
        //********************************************************************************************
        #region SOME WORK 
        
        private static ArrayList GetSelectedWhiteURLs()
        {
            // The method is static and reads the global form, so it sees that instance's
            // selection, not this one's. With nothing selected it returns an empty list, not null.
            ArrayList arrURLs = null;
            try
            {
                arrURLs = new ArrayList();
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (item.Selected == true)
                        arrURLs.Add(item.Text);
                }
                return arrURLs;
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return arrURLs;
        }

        /// <summary>
        /// Same rule as the allowed version: it reads the global form's blocked list and returns an
        /// empty list when nothing is selected.
        /// </summary>
        private static ArrayList GetSelectedBlackURLs()
        {
            ArrayList arrURLs = null;
            try
            {
                arrURLs = new ArrayList();
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (item.Selected == true)
                        arrURLs.Add(item.Text);
                }
                return arrURLs;
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return arrURLs;
        }
        #endregion SOME WORK
    }
}
