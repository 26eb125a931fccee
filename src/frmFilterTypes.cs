/*
 * Keeps the list of file types for one category in step with the database. On load, and again
 * after each successful add or remove, FillFileTypes reads the rows through m_objSch, so the list
 * always shows what is stored. Add sends the trimmed text together with m_intCategoryId. Remove
 * deletes each selected entry by the id kept in its Tag. The load, Add and Remove handlers pass
 * any exception to ShowError, and the form stays open.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    /// <summary>
    /// Lists the file types (extensions) of the download category in m_intCategoryId, adds and
    /// removes them. The caller sets lblCategoryValue and m_intCategoryId before showing it; every
    /// change is written at once.
    /// </summary>
    public partial class frmFilterTypes : Form
    {
        /// <summary>
        /// Defaults to 0 if the caller never sets it; the list would then be read for category 0
        /// and file types inserted into it.
        /// </summary>
        public int m_intCategoryId;
        /// <summary>
        /// Every read and write on this form goes through this one instance: getFileExtensions,
        /// InsertFileExtension and RemoveFileExtension.
        /// </summary>
        public schSettings m_objSch = new schSettings();

        public frmFilterTypes()
        {
            InitializeComponent();
        }

        private void frmFilterTypes_Load(object sender, EventArgs e)
        {
            try
            {
                FillFileTypes();
                // Add starts disabled because the text box starts empty, and TextChanged enables
                // it once something is typed.
                btnAdd.Enabled = false;
                txtFileType.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Lists the category's file types; each item's Tag holds its FILE_EXT_ID.
        /// </summary>
        private void FillFileTypes()
        {
            // Declared outside the try so the finally can close the reader even when Read or
            // Items.Add throws; it stays null if getFileExtensions itself throws, hence the null
            // check.
            FbDataReader drReader = null;
            try
            {
                // Cleared first so a refill after Add or Remove replaces the items instead of
                // appending a second copy.
                lvwFileTypes.Items.Clear();
                drReader = m_objSch.getFileExtensions(m_intCategoryId);
                while (drReader.Read())
                {
                    // The raw FILE_EXT_ID value is kept as the Tag; btnRemove_Click turns it back
                    // into an int with Convert.ToInt32.
                    lvwFileTypes.Items.Add(drReader["FILE_EXT_NAME"].ToString()).Tag = drReader["FILE_EXT_ID"];
                }
            }
            finally
            {
                if (drReader != null) { drReader.Close(); }
            }
        }

        /// <summary>
        /// Adds the typed file type to the category. Characters in Config.g_anyOfName and blank
        /// input are refused first; a result that is not positive means the category has it already.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs on the untrimmed text and before the blank check, so text made only of
                // spaces passes here and is refused by the next check.
                if (txtFileType.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("File Type contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFileType.SelectAll();
                    txtFileType.Focus();
                    return;
                }
                // Catches whitespace-only input, which TextChanged still lets through because it
                // only compares against the empty string.
                if (txtFileType.Text.Trim() == "")
                {
                    MessageBox.Show("Please type in the file type that you want to add to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFileType.Focus();
                    return;
                }
                // The trimmed text is what gets stored, so "  mp3 " is saved as "mp3".
                if (m_objSch.InsertFileExtension(txtFileType.Text.Trim(), m_intCategoryId) > 0)
                {
                    FillFileTypes();
                    // Clearing the box raises TextChanged, which disables Add again until
                    // something new is typed.
                    txtFileType.Clear();
                }
                else
                {
                    MessageBox.Show("File type is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The rejected text stays in the box, selected, so the next keystroke replaces
                    // it.
                    txtFileType.SelectAll();
                }
                txtFileType.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Removes the selected file types after a confirmation.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwFileTypes.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select the file type that you want to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to delete the file type(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Each selected item is removed by its own call. If one call throws, the
                    // earlier removals stay in the database and the refill below is skipped.
                    foreach (ListViewItem item in lvwFileTypes.SelectedItems)
                    {
                        m_objSch.RemoveFileExtension(Convert.ToInt32(item.Tag));
                    }
                    FillFileTypes();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void txtFileType_TextChanged(object sender, EventArgs e)
        {
            // Only the empty string disables Add; anything else, whitespace included, enables it.
            btnAdd.Enabled = txtFileType.Text != "";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Calling Close also closes the form when it was shown with Show, where the button's
            // Cancel DialogResult alone would not close it.
            this.Close();
        }

        private void ShowError(Exception ex)
        {
            // The log entry gets the HResult, message and stack trace; the box below shows the
            // user only the HResult and message.
            BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.HResult + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
