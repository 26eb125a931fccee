using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    partial class frmURLfilter
    {
        private delegate ListViewItem addDelegate(string strURL, int intVal);
        private delegate void DisplayDelegate(string strMessage);
        private delegate ListViewItem CheckListItem(string strURL);
        private delegate void RemListItem(string strURL);
        private delegate void ShowMessages(string strMessage);
        private delegate void VisLoading();
        private delegate void inVisLoading();
        private delegate void DisableControls();
        private delegate void EnableControls();
        private delegate void EnableApplyToClients();
        private delegate void lvwSortDel(string strValue);
        private delegate void SetColumsWidthBlackList();

        /// <summary>
        /// Runs the blocked-list import off the UI thread; the object parameter fits a
        /// ParameterizedThreadStart and holds the file path. Every touch of the form or lvwBlack
        /// goes through Invoke, because the controls belong to the UI thread. Thread abort and
        /// interrupt are caught and ignored, so stopping this thread logs nothing.
        /// </summary>
        private static void getImportBlockedURLs(object objFileName)
        {
            ArrayList arrURL = null;
            string[] strArr = null;
            addDelegate addItem = null;
            DisplayDelegate displayItem = null;
            VisLoading visPanel = null;
            inVisLoading inVisPanel = null;
            CheckListItem chkItem = null;
            RemListItem removeItem = null;
            ShowMessages showMsgs = null;
            DisableControls disCtrls = null;
            EnableControls enbCtrls = null;
            System.IO.StreamReader sr = null;
            ListViewItem myitem = null;
            bool blnInvalidUrl = false;
            bool blnURLExported = false;
            bool blnURLadded = false;
            // Next item index at which the status text is refreshed. It starts at 100 and moves up
            // by 100 each time, so the message shows 100, 200, 300 and so on.
            int i = 100;
            string strFilenameImport = "";
            string strLine = null;
            int intLineNumb = 0;
            string strChkCat = null;
            string strMessage = null;
            EnableApplyToClients enbApp = null;
            lvwSortDel lvwSortItems = null;
            SetColumsWidthBlackList colWidth = null;
            string strURL = "";
            try
            {
                arrURL = new ArrayList();
                strFilenameImport = Convert.ToString(objFileName);
                // Bound to ListViewItemCollection.Add(string, int), where the int is the image
                // index, so "addItem" with (url, 1) adds a row showing image 1.
                addItem = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                displayItem = new DisplayDelegate(DisplayStatusMessage);
                visPanel = new VisLoading(makePanelVisible);
                inVisPanel = new inVisLoading(makePanelInVisible);
                chkItem = new CheckListItem(UrlListItemCheck);
                removeItem = new RemListItem(RemoveListItem);
                showMsgs = new ShowMessages(ShowMessage);
                disCtrls = new DisableControls(DisableAllControls);
                enbCtrls = new EnableControls(EnableAllControls);
                enbApp = new EnableApplyToClients(EnableApply);
                lvwSortItems = new lvwSortDel(lvwSort);
                colWidth = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                if (Config.g_frmURLFilter != null)
                {
                    // The loading panel and the disabled controls are applied only when this runs
                    // on a worker thread. Called on the UI thread, the import runs with no panel
                    // shown.
                    if (Config.g_frmURLFilter.InvokeRequired == true)
                    {
                        Config.g_frmURLFilter.Invoke(visPanel, new object[] { });
                        Config.g_frmURLFilter.Invoke(disCtrls, new object[] { });
                        (Config.g_frmURLFilter.lvwBlack).Invoke(displayItem, new object[] { "Importing URLs... " });
                    }
                }

                if (strFilenameImport != "")
                {
                    // The whole file is read into arrURL and closed before any database insert, so
                    // the file is not held open during the slow part.
                    sr = new System.IO.StreamReader(strFilenameImport.Trim());

                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // Only lines that contain a comma are split. Any other line is added
                        // whole, as one candidate URL.
                        if (strLine.Contains(",") || strLine.Contains(","))
                        {
                            // Lines over 100 characters are cut to their first 99 characters. For
                            // example, a 150-character line keeps characters 0 to 98.
                            if (strLine.Length > 100)
                                strLine = strLine.Substring(0, 99);

                            // Lowercased and trimmed before splitting, so "A.COM, B.COM" yields
                            // "a.com" and " b.com"; each piece is trimmed again when validated.
                            strLine = strLine.ToLower().Trim();

                            // A single quote after the first character marks the line invalid, and
                            // none of its pieces are added. The flag only changes the wording of
                            // the final message.
                            if (strLine.IndexOf("'") > 0)
                            {
                                blnInvalidUrl = true;
                            }
                            else if (strLine.Contains(","))
                            {
                                // "a.com,b.com" gives two entries. ",," gives empty pieces, which
                                // are kept here and dropped later by the empty check.
                                strArr = strLine.Split(',');
                            }
                            else if (strLine.Contains(" "))
                            {
                                strArr = strLine.Split(' ');
                            }

                            if (strArr != null)
                            {
                                for (int j = 0; j <= Convert.ToInt32(strArr.Length) - 1; j++)
                                {
                                    arrURL.Add(strArr[j]);
                                }
                            }

                            // Cleared so the next line cannot add this line's pieces a second
                            // time.
                            strArr = null;
                        }
                        else
                        {
                            // Lines without a comma, including blank ones, are added untrimmed and
                            // unlowercased. Trimming happens at validation.
                            arrURL.Add(strLine);
                        }

                        intLineNumb = intLineNumb + 1;
                    }

                    sr.Close();

                    for (int k = 0; k <= arrURL.Count - 1; k++)
                    {
                        // Checked for every entry, so clearing m_blnURLload while the import runs
                        // makes the remaining entries be skipped.
                        if (Config.g_frmURLFilter.m_blnURLload)
                        {
                            strURL = Config.g_frmURLFilter.ValidatedURL(arrURL[k].ToString().Trim());

                            // An entry that validates to empty is skipped. Insertion also happens
                            // only while lvwBlack needs Invoke, that is, only from a worker
                            // thread.
                            if (strURL.Trim() != "" && (Config.g_frmURLFilter.lvwBlack).InvokeRequired)
                            {
                                if (i == k)
                                {
                                    (Config.g_frmURLFilter.lvwBlack).Invoke(displayItem, new object[] { "Importing URLs... " + i.ToString() });
                                    i = k + 100;
                                }

                                // insertURL returns a category name. An empty result, or one equal
                                // to the selected category, means the URL may go on this list. Any
                                // other category counts as an invalid URL.
                                strChkCat = Config.g_frmURLFilter.m_objURL.insertURL(strURL.Trim(), ((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value);

                                if (strChkCat == "" || strChkCat == (Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString()))
                                {
                                    if (Config.g_frmURLFilter.blnCustom == true)
                                    {
                                        // In custom mode, the import stops entirely once the list
                                        // holds intCustomURLcount items. Entries after that point
                                        // are neither inserted nor shown.
                                        if (Config.g_frmURLFilter.lvwBlack.Items.Count >= Config.g_frmURLFilter.intCustomURLcount)
                                            break;

                                        blnURLExported = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                    else
                                    {
                                        blnURLExported = Config.g_frmURLFilter.m_objURL.insertBlackList(strURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                    }

                                    // The list view changes only after the database insert reports
                                    // success. A failed insert leaves the view untouched and is
                                    // not counted as invalid.
                                    if (blnURLExported == true)
                                    {
                                        // If the URL is already shown, its row is removed and a
                                        // new row with image 1 is added. This keeps one row per
                                        // URL instead of a duplicate.
                                        myitem = (ListViewItem)(Config.g_frmURLFilter.lvwBlack).Invoke(chkItem, new object[] { strURL.Trim() });

                                        if (myitem != null)
                                        {
                                            (Config.g_frmURLFilter.lvwBlack).Invoke(removeItem, new object[] { myitem.Text.ToString() });
                                            myitem.ImageIndex = 0;

                                            (Config.g_frmURLFilter.lvwBlack).Invoke(addItem, new object[] { myitem.Text.ToString(), 1 });
                                            myitem.Selected = true;
                                        }
                                        else
                                        {
                                            (Config.g_frmURLFilter.lvwBlack).Invoke(addItem, new object[] { strURL.Trim(), 1 });
                                        }

                                        blnURLadded = true;
                                    }
                                }
                                else
                                {
                                    blnInvalidUrl = true;
                                }
                            }
                        }
                    }
                }

                // The UI is restored here whether or not a file name was given. An exception jumps
                // straight to the catch, which skips this restore.
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired == true)
                    {
                        Config.g_frmURLFilter.Invoke(inVisPanel, new object[] { });
                        Config.g_frmURLFilter.Invoke(enbCtrls, new object[] { });
                    }

                    if ((Config.g_frmURLFilter.lvwBlack).InvokeRequired)
                    {
                        (Config.g_frmURLFilter.lvwBlack).Invoke(colWidth, new object[] { });
                    }
                }

                // The success message is shown only when at least one URL was added. An import
                // that adds nothing stays silent.
                strMessage = "Successfully imported Blocked list";

                if (blnInvalidUrl == true)
                    strMessage += ", avoiding invalid URLs.";
                else
                    strMessage += ".";

                if (blnURLadded == true)
                {
                    // This flag and the Apply button change together, as in chkEnable_Click, so
                    // the user can apply the imported entries.
                    Config.g_frmURLFilter.m_blnRemove = true;

                    if (Config.g_frmURLFilter != null)
                    {
                        if (Config.g_frmURLFilter.InvokeRequired == true)
                        {
                            Config.g_frmURLFilter.Invoke(enbApp, new object[] { });
                        }
                    }

                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.m_blnURLload)
                    {
                        if (Config.g_frmURLFilter.InvokeRequired == true)
                        {
                            Config.g_frmURLFilter.Invoke(showMsgs, new object[] { strMessage });
                            // Sorts the list by passing "3" to lvwSort once the import finishes.
                            Config.g_frmURLFilter.Invoke(lvwSortItems, new object[] { "3" });
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (System.Threading.ThreadInterruptedException)
            { }
            catch (Exception ex)
            {
                // Any other failure is only logged. No message box is shown from this worker
                // thread.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
            finally
            {
                // Only clears local references. The StreamReader is not closed here.
                arrURL = null;
                strArr = null;
                addItem = null;
                displayItem = null;
                chkItem = null;
                removeItem = null;
                visPanel = null;
                inVisPanel = null;
                showMsgs = null;
                sr = null;
                myitem = null;
                disCtrls = null;
                enbCtrls = null;
                enbApp = null;
                lvwSortItems = null;
                colWidth = null;
            }
        }

        private void btnExpBlack_Click(object sender, EventArgs e)
        {
            System.IO.StreamWriter f = null;
            try
            {
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";

                // A cancelled dialog or an empty file name writes nothing.
                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    f = new System.IO.StreamWriter(SFD.FileName);

                    // Writes one URL text per line with no other columns. The import reads this
                    // format back, since a line without a comma is taken whole.
                    foreach (ListViewItem itm in lvwBlack.Items)
                    {
                        f.WriteLine(itm.Text);
                    }

                    f.Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                f = null;
            }
        }

        private void txtURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            int itmintary = 0;
            try
            {
                // 13 is the Enter key. Handled stops the default beep, and Enter then follows the
                // same permission rule that enables btnAdd in txtURL_TextChanged. Keep the two in
                // step.
                if (e.KeyChar == (char)13)
                {
                    e.Handled = true;
                    // The character at index 7 of the permission string is the add right for
                    // role-1 operators. A string shorter than 8 throws, and so does a non-digit,
                    // and both are logged and shown. An empty string leaves the right at 0.
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        itmintary = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());
                    }

                    // Operator id 0, and every role other than 1, may always add. Only role 1
                    // needs the permission character to be 1.
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (itmintary == 1)
                            {
                                btnAdd_Click(sender, ex);
                            }
                        }
                        else
                        {
                            btnAdd_Click(sender, ex);
                        }
                    }
                    else
                    {
                        btnAdd_Click(sender, ex);
                    }
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0,
                                         true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                ex = null;
            }
        }

        private void chkEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignored until the form has loaded, so setting Checked during setup does not
                // prompt or write state.
                if (blnLoaded == true)
                {
                    DialogResult rel;
                    if (chkEnable.Checked == false)
                    {
                        rel = MessageBox.Show("Are you sure you want to disable the URL filter?", Config.g_cSTRMSGTITLE,
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rel == DialogResult.No)
                        {
                            // Reverts the toggle the click just made. Setting Checked in code does
                            // not raise Click again, so this does not loop.
                            chkEnable.Checked = true;
                            return;
                        }

                        // State 0 disables and state 1 enables filtering for the current group. It
                        // is written immediately, and Apply is enabled to push the change.
                        m_objURL.UpdateURLfilterState(m_intURLGroup, 0);
                        m_blnRemove = true;
                        btnApply.Enabled = true;
                    }
                    else if (chkEnable.Checked == true)
                    {
                        rel = MessageBox.Show("Are you sure you want to enable the URL filter?", Config.g_cSTRMSGTITLE,
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rel == DialogResult.No)
                        {
                            chkEnable.Checked = false;
                            return;
                        }

                        m_objURL.UpdateURLfilterState(m_intURLGroup, 1);
                        m_blnRemove = true;
                        btnApply.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            int itmintary = 0;
            try
            {
                // An empty box always disables Add. Otherwise the rule is the same as Enter in
                // txtURL_KeyPress.
                if (txtURL.Text != "")
                {
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        itmintary = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());
                    }

                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (itmintary == 1)
                            {
                                btnAdd.Enabled = true;
                            }
                            else
                            {
                                btnAdd.Enabled = false;
                            }
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                        }
                    }
                    else
                    {
                        btnAdd.Enabled = true;
                    }
                }
                else
                {
                    btnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwURL_Click(object sender, EventArgs e)
        {
            ListView myListView = (ListView)sender;
            ListViewItem myitem = null;

            try
            {
                // Click carries no coordinates, so the cursor position is read and converted into
                // list coordinates.
                Point pt = myListView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                myitem = myListView.GetItemAt(pt.X, pt.Y);

                if (myitem != null)
                {
                    txtURL.Text = myitem.Text;
                    // The text came from an existing list entry, so Add is disabled until the user
                    // edits it.
                    btnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                int y = -31;
                // The vertical offset of the help popup depends on whether the form is in custom
                // mode.
                if (blnCustom == true)
                    y = 17;

                func.showHelp(this.Location.X + lnkHelp.Location.X + 6, this.Location.Y + lnkHelp.Location.Y + y, this);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            try
            {
                if (e.KeyChar == (char)13)
                {
                    e.Handled = true;
                    // Passes null EventArgs, so btnMoveTo_Click must not read e. Enter in this
                    // list does the same as a double-click.
                    btnMoveTo_Click(sender, ex);
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0,
                                         true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                ex = null;
            }
        }

        private void lvwURL_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnMoveTo_Click(sender, e);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem itm in lvwURL.Items)
                    {
                        itm.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void lvwURL_MouseMove(object sender, MouseEventArgs e)
        {
            ListView myListView = null;
            ListViewItem myItem = null;

            try
            {
                myListView = (ListView)sender;
                Point pt = myListView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                myItem = myListView.GetItemAt(pt.X, pt.Y);

                // m_myitem is shared by the three lists. The tooltip is rebuilt only when the item
                // under the cursor changes, not on every mouse move.
                if (myItem != m_myitem)
                {
                    m_myitem = myItem;
                    if (myItem == null)
                    {
                        // An empty string clears the tooltip while the cursor is over blank space.
                        ToolTipURL.SetToolTip(lvwURL, "");
                    }
                    else
                    {
                        ToolTipURL.RemoveAll();
                        ToolTipURL.AutomaticDelay = 500;
                        ToolTipURL.SetToolTip(lvwURL, myItem.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                myListView = null;
                myItem = null;
            }
        }

        private void lvwURL_MouseUp(object sender, MouseEventArgs e)
        {
            ListView myListView = null;
            ListViewItem mylistitem = null;
            try
            {
                myListView = (ListView)sender;
                Point pt = new Point(e.X, e.Y);
                mylistitem = myListView.GetItemAt(pt.X, pt.Y);
                // Clicking blank space removes focus from the focused item so that no row appears
                // active.
                if (mylistitem == null)
                {
                    lvwURL.ContextMenu = null;
                    if (myListView.FocusedItem != null)
                        myListView.FocusedItem.Focused = false;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // The context menu is offered only while Remove is enabled, so its actions
                    // follow the same permission as the button.
                    if (btnRemove.Enabled == true)
                        lvwURL.ContextMenuStrip = cMnuList;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                myListView = null;
                mylistitem = null;
            }
        }

        private void lvwURL_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Here you have to set the Sorter property of lvwItems, 
                // to make it sortable by the clicked column
                this.lvwURL.ListViewItemSorter = m_lvwColumnSorter;
                // Works only while the sorter is attached. Detaching it afterwards stops later
                // inserts from being re-sorted.
                sortList(sender, e);
                // Here I unbound the lvwItems ListViewItemSorter property, 
                // so no sorting occurs after all to reduce overhead.
                this.lvwURL.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwWhite_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Here you have to set the Sorter property of lvwItems, 
                // to make it sortable by the clicked column
                this.lvwWhite.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                // Here I unbound the lvwItems ListViewItemSorter property, 
                // so no sorting occurs after all to reduce overhead.
                this.lvwWhite.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwWhite_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem itm in lvwWhite.Items)
                    {
                        itm.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void lvwWhite_MouseMove(object sender, MouseEventArgs e)
        {
            ListView myListView = null;
            ListViewItem myItem = null;

            try
            {
                myListView = (ListView)sender;
                Point pt = myListView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                myItem = myListView.GetItemAt(pt.X, pt.Y);

                if (myItem != m_myitem)
                {
                    m_myitem = myItem;
                    if (myItem == null)
                    {
                        this.ToolTipURL.SetToolTip(this.lvwWhite, "");
                    }
                    else
                    {
                        this.ToolTipURL.RemoveAll();
                        this.ToolTipURL.AutomaticDelay = 500;
                        this.ToolTipURL.SetToolTip(this.lvwWhite, myItem.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                myItem = null;
                myListView = null;
            }
        }

        private void lvwBlack_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Here you have to set the Sorter property of lvwItems, 
                // to make it sortable by the clicked column
                this.lvwBlack.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                // Here I unbound the lvwItems ListViewItemSorter property, 
                // so no sorting occurs after all to reduce overhead.
                this.lvwBlack.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwBlack_MouseUp(object sender, MouseEventArgs e)
        {
            ListView myListView = null;
            ListViewItem myitem = null;

            try
            {
                myListView = (ListView)sender;
                Point pt = new Point(e.X, e.Y);
                myitem = myListView.GetItemAt(pt.X, pt.Y);
                // Clicking blank space in the blocked list drops the focus rectangle, as in
                // lvwURL_MouseUp.
                if (myitem == null)
                {
                    if (myListView.FocusedItem != null)
                    {
                        myListView.FocusedItem.Focused = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                myListView = null;
                myitem = null;
            }
        }

        private void lvwBlack_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click in the blocked list moves the entry back, the opposite of
                // lvwURL_DoubleClick.
                btnMoveBack_Click(sender, e);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
        }

        private void lvwBlack_MouseMove(object sender, MouseEventArgs e)
        {
            ListView myListView = null;
            ListViewItem myItem = null;

            try
            {
                myListView = (ListView)sender;
                Point pt = myListView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                myItem = myListView.GetItemAt(pt.X, pt.Y);

                if (myItem != m_myitem)
                {
                    m_myitem = myItem;
                    if (myItem == null)
                    {
                        this.ToolTipURL.SetToolTip(this.lvwBlack, "");
                    }
                    else
                    {
                        this.ToolTipURL.RemoveAll();
                        this.ToolTipURL.AutomaticDelay = 500;
                        this.ToolTipURL.SetToolTip(this.lvwBlack, myItem.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                myListView = null;
                myItem = null;
            }
        }

        private void lvwBlack_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem itm in lvwBlack.Items)
                    {
                        itm.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void lvwBlack_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            try
            {
                if (e.KeyChar == (char)13)
                {
                    e.Handled = true;
                    // Passes null EventArgs, so btnMoveBack_Click must not read e. Unlike the
                    // other lists, a failure here is only logged.
                    btnMoveBack_Click(sender, ex);
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0,
                                         true);
            }
            finally
            {
                ex = null;
            }
        }
    }

}
