/*
 * Wraps the stored procedures of an application-blocking feature on a Firebird database: reading
 * and setting a group's blocker state, loading executables into ListViews, adding or removing
 * executables, and rewriting a group's blocked list. Each method makes its own cwDB and
 * cwDataTable, adds every parameter as a string through InsertParam, and runs one stored procedure
 * as a scalar, a reader or a plain call. On any exception a method logs the HRESULT, message and
 * stack trace through BCAddin.SendLogToConsole and then rethrows, so callers still see the
 * failure. applyBlockedList first calls EXE_REMOVE_ALL_BC and then calls insertBlockedList once
 * per ListView item, up to m_cEXECOUNT successful inserts. getCategory hands its reader back open,
 * so the caller must close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Apart from the insert cap it holds no state between calls, so one instance can serve any
    /// number of calls in any order.
    /// </summary>
    public class appBlocker
    {
        /// <summary>
        /// Counts only inserts that succeed in applyBlockedList. For example, with 205 items that
        /// all insert, 200 rows are written, the 201st item takes the else branch and the method
        /// returns false. Items whose insert returns false do not use up the cap.
        /// </summary>
        private int m_cEXECOUNT = 200;   //maximum number of entries

        /// <summary>
        /// Method to get the AppBlocker state for the specified group
        /// </summary>
        /// <param name="intGroupValue"></param>
        /// <returns></returns>
        public int getAppBlockerState(int intGroupValue)
        {

            int intAppState;
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();

            try
            {
                // The int group id is turned into a string, as every parameter in this class is.
                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupValue));
                // The scalar goes through Convert.ToInt32, so a result that is not numeric throws
                // here and ends up in the catch below.
                intAppState = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("ENABLE_GET_APP_BC", objDBinput));

                return intAppState;
            }

            catch (Exception exc)
            {
                // Builds the log text from the exception's HRESULT, its message and its stack
                // trace. The exception is then rethrown, so logging does not swallow the failure.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                // Nulling these locals only drops the references; neither object is closed or
                // disposed here.
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to get the EXE category results
        /// </summary>
        /// <returns></returns>
        public FirebirdSql.Data.FirebirdClient.FbDataReader getCategory()
        {
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;

            try
            {
                // No parameters are added, so the procedure runs with an empty parameter table.
                // The reader is returned still open, and the caller must close it.
                dr = objDB.SearchStoredProcedureReader("EXE_CATEGORY_GET_BC", objDBinput);
                return dr;
            }

            catch (Exception exc)
            {
                // The reader is closed only on failure. On success it belongs to the caller, which
                // is why the finally block does not touch it.
                if (dr != null)
                {
                    if (!dr.IsClosed)
                    {
                        dr.Close();
                    }
                    dr = null;
                }
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to count the number of entries in the EXE table
        /// </summary>
        /// <param name="intGroup"></param>
        /// <returns></returns>
        public int getEXEcount(int intGroup)
        {
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();

            try
            {
                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                // The scalar is returned directly as the count for the group.
                return Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_GET_COUNT_BC", objDBinput));
            }

            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to update the AppBlocker state for the specified group
        /// </summary>
        /// <param name="intGroupTag"></param>
        /// <param name="intAppBlockerState"></param>
        public void UpdateAppBlockerState(int intGroupTag, int intAppBlockerState)
        {

            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();

            try
            {
                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                // intAppBlockerState is passed to @ENABLE_APP_BLOCKER unchanged with no range check,
                // so the stored procedure decides which values are accepted.
                objDBinput.InsertParam("@ENABLE_APP_BLOCKER", Convert.ToString(intAppBlockerState));
                // No result is read back, so the only sign of failure is an exception.
                objDB.ExecuteStoredProcedure("APP_BLOCKER_SET_BC", objDBinput);
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to get the EXEs from the database
        /// </summary>
        /// <param name="lvwEXE"></param>
        /// <param name="intGroupTag"></param>
        /// <param name="intCat"></param>
        public void getEXEs(ListView lvwEXE, int intGroupTag, int intCat)
        {

            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
            try
            {

                //get the existing EXE names from the EXE Table to populate the listview
                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                // Both the group and the category filter the rows that come back.
                objDBinput.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                dr = objDB.SearchStoredProcedureReader("EXE_TABLE_GET_BC", objDBinput);

                // Rows are appended to the ListView without clearing it first, so calling this
                // twice on the same view shows each row twice.
                while (dr.Read())
                {
                    // Image index 0 marks rows from the EXE table. getBlockedEXEList uses index 1
                    // for blocked rows.
                    ListViewItem li = lvwEXE.Items.Add(dr["EXE_NAME"].ToString(), 0);
                    li.SubItems.Add(dr["EXE_DESC"].ToString());
                    // Tag stores EXE_ID as an int, and applyBlockedList later reads it back with
                    // Convert.ToInt32.
                    li.Tag = Convert.ToInt32(dr["EXE_ID"]);
                }
                // Closing and nulling the reader here makes the finally check skip it after a
                // normal run. If an exception stops the read loop, the finally block closes it
                // instead.
                dr.Close();
                dr = null;
                // Sort runs once, after all rows are added, and follows whatever Sorting setting
                // the ListView already has.
                lvwEXE.Sort();
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                // This runs on both paths and closes a reader that was left open only when
                // something threw before the close above.
                if (dr != null)
                {
                    if (!dr.IsClosed)
                    {
                        dr.Close();
                    }
                    dr = null;
                }
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to get the blocked EXE list to a list view
        /// </summary>
        /// <param name="listEXE"></param>
        /// <param name="intGroupTag"></param>
        /// <param name="intCat"></param>
        public void getBlockedEXEList(ListView listEXE, int intGroupTag, int intCat)
        {
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
            try
            {
                //get all blocked App from database
                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objDBinput.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                dr = objDB.SearchStoredProcedureReader("GROUP_EXE_GET_BC", objDBinput);

                while (dr.Read())
                {
                    // Image index 1 sets blocked rows apart from the icon 0 that getEXEs uses.
                    ListViewItem li = listEXE.Items.Add(dr["EXE_NAME"].ToString(), 1);
                    li.SubItems.Add(dr["EXE_DESC"].ToString());
                    // Unlike getEXEs, Tag keeps the raw reader value. applyBlockedList still
                    // accepts it because it converts each Tag with Convert.ToInt32.
                    li.Tag = dr["EXE_ID"];
                }
                dr.Close();
                dr = null;
                listEXE.Sort();
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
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
                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to insert one exe
        /// </summary>
        /// <param name="strEXE"></param>
        /// <param name="strDESC"></param>
        /// <param name="intCat"></param>
        /// <returns></returns>
        public int insertEXE(string strEXE, string strDESC, int intCat)
        {
            int intEXEID;
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            try
            {
                objDBinput.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                objDBinput.InsertParam("@EXE_NAME", strEXE);
                objDBinput.InsertParam("@EXE_DESC", strDESC);
                // Only the category, name and description are passed, with no group. The scalar
                // result is returned as the new executable's id.
                intEXEID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_TABLE_PUT_BC", objDBinput));
                return intEXEID;
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {

                objDB = null;
                objDBinput = null;
            }
        }

        /// <summary>
        /// Method to remove the EXE from the database
        /// </summary>
        /// <param name="intEXEID"></param>
        /// <returns></returns>
        public bool removeEXE(int intEXEID)
        {
            Boolean blnResult = false;
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            try
            {

                objDBinput.InsertParam("@EXE_ID", Convert.ToString(intEXEID));
                int intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_TABLE_REMOVE_BC",
                                                                                   objDBinput));
                // Any result of 1 or more counts as removed. A result of 0, or a negative one,
                // leaves the method returning false.
                if (intResult >= 1)
                {

                    blnResult = true;
                }
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {

                objDB = null;
                objDBinput = null;
            }
            // This is reached only when no exception was thrown; on failure the catch rethrows
            // first.
            return blnResult;
        }

        /// <summary>
        /// Method to Apply the EXEs in the Blocked List Listview
        /// </summary>
        /// <param name="lvwBlockedList"></param>
        /// <param name="intGroupIdVal"></param>
        /// <param name="IntCat"></param>
        /// <returns></returns>
        public bool applyBlockedList(ListView lvwBlockedList, int intGroupIdVal, int IntCat)
        {
            // Starts as true, so an empty ListView, or a removal step that does not return exactly
            // 1, still returns true even though nothing was inserted.
            Boolean blnResult = true;
            int intCount = 0;
            int intSuccess;
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            try
            {

                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                objDBinput.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(IntCat));
                // The whole insert loop depends on this scalar being exactly 1. Any other value
                // skips every insert without raising an error.
                intSuccess = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_REMOVE_ALL_BC", objDBinput));

                if (intSuccess == 1)
                {

                    //loop through every item in the listview and save it into the group exe table
                    foreach (ListViewItem li in lvwBlockedList.Items)
                    {
                        // Once the cap is hit the loop breaks and later items are not written.
                        // Rows already inserted in this call stay in place, because nothing here
                        // undoes them.
                        if (intCount < m_cEXECOUNT)
                        {
                            // Each insert goes through insertBlockedList, which opens its own
                            // cwDB. The objDB in this method is used only for the removal call
                            // above.
                            if (insertBlockedList(Convert.ToInt32(li.Tag), intGroupIdVal))
                            {
                                intCount++;
                            }
                        }
                        else
                        {
                            blnResult = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                objDB = null;
                objDBinput = null;
            }
            return blnResult;
        }

        /// <summary>
        /// Method to insert one blocked EXE for the group into the database
        /// </summary>
        /// <param name="intEXEID"></param>
        /// <param name="intGroupIdval"></param>
        /// <returns></returns>
        public bool insertBlockedList(int intEXEID, int intGroupIdval)
        {
            Boolean blnResult = false;
            int intID;
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            try
            {

                objDBinput.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdval));
                objDBinput.InsertParam("@EXE_ID", Convert.ToString(intEXEID));
                intID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_EXE_PUT_BC", objDBinput));
                // A positive id means the row was added. Zero or a negative value returns false,
                // and applyBlockedList then does not count that item toward the cap.
                if (intID > 0)
                {
                    blnResult = true;
                }
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {
                objDB = null;
                objDBinput = null;
            }
            return blnResult;
        }

        /// <summary>
        /// Method to Change the App Category
        /// </summary>
        /// <param name="strAppName"></param>
        /// <param name="strCategory"></param>
        /// <returns></returns>
        public bool ChangeAppCategory(String strAppName, String strCategory)
        {
            cwDB objDB = new cwDB();
            cwDataTable objDBinput = new cwDataTable();
            Int32 intResult;
            bool bolResult = false;

            try
            {
                // The executable is found by its name and the category is given as text, not by
                // id. Both strings are passed exactly as received.
                objDBinput.InsertParam("@EXE_NAME", strAppName);
                objDBinput.InsertParam("@EXE_CATEGORY", strCategory);
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_SET_CATEGORY_BC", objDBinput));

                // A result above 0 is taken as success; anything else returns false without
                // raising an error.
                if (intResult > 0)
                {
                    bolResult = true;
                }

            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": "
                              + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
                throw exc;
            }
            finally
            {

                objDB = null;
                objDBinput = null;
            }
            return bolResult;
        }

    }
}
