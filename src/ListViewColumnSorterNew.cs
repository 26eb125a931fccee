using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VeldeRel {
    /// <summary>
    /// Sorts ListView rows. Column 0 compares whole items through m_FirstObjectCompare. Any other
    /// column compares the trimmed text of that subitem through m_ObjectCompare, and the result is
    /// negated for Descending order.
    /// </summary>
    public class ListViewColumnSorterNew : IComparer {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int m_intColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder m_OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private NumberCaseInsensitiveComparer m_ObjectCompare;
        /// <summary>
        /// First object comparer object
        /// </summary>
        private ImageTextComparer m_FirstObjectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorterNew() {
            // Initialize the column to '0'
            m_intColumnToSort = 0;
            // Initialize the sort order to 'Ascending'
            m_OrderOfSort = SortOrder.Ascending;
            // Initialize the CaseInsensitiveComparer object
            m_ObjectCompare = new NumberCaseInsensitiveComparer();
            // Initialize the first object comparer object
            m_FirstObjectCompare = new ImageTextComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y) {
            // Stays 0 if anything fails before a comparison finishes, so the pair is treated as
            // equal.
            int intResult = 0;
            try {
                // Cast the objects to be compared to ListViewItem objects
                ListViewItem objListviewX = (ListViewItem)x;
                ListViewItem objListviewY = (ListViewItem)y;

                // Compare the two items
                if (m_intColumnToSort == 0) {
                    // Column 0 passes the full ListViewItem objects rather than their text.
                    intResult = m_FirstObjectCompare.Compare(x, y);
                }
                else {
                    // Compare the two items
                    string strText1;
                    // A row with fewer subitems than the sort column compares as empty text
                    // instead of throwing on the index.
                    if (objListviewX.SubItems.Count > m_intColumnToSort) {
                        strText1 = objListviewX.SubItems[m_intColumnToSort].Text;
                    }
                    else {
                        strText1 = "";
                    }
                    string strText2;
                    if (objListviewY.SubItems.Count > m_intColumnToSort) {
                        strText2 = objListviewY.SubItems[m_intColumnToSort].Text;
                    }
                    else {
                        strText2 = "";
                    }

                    // Trimming keeps leading and trailing spaces from affecting the order.
                    intResult = m_ObjectCompare.Compare(strText1.Trim(), strText2.Trim());
                }

                // Calculate correct return value based on object comparison
                if (m_OrderOfSort == SortOrder.Ascending) {
                    // Ascending sort is selected, return typical result of compare operation
                    return intResult;
                }
                else if (m_OrderOfSort == SortOrder.Descending) {
                    // Descending sort is selected, return negative result of compare operation
                    return (-intResult);
                }
                else {
                    // Return '0' to indicate they are equal
                    return 0;
                }
            }
            catch (Exception ex) {
                // Logs the error and shows it to the user. During a sort this happens for each
                // failing comparison.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return intResult;
        }

        #region === PROPERTIES ===

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn {
            // Only stores the index. Nothing is re-sorted here.
            set {
                m_intColumnToSort = value;
            }
            get {
                return m_intColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order {
            // SortOrder.None makes Compare return 0 for every pair.
            set {
                m_OrderOfSort = value;
            }
            get {
                return m_OrderOfSort;
            }
        }

        #endregion
    }
}
