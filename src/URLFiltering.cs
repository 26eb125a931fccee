/*
 * Wraps the stored procedures behind URL filtering. They cover URL categories, the URL table,
 * per-group whitelists and blacklists, per-group-scheduler custom allowed lists, and the per-group
 * filter on/off state. Every method builds a new cwDB and cwDataTable and adds named parameters as
 * strings. It then runs one stored procedure and turns the scalar or reader result into a simple
 * return value. Exceptions are never rethrown: they are logged through BCAddin.SendLogToConsole
 * and the method returns its default (false, 0, true, null or an unconsumed reader). The five list
 * loaders stream rows into a caller-supplied list view on the UI thread, refresh a status label
 * every m_cINTURLLIMIT rows, and poll input through checkInput so a cancel can stop the load. The
 * only state kept between calls is the three width and limit fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace VeldeRel

{
    public class urlFiltering
    {
        /// <summary>
        /// GetInputState is the Win32 call that returns nonzero when mouse or keyboard messages are
        /// waiting in the calling thread's queue; checkInput uses it to avoid pumping messages when
        /// nothing is pending.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]

        static extern int GetInputState();
        /// <summary>
        /// Number of rows loaded between status label refreshes; the label is repainted when the
        /// running count is a multiple of this, e.g. at 100, 200, 300.
        /// </summary>
        private int m_cINTURLLIMIT = 100;
        /// <summary>
        /// Width of the list view's first column while it holds 15 items or fewer.
        /// </summary>
        private int m_cINTNORMALCOLUMNWIDTH= 283;
        /// <summary>
        /// Narrower width used for the first column once the list view holds more than 15 items.
        /// </summary>
        private int m_cINTADJUSTEDCOLUMNWIDTH= 266;

        // get category
        public FirebirdSql.Data.FirebirdClient.FbDataReader getCategory()
        {
            // Stays null unless the procedure call returns a reader, so null is what the caller
            // gets back on any failure.
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader = null;
            cwDB myDB;

            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // The reader is returned still open and the finally block does not touch it, so
                // the caller owns reading and closing it; the parameter table is empty because
                // URL_GET_CATEGORY_BC takes no inputs.
                myDataReader = myDB.SearchStoredProcedureReader("URL_GET_CATEGORY_BC", myTable);
            }
            catch (Exception ex)
            {
                // On failure the error is logged with its HRESULT, message and stack trace, and
                // the method goes on to return null, so callers must check for null before
                // reading.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                // Any reader that was obtained is closed and dropped so the caller never receives
                // a half-used reader.
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }
            }
            finally
            {
                myDB = null;
                myTable = null;
            }

            return myDataReader;
        }

        // insert URL into DB for scheduler_custom (call with URL val, group_scheduler_id)
        public bool insertCustomAllowedList(string strURLval, string strGroupSCHIdval)
        {

            cwDB myDB;
            cwDataTable myTable;
            bool success = false;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_SCHEDULER_ID", strGroupSCHIdval);
                myTable.InsertParam("@URL", strURLval);

                // The procedure's scalar is read as a count of inserted rows; a zero result, or a
                // scalar that cannot be converted and lands in the catch, leaves success false.
                int ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("CUSTOM_ALLOWEDLIST_PUT_BC", myTable));

                // Only a positive count counts as an insert, e.g. 1 gives true and 0 gives false.
                if (ret > 0) { // inserted records
                    success = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
            myDB = null;
            myTable = null;
            }

            return success;
        }



        // insert whitelist (URL val, group_id)
        public bool insertWhiteList(string strURLval, string strGroupIdval)
        {
            // Starts false so every failure path, including the silently caught thread exceptions,
            // returns false.
            bool success = false;

            cwDB myDB;
            cwDataTable myTable;
            
            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // set up params
                myTable.InsertParam("@GROUP_ID",strGroupIdval);
                myTable.InsertParam("@URL",strURLval);

                // execute store proc
                int ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("GROUP_PUT_WHITELIST_BC", myTable));

                if (ret > 0) { // inserted records
                    success = true;
                }
            }
            catch (System.Threading.ThreadAbortException abortException) {}
            catch (System.Threading.ThreadInterruptedException interuptedException){}
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return success;
        }

        // insert blacklist (URL val, group_id)
        public bool insertBlackList(string strURLval, string strGroupIdval)
        {
            bool success = false;

            cwDB myDB;
            cwDataTable myTable;

            // Declared outside the try so the converted result stays in scope after the procedure
            // call.
            int ret = 0;
            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // set up params
                myTable.InsertParam("@GROUP_ID", strGroupIdval);
                myTable.InsertParam("@URL", strURLval);

                // execute store proc
                ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("GROUP_PUT_BLACKLIST_BC", myTable));

                if (ret > 0)
                { // inserted records
                    success = true;
                }
            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return success;
        }

        // get the url filter state from DB (return int result)
        public int getURLfilterState(int intGroupValue)
        {
            cwDB myDB;

            cwDataTable myTable;
            // Starts at 0, so a failed call returns the same value as a group whose stored state
            // is 0; callers cannot tell the two apart.
            int retVal = 0;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                //setup the params
                myTable.InsertParam("@GROUP_ID",Convert.ToString(intGroupValue));
                // The procedure's scalar is taken as the filter state integer; the meaning of each
                // value is decided by the stored procedure and by UpdateURLfilterState's callers.
                retVal = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("URL_GET_ENABLE_FILTER_BC", myTable));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return retVal;
        }

        // checkInput
        public bool checkInput()
        {
            // Returns true only when pending input was found and the message queue was pumped;
            // false means nothing was waiting.
            bool retVal = false;
            try
            {
                // When no input is pending, DoEvents is skipped, which keeps the per-row cost low
                // in the loading loops that call this once per row.
                if (GetInputState() == 0)
                {
                    retVal = false;
                }
                else
                {
                    // Pumping the queue here is what lets a cancel button's click handler run
                    // during a long load, since the loaders otherwise block the UI thread.
                    Application.DoEvents();
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }

            return retVal;
        }
        /// <summary>
        /// Appends the blacklisted URLs for a group and category to lvwURLbox with image index 1,
        /// without clearing the existing items. intURLcount is carried in by ref and only
        /// incremented, so totals add up across several loader calls. Returns false only when a
        /// cancel is seen; it returns true both on a full load and on a logged error, because
        /// blnCompleted is never cleared in the catch.
        /// </summary>
        public bool getBlacklist(ref Button btnCancel, ref bool blnContinueFlag, ref Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {

            // True means not cancelled; this default is what an exception path returns.
            bool blnCompleted = true;
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader=null;

            cwDB myDB;

            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_ID",Convert.ToString(intGroupTag));
                myTable.InsertParam("@CATEGORY_ID",Convert.ToString(intCategory));

                // gets back all data
                myDataReader = myDB.SearchStoredProcedureReader("GROUP_GET_BLACKLIST_BC", myTable);

                // Each row adds one list item and one to the running count before the cancel
                // check, so a cancelled load keeps the rows read so far.
                while (myDataReader.Read() == true)
                {
                    lvwURLbox.Items.Add(myDataReader["URL"].ToString(), 1);

                    intURLcount = intURLcount + 1;

                    // The label is refreshed only at exact multiples, so a load ending at, e.g.,
                    // 137 rows leaves it showing 100 unless the caller sets it afterwards.
                    if (intURLcount % m_cINTURLLIMIT == 0)
                    {
                        lblURLStatus.Text = intURLcount.ToString();
                        // Update forces an immediate repaint, because the loop holds the UI thread
                        // and a plain Text change would not be drawn until it finishes.
                        lblURLStatus.Update();
                    }
                    //  check for cancelled button
                    if ((checkInput() == true) && (blnContinueFlag == false))
                    {
                        blnCompleted = false;
                        break;
                    }
                }

                // Closing here, before the width logic, means the finally block finds the reader
                // closed on a normal exit and skips a second Close.
                myDataReader.Close();

                // Items.Count includes items added by earlier calls, e.g. 10 existing plus 6 new
                // gives 16 and the adjusted width 266, while 15 in total keeps 283.
                if (lvwURLbox.Items.Count > 15)
                {
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                // Covers exits through an exception, where the reader may still be open after a
                // partial read.
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }

                myDB = null;
                myTable = null;
            }

            return blnCompleted;
        }

        /// <summary>
        /// Same loading, counting, cancel and width logic as getBlacklist, against
        /// GROUP_GET_WHITELIST_BC, with image index 0. It also swallows thread abort and interrupt
        /// without logging them.
        /// </summary>
        public bool getWhiteList(ref Button btnCancel, ref bool blnContinueFlag, ref Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnCompleted = true;
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader = null;

            cwDB myDB;

            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_ID",Convert.ToString(intGroupTag));
                myTable.InsertParam("@CATEGORY_ID",Convert.ToString(intCategory));

                // gets back all data
                myDataReader = myDB.SearchStoredProcedureReader("GROUP_GET_WHITELIST_BC", myTable);

                while (myDataReader.Read() == true)
                {
                    // Image index 0 marks whitelist entries; the blacklist loader uses 1 and the
                    // URL table loaders use 2, so the icon shows which list a row came from.
                    lvwURLbox.Items.Add(myDataReader["URL"].ToString(),0);

                    intURLcount = intURLcount+1;
                    if (intURLcount % m_cINTURLLIMIT == 0)
                    {
                        lblURLStatus.Text = intURLcount.ToString();
                        lblURLStatus.Update();
                    }

                    //  check for cancelled button
                    if ((checkInput() == true) && (blnContinueFlag == false))
                    {
                        blnCompleted = false;
                        break;
                    }
                }
                // Closed before resizing so the finally block's IsClosed check skips it on normal
                // completion.
                myDataReader.Close();

                if (lvwURLbox.Items.Count > 15)
                {
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }

                myDB = null;
                myTable = null;

            }
            return blnCompleted;
        }

        /// <summary>
        /// Loads the URL table rows for a group and category via URL_GET_TABLE_BC with image index
        /// 2, using the same count, refresh, cancel and column-width rules as the other loaders.
        /// </summary>
        public bool getURLs(ref Button btnCancel, ref bool blnContinueFlag, ref Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnCompleted = true;

            cwDB myDB;

            cwDataTable myTable;
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader = null;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_ID",Convert.ToString(intGroupTag));
                myTable.InsertParam("@CATEGORY_ID",Convert.ToString(intCategory));

                // gets back all data
                myDataReader = myDB.SearchStoredProcedureReader("URL_GET_TABLE_BC",myTable);

                while (myDataReader.Read() == true)
                {
                    // Only the URL column is read; any other columns the procedure returns are
                    // ignored.
                    lvwURLbox.Items.Add(myDataReader["URL"].ToString(),2);		            

                    intURLcount = intURLcount+1;
                    if (intURLcount % m_cINTURLLIMIT == 0)
                    {
                        lblURLStatus.Text = intURLcount.ToString();
                        lblURLStatus.Update();
                    }

                    //  check for cancelled button
                    if ((checkInput() == true) && (blnContinueFlag == false))
                    {
                        blnCompleted = false;
                        break;
                    }
                }
                // The same close-then-resize order as the other loaders, with the finally block
                // guarding against a second close.
                myDataReader.Close();

                if (lvwURLbox.Items.Count > 15)
                {
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }
                myDB = null;
                myTable = null;
            }

            return blnCompleted;
        }

        /// <summary>
        /// Loads a group scheduler's custom allowed URLs through CUSTOM_GET_WHITELIST_BC, keyed
        /// only by scheduler id. It shows them with image index 0, the same icon as group whitelist
        /// entries. Thread abort and interrupt are not caught separately here, so they reach the
        /// general handler and are logged.
        /// </summary>
        public bool getCustomAllowedList(ref Button btnCancel, ref bool blnContinueFlag, ref Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intSCHId)
        {
            bool blnCompleted = true;

            cwDB myDB;

            cwDataTable myTable;
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader = null;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                //setup params
                myTable.InsertParam("@GROUP_SCHEDULER_ID",Convert.ToString(intSCHId));

                // gets back all data
                myDataReader = myDB.SearchStoredProcedureReader("CUSTOM_GET_WHITELIST_BC", myTable);

                while (myDataReader.Read() == true)
                {
                    lvwURLbox.Items.Add(myDataReader["URL"].ToString(),0);

                    intURLcount = intURLcount + 1;

                    // With m_cINTURLLIMIT at 100, a running total carried in from earlier calls
                    // shifts the refresh points, e.g. starting at 95 the label updates after the
                    // fifth row read here.
                    if (intURLcount % m_cINTURLLIMIT == 0)
                    {
                        lblURLStatus.Text = intURLcount.ToString();
                        lblURLStatus.Update();
                    }

                    //  check for cancelled button
                    if ((checkInput() == true) && (blnContinueFlag == false))
                    {
                        blnCompleted = false;
                        break;
                    }
                }
                // Closed before the width adjustment; the finally block only closes readers left
                // open by an exception.
                myDataReader.Close();

                if (lvwURLbox.Items.Count > 15)
                {
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }
                myDB = null;
                myTable = null;
            }

            return blnCompleted;
        }

        // insert URL into DB (call with URL val, category ID)
        public string insertURL(string strURLval, int intCategory)
        {
            cwDB myDB;
            cwDataTable myTable;

            string retVal = null;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // set url param
                myTable.InsertParam("@URL" , strURLval);
                // The category id goes in as its string form alongside the raw URL.
                myTable.InsertParam("@CATEGORY_ID" , Convert.ToString(intCategory));

                // Convert.ToString turns whatever scalar type the procedure returns into text, so
                // callers get its value without knowing the database column type.
                retVal = Convert.ToString(myDB.ExecuteStoredProcedureScalar("URL_TABLE_PUT_BC", myTable));
            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return retVal;
        }

        // update the URL filtering state (call with int)
        public object UpdateURLfilterState(int intGroupTag, int intEnableState)
        {
            cwDB myDB;
            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_ID",Convert.ToString(intGroupTag));
                myTable.InsertParam("@ENABLE_URL_FILTER",Convert.ToString(intEnableState));

                // execute store proc
                myDB.ExecuteStoredProcedure("URL_FILTER_SET_BC", myTable);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
            myDB = null;
            myTable = null;
            }

            return null;
        }

        // remove URL from the DB (called with URL, or NULL)
        public bool removeURL(string strURLval)
        {
            bool success = false;

            cwDB myDB;
            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // set url param  
                myTable.InsertParam("@URL",strURLval);

                // exec and check return value
                int ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("URL_TABLE_REMOVE_BC", myTable));

                // At least one affected row counts as removed, e.g. 2 gives true and 0 gives
                // false; a URL not present simply yields false.
                if (ret >= 1)
                {
                    success = true;
                }
            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return success;
        }

        // populate the list with custom URLs (call with group scheduler id, use URL column)
        public bool getCustomURLlist(ref Button btnCancel, ref bool blnContinueFlag, ref Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intSchid)
        {
            bool blnCompleted = true;

            cwDB myDB;

            cwDataTable myTable;
            FirebirdSql.Data.FirebirdClient.FbDataReader myDataReader = null;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_SCHEDULER_ID",Convert.ToString(intSchid));

                // gets back all data
                myDataReader = myDB.SearchStoredProcedureReader("URL_GET_TABLE_CUSTOM_BC", myTable);

                while (myDataReader.Read() == true)
                {
                    lvwURLbox.Items.Add(myDataReader["URL"].ToString(), 2);

                    intURLcount = intURLcount + 1;
                    // The count only rises, so totals from earlier loader calls on the same
                    // variable continue, e.g. 199 carried in reaches 200 on the first row here and
                    // refreshes the label.
                    if (intURLcount % m_cINTURLLIMIT == 0)
                    {
                        lblURLStatus.Text = intURLcount.ToString();
                        lblURLStatus.Update();
                    }

                    //  check for cancelled button
                    if ((checkInput() == true) && (blnContinueFlag == false))
                    {
                        blnCompleted = false;
                        break;
                    }
                }

                // Closed before resizing so the finally block sees IsClosed and does nothing on
                // normal completion.
                myDataReader.Close();

                if (lvwURLbox.Items.Count > 15)
                {
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                if (myDataReader != null)
                {
                    if (!myDataReader.IsClosed)
                    {
                        myDataReader.Close();
                    }
                    myDataReader = null;
                }
                myDB = null;
                myTable = null;
            }

            return blnCompleted;
        }


        // remove a URL from whitelist/blacklist
        public bool RemoveFromList(bool blnWhiteBlack, string strURLval, string strGroupVal)
        {
            bool success = false;

            cwDB myDB;
            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_ID",strGroupVal);
                myTable.InsertParam("@URL",strURLval);

                // Assigned on both branches below, so it always holds a value before the count
                // check.
                int ret;

                // execute store proc
                if (blnWhiteBlack == true)
                {
                    ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("WHITELIST_REMOVE_BC", myTable));
                }
                else
                {
                    ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("BLACKLIST_REMOVE_BC", myTable));
                }

                // A positive affected-row count means the entry was removed; removing a URL the
                // group does not list returns false rather than throwing.
                if (ret > 0) { // number of records affected
                    success = true;
                }
            }
            catch (System.Threading.ThreadAbortException abortException)
            { }
            catch (System.Threading.ThreadInterruptedException interuptedException)
            { }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }

            return success;
        }

        // remove specific URL from custom allowed list
        public bool RemoveFromCustomList(string strURLval, string strGroupSCHVal)
        {
            bool success = false;

            int ret;
            cwDB myDB;
            cwDataTable myTable;

            try
            {
                myDB = new cwDB();
                myTable = new cwDataTable();

                // setup params
                myTable.InsertParam("@GROUP_SCHEDULER_ID",strGroupSCHVal);
                myTable.InsertParam("@URL", strURLval);

                // execute store proc
                ret = Convert.ToInt32(myDB.ExecuteStoredProcedureScalar("CUSTOM_ALLOWEDLIST_REMOVE_BC", myTable));
 
                if (ret > 0)
                { // number of records affected
                    success = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            { // dispose
                myDB = null;
                myTable = null;
            }
            return success;
        }
    }
}
