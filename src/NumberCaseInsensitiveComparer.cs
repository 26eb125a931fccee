/*
 * Compares two values so that strings made only of digits order by numeric value, and all other
 * values use the case-insensitive comparison inherited from CaseInsensitiveComparer.
 * ListViewColumnSorterNew uses it on the trimmed sub-item text of every column except 0.
 * IsWholeNumber decides which path is taken. Any exception is logged, shown in a message box and
 * turned into a result of 0.
 */
using System;
using System.Collections;

namespace VeldeRel {
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer {
        public NumberCaseInsensitiveComparer() {
        }
        public new int Compare(object x, object y) {
            // Same logic as ImageTextComparer.NumberCaseInsensitiveComparer. Because of new, only
            // calls through this type reach it.
            decimal decFirst, decSecond;
            int intResult = 0;
            try {
                // For example, "100" and "20" compare as 100 > 20 and give a positive result,
                // where plain text order would put "100" first.
                if (x is string && this.IsWholeNumber((string)x) && y is string && this.IsWholeNumber((string)y)) {
                    // An empty string passes the digit check and counts as 0, which is how a
                    // missing sub-item, passed in as "", compares.
                    if (x.ToString() == "") {
                        decFirst = 0;
                    }
                    else {
                        // Read as decimal, so digit strings above Int32.MaxValue, such as
                        // "3000000000", still compare as numbers.
                        decFirst = Convert.ToDecimal(x);
                    }
                    if (y.ToString() == "") {
                        decSecond = 0;
                    }
                    else {
                        decSecond = Convert.ToDecimal(y);
                    }
                    intResult = base.Compare(decFirst, decSecond);
                }
                else {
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
            // Any non-digit character matches, so "42" returns true and "4 2" or "+4" return
            // false.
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
