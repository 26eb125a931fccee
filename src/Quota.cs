using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    /// <summary>
    /// Thin wrapper over the quota stored procedures. Every value is sent as a string parameter,
    /// and each call builds its own cwDB and parameter table, so calls share nothing.
    /// </summary>
    public class Quota
    {

        #region SetQuota

        //To add the quota details into DB
        public void SetQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode, int intQuota, int intInternetON, int intTemp_Quota, DateTime dtTemp_Quota_Date,int intAdditional)
        { 
            // Writes the main quota row through QUOTA_SET_ALL_BC. Failures are logged and
            // rethrown, so the caller does not go on as if the write had happened.
            //declare
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();

                //define
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                objDataTable.InsertParam("@QUOTA", Convert.ToString(intQuota));
                objDataTable.InsertParam("@INTERNET_ON", Convert.ToString(intInternetON));
                objDataTable.InsertParam("@TEMP_QUOTA", Convert.ToString(intTemp_Quota));
                // The invariant culture gives month-first date text, which the database reads
                // whatever the current culture is.
                objDataTable.InsertParam("@TEMP_QUOTA_DATE", Convert.ToString(dtTemp_Quota_Date, System.Globalization.CultureInfo.InvariantCulture));
                objDataTable.InsertParam("@ADDITIONAL_ADD", Convert.ToString(intAdditional));

                objcwDB.ExecuteStoredProcedure("QUOTA_SET_ALL_BC", objDataTable);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
        }

        //To add the advanced quota detail settings
        public void SetAdvancedQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode,string strQuotaMessage,int intQuotaSession,int intUser_Notification,int intNotify_Time)
        {
            // Writes message, session and notification settings through QUOTA_SET_ADVANCED_BC. As
            // in SetQuotaDetails, errors are logged and rethrown.
            //declare
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();

                //define
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                // The message goes in unconverted, so a null string reaches InsertParam as null
                // rather than as empty text.
                objDataTable.InsertParam("@QUOTA_MESSAGE", strQuotaMessage);
                objDataTable.InsertParam("@QUOTA_SESSION", Convert.ToString(intQuotaSession));
                objDataTable.InsertParam("@USER_NOTIFICATION", Convert.ToString(intUser_Notification));
                objDataTable.InsertParam("@NOTIFY_TIME", Convert.ToString(intNotify_Time));

                objcwDB.ExecuteStoredProcedure("QUOTA_SET_ADVANCED_BC", objDataTable);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
        }

        #endregion

        #region GetQuota

        //To get the quota details
        public FbDataReader getQuotaDetails(int intObjectID, int intGroupID,int intObjectType)
        {
            // The caller owns the returned reader and must close it. Only FormatException is
            // caught here, so any other exception from the lookup reaches the caller.
            //declare
            FbDataReader Reader = null;
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();
                
                //define
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                Reader = objcwDB.SearchStoredProcedureReader("QUOTA_GET_ALL_BC", objDataTable);
            }
            catch (FormatException fEx)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace, 0, true);
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
            // Null when a FormatException was caught, so callers must check it before reading.
            return Reader;
        }

        #endregion

        #region SetEnableQuota

        //To set the quota status
        public void SetEnableQuota(int intObjectID, int intGroupID, int intObjectType, int intSchType, int intQuotaON, int intMode)
        {

            // The parameter order differs from SetQuotaDetails, with object ID before group ID.
            // Match arguments to this signature, not to the other methods.
            //declare
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();

                //define
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@SCHEDULE_TYPE", Convert.ToString(intSchType));
                objDataTable.InsertParam("@QUOTA_ON", Convert.ToString(intQuotaON));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));

                objcwDB.ExecuteStoredProcedure("QUOTA_SET_ENABLE_BC", objDataTable);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
        }

        #endregion

        #region GetQuotaStatus

        //to get the quota status       
        public int getQuotaStatus(int intObjectId, int intObjectType, int intGroupID)
        {
            // Returns the enabled value from QUOTA_GET_ENABLE_BC. The arguments are ordered
            // object, type, group. Any exception is logged and rethrown.
            //declare
            int intValue = 0;
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();

                //define
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                // Convert.ToInt32 accepts a boxed number or numeric text. Any other value throws,
                // and the catch logs and rethrows it.
                intValue = Convert.ToInt32(objcwDB.ExecuteStoredProcedureScalar("QUOTA_GET_ENABLE_BC", objDataTable));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
            return intValue;
        }

        #endregion

        #region GetTempQuota
        public int getTempQuota(int intObjectId, int intGroupID, int intObjectType)
        {
            // Reads the temporary quota from QUOTA_GET_TEMP_QUOTA_BC. An error is logged and
            // rethrown, so a 0 result is a stored 0.
            //declare
            int intValue = 0;
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                intValue = Convert.ToInt32(objcwDB.ExecuteStoredProcedureScalar("QUOTA_GET_TEMP_QUOTA_BC", objDataTable));

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
            return intValue;
        }
        #endregion

        #region RemoveTempQuotaDetails
        public void RemoveTempQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode)
        {
            // Clears the temporary quota through QUOTA_REMOVE_TEMP_QUOTA_BC. A failure is logged
            // and rethrown.
            cwDB objcwDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objcwDB = new cwDB();
                objDataTable = new cwDataTable();
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));

                objcwDB.ExecuteStoredProcedure("QUOTA_REMOVE_TEMP_QUOTA_BC", objDataTable);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objcwDB = null;
                objDataTable = null;
            }
        }
        #endregion
    }
}
