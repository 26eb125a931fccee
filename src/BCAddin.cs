using System;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// The class the console calls. The console sets the node selected in its tree, the operator
    /// and its database here, gives the handlers that take the add-in's messages and log lines,
    /// and calls ShowCommand with the command the user chose on that node.
    /// </summary>
    public class BCAddin
    {
        public enum LogLevels
        {
            LogError = 1
        }

        // The node selected in the console. For a group node the object id is the group's own id;
        // image index 3 or 4 is a computer, whose parent is its group.
        public static int intConsoleGroupId;
        public static int intConsoleObjectId;
        public static int intConsoleParentId;
        public static string strConsoleObjectName = "";
        public static string strConsoleParentName = "";
        public static int intConsoleGroupType;
        public static int intConsoleImageIndex;
        // The schedule whose custom allowed or blocked list the console opens.
        public static int intConsoleScheduleId;

        // The operator working in the console (id 0 for the administrator).
        public static int intBCOperatorId;
        public static int intBCOperatorRole;
        public static string strBCPermissions = "";

        // The console's database and the console's handlers for messages and log lines.
        public static string strConnectionString;
        public static Action<string> ConsoleMessageHandler;
        public static Action<string, UInt32, bool> ConsoleLogHandler;

        public static void SendMessageToConsole(string strMessage)
        {
            if (ConsoleMessageHandler != null)
            {
                ConsoleMessageHandler(strMessage);
            }
        }

        public static void SendLogToConsole(string strLog, UInt32 intLevel = 0, bool blnWrite = false)
        {
            if (ConsoleLogHandler != null)
            {
                ConsoleLogHandler(strLog, intLevel, blnWrite);
            }
        }

        /// <summary>
        /// Opens the dialog of the console's command for the selected node, modally.
        /// </summary>
        public static void ShowCommand(string strCommand)
        {
            Form frmCommand;
            Config.g_INTUSERROLE = intBCOperatorRole;
            switch (strCommand)
            {
                case "Mode":
                    frmCommand = new frmMode();
                    break;
                case "DownloadFilter":
                    frmCommand = new frmDownloadFilter();
                    break;
                case "BlockPorts":
                    frmCommand = new frmBlockPorts();
                    break;
                case "BypassApplication":
                    frmCommand = new frmBypassApplication();
                    break;
                case "DisplayWarningMessage":
                    frmCommand = new frmDisplayWarningMessage();
                    break;
                case "BCClientSettings":
                    frmCommand = new frmBCClientSettings { intGroupId = intConsoleGroupId };
                    break;
                case "ExpireMessage":
                    frmCommand = new frmExpireMessage();
                    break;
                case "AppBlocker":
                    frmCommand = new frmAppBlocker();
                    break;
                case "Quota":
                    frmCommand = new frmQuota();
                    break;
                case "Timer":
                    frmCommand = new frmTimer();
                    break;
                case "URLFilter":
                case "CustomAllowedList":
                case "CustomBlockedList":
                    frmCommand = Config.g_frmURLFilter = new frmURLfilter();
                    Config.g_frmURLFilter.m_intURLGroup = intConsoleGroupId;
                    Config.g_frmURLFilter.blnCustom = strCommand != "URLFilter";
                    Config.g_frmURLFilter.blnBlocked = strCommand == "CustomBlockedList";
                    Config.g_frmURLFilter.m_intCustomSCHid = intConsoleScheduleId;
                    Config.g_frmURLFilter.g_FillCategory();
                    break;

                default:
                    throw new ArgumentException("Unknown command: " + strCommand);
            }
            using (frmCommand)
            {
                frmCommand.ShowDialog();
            }
        }
    }
}
