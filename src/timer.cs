/*
 * Reads and writes timer settings for an object through two stored procedures, TIMER_GET_BC and
 * TIMER_SET_BC. Both methods convert their integer arguments to strings and pass them in order
 * through a cwDataTable to cwDB.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    public class timer
    {
        #region "cwTimer function"

        /// <summary>
        /// Returns an open reader that the caller owns and must close.
        /// </summary>
        public FbDataReader getTimer(int intGroupIdVal,int intSystemIdVal,int intObjectType) 
        { 
            FbDataReader objDataReader = null;
			cwDB objDB = null;
			cwDataTable objDataTable = null;
			try 
			{
            objDB = new cwDB();
			objDataTable = new cwDataTable();  
			// Values are bound by position; the names only label them.
			objDataTable.InsertParam("@PARENTGROUP_ID",Convert.ToString(intGroupIdVal));
			objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
            objDataTable.InsertParam("@OBJECT_TYPE",Convert.ToString(intObjectType));
            objDataReader = objDB.SearchStoredProcedureReader("TIMER_GET_BC", objDataTable);
            return objDataReader;
			}
			catch (Exception Exc) 
			{
				if (!(objDataReader == null))
				{
					if (!objDataReader.IsClosed)
					{
						objDataReader.Close();
					}
				}
                objDataReader = null;
				throw Exc;
			}
			finally 
			{
				// Only the local references are dropped here; the returned reader stays open.
				objDB = null;
				objDataTable = null;
			}
        }

        /// <summary>
        /// Writes one timer setting. TimerType is converted to text and trimmed, and TimerPeriod is
        /// passed trimmed, so " 30 " becomes "30". Failures reach the caller without being logged
        /// here.
        /// </summary>
        public void updateTimer(int intGroupIdVal, int intSystemIdVal, int intObjectType, int TimerType, string TimerPeriod)
        {
            cwDB objDB = null;
            cwDataTable objDataTable = null;
            try
            {
                objDB = new cwDB();
                objDataTable = new cwDataTable();

                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
                objDataTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objDataTable.InsertParam("@TIMER_TYPE", Convert.ToString(TimerType).Trim());
                // A null TimerPeriod throws at Trim before anything is written.
                objDataTable.InsertParam("@TIMER_PERIOD", TimerPeriod.Trim());
                objDB.ExecuteStoredProcedure("TIMER_SET_BC", objDataTable);              

            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                objDB = null;
                objDataTable = null;
            }        
        }
        #endregion
    }
}
