/*
 * Builds the delimited request strings a client sends for filtering and scheduling settings;
 * nothing here sends or parses them. Every method returns one string laid out as separator,
 * "CWBC", separator, a three-letter request code, then the request's fields, each followed by a
 * separator, with character 11 (vertical tab) as the separator. All methods share the static
 * Config.g_Chr as the separator. Only some of them assign it, so the others depend on an earlier
 * assignment. When the group type is 1 the object name is sent; otherwise an empty field keeps the
 * same field count.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
	/// <summary>
	/// Has only static methods and no fields of its own. The only state it touches is Config.g_Chr,
	/// which it both writes and reads.
	/// </summary>
	public class BCDataProcess
	{
		/*****************************function to get schedule data *************************************/
		//================================To fetch schedule data===========================
		public static string getScheduleData(string GroupId, string SystemId, int GroupType, int intObjectType, string strObjectName, int intOverrideQuota)
		{
			string strReturnData = "";
			try
			{

				// Sets the shared separator before building the string. Methods that read
				// Config.g_Chr without setting it get this value once any setter here has run.
				Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
				// Group type 1 sends strObjectName. A null name adds nothing, because string
				// concatenation treats null as empty.
				if(GroupType == 1)
				{
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "ISH" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr + intOverrideQuota + Config.g_Chr;
				}
				else
				{
					// Other group types leave the name field empty but keep the override quota in
					// the last position. For example, ("G","S",2,3,"x",5) gives sep CWBC sep ISH
					// sep G sep S sep 2 sep 3 sep sep 5 sep.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "ISH" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + Config.g_Chr + intOverrideQuota + Config.g_Chr;
				}

			}
			catch (Exception ex)
			{
				// Logs the HRESULT, message and stack trace to the console, then rethrows so the
				// caller still sees the failure.
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

			return strReturnData;

		}
		//================================To fetch schedule data===========================


		//================================Advanced Quota Request===========================


		public static string getAdvancedQuotaData(string GroupId, string SystemId, int GroupType, int intObjectType, string strObjectName)
		{

			string strReturnData = "";
			try
			{

				Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
				// Uses the same layout as the ISH request without the override quota. The object
				// name is the final field.
				if(GroupType == 1)
				{
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "AQO" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					// An empty final field makes the string end in two separators in a row.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "AQO" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

			return strReturnData;



		}
		//================================Advanced Quota Request===========================



		//================================To fetch general settings===========================
		public static string getGSIData(string SystemId)
		{

			string strReturnData = "";
			try
			{
				// Does not assign Config.g_Chr; it uses whatever separator is already there. The
				// only field after the code is the system id.
				strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "GSI" + Config.g_Chr + SystemId + Config.g_Chr;

			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}
		//================================To fetch general settings===========================

		//================================Fetch command data===========================
		public static string getCommandData(string GroupId, string SystemId, string strCommand, int intGroupType, string strObjectName)
		{
			string strReturnData = "";
			try
			{

				Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
				if(intGroupType == 1)
				{
					// The caller supplies the request code, and the first two separators come
					// straight from Strings.Chr(11). The group type is placed before the group id
					// here, unlike the other group-based requests.
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					// Non-type-1 groups still end with an empty name field, so the string ends sep
					// sep.
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}

		//================================To fetch command data===========================

		//================================To fetch applictaionschedule data===========================
		public static string getAppScheduleData(string strGroupId, short intSystemId, int intGroupType, int intObjectType, string strObjectName)
		{
			string strReturnData = "";
			try
			{

				Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
				// Overwrites the argument, so the system id field is always "0" whatever the
				// caller passes.
				intSystemId = 0;
				if(intGroupType == 1)
				{
					// ASH uses the same field order as ISH without the override quota. For
					// example, ("G",7,1,2,"x") yields sep CWBC sep ASH sep G sep 0 sep 1 sep 2 sep
					// x sep.
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + "ASH" + Config.g_Chr + strGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + "ASH" + Config.g_Chr + strGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + intObjectType + Config.g_Chr + Config.g_Chr;
				}

			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

			return strReturnData;
		}
		//================================To fetch applictaionschedule data===========================

		//================================To fetch BlockedList data===========================
		public static string getBlockedProgramListData(string strGroupId, string strSystemId, int intGroupType, string strObjectName)
		{
			string strReturnData = "";
			try
			{

				Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
				if(intGroupType == 1)
				{
					// ABL carries no object type. The fields are group id, system id, group type
					// and then the name.
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + "ABL" + Config.g_Chr + strGroupId + Config.g_Chr + strSystemId + Config.g_Chr + intGroupType + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					strReturnData = Strings.Chr(11) + "CWBC" + Strings.Chr(11) + "ABL" + Config.g_Chr + strGroupId + Config.g_Chr + strSystemId + Config.g_Chr + intGroupType + Config.g_Chr + Config.g_Chr;
				}


			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}

			return strReturnData;
		}
		//================================To fetch BlockedList data===========================

		//================================To fetch blocked port settings and  mode for remote persons ===========================
		public static string getPortSettingsData(string GroupId, string systemId, int intGrouptype, string strObjectName)
		{
			string strReturnData = "";
			try
			{
				// This and the methods below it read Config.g_Chr without setting it, so they rely
				// on an earlier assignment.
				if(intGrouptype == 1)
				{
					// BPL uses the same four-field layout as ABL: group id, system id, group type,
					// name.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BPL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BPL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}
		//================================To fetch blocked port settings and  mode for remote persons ===========================

		//================================To fetch BYPASS message  and duration for remote persons ===========================
		public static string getMessageSettingsData(string GroupId, string systemId, int intGrouptype, string strObjectName)
		{
			string strReturnData = "";
			try
			{
				if(intGrouptype == 1)
				{
					// DWM differs from BPL only in the request code.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "DWM" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "DWM" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}
		//================================To fetch BYPASS message  and duration for remote persons ===========================


		//================================To fetch BYPASS Executable  and duration for remote persons ===========================
		public static string getByPassExeSettingsData(string GroupId, string systemId, int intGrouptype, string strObjectName)
		{
			string strReturnData = "";
			try
			{
				if(intGrouptype == 1)
				{
					// BYE differs from BPL and DWM only in the request code.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BYE" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
				}
				else
				{
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BYE" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}
		//================================To fetch BYPASS Executable  and duration for remote persons ===========================

		//================================To fetch downland filter settigns for remote person
		public static string getDownloadFilterData(string GroupId, string systemId, int intGrouptype, string strObjectName, int intCategoryCount)
		{
			string strReturnData = "";
			try
			{
				if(intGrouptype == 1)
				{
					// The category count follows the name field, so it stays in the last position.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BEL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr + intCategoryCount + Config.g_Chr;
				}
				else
				{
					// For non-type-1 groups the name field is empty. For example,
					// ("G","S",2,"x",4) gives sep CWBC sep BEL sep G sep S sep 2 sep sep 4 sep.
					strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "BEL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr + intCategoryCount + Config.g_Chr;
				}


			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;

		}
		//================================To fetch downland filter settigns for remote person

		//================================To fetch Offline settings for remote person
		public static string getOfflineSettingsData(string GroupId, string strGroupType, string strOfflineInternet, string strOfflineUrlFilter, string strOfflineAppBlocker)
		{
			string strReturnData = "";
			try
			{
				// The group type and the three offline settings arrive as strings and are copied
				// unchanged, with no branch on group type. That gives five fields after OST.
				strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "OST" + Config.g_Chr + GroupId + Config.g_Chr + strGroupType + Config.g_Chr + strOfflineInternet + Config.g_Chr + strOfflineUrlFilter + Config.g_Chr + strOfflineAppBlocker + Config.g_Chr;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;


		}
		//================================To fetch Offline setting or remote person

		//================================To BELROREN BC Client Settings - Offline filtering ==============
		public static string getBCClienteSettingsData(string GroupId, string strGroupType, string strInternetStatus, string strAppBlockerStatus)
		{
			string strReturnData = "";
			try
			{
				// Uses the same OST code as getOfflineSettingsData but sends four fields instead
				// of five, with no URL filter value. The two layouts differ only in field count.
				strReturnData = Config.g_Chr + "CWBC" + Config.g_Chr + "OST" + Config.g_Chr + GroupId + Config.g_Chr + strGroupType + Config.g_Chr + strInternetStatus + Config.g_Chr + strAppBlockerStatus + Config.g_Chr;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return strReturnData;


		}
		//================================To BELROREN BC Client Settings - Offline filtering ==============
	}
}
