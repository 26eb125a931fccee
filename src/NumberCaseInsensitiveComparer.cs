using System;
using System.Collections;

namespace VeldeRel {
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer {
        // Constructors
        public NumberCaseInsensitiveComparer() {
        }
        // Methods
        public new int Compare(object x, object y) {
            // Same logic as ImageTextComparer.NumberCaseInsensitiveComparer. Because of new, only
            // calls through this type reach it.
            int intFirst, intSecond;
            int intResult = 0;
            try {
                // Two all-digit strings compare as integers, so "9" comes before "10". "" counts
                // as 0.
                if (x is string && this.IsWholeNumber((string)x) && y is string && this.IsWholeNumber((string)y)) {
                    if (x.ToString() == "") {
                        intFirst = 0;
                    }
                    else {
                        // Values above Int32.MaxValue throw, and the pair then compares as 0.
                        intFirst = Convert.ToInt32(x);
                    }
                    if (y.ToString() == "") {
                        intSecond = 0;
                    }
                    else {
                        intSecond = Convert.ToInt32(y);
                    }
                    intResult = base.Compare(intFirst, intSecond);
                }
                else {
                    // Anything else falls back to the case-insensitive comparison.
                    intResult = base.Compare(x, y);
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return intResult;
        }

        private bool IsWholeNumber(string strNumber) {
            bool boolReturn = false;
            System.Text.RegularExpressions.Regex objRegex = new System.Text.RegularExpressions.Regex("[^0-9]");
            try {
                boolReturn = !objRegex.IsMatch(strNumber);
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return boolReturn;
        }
    }
}
