/*
 * Orders ListViewItem objects first by ImageIndex and then, when the indexes are equal, by Text.
 * The text comparer ranks strings made only of digits by numeric value and compares everything
 * else case-insensitively. ListViewColumnSorterNew uses this for column 0, so rows group by icon
 * before name. Errors are logged through BCAddin.SendLogToConsole and shown in a message box, and
 * the comparison then reports 0.
 */
using System;
using System.Collections;

namespace VeldeRel {
    public class ImageTextComparer : IComparer {
        /// <summary>
        /// Resolves to the nested NumberCaseInsensitiveComparer declared below, not the
        /// namespace-level class of the same name.
        /// </summary>
        private NumberCaseInsensitiveComparer m_ObjectCompare;
        public ImageTextComparer() {
            m_ObjectCompare = new NumberCaseInsensitiveComparer();
        }
        public int Compare(object x, object y) {
            int intImage1, intImage2;
            int intResult = 0;
            try {
                // Cast the objects to be compared to ListViewItem objects
                System.Windows.Forms.ListViewItem objListviewX = (System.Windows.Forms.ListViewItem)x;
                intImage1 = objListviewX.ImageIndex;

                System.Windows.Forms.ListViewItem objListviewY = (System.Windows.Forms.ListViewItem)y;
                intImage2 = objListviewY.ImageIndex;

                // A smaller image index sorts first: indexes 0 and 2 give -1, while 2 and 0 reach
                // the else branch and give 1.
                if (intImage1 < intImage2) {
                    return -1;
                }

                if (intImage1 == intImage2) {
                    // Equal image indexes fall through to the text, so two items with icon 1 named
                    // "10" and "9" order as 9 before 10.
                    intResult = m_ObjectCompare.Compare(objListviewX.Text, objListviewY.Text);
                }
                else {
                    intResult = 1;
                }
            }
            catch (Exception ex) {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return intResult;
        }
        public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer {
            public NumberCaseInsensitiveComparer() {
            }
            /// <summary>
            /// Both values must be strings of digits only to compare as numbers. If either is not,
            /// both go to the inherited case-insensitive comparison, so "12" against "abc" compares
            /// as text.
            /// </summary>
            public new int Compare(object x, object y) {
                decimal decFirst, decSecond;
                int intResult = 0;
                try {
                    if (x is string && this.IsWholeNumber((string)x) && y is string && this.IsWholeNumber((string)y)) {
                        // The digit check accepts the empty string, which is read here as 0, so ""
                        // sorts before "5".
                        if (x.ToString() == "") {
                            decFirst = 0;
                        }
                        else {
                            // Read as decimal, so a digit string above Int32.MaxValue, such as
                            // "3000000000", still compares as a number.
                            decFirst = Convert.ToDecimal(x);
                        }
                        if (y.ToString() == "") {
                            decSecond = 0;
                        }
                        else {
                            decSecond = Convert.ToDecimal(y);
                        }
                        // The two decimals are compared by numeric value, not as text.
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
                // The pattern matches any character outside 0-9, so no match means every character
                // is a digit: "007" passes, while "-1", "1.5" and " 1" do not.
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
}
