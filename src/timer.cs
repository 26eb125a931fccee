using System;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    /// <summary>
    /// Reads and writes timer settings through the stored procedures TIMER_GET_BC and TIMER_SET_BC.
    /// </summary>
    public class timer
    {
        #region "cwTimer function"

        /// <summary>
        /// Returns an open reader that the caller must close. All parameters are passed as strings.
        /// </summary>
        public FbDataReader getTimer(int intGroupIdVal,int intSystemIdVal,int intObjectType) 
        { 
            FbDataReader objDataReader = null;
			cwDB objDB = null;
			cwDataTable m_datatable = null;
			try 
			{
            objDB = new cwDB();
			m_datatable = new cwDataTable();  
			// The read passes @PARENTGROUP_ID, while updateTimer passes @GROUP_ID. Each name must
			// match its procedure's parameter.
			m_datatable.InsertParam("@PARENTGROUP_ID",Convert.ToString(intGroupIdVal));
			m_datatable.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
            m_datatable.InsertParam("@OBJECT_TYPE",Convert.ToString(intObjectType));
            objDataReader = objDB.SearchStoredProcedureReader("TIMER_GET_BC", m_datatable);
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
				objDB = null;
				m_datatable = null;
			}
        }

        public void updateTimer(int intGroupIdVal, int intSystemIdVal, int intObjectType, int TimerType, string TimerPeriod)
        {
            cwDB objDB = null;
            cwDataTable m_datatable = null;
            try
            {
                objDB = new cwDB();
                m_datatable = new cwDataTable();

                m_datatable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                m_datatable.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
                m_datatable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                m_datatable.InsertParam("@TIMER_TYPE", Convert.ToString(TimerType).Trim());
                // Convert.ToString returns a null string unchanged, so a null TimerPeriod throws
                // at Trim before anything is written.
                m_datatable.InsertParam("@TIMER_PERIOD", Convert.ToString(TimerPeriod).Trim());
                objDB.ExecuteStoredProcedure("TIMER_SET_BC", m_datatable);              

            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                objDB = null;
                m_datatable = null;
            }        
        }
        #endregion
    }
}
