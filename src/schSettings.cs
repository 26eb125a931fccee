/*
 * Stored-procedure calls for per-group settings: block messages, application mode, internet
 * on/off, schedules, ports, bypassed executables, file categories and extensions, and copying
 * settings between groups. Most public methods build a fresh cwDB and a cwDataTable, add each
 * named parameter as text, run one procedure, and then drop both references. On failure they log
 * the HRESULT, message and stack trace through BCAddin.SendLogToConsole and rethrow;
 * getQuotaStatus, UpdateGroupSettings and GetCategoryCount only log and return.
 * checkCurScheduleStatus reads the rows that getSchedules returns and tests each one against the
 * current time, using the bit masks built by getWeekNo and getMonthNo. Methods that return an
 * FbDataReader hand it back open, so the caller must read it and close it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Strings;
using static Microsoft.VisualBasic.Constants;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using static Microsoft.VisualBasic.Interaction;
using static Microsoft.VisualBasic.DateAndTime;

namespace VeldeRel
{
	/// <summary>
	/// The only instance state is the three schedule-kind fields at the end of the class. Each call
	/// opens its own cwDB, so one instance can serve any number of calls in any order.
	/// </summary>
	public class schSettings
	{

		/// <summary>
		/// Returns the open reader from GROUP_GET_MESSAGES for the group. The integer id is passed
		/// as its decimal text, and the caller owns the reader and must close it.
		/// </summary>
		public FbDataReader getMessages(int intGroupTag)
		{
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
				drReader = dbDB.SearchStoredProcedureReader("GROUP_GET_MESSAGES", cwDTMethods);
				return drReader;
			}
			catch (Exception ex)
			{
				// Closes a reader that was obtained before the failure, so a failed call does not
				// leave it open, and then logs and rethrows.
				if (drReader != null)
				{
					if (!drReader.IsClosed)
					{
						drReader.Close();
					}
					drReader = null;
				}
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}

		public void UpdateGroupMessages(string strBlockMessage, string strURL, short intDisUrlMsg, int intGroupIDval)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				cwDTMethods.InsertParam("@URL_FILTER_MESSAGE", strBlockMessage);
				cwDTMethods.InsertParam("@ENABLE_URL_MESSAGE", Convert.ToString(intDisUrlMsg));
				cwDTMethods.InsertParam("@REDIRECT_URL", strURL);
				dbDB.ExecuteStoredProcedure("GROUP_SET_MESSAGES_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		public void UpdateGroupMessagesApp(string strAppMessage, short intDisAppMsg, int intGroupIDval)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				cwDTMethods.InsertParam("@APP_BLOCKER_MESSAGE", strAppMessage);
				cwDTMethods.InsertParam("@ENABLE_APP_MESSAGE", Convert.ToString(intDisAppMsg));
				dbDB.ExecuteStoredProcedure("GROUP_SET_MESSAGE_APP_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Stores one mode value through SETTINGS_SET_MODE_BC. No group id is passed, so the value
		/// is not tied to a group.
		/// </summary>
		public void UpdateAppMode( short intAppMode)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@APP_MODE", Convert.ToString(intAppMode));
				dbDB.ExecuteStoredProcedure("SETTINGS_SET_MODE_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Reads the mode value that UpdateAppMode stores and converts the scalar with
		/// Convert.ToInt16, so the value must fit in a short.
		/// </summary>
		public short getAppMode()
		{
			short intAppMode;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				intAppMode = Convert.ToInt16(dbDB.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_BC", cwDTMethods));
				return intAppMode;
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Sets internet access on or off for an object of the given type. It returns true only
		/// when the scalar from SET_INTERNET_ONOFF is greater than 0, so 0 or a negative result
		/// gives false.
		/// </summary>
		public bool InternetOnOff(int intObjectid, int intInternetOn, int intObjectType)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			int intResult;
			bool status = false;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@OBJECT_ID", Convert.ToString(intObjectid));
				cwDTMethods.InsertParam("@INT_ON", Convert.ToString(intInternetOn));
				cwDTMethods.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				intResult = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("SET_INTERNET_ONOFF", cwDTMethods));
				if (intResult > 0)
				{
					status = true;
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return status;
		}
		/// <summary>
		/// Maps an English day name, in any letter case, to one bit: Sunday 1, Monday 2, Tuesday 4
		/// and so on, doubling up to Saturday 64. Any other text gives 0, which matches no weekday
		/// mask. A null name throws inside the try, is logged, and also gives 0.
		/// </summary>
		private int getWeekNo(string strDay)
		{
			int intWeekDayNo = 0;
			try
			{
				if (strDay.ToLower() == "sunday")
				{
					intWeekDayNo = 1;
				}
				else if (strDay.ToLower() == "monday")
				{
					intWeekDayNo = 2;
				}
				else if (strDay.ToLower() == "tuesday")
				{
					intWeekDayNo = 4;
				}
				else if (strDay.ToLower() == "wednesday")
				{
					intWeekDayNo = 8;
				}
				else if (strDay.ToLower() == "thursday")
				{
					intWeekDayNo = 16;
				}
				else if (strDay.ToLower() == "friday")
				{
					intWeekDayNo = 32;
				}
				else if (strDay.ToLower() == "saturday")
				{
					intWeekDayNo = 64;
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

			return intWeekDayNo;

		}
		/// <summary>
		/// Maps month n to the bit 2^(n-1): January 1, March 4, December 2048. Any value outside 1
		/// to 12 gives 0, which matches no month mask.
		/// </summary>
		private int getMonthNo(int intMonthNo)
		{
			int intMonNo = 0;
			try
			{
				if (intMonthNo == 1)
				{
					intMonNo = 1;
				}
				else if (intMonthNo == 2)
				{
					intMonNo = 2;
				}
				else if (intMonthNo == 3)
				{
					intMonNo = 4;
				}
				else if (intMonthNo == 4)
				{
					intMonNo = 8;
				}
				else if (intMonthNo == 5)
				{
					intMonNo = 16;
				}
				else if (intMonthNo == 6)
				{
					intMonNo = 32;
				}
				else if (intMonthNo == 7)
				{
					intMonNo = 64;
				}
				else if (intMonthNo == 8)
				{
					intMonNo = 128;
				}
				else if (intMonthNo == 9)
				{
					intMonNo = 256;
				}
				else if (intMonthNo == 10)
				{
					intMonNo = 512;
				}
				else if (intMonthNo == 11)
				{
					intMonNo = 1024;
				}
				else if (intMonthNo == 12)
				{
					intMonNo = 2048;
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return intMonNo;
		}
		/// <summary>
		/// Reads ACTIVE_SCH from INTERNET_GET_SCH_BC for the object, object type and group. With no
		/// rows, or only null values, it returns 0.
		/// </summary>
		public int getSchedule(int intObjectId, int intObjectType, int intGroupid)
		{
			int intSCHstatus = 0;
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
				cwDTMethods.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupid));
				drReader = dbDB.SearchStoredProcedureReader("INTERNET_GET_SCH_BC", cwDTMethods);

				if (drReader != null)
				{
					// Each row overwrites the result, so the last row with a non-null ACTIVE_SCH
					// wins.
					while (drReader.Read())
					{
						// A database NULL comes back as DBNull, which this check skips.
						if (!(drReader["ACTIVE_SCH"] is DBNull))
						{
							intSCHstatus = Convert.ToInt32(drReader["ACTIVE_SCH"]);
						}
					}
				}
				// The reader is closed here on success. On failure the catch closes it before
				// rethrowing.
				drReader.Close();
				drReader = null;
			}
			catch (Exception ex)
			{
				if ((drReader != null) && !drReader.IsClosed)
				{
					drReader.Close();
				}
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				drReader = null;
				dbDB = null;
				cwDTMethods = null;
			}


			return intSCHstatus;
		}

		/// <summary>
		/// Runs the same procedure as getSchedule but reads ACTIVE_SCH_TYPE instead of ACTIVE_SCH.
		/// It returns 0 when there are no rows.
		/// </summary>
		public int getInternetStatus(int intObjectId, int intObjectType, int intGroupid)
		{
			int intSCHstatus = 0;
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
				cwDTMethods.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupid));
				drReader = dbDB.SearchStoredProcedureReader("INTERNET_GET_SCH_BC", cwDTMethods);
				if (drReader != null)
				{
					// Each row overwrites intSCHstatus, so the value from the last row is
					// returned.
					while (drReader.Read())
					{

						intSCHstatus = Convert.ToInt32(drReader["ACTIVE_SCH_TYPE"]);

					}
				}
				drReader.Close();
				drReader = null;
			}
			catch (Exception ex)
			{
				if ((drReader != null) && !drReader.IsClosed)
				{
					drReader.Close();
				}
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				drReader = null;
				dbDB = null;
				cwDTMethods = null;
			}

			return intSCHstatus;
		}
		/// <summary>
		/// Returns the scalar from QUOTA_GET_ENABLE_BC. A failure is logged but not rethrown, and
		/// the method then returns 0, so callers cannot tell an error from a real 0.
		/// </summary>
		public int getQuotaStatus(int intObjectId, int intObjectType, int intGroupID)
		{
			int intQuotaStatus = 0;

			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
				cwDTMethods.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
				intQuotaStatus = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("QUOTA_GET_ENABLE_BC", cwDTMethods));
			}

            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return intQuotaStatus;
		}

		/// <summary>
		/// Returns the open reader of schedule rows for the group and schedule type. The caller
		/// must close it; checkCurScheduleStatus does so after its loop.
		/// </summary>
		public FbDataReader getSchedules (int intGroup, int intSchType)
		{
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{

				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
				cwDTMethods.InsertParam("@SCH_TYPE", Convert.ToString(intSchType));
				drReader = dbDB.SearchStoredProcedureReader("GROUP_GET_SCHEDULER_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return drReader;
		}

		/// <summary>
		/// Returns the scalar from APP_SCH_GET_ENABLE_BC for the group as an int, read the same way
		/// as getAppMode.
		/// </summary>
		public int getAppSchedulerState(int intGroupValue)
		{
			int intResult;
			cwDB dbDB;
			cwDataTable cwDTMethods;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupValue));
				intResult = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("APP_SCH_GET_ENABLE_BC", cwDTMethods));
				return intResult;
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}

		public void UpdateAppScheduler(int intGroupTag, int intAppSchState)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
				cwDTMethods.InsertParam("@ENABLE_APP_SCH", Convert.ToString(intAppSchState));
				dbDB.ExecuteStoredProcedure("APP_SCH_SET_BC", cwDTMethods);
			}
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Returns 1 when any type-1 schedule row of the group covers the current time, and 0
		/// otherwise. Rows are read in the order getSchedules returns them, and the first match
		/// stops the loop. A row whose DAILY_WEEKLY_MONTHLY value is not one of the three kind
		/// fields is skipped.
		/// </summary>
		public short checkCurScheduleStatus(int intSchGroup)
		{
			DateTime dtNow = func.getCurDate();
			// The day name and month come from the full current date before dtNow is reduced to a
			// time of day below.
			string strDayName = dtNow.DayOfWeek.ToString();
			int intResult;
			FbDataReader drReader = null;

			int intMonthNo = dtNow.Month;
			short functionReturnValue = 0;
			try
			{
				// Formatting as short time and parsing back gives today's date with only the hour
				// and minute, so 14:37:52 becomes 14:37 today. The start and stop times get the
				// same treatment, so only times of day are compared and the stored dates do not
				// matter.
				dtNow = Convert.ToDateTime(FormatDateTime(dtNow, DateFormat.ShortTime));
				drReader = getSchedules(intSchGroup, 1);
				while (drReader.Read())
				{
					intResult = Convert.ToInt32(drReader["DAILY_WEEKLY_MONTHLY"]);
					// START_TIME and STOP_TIME are cast straight to DateTime, so every row must
					// hold non-null values in both columns.
					DateTime start_time = Convert.ToDateTime(FormatDateTime(((DateTime)drReader["START_TIME"]), DateFormat.ShortTime));
					DateTime stop_time = Convert.ToDateTime(FormatDateTime(((DateTime)drReader["STOP_TIME"]), DateFormat.ShortTime));
					if (intResult == m_cINTDAILYSCH)
					{
						// The start is included and the stop is not. For 08:00 to 17:00, a time of
						// 08:00 or 16:59 matches, but 17:00 does not.
						if ((DateTime.Compare(dtNow, start_time) >= 0) & (DateTime.Compare(dtNow, stop_time) < 0))
						{
							functionReturnValue = 1;
							break;
						}
					}
					else if (intResult == m_cINTWEEKLYSCH)
					{
						// WEEKDAYS is a sum of getWeekNo bits. For example, 42 = 2 + 8 + 32 means
						// Monday, Wednesday and Friday, and on a Wednesday 42 & 8 = 8 is non-zero,
						// so the day matches.
						intResult = Convert.ToInt32(drReader["WEEKDAYS"]);

						// The non-short-circuit & evaluates all three conditions, and all of them
						// must be true.
						if (Convert.ToBoolean(intResult & getWeekNo(strDayName)) & (DateTime.Compare(dtNow, start_time) >= 0) & (DateTime.Compare(dtNow, stop_time) < 0))
						{
							functionReturnValue = 1;
							break;
						}
					}
					else if (intResult == m_cINTMONTHLYSCH)
					{
						// MONTHS is a sum of getMonthNo bits. For example, 5 = 1 + 4 covers
						// January and March, so in March 5 & 4 = 4 and the month matches.
						intResult = Convert.ToInt32(drReader["MONTHS"]);
						// The window is half-open, as in the daily and weekly branches.
						if (Convert.ToBoolean(intResult & getMonthNo(intMonthNo)) & (DateTime.Compare(dtNow, start_time) >= 0) & (DateTime.Compare(dtNow, stop_time) < 0))
						{
							functionReturnValue = 1;
							break;
						}
					}
				}
				// Reached after the loop ends or after a break on the first match, so the reader
				// is closed on both paths.
				drReader.Close();


			}
			catch (Exception ex)
			{
				// The catch closes the reader and rethrows without logging. getSchedules logs its
				// own failures, but errors raised while reading rows are passed up unlogged.
				if (drReader != null)
				{
					if (!drReader.IsClosed)
						drReader.Close();
					drReader = null;
				}
				throw ex;
			}


			finally
			{
				drReader = null;
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Returns true when the procedure reports more than 0 for the removal. Parameters are
		/// bound in the order they are inserted, which matches the procedure but not this method's
		/// signature.
		/// </summary>
		public bool removeSchedule(int intGroupSCHid, int intGroupId, int intSchType)
		{
			bool blnStatus = false;
			int intResult = 0;
			cwDB dbDB;
			cwDataTable cwDTMethods;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
				cwDTMethods.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSCHid));
				cwDTMethods.InsertParam("@SCH_TYPE", Convert.ToString(intSchType));
				intResult = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("GROUP_REMOVE_SCHEDULERS_BC", cwDTMethods));
				if (intResult > 0)
				{
					blnStatus = true;
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return blnStatus;
		}

		public void UpdateSchedulerType(string strGroupTag, int intObjectType, short intSchedulerType)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@OBJECT_ID", strGroupTag);
				cwDTMethods.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				cwDTMethods.InsertParam("@SCHEDULE_TYPE", Convert.ToString(intSchedulerType));
				dbDB.ExecuteStoredProcedure("GROUP_SET_SCH_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Runs GROUP_TABLE_SET_SETTINGS for the group id string. A failure is only logged, so the
		/// caller gets no exception and no result.
		/// </summary>
		public void UpdateGroupSettings(string strGroupTag)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", strGroupTag);
				dbDB.ExecuteStoredProcedure("GROUP_TABLE_SET_SETTINGS", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}


		/// <summary>
		/// Inserts one schedule row through GROUP_SCHEDULER_PUT_BC and returns the scalar result as
		/// an int. The weekday and month shorts are masks in the form that getWeekNo and getMonthNo
		/// test.
		/// </summary>
		public int addSchedule(string strGroupTag, short intDayWeekMonth, short intWeekdays, short intMonths, string strStart_time, string strStop_Time, short intScheduleFor, short Int_Status, short intCustom)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			int functionReturnValue = 0;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", strGroupTag);
				cwDTMethods.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));
				cwDTMethods.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));
				cwDTMethods.InsertParam("@MONTHS", Convert.ToString(intMonths));
				cwDTMethods.InsertParam("@SCH_TYPE", Convert.ToString(intScheduleFor));
				cwDTMethods.InsertParam("@INTERNET_STATE", Convert.ToString(Int_Status));
				// Each time string is parsed with Convert.ToDateTime and written back as text, so
				// its format is normalized. A time-only string such as "08:30" takes today's date,
				// and text that does not parse throws before the procedure runs.
				cwDTMethods.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStart_time)));
				cwDTMethods.InsertParam("@STOP_TIME", Convert.ToString(Convert.ToDateTime(strStop_Time)));
				cwDTMethods.InsertParam("@CUSTOM_SCHEDULE", Convert.ToString(intCustom));
				// The group type comes from the shared static BCAddin.intConsoleGroupType, not
				// from a parameter, so it must be set before this call.
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("GROUP_SCHEDULER_PUT_BC", cwDTMethods));
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Changes an existing schedule row, identified by intSCHid, through
		/// GROUP_SCHEDULER_SET_BC. Its inputs and time handling are the same as in addSchedule.
		/// </summary>
		public bool updateSchedule(int intSCHid, int intGroupTag, short intDayWeekMonth, short intWeekdays, short intMonths, string strStart_time, string strStop_Time, short intScheduleFor, short Int_Status, short intCustom)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			bool functionReturnValue = false;
			int intResult = 0;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSCHid));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
				cwDTMethods.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));
				cwDTMethods.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));
				cwDTMethods.InsertParam("@MONTHS", Convert.ToString(intMonths));
				cwDTMethods.InsertParam("@SCH_TYPE", Convert.ToString(intScheduleFor));
				cwDTMethods.InsertParam("@INTERNET_STATE", Convert.ToString(Int_Status));
				cwDTMethods.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStart_time)));
				cwDTMethods.InsertParam("@STOP_TIME", Convert.ToString(Convert.ToDateTime(strStop_Time)));
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
				cwDTMethods.InsertParam("@CUSTOM_SCHEDULE", Convert.ToString(intCustom));
				intResult = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("GROUP_SCHEDULER_SET_BC", cwDTMethods));
				// Only a result of exactly 1 counts as success. A result of 0, 2 or anything else
				// returns false.
				if (intResult == 1)
				{
					functionReturnValue = true;
				}
				return functionReturnValue;
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}


		/// <summary>
		/// Returns the scalar from CUSTOMSCHEDULECOUNT_GET_BC as a short for the group, with the
		/// group type taken from BCAddin.intConsoleGroupType.
		/// </summary>
		public short getCustomSchedulCount(int intGroup)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			short functionReturnValue;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
				functionReturnValue = Convert.ToInt16(dbDB.ExecuteStoredProcedureScalar("CUSTOMSCHEDULECOUNT_GET_BC", cwDTMethods));
				return functionReturnValue;
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}


		/// <summary>
		/// Returns the open reader of the group's port rows from GROUP_PORTS_GET_BC. The caller
		/// must close it.
		/// </summary>
		public FbDataReader getPorts(int intGroupTag)
		{
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
				drReader = dbDB.SearchStoredProcedureReader("GROUP_PORTS_GET_BC", cwDTMethods);
				return drReader;
			}

			catch (Exception ex)
			{
				if ((drReader != null) && !drReader.IsClosed)
				{
					drReader.Close();
				}
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Replaces all of the group's ports with the rows of the list view. Column 0 holds the
		/// port number, column 1 the port type and column 2 the filter label.
		/// </summary>
		public void applyPorts(ListView lvwPort, int intGroupIDval)
		{
			int intPortNo;
			int intFilterType = 1;
			cwDB dbDB;
			cwDataTable cwDTMethods;

			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				// All existing ports are removed before any insert, so the list view becomes the
				// complete set of ports. An empty list leaves the group with no ports.
				dbDB.ExecuteStoredProcedure("GROUP_PORTS_REMOVE_BC", cwDTMethods);
				foreach (ListViewItem itmLoop in lvwPort.Items)
				{
					// The trimmed text must parse as an int. If it does not, the exception is
					// rethrown after the removal has run and after the earlier items were
					// inserted, so only part of the list is saved.
					intPortNo = Convert.ToInt32(itmLoop.Text.Trim());
					// "HTTP Filter" maps to 1, "Blocked" to 4 and "HTTPS Filter" to 5. Any other
					// label leaves intFilterType unchanged: 1 for the first item, or the previous
					// item's type after that.
					if (itmLoop.SubItems[2].Text == "HTTP Filter")
					{
						intFilterType = 1;
					}
					else if (itmLoop.SubItems[2].Text == "Blocked")
					{
						intFilterType = 4;
					}
					else if (itmLoop.SubItems[2].Text == "HTTPS Filter")
					{
						intFilterType = 5;
					}
					// Each port is inserted by a separate InsertPort call with its own cwDB, so
					// each insert runs as a separate procedure call.
					InsertPort(itmLoop.SubItems[1].Text, intFilterType, intPortNo, intGroupIDval);
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Adds one port row for the group through GROUP_PORT_PUT_BC. The port type string is
		/// passed unchanged and the numbers as text.
		/// </summary>
		public void InsertPort(string strPortType, int intFilterType, int intPortNo, int intGroupIDval)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				cwDTMethods.InsertParam("@PORT_NUMBER", Convert.ToString(intPortNo));
				cwDTMethods.InsertParam("@FILTER_TYPE", Convert.ToString(intFilterType));
				cwDTMethods.InsertParam("@PORT_TYPE", strPortType);
				dbDB.ExecuteStoredProcedure("GROUP_PORT_PUT_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
		    finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}


		/// <summary>
		/// Returns the open reader of the group's bypassed executables from
		/// GROUP_BYPASS_GET_EXES_BC. The caller must close it.
		/// </summary>
		public FbDataReader getBypassEXEs(int intGroupTag)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			FbDataReader drReader = null;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
				drReader = dbDB.SearchStoredProcedureReader("GROUP_BYPASS_GET_EXES_BC", cwDTMethods);
				return drReader;
			}
			catch (Exception ex)
			{
				if ((drReader != null) && !drReader.IsClosed)
				{
					drReader.Close();
				}
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Syncs the list view with the stored bypass rows. alList holds existing row ids, and list
		/// items carry their id in Tag, or null for new items.
		/// </summary>
		public void applyBypassExes(ListView lvwApplication, int intGroupIDval, ArrayList alList) {
			cwDB dbDB;
			cwDataTable cwDTMethods;
			int i = 0;
			try
			{
				// Any id in alList that no list item carries is deleted through
				// GROUP_BYPASS_REMOVE_EXE_BC, one call per id. For example, with ids 3, 7 and 9
				// and tags 3 and 9, only 7 is removed.
				for (i = 0; i <= alList.Count - 1; i++)
				{
					if (!checkByPassIDonLstView(lvwApplication, Convert.ToInt32(alList[i])))
					{
						dbDB = new cwDB();
						cwDTMethods = new cwDataTable();
						cwDTMethods.InsertParam("@EXE_BYP_ID", alList[i].ToString());
						dbDB.ExecuteStoredProcedure("GROUP_BYPASS_REMOVE_EXE_BC", cwDTMethods);
					}
				}
				// Only items with a null Tag are inserted. Items that already have an id are
				// neither inserted nor updated here.
				foreach (ListViewItem itmLoop in lvwApplication.Items)
				{
					if (itmLoop.Tag == null)
					{
						InsertApplication(itmLoop.Text.Trim(), itmLoop.SubItems[1].Text, intGroupIDval);
					}
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Returns true when any list item's Tag converts to intTag. The scan does not stop at the
		/// first match, and an exception ends the scan and returns whatever was found up to that
		/// point.
		/// </summary>
		private bool checkByPassIDonLstView(ListView lvwApplication, int intTag)
		{
			bool blnstatus = false;
			try
			{
				foreach (ListViewItem itmLoop in lvwApplication.Items)
				{
					// Convert.ToInt32 turns a null Tag into 0, so new, untagged items match only
					// an id of 0.
					if (Convert.ToInt32(itmLoop.Tag) == intTag)
					{
						blnstatus = true;
					}
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return blnstatus;
		}

		/// <summary>
		/// Failures are logged and rethrown, so the caller can keep the edit and show the error.
		/// </summary>
		public void UpdateByPassApplication(int intByPassExeID, string strApplicationName, string strDescription)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@EXE_BYP_ID", Convert.ToString(intByPassExeID));
				cwDTMethods.InsertParam("@EXE_NAME", strApplicationName);
				cwDTMethods.InsertParam("@EXE_DESC", strDescription);
				dbDB.ExecuteStoredProcedure("GROUP_BYPASS_SET_EXE_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Adds one bypassed executable name and description for the group through
		/// GROUP_BYPASS_PUT_EXE_BC. applyBypassExes calls it for each untagged list item.
		/// </summary>
		public void InsertApplication(string strEXE, string strDesc, int intGroupIDval)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@EXE_NAME", strEXE);
				cwDTMethods.InsertParam("@EXE_DESC", strDesc);
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				dbDB.ExecuteStoredProcedure("GROUP_BYPASS_PUT_EXE_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

		    finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Copies the selected setting from the source group to the destination group through
		/// COPY_SET_SETTING_BC. It returns true only when the result is greater than 0.
		/// </summary>
		public bool CopySetting(int IntSetting, int intSourceGroup, int intDestinationGroup, int intGroupType)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			int intResult;
			bool status = false;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@SETTING", Convert.ToString(IntSetting));
				cwDTMethods.InsertParam("@SOURCE", Convert.ToString(intSourceGroup));
				cwDTMethods.InsertParam("@DESTINATION", Convert.ToString(intDestinationGroup));
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
				// The scalar is read with Convert.ToInt16, so it must lie between -32768 and
				// 32767. A larger value throws an OverflowException, which is logged and rethrown.
				intResult = Convert.ToInt16(dbDB.ExecuteStoredProcedureScalar("COPY_SET_SETTING_BC", cwDTMethods));
				if (intResult > 0)
				{
					status = true;
				}
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return status;
		}

		/// <summary>
		/// Runs INTERNETSETTINGS_SET_CHILDS_BC with the group id and group type passed as text.
		/// </summary>
		public void setInternetSettingsToChilds(int intGroupIDval, int intGroupType)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
				dbDB.ExecuteStoredProcedure("INTERNETSETTINGS_SET_CHILDS_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		public void clearInternetSettings(int intGroupIDval, int intComputerIdVal, int intGroupType)
		{
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
				cwDTMethods.InsertParam("@OBJECT_ID", Convert.ToString(intComputerIdVal));
				cwDTMethods.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
				dbDB.ExecuteStoredProcedure("INTERNETSETTINGS_SET_CLEAR_BC", cwDTMethods);
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
		}

		/// <summary>
		/// Returns the open reader from GROUP_CATEGORY_GET_BC for the group. The caller must close
		/// it.
		/// </summary>
		public FbDataReader getGroupFilterCategory(int intGroup)
		{
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
				drReader = dbDB.SearchStoredProcedureReader("GROUP_CATEGORY_GET_BC", cwDTMethods);
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return drReader;
		}

		/// <summary>
		/// Returns a DataSet from FILE_CATEGORY_GET_BC with the group id passed. A DataSet holds
		/// its rows in memory, so there is no reader to close.
		/// </summary>
		public DataSet getFilterCategory(int intGroup)
		{
			DataSet dsResult;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
				dsResult = dbDB.SearchStoredProcedure("FILE_CATEGORY_GET_BC", cwDTMethods);
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return dsResult;
		}

		/// <summary>
		/// Calls the same FILE_CATEGORY_GET_BC procedure as getFilterCategory, but with no
		/// parameters at all.
		/// </summary>
		public DataSet getCategory()
		{
			DataSet dsResult;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				dsResult = dbDB.SearchStoredProcedure("FILE_CATEGORY_GET_BC", cwDTMethods);
			}
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }

            finally
            {
                dbDB = null;
				cwDTMethods = null;
			}

			return dsResult;
		}

		/// <summary>
		/// Adds a category by name through FILE_CATEGORY_PUT_BC and returns the scalar result as an
		/// int.
		/// </summary>
		public int InsertFileCategory(string strCategoryName)
		{
			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@CATEGORY_NAME", strCategoryName);
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("FILE_CATEGORY_PUT_BC", cwDTMethods));
			}
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Links a category to a group with a filter status through GROUP_CATEGORY_PUT_BC and
		/// returns the scalar result as an int.
		/// </summary>
		public int InsertGroupCategory(int intCategoryId, int intGroupId, int intFilterStatus)
		{
			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{

				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
				cwDTMethods.InsertParam("@FILTER_STATUS", Convert.ToString(intFilterStatus));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("GROUP_CATEGORY_PUT_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return functionReturnValue;
		}
		/// <summary>
		/// Removes the link between a group and a category through GROUP_CATEGORY_REMOVE_BC and
		/// returns the scalar result. The group id is added first and the category id second.
		/// </summary>
		public int RemoveGroupCategory(int intGroupId, int intCategoryId)
		{
			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
				cwDTMethods.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("GROUP_CATEGORY_REMOVE_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Deletes a category by id through FILE_CATEGORY_REMOVE_BC and returns the scalar result
		/// as an int.
		/// </summary>
		public int RemoveCategory(int intCategoryId)
		{

			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("FILE_CATEGORY_REMOVE_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Returns the open reader of the category's extensions from FILE_EXT_GET_BC. The caller
		/// must close it.
		/// </summary>
		public FbDataReader getFileExtensions(int intCategoryId)
		{
			FbDataReader drReader = null;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
				drReader = dbDB.SearchStoredProcedureReader("FILE_EXT_GET_BC", cwDTMethods);
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return drReader;
		}
		/// <summary>
		/// Deletes one extension by id through FILE_EXT_REMOVE_BC and returns the scalar result as
		/// an int.
		/// </summary>
		public int RemoveFileExtension(int intFileExtensionId)
		{
			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@FILE_EXT_ID", Convert.ToString(intFileExtensionId));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("FILE_EXT_REMOVE_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return functionReturnValue;
		}
		/// <summary>
		/// Adds an extension name under a category through FILE_EXT_PUT_BC and returns the scalar
		/// result as an int.
		/// </summary>
		public int InsertFileExtension(string strExtension, int intCategoryId)
		{
			int functionReturnValue;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@FILE_EXT_NAME", strExtension);
				cwDTMethods.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("FILE_EXT_PUT_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

            finally
            {
				dbDB = null;
				cwDTMethods = null;
			}

			return functionReturnValue;
		}
		/// <summary>
		/// Returns the count from CATEGORY_GET_COUNT_BC for the group id string. A failure is only
		/// logged and gives 0, which looks the same as a real count of 0.
		/// </summary>
		public int GetCategoryCount(string strGroupid)
		{
			int functionReturnValue = 0;
			cwDB dbDB;
			cwDataTable cwDTMethods;
			try
			{
				dbDB = new cwDB();
				cwDTMethods = new cwDataTable();
				cwDTMethods.InsertParam("@GROUP_ID", strGroupid);
				functionReturnValue = Convert.ToInt32(dbDB.ExecuteStoredProcedureScalar("CATEGORY_GET_COUNT_BC", cwDTMethods));
			}

			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

			finally
			{
				dbDB = null;
				cwDTMethods = null;
			}

			return functionReturnValue;
		}
		/// <summary>
		/// The three schedule kinds, 1 daily, 2 weekly and 3 monthly, are compared with each row's
		/// DAILY_WEEKLY_MONTHLY value in checkCurScheduleStatus. They are public, writable instance
		/// fields, so changing one changes which rows match for that instance only.
		/// </summary>
		public short m_cINTDAILYSCH = 1;
		public short m_cINTWEEKLYSCH = 2;
		public short m_cINTMONTHLYSCH = 3;
	}
}
