/*
 * Checks a user's permissions against a string of per-operation flags that the OPERATIONS_GET_BC
 * stored procedure returns for an operator id. Each position in the string is an operation number,
 * and a '1' at that position grants the operation. getUserOperations returns the string so a
 * caller can keep it and pass it to allowedOperation for repeated checks, while allowOperation
 * fetches and checks in one call. When the flag string comes back empty, both checkers call
 * UserExists. If the operator is unknown, they log the problem, show an error box, set the global
 * role to -1 and end the process with exit code 1. Database errors are logged to the console with
 * their HRESULT and rethrown.
 */
using System;
using System.Windows.Forms;

namespace VeldeRel
{
    public class operations
    {
        /// <summary>
        /// Returns the raw flag string for UserId as the procedure's scalar result converted to a
        /// string, so a null result becomes an empty string rather than null. Callers can keep it
        /// and check many operations with allowedOperation without running a query for each check.
        /// </summary>
        public string getUserOperations(int UserId)
        {
            string strOperations = null;
            cwDB objCWDB = null;
            cwDataTable objActionParams = null;
            try
            {
                objCWDB = new cwDB();
                objActionParams = new cwDataTable();
                //Insert input parameters
                objActionParams.InsertParam("@OPERATOR_ID", Convert.ToString(UserId));
                //Execute stored query and get the scalar result
                strOperations = Convert.ToString(objCWDB.ExecuteStoredProcedureScalar("OPERATIONS_GET_BC", objActionParams));

            }
            catch (Exception Ex)
            {
                //on error leave!
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(Ex).ToString() + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, 0, true);
                // throw Ex makes the rethrown exception's stack trace start in this method, so the
                // trace logged on the line above is the only record of where the failure began.
                throw Ex;
            }
            finally
            {
                objCWDB = null;
                objActionParams = null;
            }
            return strOperations;
        }
        /// <summary>
        /// Checks operation number intOperationValue against a flag string from getUserOperations;
        /// for example, with "0110" the values 1 and 2 give true and 0 and 3 give false. The index
        /// is zero-based and is not range-checked, so a value at or past the string's length throws
        /// IndexOutOfRangeException, which is logged and rethrown. The ref parameter is only read.
        /// </summary>
        public bool allowedOperation(ref string strOperations, int intOperationValue)
        {
            bool blnAllow = false;
            try
            {
                if (strOperations != null && strOperations != "")
                {
                    if (strOperations[intOperationValue].ToString() == "1")
                    {
                        blnAllow = true;
                    }
                }
                else
                {
                    // An empty flag string triggers an existence check on the global operator
                    // BCAddin.intBCOperatorId, not on any id tied to strOperations; if that
                    // operator exists, the method returns false.
                    if (!UserExists(BCAddin.intBCOperatorId))
                    {
                        BCAddin.SendLogToConsole("Current user does not exist. Application is going to quit.", 0, true);
                        System.Windows.Forms.MessageBox.Show("Current user does not exist. Application is going to quit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Environment.Exit ends the process and does not return, so on this path
                        // the method never reaches its return statement.
                        Config.g_INTUSERROLE = -1;
                        Environment.Exit(1);
                    }                    
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(Ex).ToString() + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, 0, true);
                throw Ex;
            }
            
            return blnAllow;
        }

        /// <summary>
        /// Gives true only when OPERATOR_VALID_BC returns a count above zero for intOPID; a count
        /// of zero or less gives false.
        /// </summary>
        public bool UserExists(int intOPID)
        {
            bool boolExists = false;
            int intRowCount = 0;

            cwDB objCWDB = null;
            cwDataTable objActionParams = null;
            try
            {
                objCWDB = new cwDB();
                objActionParams = new cwDataTable();
                //Insert input parameters
                objActionParams.InsertParam("@OPERATOR_ID", Convert.ToString(intOPID));
                //Execute stored query and get the scalar result
                intRowCount = Convert.ToInt32(objCWDB.ExecuteStoredProcedureScalar("OPERATOR_VALID_BC", objActionParams));
                if (intRowCount > 0)
                {
                    boolExists = true;
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(Ex).ToString() + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, 0, true);
                throw Ex;
            }
            finally
            {
                objCWDB = null;
                objActionParams = null;
            }
            return boolExists;
        }
        
        /// <summary>
        /// Performs the same check as allowedOperation but fetches the flag string itself, so every
        /// call runs a query. Its existence fallback checks UserId rather than the global operator,
        /// and an out-of-range intOperationValue throws and is rethrown in the same way.
        /// </summary>
        public bool allowOperation(int UserId, int intOperationValue)
        {
            string strOperations = null;
            bool blnAllow = false;
            cwDB objCWDB = null;
            cwDataTable objActionParams = null;
            try
            {
                objCWDB = new cwDB();
                objActionParams = new cwDataTable();
                //Insert input parameters
                objActionParams.InsertParam("@OPERATOR_ID", Convert.ToString(UserId));
                //Execute stored query and get the scalar result
                strOperations = Convert.ToString(objCWDB.ExecuteStoredProcedureScalar("OPERATIONS_GET_BC", objActionParams));
                if (strOperations != null && strOperations != "")
                {
                    if (strOperations[intOperationValue].ToString() == "1")
                    {
                        blnAllow = true;
                    }
                }
                else
                {
                    if (!UserExists(UserId))
                    {
                        BCAddin.SendLogToConsole("Current user does not exist. Application is going to quit.", 0, true);
                        System.Windows.Forms.MessageBox.Show("Current user does not exist. Application is going to quit.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        Config.g_INTUSERROLE = -1;
                        System.Environment.Exit(1);
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(Ex).ToString() + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, 0, true);
                throw Ex;
            }
            finally
            {
                objCWDB = null;
                objActionParams = null;
            }
            return blnAllow;
        }

    }
}
