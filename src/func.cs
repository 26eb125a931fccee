using System;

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
    }
}
