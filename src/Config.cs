using System.Globalization;

namespace VeldeRel
{
    /// <summary>
    /// Levels passed to BCAddin.SendLogToConsole.
    /// </summary>
    public enum LogLevel
    {
        High = 1,
        Medium = 2
    }

    /// <summary>
    /// Globals shared by the add-in's forms and message builders.
    /// </summary>
    public class Config
    {
        public const string g_cSTRMSGTITLE = "VeldeRel";
        public static readonly CultureInfo g_cENGLISHCULTURE = new CultureInfo("en-US");

        // Field separator of the console messages (character 11).
        public static string g_Chr = "\u000B";

        // Characters refused in names; the second set allows '*' and '_'.
        public static char[] g_anyOfName = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"".ToCharArray();
        public static char[] g_NewanyOfName = "`~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"".ToCharArray();

        // The open App Blocker form.
        public static frmAppBlocker g_frmAppBlocker;

        // The role of the operator working in the console.
        public static int g_INTUSERROLE;

        // The open URL filter form, which its workers reach, and the open help tip.
        public static frmURLfilter g_frmURLFilter;
        public static frmHelp g_frmHelpform;

        // The open Update Bypass Application dialog, set up by frmBypassApplication's Edit.
        public static frmUpdateBypassApplication g_UpdateBypassApplication;
        // The quota dialog's choice dialog and advanced options, opened from frmQuota.
        public static frmQuotaEnable g_frmQuotaEnable;
        public static frmAdvancedQuotaOptions g_frmAdvancedQuota;
    }
}
