/*
 * Reads and writes per-group offline and client settings through Firebird stored procedures. Each
 * method builds a cwDataTable of named string parameters and hands it, with a procedure name, to a
 * new cwDB. It then either returns the reader from SearchStoredProcedureReader or runs
 * ExecuteStoredProcedure. Failures are logged through BCAddin.SendLogToConsole and rethrown, so
 * callers see the exception. The two Get methods hand back a reader that the caller must read and
 * close, as frmBCClientSettings_Load does.
 */
using System;
using System.Runtime.InteropServices;

using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel {
    public class clsOffline {

        #region === OFFLINE BROWSING ===

        /// <summary>
        /// Gets offline settings from database to show in Offline Setting window.
        /// </summary>
        /// <param name="intGroupID">Group Id</param>
        /// <returns>Database Reader</returns>
        public FbDataReader GetOfflineSettings(int intGroupID) {
            FbDataReader dr = null;
            cwDB objDB;
            cwDataTable cwTable;

            try {
                objDB = new cwDB();
                cwTable = new cwDataTable();
                // The group id travels as its decimal string, so 12 becomes "12", since
                // cwDataTable holds only text values.
                cwTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dr = objDB.SearchStoredProcedureReader("GROUP_GET_OFFLINE_SETTINGS_BC", cwTable);
            }
            catch (Exception ex) {
                if (dr != null) { if (!dr.IsClosed) { dr.Close(); } }
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally {
                objDB = null;
                cwTable = null;
            }
            return dr;
        }

        /// <summary>
        /// Follows the same pattern as GetOfflineSettings but calls the client-settings procedure.
        /// frmBCClientSettings_Load reads INTERNET_STATUS and APP_BLOCKER_STATUS from the rows it
        /// yields.
        /// </summary>
        public FbDataReader GetBCClientSettings(int intGroupID) {
            FbDataReader dr = null;
            cwDB objDB;
            cwDataTable cwTable;

            try {
                objDB = new cwDB();
                cwTable = new cwDataTable();
                cwTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dr = objDB.SearchStoredProcedureReader("GROUP_GET_CLIENT_SETTINGS_BC", cwTable);
            }
            catch (Exception ex) {
                if (dr != null) { if (!dr.IsClosed) { dr.Close(); } }
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                // The exception is rethrown after logging so the caller can react; the form
                // handlers that call this class catch it and log it again.
                throw ex;
            }
            finally {
                objDB = null;
                cwTable = null;
            }
            return dr;
        }

        /// <summary>
        /// Updates offline settings.
        /// </summary>
        /// <param name="intGroupID">Group Id</param>
        /// <param name="intOfflineInternrt">Offline internet status</param>
        public void UpdateOfflineSettings(int intGroupID, int intOfflineInternrt, int intOfflineURLFilter, int intOfflineAppBlocker) {
            // Values are passed as strings, in the order inserted.
            cwDB objDB;
            cwDataTable cwTable;

            try {
                objDB = new cwDB();
                cwTable = new cwDataTable();
                // Sends four parameters, one per setting, to GROUP_SET_OFFLINE_SETTINGS_BC; unlike
                // the client-settings update, it also carries the URL filter flag.
                cwTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                cwTable.InsertParam("@OFFLINE_INTERNET", Convert.ToString(intOfflineInternrt));
                cwTable.InsertParam("@OFFLINE_URL_FILTER", Convert.ToString(intOfflineURLFilter));
                cwTable.InsertParam("@OFFLINE_APP_BLOCKER", Convert.ToString(intOfflineAppBlocker));
                objDB.ExecuteStoredProcedure("GROUP_SET_OFFLINE_SETTINGS_BC", cwTable);
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally {
                objDB = null;
                cwTable = null;
            }
        }

        public void UpdateBCClientSettings(int intGroupID, int intOfflineInternrt, int intOfflineAppBlocker) {
            cwDB objDB;
            cwDataTable cwTable;

            try {
                objDB = new cwDB();
                cwTable = new cwDataTable();
                cwTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                cwTable.InsertParam("@OFFLINE_INTERNET", Convert.ToString(intOfflineInternrt));
                cwTable.InsertParam("@OFFLINE_APP_BLOCKER", Convert.ToString(intOfflineAppBlocker));
                objDB.ExecuteStoredProcedure("GROUP_SET_CLIENT_SETTINGS_BC", cwTable);
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally {
                objDB = null;
                cwTable = null;
            }
        }

        #endregion
    }
}
