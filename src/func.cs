using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Helpers shared by the forms.
    /// </summary>
    public class func
    {
        public static bool Is64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        public static DateTime getCurDate()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Shows the help tip of the owner form at the given screen spot.
        /// </summary>
        public static void showHelp(int intX, int intY, Form frmOwner)
        {
            if (Config.g_frmHelpform != null)
            {
                Config.g_frmHelpform.Close();
            }
            Config.g_frmHelpform = new frmHelp();
            Config.g_frmHelpform.Location = new Point(intX, intY);
            Config.g_frmHelpform.Show(frmOwner);
        }

        /// <summary>
        /// Shows the Copy settings dialog with the group as its source.
        /// </summary>
        public static void showCopy(int intGroup)
        {
            using (frmCopy objCopy = new frmCopy())
            {
                objCopy.m_intSourceGroup = intGroup;
                objCopy.ShowDialog();
            }
        }
    }
}
