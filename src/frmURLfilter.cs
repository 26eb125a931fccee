/*
 * Runs a form that edits URL filtering for one group: a category's URL list plus allowed and
 * blocked lists or, in custom mode, one schedule's allowed or blocked list, with each change
 * written to the database at once. Loading a category, moving, removing and importing run on the
 * worker field threadUser, whose static methods reach the form through Config.g_frmURLFilter and
 * change controls mostly through Invoke. The shared flag m_blnURLload lets Cancel and closing stop
 * those loops between rows. Changes set m_blnRemove, which enables Apply; Apply outside custom
 * mode, or closing while the flag is set, sends one command to the console.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;

namespace VeldeRel
{
    /// <summary>
    /// This form displays URL filter
    /// </summary>
    public partial class frmURLfilter : Form
    {
        #region Self Code

        /// <summary>
        /// Container for designer-created components; Dispose releases it together with the form
        /// when disposing is true.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Save dialog shared by both export buttons, which set its filter and title each time
        /// before showing it.
        /// </summary>
        private SaveFileDialog SFD;
        private ToolTip ToolTipURL;
        /// <summary>
        /// Open dialog shared by both import buttons; the chosen path is handed to the import
        /// worker as its thread start parameter, so the dialog itself is never read from the
        /// worker.
        /// </summary>
        private OpenFileDialog OFD;
        /// <summary>
        /// One-shot timer: Load enables it, and its first tick disables it again and selects the
        /// first category, which is what starts filling the lists.
        /// </summary>
        private System.Windows.Forms.Timer TmrInitial;
        /// <summary>
        /// Context menu holding Remove; lvwURL_MouseUp attaches it to the URL list only for a right
        /// click on an item while Remove is enabled, and detaches it on a click over empty space.
        /// </summary>
        private ContextMenuStrip cMnuList;
        private ToolStripMenuItem mnuRemove;
        private Panel pnlURL;
        private PictureBox PBURL;
        private Label lblUrl;
        private LinkLabel lnkHelp;
        private Button btnMoveTo;
        private GroupBox GBtitle;
        public TextBox txtGroupName;
        private Label label1;
        private Button btnMoveBack;
        private ImageList ilsURL;
        private Button btnApply;
        internal Button btnCancel;
        internal Label lblURLcount;
        internal Label lblHeader;
        private Button btnManage;
        private ComboBox cmbCategory;
        private CSharpCustomTabControl.CustomTabControl tabUrl;
        private TabPage taburlfilter;
        private Button btnRemove;
        private Button btnAdd;
        private TextBox txtURL;
        private Label label2;
        /// <summary>
        /// URL list of the selected category or schedule; its items carry image index 2, and moves
        /// take entries out of it into the allowed or blocked list and back again.
        /// </summary>
        private ListViewSorter.MyListView lvwURL;
        private ColumnHeader CHurl;
        /// <summary>
        /// Holds the allowed and blocked pages; in custom mode Load removes one of them, and
        /// GetURLSelectedTab decides the target list of every move by the selected page's Name.
        /// </summary>
        private CSharpCustomTabControl.CustomTabControl TabBW;
        private TabPage tabBlack;
        private TabPage tabWhite;
        /// <summary>
        /// Allowed list; its items carry image index 0 when added by a load, a move or an import,
        /// and a move back returns them to lvwURL with image 2.
        /// </summary>
        private ListViewSorter.MyListView lvwWhite;
        private ColumnHeader columnHeader1;
        private Button btnExpBlack;
        private Button btnImpBlack;
        /// <summary>
        /// Blocked list; its items carry image index 1 when added by a load, a move or an import,
        /// and a move back returns them to lvwURL with image 2.
        /// </summary>
        private ListViewSorter.MyListView lvwBlack;
        private ColumnHeader columnHeader2;
        private Button button1;
        private Button button2;
        private TextBox textBox1;
        private Label Label7;
        /// <summary>
        /// Filter on/off check box, shown only outside custom mode; decideURLfilterStatus sets it
        /// from the stored state, and chkEnable_Click writes the user's choice back after a
        /// confirmation.
        /// </summary>
        private CheckBox chkEnable;
        private Button btnOk;
        private Button btnCopy;
        private Button btnImpWhite;
        private Button btnExpWhite;
        internal Label lblLoading;
        /// <summary>
        /// Loading panel that workers bring to the front and show during long operations;
        /// lblLoading on it carries progress text such as "Loading URLs... 200".
        /// </summary>
        internal BelreRix.CustomPanel PnlLoading;
        private PictureBox PicImage;
        /// <summary>
        /// Item last under the mouse, shared by the three MouseMove handlers so a tooltip is only
        /// reset when the hovered item changes; moving from one list to another compares against
        /// the item remembered from the other list.
        /// </summary>
        private ListViewItem m_myitem;
        /// <summary>
        /// Pending-change flag: moves, imports and filter toggles set it, and Apply or FormClosing
        /// clear it after sending the console command. Apply sends only outside custom mode, while
        /// FormClosing sends in either mode.
        /// </summary>
        private bool m_blnRemove;
        /// <summary>
        /// One column sorter shared by all three lists, so the last clicked column and order carry
        /// over from one list to the next; it is created in Load, and the sort code that uses it
        /// must not run before Load.
        /// </summary>
        private ListViewColumnSorterNew m_lvwColumnSorter;
        /// <summary>
        /// Progress counter shared by loads, moves and removals; each resets it at its start or
        /// end, and the status label is updated whenever it reaches a multiple of m_cINTURLLIMIT,
        /// that is at 100, 200, 300 and so on.
        /// </summary>
        private int m_intTotalURLcount;
        /// <summary>
        /// Set near the end of Load's try block; until then chkEnable_Click ignores clicks. If Load
        /// throws before reaching it, the flag stays false and the check box never acts.
        /// </summary>
        private bool blnLoaded;

        /// <summary>
        /// Set by whoever opens the form, before Load runs: true switches to custom mode, where
        /// lists are keyed by m_intCustomSCHid instead of m_intURLGroup, and Copy and the enable
        /// check box are hidden.
        /// </summary>
        public bool blnCustom;
        /// <summary>
        /// In custom mode, true chooses the blocked list over the allowed one; in moves and
        /// move-backs on the blocked tab it also picks the schedule's list over the group's.
        /// </summary>
        public bool blnBlocked;
        /// <summary>
        /// Apply copies m_blnRemove into this field before clearing it, so after Apply it tells
        /// whether there were pending changes at that moment.
        /// </summary>
        public bool blnChange;
        /// <summary>
        /// Group id that keys the filter state, the general allowed and blocked lists, the Copy
        /// action and the console command.
        /// </summary>
        public int m_intURLGroup;
        /// <summary>
        /// The one worker thread field; each operation overwrites it, so only the latest thread can
        /// be aborted by Cancel or FormClosed, and cmbCategory_SelectedIndexChanged clears it right
        /// after starting the load.
        /// </summary>
        private System.Threading.Thread threadUser;

        /// <summary>
        /// GetInputState returns nonzero when mouse or keyboard input is waiting in the calling
        /// thread's queue; checkInput uses it to decide whether to pump messages.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetInputState();

        /// <summary>
        /// Schedule id for custom mode; it keys the custom URL, allowed and blocked fetches and the
        /// custom inserts and removals.
        /// </summary>
        public int m_intCustomSCHid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Local Variables

        /// <summary>
        /// Matches ListView.ListViewItemCollection.Add(string, int), so a worker can add an item
        /// with its text and image index through Invoke and gets the new item back.
        /// </summary>
        public delegate ListViewItem addDelegate(string str, int intImageindex);
        public delegate System.Windows.Forms.ListView.ListViewItemCollection lvwURLCollection();
        /// <summary>
        /// Returns the texts of selected items as an ArrayList; the Get...URLs helpers fit it and
        /// are run on the UI thread through Invoke, so workers never walk a list themselves.
        /// </summary>
        public delegate System.Collections.ArrayList lvwURLsCollection();
        /// <summary>
        /// The parameterless delegates below wrap static helpers so workers can pass them to
        /// Invoke, which runs each helper on the UI thread and waits for it.
        /// </summary>
        delegate void DisableControls();
        delegate void EnableControls();
        delegate void SetColumsWidthURlList();
        delegate void SetColumsWidthWhiteList();
        delegate void SetColumsWidthBlackList();
        delegate void VisLoading();
        delegate void inVisLoading();
        /// <summary>
        /// Shows a message box owned by the form; because workers call it through Invoke, they wait
        /// until the user closes the box.
        /// </summary>
        public delegate void ShowMessages(string strMessage);
        /// <summary>
        /// Removes every item with the given text from the one list its wrapped helper works on.
        /// </summary>
        delegate void RemListItem(string strItem);
        /// <summary>
        /// Looks up a URL in lvwURL and returns the first item with that exact text, or null.
        /// </summary>
        delegate ListViewItem CheckListItem(string strItem);
        delegate int SelectedCount();
        delegate int SelectedTab();
        delegate void ClearURLText();


        /// <summary>
        /// Takes a sort code: "0" sorts both allowed and blocked lists, "1" the URL list, "2" the
        /// allowed list and "3" the blocked list.
        /// </summary>
        delegate void lvwSortDel(string strType);
        delegate void EnableApplyToClients();
       
        /// <summary>
        /// These three take a code string whose meaning is set by the helper they wrap, "1" for on
        /// and anything else for off in the first two.
        /// </summary>
        delegate void EnableRemoveButton(string strEnable);
        delegate void EnableImportButton(string strEnable);
        delegate void EnableAddButton(string strEnable);
        delegate void DisplayDelegate(string strMsg);
        #endregion

        #region Events

        /// <summary>
        /// Releasing the mouse over empty space clears the focused item's focus flag; the selection
        /// is left as it is.
        /// </summary>
        private void lvwWhite_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView lvw = null;
            ListViewItem lvwitm = null;

            try
            {
                lvw = (ListView)sender;
                Point pnt = new Point(e.X, e.Y);
                lvwitm = lvw.GetItemAt(pnt.X, pnt.Y);

                if (lvwitm == null)
                {
                    if (lvw.FocusedItem != null)
                    {
                        lvw.FocusedItem.Focused = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Every handler here logs the HRESULT, message and stack trace to the console;
                // this one also shows the message, since it runs on the UI thread.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                lvw = null;
                lvwitm = null;
            }
        }

        /// <summary>
        /// A double click on the allowed list moves its selected URLs back to the URL list through
        /// the same path as the move-back button.
        /// </summary>
        private void lvwWhite_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                btnMoveBack_Click(sender, e);
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void lvwWhite_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            System.EventArgs ee = null;

            try
            {
                // Enter moves the selected URLs back; Handled keeps the key from being processed
                // further, and the null EventArgs is passed on because btnMoveBack_Click does not
                // read it.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = true;
                    btnMoveBack_Click(sender, ee);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        /// <summary>
        /// Remove is set from the URL list's item count and the operator's remove permission, not
        /// from the selection; btnRemove_Click itself asks for a selection before removing
        /// anything.
        /// </summary>
        private void lvwURL_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int intRemovePerm = 0;

            try
            {
                // With an empty permission string, intRemovePerm stays 0, so a role-1 operator gets
                // Remove disabled. A non-empty string shorter than 9 characters throws, the error is
                // logged, and Remove keeps its previous state.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intRemovePerm = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
                }

                // A nonzero operator id means an operator is signed in; only role 1 is held to
                // permission digit 8, while any other role, or no operator at all, gets Remove
                // whenever the list has at least one item.
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (intRemovePerm == 1)
                        {
                            if (lvwURL.Items.Count > 0)
                            {
                                btnRemove.Enabled = true;
                            }
                            else
                            {
                                btnRemove.Enabled = false;
                            }
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                    else
                    {
                        if (lvwURL.Items.Count > 0)
                        {
                            btnRemove.Enabled = true;
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                }
                else
                {
                    if (lvwURL.Items.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Passes the group id to func.showCopy; an error there is logged and shown.
                func.showCopy(m_intURLGroup);
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Apply is switched off, then the form closes; FormClosing still sends the console
                // command if m_blnRemove is set, so OK without Apply still notifies the console of
                // the changes.
                btnApply.Enabled = false;
                Close();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
            }
        }

        /// <summary>
        /// Picks a text file and hands its path to getImportAllowedURLs on threadUser; the import
        /// itself, with its loading panel and final message, happens on that thread.
        /// </summary>
        private void btnImpWhite_Click(object sender, EventArgs e)
        {
            ClearURLText dlgClearURLTextBox = null;
            try
            {
                dlgClearURLTextBox = new ClearURLText(ClearURLTextBox);
            
                OFD.Filter = "Text Files|*.txt";
                OFD.Title = "Select a Text File";
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    // Reset as for the other operations; the import worker tracks its own progress
                    // with a local index instead.
                    m_intTotalURLcount = 0;
                    // The shared flag must be true before the thread starts, or the worker skips
                    // every candidate; Cancel or closing clears it to stop the import between
                    // entries.
                    Config.g_frmURLFilter.m_blnURLload = true;
                    // The URL text box is cleared through Invoke, which runs it directly here.
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.IsHandleCreated)
                        Config.g_frmURLFilter.Invoke(dlgClearURLTextBox);

                    
                    // ParameterizedThreadStart passes the path as an object; the worker turns it
                    // back into a string with Convert.ToString.
                    threadUser = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(getImportAllowedURLs));
                    threadUser.Start(OFD.FileName);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                m_blnURLload = false;
                // Two specific HRESULT values get the message that the group or computer was
                // removed, after which the form closes; any other error shows its code and
                // message.
                if (Marshal.GetHRForException(Ex) == -2147467262 || Marshal.GetHRForException(Ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show(Marshal.GetHRForException(Ex) + ": " + Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // These run as soon as the thread has started, before the worker disables the
                // whole form through Invoke; the worker enables everything again when it ends.
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                dlgClearURLTextBox = null;
            }
        }

        /// <summary>
        /// Writes the text of each lvwWhite item on its own line. A cancelled dialog or an empty
        /// FileName writes nothing.
        /// </summary>
        private void btnExpWhite_Click(object sender, EventArgs e)
        {
            StreamWriter objWrite = null;

            try
            {
                
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";
                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    // StreamWriter(path) overwrites an existing file and writes UTF-8; the items
                    // go out in their current display order.
                    objWrite = new System.IO.StreamWriter(SFD.FileName);
                    foreach (ListViewItem itm in this.lvwWhite.Items)
                    {
                        objWrite.WriteLine(itm.Text);
                    }
                    objWrite.Close();
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, (UInt32)BCAddin.LogLevels.LogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                objWrite = null;
            }
        }
        #endregion
    /// <summary>
    /// URL filter presentation class
    /// </summary>
    urlFiltering m_objURL = new urlFiltering();//URL filtering object

    /// <summary>
    /// Column widths: a list with more than 15 items gets the narrower 266, otherwise 283; Load,
    /// btnAdd_Click, the move-back handler and the SetColumnWidth helpers all use this same
    /// threshold.
    /// </summary>
    private int m_cINTNORMALCOLUMNWIDTH = 283;
    private int m_cINTADJUSTEDCOLUMNWIDTH = 266;




    /// <summary>
    /// True if a valid category available.
    /// </summary>
    public bool m_blnValidCat = true;

    /// <summary>
    /// Max URL assignment limit.
    /// </summary>
    private int m_cINTURLLIMIT = 100;

    /// <summary>
    /// Max URL move limit.
    /// </summary>
    private int m_cINTURLMOVELIMIT = 50;

    /// <summary>
    /// Show operation type.
    /// </summary>
    private bool m_blnURLload = true;

    /// <summary>
    /// Custom URL allowed limit for the group.
    /// </summary>
    private int intCustomURLcount = 50;

    /// <summary>
    /// URL list display limit.
    /// </summary>
    private int intURLDisplayLimit = 8;

    public frmURLfilter()
    {
      InitializeComponent();
    }
    /// <summary>
    /// Enable disable user specific buttons
    /// </summary>
    private void ProcessUrlFilterPermissions()
    {
      // Permission digits come from BCAddin.strBCPermissions: index 7 add, 8 remove, 9 import, 10
      // export, where 1 allows. For "00000001101" add, remove and export are allowed and import is
      // not. With an empty string all four stay 0; a non-digit or a string shorter than 11
      // characters throws and is only logged, leaving the buttons as they were.
      int BCADDCAT_PERM = 0;
      int BCREMCAT_PERM = 0;
      int BCURLIMP_PERM = 0;
      int BCURLEXP_PERM = 0;
      EnableAddButton objEnableAddButton = null;
      EnableRemoveButton objEnableRemoveButtons = null;
      EnableImportButton objEnableImportButtons = null;
      try
      {
        // The helpers are static and act on Config.g_frmURLFilter; each call goes through its
        // Invoke so it reaches the UI thread when this method runs on a worker, as it does at the
        // end of moves, removals and imports.
        objEnableAddButton = new EnableAddButton(EnableADDButton);
        objEnableRemoveButtons = new EnableRemoveButton(EnableRemoveButtons);
        objEnableImportButtons = new EnableImportButton(EnableImportButtons);
        //Enable/Disable features depending upon the Operator Permissions
        if (BCAddin.strBCPermissions.Length > 0)
        {
          BCADDCAT_PERM = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());
          BCREMCAT_PERM = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
          BCURLIMP_PERM = Convert.ToInt32(BCAddin.strBCPermissions[9].ToString());
          BCURLEXP_PERM = Convert.ToInt32(BCAddin.strBCPermissions[10].ToString());

        }

        //Check for an Operator
        if (BCAddin.intBCOperatorId != 0)
        {
          //Check for Admin
          if (BCAddin.intBCOperatorRole == 1)
          {
            //Add
            if (BCADDCAT_PERM == 1)
            {
              // The button helpers act through Invoke, which runs them directly when this runs on
              // the form's own thread, as it does from Load, the timer tick and Cancel.
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Enable add button for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableAddButton, new object[] { "1" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Disable add button for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableAddButton, new object[] { "0" });
                }
              }
            }
            //Remove
            if (BCREMCAT_PERM == 1)
            {
              // For role 1 with the remove digit set, Remove still needs at least one item in the
              // URL list.
              if (lvwURL.Items.Count > 0)
              {
                if ((Config.g_frmURLFilter) != null)
                {
                  if ((Config.g_frmURLFilter).IsHandleCreated)
                  {
                    //Enable remove button for the admin
                    (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "1" });
                  }
                }
              }
              else
              {
                if ((Config.g_frmURLFilter) != null)
                {
                  if ((Config.g_frmURLFilter).IsHandleCreated)
                  {
                    //Disable remove button for the admin
                    (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "0" });
                  }
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Disable remove button for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "0" });
                }
              }
            }
            //Import
            if (BCURLIMP_PERM == 1)
            {
              // Import and export are set separately: codes 1 and 2 touch only the import pair and
              // codes 3 and 4 only the export pair, so the two settings never overwrite each
              // other.
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Enable import buttons for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "1" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Disable import buttons for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "2" });
                }
              }
            }

            //Export
            if (BCURLEXP_PERM == 1)
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Enable export buttons for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "3" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Disable export buttons for the admin
                  (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "4" });
                }
              }
            }
          }
          //For non-admin operators
          else
          {
            // Outside role 1, Add is only ever turned on here, when the text box has text; an
            // empty box leaves Add as it was, and Load turns it off in its finally.
            if ((Config.g_frmURLFilter).txtURL.Text != "")
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Enable add button
                  (Config.g_frmURLFilter).Invoke(objEnableAddButton, new object[] { "1" });
                }
              }
            }

            if (lvwURL.Items.Count > 0)
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Enable remove button
                  (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "1" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).IsHandleCreated)
                {
                  //Disable remove button
                  (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "0" });
                }
              }
            }
            // Operators other than role 1 get all four import and export buttons through code 0.
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).IsHandleCreated)
              {
                //Enable import and export buttons
                (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "0" });
              }
            }
          }
        }
        //For Non-Operators
        else
        {
          // Without an operator id every feature is open: Add once there is text, Remove once the
          // list has items, and all import and export buttons.
          if ((Config.g_frmURLFilter).txtURL.Text != "")
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).IsHandleCreated)
              {
                //Enable add button
                (Config.g_frmURLFilter).Invoke(objEnableAddButton, new object[] { "1" });
              }
            }
          }

          if (lvwURL.Items.Count > 0)
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).IsHandleCreated)
              {
                //Enable remove button
                (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "1" });
              }
            }
          }
          else
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).IsHandleCreated)
              {
                //Disable remove button
                (Config.g_frmURLFilter).Invoke(objEnableRemoveButtons, new object[] { "0" });
              }
            }
          }
          if ((Config.g_frmURLFilter) != null)
          {
            if ((Config.g_frmURLFilter).IsHandleCreated)
            {
              //Enable import and export buttons
              (Config.g_frmURLFilter).Invoke(objEnableImportButtons, new object[] { "0" });
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors here are only logged, with no message box, because this method also runs at the
        // end of worker operations.
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      finally
      {
        objEnableAddButton = null;
        objEnableRemoveButtons = null;
        objEnableImportButtons = null;
      }
    }
    /// <summary>
    /// Fill up category list
    /// </summary>
    public void g_FillCategory()
    {
      try
      {
        // fillCategory logs its own failures; this public entry only refills the combo and starts
        // no load itself.
        fillCategory();

      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Sort i.e. URL list views
    /// </summary>
    /// <param name="strType">Determines view type</param>
    private static void lvwSort(string strType)
    {
      try
      {
        // Each code assigns the shared sorter and sorts; unlike the column-click handlers, the
        // sorter is left attached. Codes other than "0" to "3" do nothing. Workers call it through
        // Invoke with "0" after moves into the allowed or blocked list, "1" after move-backs, and
        // "2" or "3" after imports.
        if (strType == "0")
        {
          Config.g_frmURLFilter.lvwWhite.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
          Config.g_frmURLFilter.lvwWhite.Sort();
          Config.g_frmURLFilter.lvwBlack.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
          Config.g_frmURLFilter.lvwBlack.Sort();
        }
        else if (strType == "1")
        {
          Config.g_frmURLFilter.lvwURL.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
          Config.g_frmURLFilter.lvwURL.Sort();
        }
        else if (strType == "2")
        {
          Config.g_frmURLFilter.lvwWhite.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
          Config.g_frmURLFilter.lvwWhite.Sort();
        }
        else if (strType == "3")
        {
          Config.g_frmURLFilter.lvwBlack.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
          Config.g_frmURLFilter.lvwBlack.Sort();
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    #region Functions to trigger over ride void's
    /// <summary>
    /// Function disables all the controls on the form
    /// </summary>
    public static void DisableAllControls()
    {
      try
      {
        // Static so workers can pass it to Invoke; it must run on the UI thread. OK and Apply are
        // turned off too, while btnCancel is not in the list and stays usable, so it can still
        // clear m_blnURLload mid-operation.
        Config.g_frmURLFilter.txtURL.Enabled = false;
        Config.g_frmURLFilter.btnAdd.Enabled = false;
        Config.g_frmURLFilter.btnRemove.Enabled = false;
        Config.g_frmURLFilter.btnMoveTo.Enabled = false;
        Config.g_frmURLFilter.btnMoveBack.Enabled = false;
        Config.g_frmURLFilter.btnImpWhite.Enabled = false;
        Config.g_frmURLFilter.btnImpBlack.Enabled = false;
        Config.g_frmURLFilter.btnExpWhite.Enabled = false;
        Config.g_frmURLFilter.btnExpBlack.Enabled = false;
        Config.g_frmURLFilter.tabUrl.Enabled = false;
        Config.g_frmURLFilter.TabBW.Enabled = false;
        Config.g_frmURLFilter.cmbCategory.Enabled = false;
        Config.g_frmURLFilter.chkEnable.Enabled = false;
        Config.g_frmURLFilter.btnCopy.Enabled = false;
        Config.g_frmURLFilter.btnOk.Enabled = false;
        Config.g_frmURLFilter.lnkHelp.Enabled = false;
        Config.g_frmURLFilter.lvwURL.Enabled = false;
        Config.g_frmURLFilter.lvwWhite.Enabled = false;
        Config.g_frmURLFilter.txtGroupName.Enabled = false;
        Config.g_frmURLFilter.btnApply.Enabled = false;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Function enables all the controls on the form
    /// </summary>
    public static void EnableAllControls()
    {
      try
      {
        // Mirror of DisableAllControls except that Apply is left alone, so a pending change still
        // shows. Add, Remove and the import and export buttons come on regardless of permissions,
        // which is why most callers follow this with ProcessUrlFilterPermissions.
        Config.g_frmURLFilter.txtURL.Enabled = true;
        Config.g_frmURLFilter.btnAdd.Enabled = true;
        Config.g_frmURLFilter.btnRemove.Enabled = true;
        Config.g_frmURLFilter.btnMoveTo.Enabled = true;
        Config.g_frmURLFilter.btnMoveBack.Enabled = true;
        Config.g_frmURLFilter.btnImpWhite.Enabled = true;
        Config.g_frmURLFilter.btnImpBlack.Enabled = true;
        Config.g_frmURLFilter.btnExpWhite.Enabled = true;
        Config.g_frmURLFilter.btnExpBlack.Enabled = true;
        Config.g_frmURLFilter.tabUrl.Enabled = true;
        Config.g_frmURLFilter.TabBW.Enabled = true;
        Config.g_frmURLFilter.cmbCategory.Enabled = true;
        Config.g_frmURLFilter.chkEnable.Enabled = true;
        Config.g_frmURLFilter.btnCopy.Enabled = true;
        Config.g_frmURLFilter.btnOk.Enabled = true;
        Config.g_frmURLFilter.lnkHelp.Enabled = true;
        Config.g_frmURLFilter.lvwURL.Enabled = true;
        Config.g_frmURLFilter.lvwWhite.Enabled = true;
        Config.g_frmURLFilter.txtGroupName.Enabled = true;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Function enables add button based on
    /// the operator permissions
    /// </summary>
    /// <param name="strEnable">1 enable 0 disable</param>
    public static void EnableADDButton(string strEnable)
    {
      try
      {
        // Any value other than "1" disables Add.
        if (strEnable == "1")
        {
          Config.g_frmURLFilter.btnAdd.Enabled = true;
        }
        else
        {
          Config.g_frmURLFilter.btnAdd.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Function enables remove buttons based on
    /// the operator permissions
    /// </summary>
    /// <param name="strEnable">1 enable 0 disable</param>
    public static void EnableRemoveButtons(string strEnable)
    {
      try
      {
        // Same rule for Remove: "1" enables, any other value disables.
        if (strEnable == "1")
        {
          Config.g_frmURLFilter.btnRemove.Enabled = true;
        }
        else
        {
          Config.g_frmURLFilter.btnRemove.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }

    }
    /// <summary>
    /// Function enables import buttons based on 
    /// the operator permissions
    /// </summary>
    /// <param name="strEnable">0 export/import both</param>
    /// <param name="strEnable">1 import both</param>
    /// <param name="strEnable">2 no import</param>
    /// <param name="strEnable">3 export both</param>
    /// <param name="strEnable">4 no export</param>
    public static void EnableImportButtons(string strEnable)
    {
      try
      {
        // An unknown code changes nothing; only code 0 touches all four buttons at once.
        if (strEnable == "0")//URL Export/Import is allowed
        {
          Config.g_frmURLFilter.btnImpBlack.Enabled = true;
          Config.g_frmURLFilter.btnImpWhite.Enabled = true;
          Config.g_frmURLFilter.btnExpBlack.Enabled = true;
          Config.g_frmURLFilter.btnExpWhite.Enabled = true;
        }
        else if (strEnable == "1")//URL Import is allowed.
        {
          Config.g_frmURLFilter.btnImpWhite.Enabled = true;
          Config.g_frmURLFilter.btnImpBlack.Enabled = true;
        }
        else if (strEnable == "2")//For No URL Import
        {
          Config.g_frmURLFilter.btnImpWhite.Enabled = false;
          Config.g_frmURLFilter.btnImpBlack.Enabled = false;
        }
        else if (strEnable == "3")//URL Export is allowed.
        {
          Config.g_frmURLFilter.btnExpWhite.Enabled = true;
          Config.g_frmURLFilter.btnExpBlack.Enabled = true;
        }
        else if (strEnable == "4")//For No URL Export
        {
          Config.g_frmURLFilter.btnExpWhite.Enabled = false;
          Config.g_frmURLFilter.btnExpBlack.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }

    }
    /// <summary>
    /// Enables apply button
    /// </summary>
    public static void EnableApply()
    {
      try
      {
        // Workers call this through Invoke once a move, move-back or import has changed something;
        // btnApply_Click turns Apply off again.
        Config.g_frmURLFilter.btnApply.Enabled = true;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Make Loading Panel Visible
    /// </summary>
    public static void makePanelVisible()
    {
      try
      {
        // BringToFront puts the panel above the lists before it is shown, so it covers them for
        // the whole operation.
        Config.g_frmURLFilter.PnlLoading.BringToFront();
        Config.g_frmURLFilter.PnlLoading.Visible = true;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Close Loading Panel Visible
    /// </summary>
    public static void makePanelInVisible()
    {
      try
      {
        Config.g_frmURLFilter.PnlLoading.Visible = false;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// This function displays status message
    /// </summary>
    /// <param name="strMsg">Status Message</param>
    private static void DisplayStatusMessage(string strMsg)
    {
      try
      {
        // Workers pass progress text here through Invoke, such as "Moving URLs... 100".
        Config.g_frmURLFilter.lblLoading.Text = strMsg;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Clears Query Text box in URL Asisgnment Tab
    /// </summary>
    private static void ClearURLTextBox()
    {
      try
      {
        // When the box had text, clearing it raises TextChanged, whose handler turns Add off
        // because the box is now empty.
        Config.g_frmURLFilter.txtURL.Clear();
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Adjust the column width
    /// </summary>
    private static void SetColumnWidth_URLList()
    {
      try
      {
        // Above 15 items the width is the adjusted width, otherwise the normal width. Both
        // come from the width fields.
        if (Config.g_frmURLFilter.lvwURL.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwURL.Columns[0].Width = Config.g_frmURLFilter.m_cINTADJUSTEDCOLUMNWIDTH;
        }
        else
        {
          Config.g_frmURLFilter.lvwURL.Columns[0].Width = Config.g_frmURLFilter.m_cINTNORMALCOLUMNWIDTH;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }

    /// <summary>
    /// Adjust the column width
    /// </summary>
    private static void SetColumnWidth_AllowedList()
    {
      try
      {
        // Same 15-item rule as the URL list: 16 items give 266, 15 give 283.
        if (Config.g_frmURLFilter.lvwWhite.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwWhite.Columns[0].Width = Config.g_frmURLFilter.m_cINTADJUSTEDCOLUMNWIDTH;
        }
        else
        {
          Config.g_frmURLFilter.lvwWhite.Columns[0].Width = Config.g_frmURLFilter.m_cINTNORMALCOLUMNWIDTH;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Adjust the column width
    /// </summary>
    private static void SetColumnWidth_BlockedList()
    {
      try
      {
        // Same 15-item rule, applied to the blocked list.
        if (Config.g_frmURLFilter.lvwBlack.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwBlack.Columns[0].Width = Config.g_frmURLFilter.m_cINTADJUSTEDCOLUMNWIDTH;
        }
        else
        {
          Config.g_frmURLFilter.lvwBlack.Columns[0].Width = Config.g_frmURLFilter.m_cINTNORMALCOLUMNWIDTH;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    #endregion

    /// <summary>
    /// Load configures the form for normal or custom mode, creates the shared sorter and starts
    /// TmrInitial; the lists themselves are filled later, after the timer tick selects a category.
    /// </summary>
    private void frmURLfilter_Load(object sender, System.EventArgs e)
    {
      txtGroupName.Text = BCAddin.strConsoleObjectName;
      try
      {
        // Apply starts off and comes on only after a change, and m_blnRemove starts false, so
        // closing without changes sends nothing to the console.
        btnApply.Enabled = false;
        m_blnRemove = false;


        //Determine whether to show or hide the checkbox
        if ((!blnCustom)) { decideURLfilterStatus(); }
        else if ((!blnBlocked))
        {
          //Status Message when we are showing Custom Allowed List
          lblUrl.Text = "URLs in the Custom Allowed List will be accessible during the specified schedule time.";

          //Remove the blocked list tab
          TabBW.TabPages.Remove(tabBlack);
          // With the blocked page gone the only page left is the allowed one, so GetURLSelectedTab
          // returns 0 and every move goes to the schedule's allowed list.
          tabBlack.Hide();
          chkEnable.Visible = false;

          //Modify Tab name to reflect allowed
          TabBW.TabPages[0].Text = this.Text = "Custom Allowed List";
          // Custom mode hides Copy, which works on m_intURLGroup, along with the check box hidden
          // above, which writes the group's filter state.
          btnCopy.Visible = false;

          btnApply.Text = "Apply";
        }
        else
        {
          //Status Message when we are showing Custom Blocked List
          lblUrl.Text = "URLs in the Custom Blocked List will be blocked during the specified schedule time.";

          //Remove the allowed list tab
          TabBW.TabPages.Remove(tabWhite);
          // With the allowed page gone only "tabBlack" remains, so GetURLSelectedTab returns 1 and
          // moves go to the schedule's blocked list.
          tabWhite.Hide();
          // The blocked page, now the only one, is shown; Mono does not show it on the removal.
          tabBlack.Show();
          chkEnable.Visible = false;

          //Modify Tab name to reflect blocked
          TabBW.TabPages[0].Text = this.Text = "Custom Blocked List";
          btnCopy.Visible = false;
          btnApply.Text = "Apply";
        }



        //If list has more than 15 then adjust the column width
        if (lvwURL.Items.Count > 15) { lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH; }
        // The width helpers run again after each fetch fills a list, so these checks only cover
        // items already present when Load runs.
        if (lvwWhite.Items.Count > 15)
        {
          lvwWhite.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
        }
        if (lvwBlack.Items.Count > 15)
        {
          lvwBlack.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
        }

        // Created here, so column clicks, lvwSort and btnAdd_Click all depend on Load having run
        // first.
        m_lvwColumnSorter = new ListViewColumnSorterNew();
        //Start timer to trigger category selection
        TmrInitial.Enabled = true;
        // From here on chkEnable_Click acts on clicks; decideURLfilterStatus set the box earlier
        // without going through that handler.
        blnLoaded = true;

        //To set the cursor on the textbox
        txtURL.Focus();

        // Permissions are applied now and again on the first timer tick, after the category
        // selection has started the load.
        ProcessUrlFilterPermissions();
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      finally
      {
        // Add ends up off whatever the permission pass decided, because the text box is still
        // empty; txtURL_TextChanged turns it on once text is typed.
        btnAdd.Enabled = false;
      }
    }

    /// <summary>
    /// Disable all buttons while
    /// processing is going on.
    /// </summary>
    public void disableButtons()
    {
      // Used when no category exists; Apply, OK, Copy and the help link are not touched, so the
      // form can still be closed.
      try
      {
        txtURL.Enabled = false;
        btnAdd.Enabled = false;
        btnRemove.Enabled = false;
        btnMoveTo.Enabled = false;
        btnMoveBack.Enabled = false;
        btnImpWhite.Enabled = false;
        btnImpBlack.Enabled = false;
        btnExpWhite.Enabled = false;
        btnExpBlack.Enabled = false;
        tabUrl.Enabled = false;
        TabBW.Enabled = false;
        cmbCategory.Enabled = false;
        chkEnable.Enabled = false;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }

    /// <summary>
    /// Fill the default Category into
    /// the category combo.
    /// </summary>
    public void fillCategory()
    {
      FbDataReader objReader = null;
      try
      {
        // getCategory supplies the rows; each becomes a ComboItem whose Value holds
        // URL_CATEGORY_ID, which loads, adds and imports later use as the category id.
        objReader = m_objURL.getCategory();
        cmbCategory.Items.Clear();

        while (objReader.Read())
        {
          cmbCategory.Items.Add(new ComboItem(Convert.ToInt32(objReader["URL_CATEGORY_ID"]), objReader["CATEGORY_NAME"].ToString()));
        }
        // Sorting orders the combo by item text, so the entry the timer selects is the first in
        // sorted order, not the first row returned.
        cmbCategory.Sorted = true;

        // Closed here on success; the finally closes it only if an error left it open.
        objReader.Close();
        objReader = null;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      finally
      {
        if ((objReader) != null)
        {
          if (objReader.IsClosed == false)
          {
            objReader.Close();
          }
          objReader = null;
        }
      }
    }
    /// <summary>
    /// Whether url filter is enabled or not 
    /// and toggle Enable checkbox accordingly
    /// </summary>
    private void decideURLfilterStatus()
    {
      // Read only in normal mode: a state of 0 unchecks the box and any other value checks it.
      int intURLfilteringState = 0;
      try
      {
        //Get filter state
        intURLfilteringState = m_objURL.getURLfilterState(m_intURLGroup);

        // Check filter state and check/uncheck checkbox

        if (intURLfilteringState == 0) { chkEnable.Checked = false; } else { chkEnable.Checked = true; }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }

    /// <summary>
    /// Figure the url present in the list view
    /// </summary>
    /// <param name="strUrl">url</param>
    /// <returns>listviewitem that contains the url under question</returns>
    private ListViewItem UrlListItem(string strUrl)
    {
      // Returns the first item of the URL list whose text equals strUrl exactly, case included;
      // null when nothing matches or on error.
      try
      {
        foreach (ListViewItem lviItem in lvwURL.Items)
        {
          if ((lviItem.Text == strUrl))
          {
            return lviItem;
          }
        }
        return null;
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      return null;
    }
    /// <summary>
    /// On closing, notify the console if URLs were removed
    /// </summary>
    private void frmURLfilter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      try
      {
        // Closing with pending changes sends the same console command as Apply, built from the
        // group id, "0", "URL", the console group type and object name; unlike Apply it sends in
        // custom mode too.
        if (m_blnRemove)
        {
          BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intURLGroup.ToString(), "0", "URL", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));

          m_blnRemove = false;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Sorts the passed in list view based on the column clicked by the user
    /// </summary>
    /// <param name="sender">the list view being sorted</param>
    /// <param name="e">The column that was clicked</param>
    private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      // Shared by the three column-click handlers, which attach the sorter before calling and
      // detach it after; a click on the sorter's current column flips the order, a click on
      // another column starts ascending.
      ListView objListToSort = null;

      objListToSort = (ListView)sender;
      try
      {
        // The lists have one column, so after the first click SortColumn stays 0 and repeated
        // clicks simply alternate ascending and descending.
        if ((e.Column == m_lvwColumnSorter.SortColumn))
        {
          //Reverse the current sort direction for this column.
          if ((m_lvwColumnSorter.Order == SortOrder.Ascending)) { m_lvwColumnSorter.Order = SortOrder.Descending; } else { m_lvwColumnSorter.Order = SortOrder.Ascending; }
        }
        else
        {
          //Set the column number that is to be sorted; default to ascending.
          m_lvwColumnSorter.SortColumn = e.Column;
          m_lvwColumnSorter.Order = SortOrder.Ascending;
        }
        //Perform the sort with these new sort options.
        objListToSort.Sort();
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
        MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

    }

    private void TmrInitial_Tick(object sender, System.EventArgs e)
    {
      try
      {
        // Disabled first so the tick runs only once, even if what follows throws.
        TmrInitial.Enabled = false;

        //select the first entry in the category box
        if (cmbCategory.Items.Count > 0)
        {
          // Selecting raises cmbCategory_SelectedIndexChanged, which clears the lists and starts
          // LoadCategory on a worker, so the first load begins only after Load has returned.
          cmbCategory.SelectedIndex = 0;
        }
        else
        {
          // With no categories nothing can be loaded; m_blnValidCat records that and the inputs
          // are turned off.
          m_blnValidCat = false;
          disableButtons();
        }

        // Permissions are reapplied now that the category selection has been made.
        ProcessUrlFilterPermissions();
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
        MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

    }

    private void frmURLfilter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // Escape closes through the normal closing path, so FormClosing and FormClosed still run.
        if (e.KeyCode == Keys.Escape)
        {
          this.Close();
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    /// <summary>
    /// Triggers remove button click
    /// </summary>
    private void mnuRemove_Click(object sender, System.EventArgs e)
    {
      // The context-menu Remove goes through btnRemove_Click, so it gets the same selection check
      // and confirmation.
      try
      {
        //Remove the url
        btnRemove_Click(sender, e);
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }

        #region FireBird GET URLS
        /// <summary>
        /// load the needed URLs while intialising the form for a spacific Group/Child SCH ID
        /// </summary>
        private void LoadCategory()
        {
            // Runs on threadUser: disables the form and shows the panel, fills the lists for the
            // selected category or schedule one after another, then hides the panel, enables the
            // form and reapplies permissions.
            VisLoading vl = null;
            inVisLoading ivl = null;
            DisplayDelegate dd = null;
            DisableControls dc = null;
            EnableControls ec = null;

            try
            {
                //initialise the vlaue before load this form again for a different URL GROUP.
                m_intTotalURLcount = 0;

                vl = new VisLoading(makePanelVisible);
                ivl = new inVisLoading(makePanelInVisible);

                dc = new DisableControls(DisableAllControls);
                ec = new EnableControls(EnableAllControls);

                dd = new DisplayDelegate(DisplayStatusMessage);

                // These UI steps only happen when called from another thread, as through
                // cmbCategory_SelectedIndexChanged.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(dc);
                    Config.g_frmURLFilter.Invoke(vl);

                    Config.g_frmURLFilter.Invoke(dd, "Loading URLs... ");
                }
                // Set after the panel is up; each fetch adds rows only while it stays true, and
                // Cancel or closing clears it.
                m_blnURLload = true;

                if (blnCustom == false)
                {

                    // Order: URL list, blocked list, then the allowed list only if both earlier
                    // fetches returned true. getURLs always returns true; getBlacklist returns
                    // false after noticing a cancel, which skips the allowed list.
                    // m_intTotalURLcount runs across all three: after 150 URL rows, the 50th
                    // blocked row makes it 200 and shows "Loading URLs... 200".
                    if ((getURLs(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount, ref this.lvwURL, this.m_intURLGroup, ((ComboItem)this.cmbCategory.SelectedItem).Value) == true)
                        && (
                             getBlacklist(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount,
                                             ref lvwBlack, m_intURLGroup,
                                              ((ComboItem)cmbCategory.SelectedItem).Value) == true))
                    {
                        if ((getWhiteList(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount,
                                        ref lvwWhite, m_intURLGroup, ((ComboItem)cmbCategory.SelectedItem).Value) == true))
                        {

                        }
                    }
                }
                else
                {
                    // Custom mode loads the schedule's URL list, then its one custom list, type 0
                    // into the allowed list or type 1 into the blocked list; the custom list is
                    // skipped when the URL fetch returned false after a cancel.
                    if (!blnBlocked)
                    {
                        if (getCustomURLlist(ref lblURLcount,
                                             ref m_intTotalURLcount,
                                             ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid) == true)
                        {
                            if (getCustomAllowedList(ref lblURLcount,
                                                     ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwWhite,
                                                     m_intCustomSCHid, 0))
                            {
                            }
                        }
                    }
                    else
                    {
                        if (getCustomURLlist(ref lblURLcount,
                                             ref m_intTotalURLcount,
                                             ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid) == true)
                        {
                            if (getCustomAllowedList(ref lblURLcount,
                                                     ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwBlack,
                                                     m_intCustomSCHid, 1))
                            {
                            }
                        }
                    }
                }

                // The panel is hidden before the controls are enabled again, which is the reverse
                // of the order used at the start. If an exception is thrown before this point, the
                // catch runs these steps.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(ivl);
                    Config.g_frmURLFilter.Invoke(ec);
                }
                // The operator's permissions are applied once the controls are enabled again.
                ProcessUrlFilterPermissions();
            }
            catch (Exception exc)
            {
                // On error the same restore runs, permissions are reapplied and the message is
                // shown.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(ivl);
                    Config.g_frmURLFilter.Invoke(ec);
                }
                ProcessUrlFilterPermissions();
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                vl = null;
                ivl = null;

                dd = null;

                dc = null;
                ec = null;
            }
        }

        /// <summary>
        /// Get the urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intGroupTag">URL group ID</param>
        public bool getURLs(ref System.Windows.Forms.Button btnCancel, 
                                 ref System.Windows.Forms.Label lblURLStatus,
                                 ref int intURLcount, 
                                    ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            // Reads URL_GET_TABLE_BC for the group and category ids and adds each row's URL column
            // to lvwURL with image 2. It returns true in every case, even after an error, which is
            // only logged.
            bool blnReturnValue = true;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            addDelegate dlgAdd =null;
            DisplayDelegate dd =null;
            VisLoading vl =null;
            inVisLoading ivl =null;
            SetColumsWidthURlList sc=null;

            try
            {
                // The add delegate is bound to the form's lvwURL whatever list is passed; Invoke
                // on lvwURLbox only selects the UI thread it runs on.
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(makePanelVisible);
                ivl = new inVisLoading(makePanelInVisible);
                sc = new SetColumsWidthURlList(SetColumnWidth_URLList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("URL_GET_TABLE_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    // Once the flag is false the remaining rows are still read to the end but not
                    // added; this fetch has no early exit.
                    if (m_blnURLload == true)
                    {
                        // Rows are added only when called from a worker; on the UI thread
                        // InvokeRequired is false and the loop adds nothing.
                        if (lvwURLbox.InvokeRequired)
                        {
                            lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 2);

                            //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                            intURLcount += 1;
                            // With m_cINTURLLIMIT at 100 the label updates at counts 100, 200 and
                            // so on, continuing from whatever the caller's count already was.
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                            }

                        }

                    }//if(m_blnURLload)

                }//while (objd.Read())
                // Closed before the width update; the finally closes it only if an error left it
                // open.
                objdrReader.Close();

                if (lvwURLbox.InvokeRequired)
                {
                    // The width is set once after all rows, by the 15-item rule.
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get blocked urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"></param>
        /// <param name="lvwURLbox"></param>
        /// <param name="intGroupTag"></param>
        /// <param name="intCategory"></param>
        /// <returns></returns>
        public bool getBlacklist(ref System.Windows.Forms.Button btnCancel,
                                 ref System.Windows.Forms.Label lblURLStatus,
                                 ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox,
                                        int intGroupTag, int intCategory)
        {
            // Reads GROUP_GET_BLACKLIST_BC for the group and category and adds each URL to
            // lvwBlack with image 1; unlike getURLs it can stop early and return false.
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;
            SetColumsWidthBlackList sc=null;
            try
            {
                // Bound to the form's lvwBlack whatever list is passed in.
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(makePanelVisible);
                ivl = new inVisLoading(makePanelInVisible);
                sc = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("GROUP_GET_BLACKLIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {
                        // The form is asked, not the list: a list on a tab never shown has no
                        // handle yet, and Mono then reports that it needs no Invoke.
                        if (Config.g_frmURLFilter.InvokeRequired)
                        {
                            lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 1);

                            ////if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                            intURLcount += 1;
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                            }
                        }

                        // checkInput pumps messages with DoEvents and returns true when input was
                        // waiting; if by then the flag has been cleared, for example by Cancel,
                        // the fetch stops and returns false, and LoadCategory skips the allowed
                        // list.
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                blnReturnValue = false;
                                break;
                            }
                        }//if(checkInput()==true)
                    }
                }
                objdrReader.Close();

                if (Config.g_frmURLFilter.InvokeRequired)
                {
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get the urls from the database for custom browsing
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intGroupTag">Group scheduler ID</param>
        public bool getCustomURLlist(ref System.Windows.Forms.Label lblURLStatus,
            ref int intURLcount,
            ref ListViewSorter.MyListView lvwURLbox, int intSchid)
        {
            // Reads URL_GET_TABLE_CUSTOM_BC for the schedule id and adds each URL to lvwURL with
            // image 2. Invoke is used without an InvokeRequired test; called on the UI thread,
            // Control.Invoke just runs the delegate there.
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;
            SetColumsWidthURlList sc = null;
            try
            {
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(makePanelVisible);
                ivl = new inVisLoading(makePanelInVisible);
                sc = new SetColumsWidthURlList(SetColumnWidth_URLList);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));

                objdrReader = objcwDB.SearchStoredProcedureReader("URL_GET_TABLE_CUSTOM_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {

                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 2);

                        //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }

                        //for check windows form input
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                blnReturnValue = false;
                                // Returning false here makes LoadCategory skip the custom allowed
                                // or blocked list.
                                break;
                            }

                        }

                    }// if(m_blnURLload == true)

                }//while (objd.Read())
                objdrReader.Close();

                lvwURLbox.Invoke(sc);
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Get the urls from the database for custom browsing
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param> 
        /// <param name="lvwCustom"></param>
        /// <param name="intType">what kind of list need to load</param>
        /// <param name="intGroupTag">Group scheduler ID</param>
        public bool getCustomAllowedList(ref System.Windows.Forms.Label lblURLStatus,
            ref int intURLcount,
            ref ListViewSorter.MyListView lvwURLbox, int intSchid, int intType)
        {
            // The procedure CUSTOM_GET_WHITELIST_BC receives only the schedule id; intType chooses
            // only the target list, the image and the width helper, 0 for the allowed list and any
            // other value for the blocked list.
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            inVisLoading ivl = null;

            SetColumsWidthBlackList sb = null;
            SetColumsWidthWhiteList sw = null;
            // Overwritten by both branches below.
            int intImageIndex = 2;
            try
            {
                if (intType == 0)
                {
                    //White
                    intImageIndex = 0;
                    dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    sw = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);

                }
                else
                {
                    //black
                    intImageIndex = 1;
                    dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    sb = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                }



                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(makePanelVisible);
                ivl = new inVisLoading(makePanelInVisible);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();

                objcwDataTable.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));

                objdrReader = objcwDB.SearchStoredProcedureReader("CUSTOM_GET_WHITELIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    if (m_blnURLload == true)
                    {

                        // The image index is 0 for allowed and 1 for blocked.
                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), intImageIndex);

                        //if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }

                        //for check windows form input
                        if (checkInput() == true)
                        {
                            if (m_blnURLload == false)
                            {
                                blnReturnValue = false;
                                break;
                            }

                        }

                    }// if(m_blnURLload == true)

                }//while (objd.Read())
                objdrReader.Close();

                // The width helper matches the list chosen above; the other width delegate was
                // never created.
                if (intType == 0)
                {
                    lvwURLbox.Invoke(sw);
                }
                else
                {
                    lvwURLbox.Invoke(sb);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sb = null;
                sw = null;
            }
            return blnReturnValue;
        }


        /// <summary>
        /// Returns a string representing the URL without http:// // www / prefixes
        /// 
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        private string ValidatedURL(string strURL)
        {
            string  strResult = "";

            try
            {
                // Only the first two slashes can go: "///a.com" becomes "/a.com", and "/" alone
                // becomes "", which callers reject as empty.
                if (strURL.StartsWith("/") || strURL.StartsWith("//"))
                {
                    if (strURL.StartsWith("//"))
                    {
                        strResult = strURL.Substring(2, strURL.Length - 2);
                    }
                    else if (strURL.StartsWith("/"))
                    {
                        strResult = strURL.Substring(1, strURL.Length - 1);
                    }
                }
                else
                {
                    strResult = strURL;
                }


                if (strResult.Contains("www"))
                {
                    if (strResult.Contains("http://") || strResult.Contains("https://"))
                    {
                        if (strResult.Contains("http://"))
                        {
                            strResult = strResult.Replace("http://", "");
                        }
                        else if (strURL.Contains("https://"))
                        {
                            strResult = strResult.Replace("https://", "");
                        }
                    }
                }
                else
                {
                    if (strResult.Contains("http://") || strResult.Contains("https://"))
                    {
                        if (strResult.Contains("http://"))
                        {
                            strResult = strResult.Replace("http://", "");
                        }
                        else if (strURL.Contains("https://"))
                        {
                            strResult = strResult.Replace("https://", "");
                        }

                    }
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return strResult;
        }

        /// <summary>
        /// check whether the various components are currrently using
        /// </summary>
        /// <returns></returns>
        public bool checkInput()
        {
            // Returns true after calling Application.DoEvents when GetInputState reports waiting
            // input, and false otherwise or on error. getBlacklist, the two custom fetches and
            // RemoveURLs use it as the point where a cleared flag ends their loop early.
            bool retValue = false;
            try
            {
                if (GetInputState() != 0)
                {
                    Application.DoEvents();
                    retValue = true;

                }
                else
                {
                    retValue = false;
                }

            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return retValue;
        }

        /// <summary>
        /// Get white urls from the database for a spacific URL GROUP
        /// </summary>
        /// <param name="btnCancel"></param>
        /// <param name="lblURLStatus"></param>
        /// <param name="intURLcount"> ability to check progress of total URLs</param>
        /// <param name="lvwCustom"></param>
        public bool getWhiteList(ref System.Windows.Forms.Button btnCancel,
                                 ref System.Windows.Forms.Label lblURLStatus,
                                    ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            // Reads GROUP_GET_WHITELIST_BC for the group and category and adds each URL to
            // lvwWhite with image 0; it has no early exit and returns true in every case.
            bool blnReturnValue = true;

            FirebirdSql.Data.FirebirdClient.FbDataReader objdrReader = null;
            cwDB objcwDB = null;
            cwDataTable objcwDataTable = null;
            addDelegate dlgAdd = null;
            DisplayDelegate dd = null;
            VisLoading vl = null;
            SetColumsWidthWhiteList sc = null;
            inVisLoading ivl = null;
            try
            {
                dlgAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                dd = new DisplayDelegate(DisplayStatusMessage);
                vl = new VisLoading(makePanelVisible);
                sc = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);

                ivl = new inVisLoading(makePanelInVisible);

                objcwDB = new cwDB();
                objcwDataTable = new cwDataTable();


                objcwDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objcwDataTable.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objdrReader = objcwDB.SearchStoredProcedureReader("GROUP_GET_WHITELIST_BC", objcwDataTable);

                while (objdrReader.Read())
                {
                    // Rows are skipped, not counted, when the flag is false or when called on the
                    // UI thread.
                    if ((m_blnURLload == true) && (lvwURLbox.InvokeRequired == true))
                    {
                        lvwURLbox.Invoke(dlgAdd, objdrReader["URL"].ToString(), 0);

                        ////if intURLcount increase than the limit, i have to set 'Loading URLs' in label.
                        intURLcount += 1;
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lvwURLbox.Invoke(dd, "Loading URLs... " + intURLcount.ToString());
                        }
                    }
                }
                objdrReader.Close();

                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(sc);
                }
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                if (objdrReader != null)
                {
                    if (!objdrReader.IsClosed)
                    {
                        objdrReader.Close();
                    }
                    objdrReader = null;
                }
                objcwDB = null;
                objcwDataTable = null;
                dlgAdd = null;
                dd = null;
                vl = null;
                ivl = null;
                sc = null;
            }

            return blnReturnValue;
        }


        #endregion FireBird GET URLS

        private void btnManage_Click(object sender, System.EventArgs e)
        {
        }

 

        /// <summary>
        /// abort all thread using when closing the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmURLfilter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Only a thread whose state is exactly Running is aborted; one waiting inside
                // Invoke or a sleep has a different state and is left alone, and its loops then
                // skip the remaining rows because the flag below is false.
                if ((this.threadUser != null) && (this.threadUser.ThreadState == System.Threading.ThreadState.Running))
                {
                    this.threadUser.Abort();
                }
                Config.g_frmURLFilter.m_blnURLload = false;
                this.threadUser = null;

                m_blnURLload = false;
            }
            catch(ThreadAbortException){}
            catch (ThreadInterruptedException) { }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }

        }

        /// <summary>
        /// Starts MoveBackURLs for the selected entries on the current allowed or blocked tab; the
        /// flag must be true before the thread starts, since the worker skips every entry while it
        /// is false.
        /// </summary>
        private void btnMoveBack_Click(object sender, EventArgs e)
        {
            try
            {

                // Reset so the move's progress count starts at zero.
                m_intTotalURLcount = 0;
                Config.g_frmURLFilter.m_blnURLload = true;
                threadUser = new System.Threading.Thread(new ThreadStart(MoveBackURLs));
                threadUser.Start();
            }//try
            catch (ThreadAbortException) { }
            catch (ThreadInterruptedException) { }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                #region THIS IS NOT IN DELEGATE CALL
                // This finally runs on the UI thread as soon as the thread starts, so the widths
                // reflect the lists before the move; the worker recomputes them after it changes a
                // list.
                if (lvwURL.Items.Count>15)
                {
                    lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }

                // At most 15 items gives the normal width; more items leave the width as it was.
                if (lvwWhite.Items.Count<16)
                {
                    lvwWhite.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

                if (lvwBlack.Items.Count<16)
                {
                    lvwBlack.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }

                // The worker disables these through Invoke once it runs and enables them again at
                // its end.
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                #endregion THIS IS NOT IN DELEGATE CALL
            }
        }
        //********************************************************************************************
        #region GetSelectedWhiteURLs and GetSelectedBlackURLs
        
        private static ArrayList GetSelectedWhiteURLs()
        {
            // Runs on the UI thread through Invoke and returns the texts of selected allowed items
            // in display order, or an empty list when none are selected.
            ArrayList arrURLs = null;
            try
            {
                arrURLs = new ArrayList();
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (item.Selected == true)
                        arrURLs.Add(item.Text);
                }
                return arrURLs;
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return arrURLs;
        }

        private static ArrayList GetSelectedBlackURLs()
        {
            // Same as the allowed version, for the selected items of the blocked list.
            ArrayList arrURLs = null;
            try
            {
                arrURLs = new ArrayList();
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (item.Selected == true)
                        arrURLs.Add(item.Text);
                }
                return arrURLs;
            }//try
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
            }
            return arrURLs;
        }
        #endregion GetSelectedWhiteURLs and GetSelectedBlackURLs
        #region MoveBackURLs
        /// <summary>
        /// Static worker for btnMoveBack_Click. For each selected entry on the current tab it
        /// removes the URL from the database list, then takes it off the allowed or blocked list
        /// and adds it to lvwURL with image 2. Progress, the loading panel and the final restore
        /// all go through Invoke on the form.
        /// </summary>
        private static void MoveBackURLs()
        {
            ArrayList arrSelectedURLs = new ArrayList();
            addDelegate lvwAdd = null;
            DisplayDelegate DisplayStatus = new DisplayDelegate(DisplayStatusMessage);
            VisLoading visLoading = new VisLoading(makePanelVisible);
            inVisLoading invisLoading = new inVisLoading(makePanelInVisible);
            CheckListItem checkURLItem = new CheckListItem(UrlListItemCheck);
            DisableControls DisableControlsDelegate = new DisableControls(DisableAllControls);
            EnableControls EnableControlsDelegate = new EnableControls(EnableAllControls);
            ShowMessages showmessages = new ShowMessages(ShowMessage);
            SelectedCount count = new SelectedCount(GetURLSelectedCount);
            ClearURLText ClearURLText = new ClearURLText(ClearURLTextBox);
            SelectedTab seltab = new SelectedTab(GetURLSelectedTab);
            int intSelectedTab = 0;
            RemListItem remitem = null;
            lvwURLsCollection getSelectedItems = null;
            bool blnCountProgress = false;
            bool blnRemove = false;
            bool blnDBRemove = false;
            string strURL="";
            int i;
            EnableApplyToClients EnableApplyDelegate = new EnableApplyToClients(EnableApply);
           
            lvwSortDel lvwSorterDelegate = new lvwSortDel(lvwSort);
            
            SetColumsWidthWhiteList SetcolwidthWhiteList = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
            SetColumsWidthBlackList SetcolwidthBlackList = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
            SetColumsWidthURlList SetcolwidthURLList = new SetColumsWidthURlList(SetColumnWidth_URLList);
            try
            {
                // Bound to lvwURL: whichever list an entry leaves, it returns to the URL list.
                lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                Config.g_frmURLFilter.lvwURL.Invoke(count, new object[] { });
                // Read on the UI thread; 0 is also returned when the selected page matches neither
                // name.
                intSelectedTab = (int)Config.g_frmURLFilter.TabBW.Invoke(seltab, new object[] { });
                if (intSelectedTab == 0)  // White List
                {
                    blnCountProgress = true;

                    getSelectedItems = new lvwURLsCollection(GetSelectedWhiteURLs);
                    remitem = new RemListItem(RemoveWhiteListItem);
                    arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(getSelectedItems, new object[] { });
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        // The panel and disabled form are used only for larger moves: with
                        // intURLDisplayLimit at 8, moving 5 entries leaves the form usable, while
                        // 8 or more show the panel.
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisableControlsDelegate);
                            Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                        }
                    }
                    #endregion
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        // Empty texts are skipped, and once the flag is cleared every remaining
                        // entry is skipped too; the loop itself still runs to the end.
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                                }
                            }
                            strURL = arrSelectedURLs[i].ToString();
                            // On the allowed tab, custom mode removes the URL from the schedule's
                            // list by m_intCustomSCHid; otherwise RemoveFromList gets true and the
                            // group id here, while the blocked tab passes false.
                            if (Config.g_frmURLFilter.blnCustom)
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                            }
                            else if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromList(true, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                            }
                            if (blnDBRemove)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    // The entry leaves the allowed list and joins the URL list
                                    // only when the database call returned true.
                                    Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    Config.g_frmURLFilter.lvwWhite.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 2 });
                                }
                                blnRemove = true;
                            }                              
                            #endregion
                            // blnCountProgress was set to true above, so this counter advances for
                            // every non-empty item, whatever the database result.
                            if (blnCountProgress)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                #region Check for Thread Invoke
                                if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                } 
                                #endregion
                            }
                        }
                    }
                    // Only when at least one database removal succeeded: the pending flag is set,
                    // Apply is enabled and the allowed list's width is recomputed.
                    if (blnRemove)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        #region  Control BeginInvoke
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                            }
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthWhiteList);
                            }
                        }
                         #endregion
                    }
                    blnRemove = false;
                }
                else if (intSelectedTab == 1)   //Black List
                {
                    blnCountProgress = true;
                    getSelectedItems = new lvwURLsCollection(GetSelectedBlackURLs);
                    remitem = new RemListItem(RemoveBlackListItem);
                    arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(getSelectedItems, new object[] { });
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisableControlsDelegate);
                            Config.g_frmURLFilter.lvwBlack.Invoke(DisplayStatus, new object[] { "Moving URLs... " });
                        }
                    }
                    #endregion
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            if (Config.g_frmURLFilter.m_blnURLload)
                            {
                                strURL = arrSelectedURLs[i].ToString();
                                // On the blocked tab blnBlocked, not blnCustom, chooses the
                                // schedule's list over the group's.
                                if (Config.g_frmURLFilter.blnBlocked)
                                {
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                }
                                else if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnDBRemove = Config.g_frmURLFilter.m_objURL.RemoveFromList(false, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                                if (blnDBRemove)
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        // Same pair of list steps as on the allowed tab, applied
                                        // to the blocked list.
                                        Config.g_frmURLFilter.lvwBlack.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                        Config.g_frmURLFilter.lvwBlack.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 2 });
                                    }
                                    blnRemove = true;
                                }  
                            }
                            #endregion
                            if (blnCountProgress)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                #region Check for Thread Invoke
                                if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    if (blnRemove)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        #region Control BeginInvoke
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                            }
                            if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwBlack.Invoke(SetcolwidthBlackList);
                            }
                        }
                         #endregion
                    }
                    blnRemove = false;
                }
                #region Control BeginInvoke
                // Final restore for both tabs, even when nothing moved: clear the text, hide the
                // panel, enable the form, sort the URL list with code "1", set its width and
                // reapply permissions.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    /* clear input controls */
                    Config.g_frmURLFilter.Invoke(ClearURLText);
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "1" });
                    if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwURL.Invoke(SetcolwidthURLList);
                    }
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is logged with its HRESULT and stack trace instead of being
                // rethrown, as an unhandled exception on a worker thread would end the process,
                // and the panel and controls are given back.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
            }
            finally
            {
                lvwAdd = null;
                DisplayStatus = null;
                visLoading = null;
                invisLoading = null;
                remitem = null;
                count = null;
                ClearURLText = null;
                seltab = null;
                getSelectedItems = null;
                DisableControlsDelegate = null;
                EnableControlsDelegate = null;
                EnableApplyDelegate = null;
                // Reset here so the next operation starts at zero, even after an error or an
                // abort.
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                arrSelectedURLs = null;                
                lvwSorterDelegate = null;
                SetcolwidthWhiteList = null;
                SetcolwidthBlackList = null;
                SetcolwidthURLList = null;
            }
        }
        #endregion
        #region btnMoveTo_Click
        /// <summary>
        /// Starts MoveToURLs; the counter is not reset here because MoveToURLs resets it before
        /// moving and again in its finally.
        /// </summary>
        private void btnMoveTo_Click(object sender, System.EventArgs e)
        {
            try
            {
                Config.g_frmURLFilter.m_blnURLload = true;
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(MoveToURLs));
                threadUser.Start();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }
        #endregion
        #region GetURLSelectedTab
        private static int GetURLSelectedTab()
        {
            int intSelected=0;
            try
            {
                // The selected page's Name decides the target; a null SelectedTab throws, is
                // logged, and gives 0.
                if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabWhite")
                {
                    intSelected = 0;
                }
                else if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabBlack")
                {
                    intSelected = 1;
                }
                return intSelected;
            }
            catch(Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return intSelected;  
        }
        #endregion
        #region GetURLSelectedCount
        private static int GetURLSelectedCount()
        {
            int inCount = 0;
            try
            {
                // Read on the UI thread through Invoke; MoveToURLs uses it for the empty-selection
                // test and the move limit.
                inCount = Config.g_frmURLFilter.lvwURL.SelectedItems.Count;
                return inCount;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }  
            return inCount;
        }
        #endregion
        #region GetSelectedURLs
        private static ArrayList GetSelectedURLs()
        {
            ArrayList arrSelectedURLs = null;
            try
            {
                // Texts of the selected URL-list entries in display order, collected on the UI
                // thread through Invoke.
                arrSelectedURLs = new ArrayList();
                foreach (System.Windows.Forms.ListViewItem lvwItem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (lvwItem.Selected)
                    {
                        arrSelectedURLs.Add(lvwItem.Text);
                    }
                }
                return arrSelectedURLs;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return arrSelectedURLs;
        }
        #endregion
        #region MoveToURLs
        /// <summary>
        /// Static worker for btnMoveTo_Click. It copies the selection, checks the custom limits,
        /// inserts each selected URL into the allowed or blocked list in the database, and on
        /// success takes it off lvwURL and adds it to the target list. The form is restored at the
        /// end, or early when a limit refuses the batch.
        /// </summary>
        private static void MoveToURLs()
        {
            ArrayList arrSelectedURLs = null;
            addDelegate lvwAdd = null;
            DisplayDelegate DisplayStatus = new DisplayDelegate(DisplayStatusMessage);
            VisLoading visLoading = new VisLoading(makePanelVisible);
            inVisLoading invisLoading = new inVisLoading(makePanelInVisible);
            CheckListItem checkURLItem = new CheckListItem(UrlListItemCheck);
            // RemoveListItem works on lvwURL, so each moved entry leaves the URL list even though
            // the call is made through the target list's Invoke.
            RemListItem remitem = new RemListItem(RemoveListItem);
            ShowMessages showmessages = new ShowMessages(ShowMessage);
            SelectedCount count = new SelectedCount(GetURLSelectedCount);
            int intSelectedCount = 0;
            ClearURLText ClearURLText = new ClearURLText(ClearURLTextBox);
            SelectedTab seltab = new SelectedTab(GetURLSelectedTab);
            int intSelectedTab = 0;
            lvwURLsCollection getSelectedItems;
            bool blnSuccess = false;
            bool blnBlockedSuccess = false;
            bool blnCountProgress = false;
            System.Windows.Forms.ListViewItem lvwItem=null;
            string strURL;
            int i;
            DisableControls DisableControlsDelegate = new DisableControls(DisableAllControls);
            EnableControls EnableControlsDelegate = new EnableControls(EnableAllControls);
            EnableApplyToClients EnableApplyDelegate = new EnableApplyToClients(EnableApply);

            lvwSortDel lvwSorterDelegate = new lvwSortDel(lvwSort);
            
            SetColumsWidthWhiteList SetcolwidthWhiteList = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
            SetColumsWidthBlackList SetcolwidthBlackList = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
            SetColumsWidthURlList SetcolwidthURLList = new SetColumsWidthURlList(SetColumnWidth_URLList);
            try
            {
                // Count, tab and texts are all read on the UI thread before any change, so
                // selection changes during the move do not alter the batch.
                intSelectedCount = (int)Config.g_frmURLFilter.lvwURL.Invoke(count, new object[] { });
                intSelectedTab = (int)Config.g_frmURLFilter.TabBW.Invoke(seltab, new object[] { });
                getSelectedItems = new lvwURLsCollection(GetSelectedURLs);
                arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(getSelectedItems, new object[] { });
                // With nothing selected the move is skipped and only the final restore below runs.
                if (intSelectedCount != 0)
                {
                    if (intSelectedTab == 0) //white List
                    {
                        // Adds go to the allowed list on tab 0 and to the blocked list on tab 1.
                        lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    }
                    else if (intSelectedTab == 1)
                    { 
                        lvwAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    }
                    #region Check for Thread Invoke
                    /* check list item show loading panel */
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        if (arrSelectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                        {
                            Config.g_frmURLFilter.Invoke(visLoading);
                            Config.g_frmURLFilter.Invoke(DisableControlsDelegate);
                        }
                    }
                    #endregion
                    // More than m_cINTURLMOVELIMIT (50) selected: custom mode refuses the whole
                    // batch with the limit message and returns, while normal mode moves them all.
                    // So 51 selected entries are refused in custom mode and moved in normal mode.
                    if (intSelectedCount > Config.g_frmURLFilter.m_cINTURLMOVELIMIT)
                    {
                        #region Check for Thread Invoke
                        if (Config.g_frmURLFilter.blnCustom)
                        {
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                if (intSelectedTab == 0) //white List
                                {
                                    Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                }
                                else
                                {
                                    Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Blocked List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                }
                            }
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                /* clear input controls */
                                Config.g_frmURLFilter.Invoke(ClearURLText);
                                Config.g_frmURLFilter.Invoke(invisLoading);
                                Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                            }

                            // The finally still runs and resets the counter; permissions are not
                            // reapplied on this path.
                            return;
                        }
                        #endregion
                        blnCountProgress = true;
                        Config.g_frmURLFilter.m_intTotalURLcount = 0;                        
                    }
                    else
                    {
                        if (Config.g_frmURLFilter.blnCustom)
                        {
                            if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                            {
                                if (intSelectedTab == 0) //white List
                                {
                                    // At or below the move limit, a custom target that already
                                    // holds more than intCustomURLcount entries is refused with a
                                    // message, and the UI is reset.
                                    if (Config.g_frmURLFilter.lvwWhite.Items.Count > Config.g_frmURLFilter.intCustomURLcount)
                                    {
                                        Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                    }
                                }
                                else
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.Items.Count > Config.g_frmURLFilter.intCustomURLcount)
                                    {
                                        Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Blocked List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                    }
                                }
                            }
                            #region Check for Thread Invoke
                            // A target holding exactly 50 passes this test, but the loop's own
                            // check, fewer than 50, then stops at the first entry with the
                            // message.
                            if (intSelectedTab == 0) //white List
                            {
                                if (Config.g_frmURLFilter.lvwWhite.Items.Count > Config.g_frmURLFilter.intCustomURLcount)
                                {
                                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                                    {
                                        /* clear input controls */
                                        Config.g_frmURLFilter.Invoke(ClearURLText);
                                        Config.g_frmURLFilter.Invoke(invisLoading);
                                        Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                        Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                                    } 
                                    return;
                                }
                            }
                            else
                            {
                                if (Config.g_frmURLFilter.lvwBlack.Items.Count > Config.g_frmURLFilter.intCustomURLcount)
                                {
                                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                                    {
                                        /* clear input controls */
                                        Config.g_frmURLFilter.Invoke(ClearURLText);
                                        Config.g_frmURLFilter.Invoke(invisLoading);
                                        Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                                        Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                                    }
                                    return;
                                }
                            }
                            #endregion


                        }
                        // Normal mode, and custom batches that passed the checks above, count
                        // progress from zero.
                        blnCountProgress = true;
                        Config.g_frmURLFilter.m_intTotalURLcount = 0;                        
                    }
                    #region Check for Thread Invoke
                    // loop thru inserting URLs into the db
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs..."});
                    }
                    #endregion
                    for (i = 0; i <= arrSelectedURLs.Count - 1; i++)
                    {
                        #region Check for Thread Invoke
                        // Empty texts and entries after a cancel are skipped; the loop runs on to
                        // the end.
                        if (arrSelectedURLs[i].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            strURL = arrSelectedURLs[i].ToString();
                            //white list
                            if (intSelectedTab == 0) //white List
                            {
                                if (Config.g_frmURLFilter.blnCustom) //Custom white List
                                {
                                    // The cap is checked before each insert against the list as it
                                    // grows: with 45 entries and 10 selected, five move, the list
                                    // reaches 50, and the sixth stops the loop with the message.
                                    if (Config.g_frmURLFilter.lvwWhite.Items.Count < Config.g_frmURLFilter.intCustomURLcount)
                                    {
                                        blnSuccess = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                    else
                                    {
                                        blnSuccess = false;
                                        if (Config.g_frmURLFilter.InvokeRequired)
                                        {
                                            Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                        }
                                        break;
                                    }
                                }
                                else
                                {
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        // Outside custom mode the group's allowed list takes the
                                        // URL with no cap.
                                        blnSuccess = Config.g_frmURLFilter.m_objURL.insertWhiteList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                    }
                                }
                                if (blnSuccess)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    }
                                    lvwItem = new System.Windows.Forms.ListViewItem(strURL,0);
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        // The add runs on the UI thread with image 0, after the
                                        // entry has left the URL list.
                                        Config.g_frmURLFilter.lvwWhite.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 0 });
                                    }
                                    lvwItem.Selected = true;
                                    // Only successful moves are counted, so the status line
                                    // updates after every 100 moved entries.
                                    if (blnCountProgress)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwWhite.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        // The width is recomputed after every add, so the 15-item
                                        // rule switches as soon as the 16th entry arrives.
                                        Config.g_frmURLFilter.lvwWhite.Invoke(SetcolwidthWhiteList);
                                    }
                                }
                            }
                            else if(intSelectedTab == 1)  //Black List
                            {
                                // On the blocked tab, blnBlocked picks the per-schedule list keyed
                                // by m_intCustomSCHid, capped like the custom allowed list.
                                // Otherwise the general blocked list keyed by m_intURLGroup is used.
                                if (Config.g_frmURLFilter.blnBlocked)  //Custom Black List
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.Items.Count < Config.g_frmURLFilter.intCustomURLcount)
                                    {
                                        blnBlockedSuccess = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                    else
                                    {
                                        if (Config.g_frmURLFilter.InvokeRequired)
                                        {
                                            Config.g_frmURLFilter.Invoke(showmessages, new object[] { "Maximum no. of URLs can be added to the Custom Blocked List is " + Config.g_frmURLFilter.intCustomURLcount + "." });
                                        }
                                        // Reaching the custom blocked cap stops the loop after the
                                        // message; entries already moved stay moved.
                                        break;
                                    }
                                }
                                else
                                {
                                    // The group's general blocked list, keyed by the group id,
                                    // with no cap.
                                    blnBlockedSuccess = Config.g_frmURLFilter.m_objURL.insertBlackList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                                if (blnBlockedSuccess)
                                {
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(remitem, new object[] { arrSelectedURLs[i].ToString() });
                                    }
                                    lvwItem = new System.Windows.Forms.ListViewItem(strURL, 1);
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(lvwAdd, new object[] { arrSelectedURLs[i].ToString(), 1 });
                                    }
                                    lvwItem.Selected = true;
                                    if (blnCountProgress)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount = Config.g_frmURLFilter.m_intTotalURLcount + 1;
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwBlack.Invoke(DisplayStatus, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(SetcolwidthBlackList);
                                    }
                                }
                            }
                            // Set for every non-empty entry processed, whether or not its insert
                            // succeeded, so Apply comes on whenever something was attempted.
                            Config.g_frmURLFilter.m_blnRemove = true;
                            #endregion
                        }
                    }
                    #region Check for Thread Invoke
                    // Apply is enabled when the flag is set, including when an earlier change had
                    // already set it.
                    if (Config.g_frmURLFilter.m_blnRemove)
                    {
                        /* Check Invoke, If required */
                        if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                        {
                            Config.g_frmURLFilter.Invoke(EnableApplyDelegate);
                        }
                    }
                } //end of check intSelectedCount != 0
                /* Check Invoke, If required */
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    /* clear input controls */
                    Config.g_frmURLFilter.Invoke(ClearURLText);
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.Invoke(lvwSorterDelegate, new object[] { "0" });
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                // The panel and controls are given back, as at the end of a move.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(invisLoading);
                    Config.g_frmURLFilter.Invoke(EnableControlsDelegate);
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
            }
            finally
            {
                arrSelectedURLs = null;
                lvwAdd = null;
                DisplayStatus = null;
                visLoading = null;
                invisLoading = null;
                remitem = null;
                showmessages = null;
                count = null;
                ClearURLText = null;
                getSelectedItems = null;
                lvwItem = null;
                seltab = null;
                DisableControlsDelegate = null;
                EnableControlsDelegate = null;
                EnableApplyDelegate = null;
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
	            
                lvwSorterDelegate = null;
                SetcolwidthWhiteList = null;
                SetcolwidthBlackList = null;
                SetcolwidthURLList = null;
            }
        }

        #endregion
        #region cmbCategory_SelectedIndexChanged
        private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                #region LoadCategory Thread
                // The lists show the chosen category only.
                lvwURL.Items.Clear();
                lvwWhite.Items.Clear();
                lvwBlack.Items.Clear();
                // A new load thread starts for each selection; LoadCategory reads the category id
                // from the combo when it runs.
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(LoadCategory));
                threadUser.Start();
                #endregion
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Clearing the field right after Start means Cancel and FormClosed cannot abort a
                // load thread; they stop it only by clearing m_blnURLload, which the fetch loops
                // check.
                threadUser = null;
            }
        }
        #endregion
        #region "URL Operations"  
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {

                // Outside custom mode, pending changes are sent to the console; in custom mode
                // nothing is sent, but the flag is still recorded and cleared.
                if ((m_blnRemove == true) && (this.blnCustom == false))
                {
                    BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intURLGroup.ToString(), "0", "URL", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                }
                blnChange = m_blnRemove;
                m_blnRemove = false;
                btnApply.Enabled = false;
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // Focus goes to OK in every case, including after an error.
                btnOk.Focus();
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // DisableAllControls leaves Cancel enabled, so it can run during a worker
                // operation: it clears the shared flag, which the loops check between entries,
                // restores the panel and controls itself instead of waiting for the worker, and
                // aborts the worker only if its state is Running.
                Config.g_frmURLFilter.m_blnURLload = false;
                m_blnURLload = false;
                // DoEvents lets queued messages, including Invoke calls a worker is waiting on,
                // run before the controls are reset.
                Application.DoEvents();
                this.PnlLoading.Visible = false;
                this.pnlURL.Enabled = true;
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                this.btnCopy.Enabled = true;
                this.chkEnable.Enabled = true;
                Config.g_frmURLFilter.m_blnURLload = false;
                EnableAllControls();
                if (threadUser != null)
                {
                    if (threadUser.ThreadState == System.Threading.ThreadState.Running)
                        threadUser.Abort();
                }
                threadUser = null;
                Config.g_frmURLFilter.m_blnURLload = false;
                // Narrows again the buttons that EnableAllControls turned on regardless of
                // permissions.
                ProcessUrlFilterPermissions();
                txtURL.Focus();
            }
            catch (System.Threading.ThreadAbortException)
            {                
            }
            catch (System.Threading.ThreadInterruptedException)
            {                
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string equrl = "";
            string strError = "";
            try
            {
                // Checks run in order: blank text, empty after ValidatedURL, an apostrophe, more
                // than 100 characters; each failure shows a message, selects the text and returns.
                if (txtURL.Text.Trim() == "")
                {
                    MessageBox.Show("Please type in URL that you want to add to the list.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                equrl = this.ValidatedURL(txtURL.Text.ToLower().Trim());
                if (equrl.Trim() == "")
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                else if (equrl.IndexOf("'") >= 0)
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                else if (equrl.Length > 100)
                {
                    MessageBox.Show("URL length should be less than 100.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                this.lvwURL.SelectedItems.Clear();
                // insertURL records the URL under the selected category's id; an empty result
                // means it was new, and any other result is treated as the URL already existing.
                strError = m_objURL.insertURL(equrl, ((ComboItem)this.cmbCategory.SelectedItem).Value);

                if (strError == "")
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(equrl, 2);
                    this.lvwURL.Items.Add(item);
                    // The sorter is attached only for this one sort and detached again right
                    // after.
                    this.lvwURL.ListViewItemSorter = m_lvwColumnSorter;
                    this.lvwURL.Sort();
                    this.lvwURL.ListViewItemSorter = null;
                    item.Selected = true;
                    item.EnsureVisible();
                    if (lvwURL.Items.Count > 15)
                        lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                    // Clearing the text raises TextChanged, which turns Add off until more text is
                    // typed.
                    txtURL.Text = "";
                    txtURL.Focus();

                }
                else
                {
                    MessageBox.Show("This URL already exists.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // Add stays off until the text changes, since TextChanged is what turns it
                    // back on.
                    btnAdd.Enabled = false;
                    txtURL.SelectAll();
                    txtURL.Focus();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                return;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Runs URL_TABLE_REMOVE_BC with the URL alone and no group, which matches the warning in
        /// btnRemove_Click that the URL goes for every group. A scalar of 1 or more means success;
        /// an error is logged and gives false.
        /// </summary>
        public bool removeURL(string strURLval)
        {
            bool rslt = false;
            cwDB objDB = null;
            cwDataTable objParams = null;
            int intResult = 0;
            try
            {
                objDB = new cwDB();
                objParams = new cwDataTable();
                objParams.InsertParam("@URL", strURLval);
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("URL_TABLE_REMOVE_BC", objParams));
                if (intResult >= 1)
                    rslt = true;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return rslt;
        }
        /// <summary>
        /// Static worker for btnRemove_Click: removes each selected URL from the database through
        /// removeURL and, when that succeeds, from lvwURL, then restores the form and the buttons.
        /// </summary>
        private static void RemoveURLs()
        {
            SetColumsWidthURlList objsetColumnWidth = null;
            DisplayDelegate objDispDelegate = null;
            ArrayList arrSelectedURLs;
            lvwURLsCollection getSelectedItems = null;
            RemListItem RemoveListItembyThread = null;
            VisLoading PanelLoad = null;
            inVisLoading PanelInLoad = null;
            DisableControls objDisableCTRL = null;
            EnableControls objEnableCTRL = null;
            string bcURL = "";
            try
            {
                objsetColumnWidth = new SetColumsWidthURlList(SetColumnWidth_URLList);
                RemoveListItembyThread = new RemListItem(RemoveListItem);
                getSelectedItems = new lvwURLsCollection(GetSelectedURLs);
                // The selection is copied on the UI thread before anything is removed.
                arrSelectedURLs = (ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(getSelectedItems);
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                PanelLoad = new VisLoading(makePanelVisible);
                PanelInLoad = new inVisLoading(makePanelInVisible);
                objDisableCTRL = new DisableControls(DisableAllControls);
                objEnableCTRL = new EnableControls(EnableAllControls);
                objDispDelegate = new DisplayDelegate(DisplayStatusMessage);
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(objDisableCTRL);
                    Config.g_frmURLFilter.Invoke(PanelLoad);
                    Config.g_frmURLFilter.Invoke(objDispDelegate, "Removing URLs... ");
                }

                // Set here again, after the panel is shown, so the loop below runs.
                Config.g_frmURLFilter.m_blnURLload = true;
                for (int intVar = 0; intVar <= arrSelectedURLs.Count - 1; intVar++)
                {
                    if (Config.g_frmURLFilter.m_blnURLload && arrSelectedURLs[intVar].ToString()!="")
                    {
                    
                        bcURL = arrSelectedURLs[intVar].ToString();
                        if (Config.g_frmURLFilter.removeURL(bcURL) && (Config.g_frmURLFilter.lvwURL.InvokeRequired))
                        {
                            Config.g_frmURLFilter.lvwURL.Invoke(RemoveListItembyThread, arrSelectedURLs[intVar].ToString());
                        }
                        // Counts every entry attempted, whether or not its removal succeeded, for
                        // the status line.
                        Config.g_frmURLFilter.m_intTotalURLcount++;
                        if (Config.g_frmURLFilter.m_intTotalURLcount % Config.g_frmURLFilter.m_cINTURLLIMIT == 0)
                        {
                            if ((Config.g_frmURLFilter.lvwWhite.InvokeRequired))
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(objDispDelegate, "Removing URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString());
                            }
                        }
                        // An early stop happens only when checkInput reports waiting input and the
                        // flag is clear; otherwise the flag test at the top of the loop skips the
                        // remaining entries.
                        if (Config.g_frmURLFilter.checkInput() == true && Config.g_frmURLFilter.m_blnURLload == false)
                        {
                            break;
                        }

                    }
                }
                if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                {
                    Config.g_frmURLFilter.lvwURL.Invoke(objsetColumnWidth);
                }
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(PanelInLoad);
                    Config.g_frmURLFilter.Invoke(objEnableCTRL);
                }
                // When Config.g_INTUSERROLE is neither 0 nor -1, allowOperation is asked with the
                // operator id and 11; false turns only Add off and skips the permission pass, true
                // runs the pass as usual.
                if (Config.g_INTUSERROLE != 0 && Config.g_INTUSERROLE != -1)
                {
                    operations objOp = new operations();
                    if (!objOp.allowOperation(BCAddin.intBCOperatorId, 11))
                    {
                        // Called from this worker, Invoke marshals the Add update to the UI
                        // thread.
                        Config.g_frmURLFilter.Invoke(new EnableAddButton(EnableADDButton), new object[] { "0" });
                    }
                    else
                    {
                        Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    }
                }
                else
                {
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
            finally
            {
                PanelLoad = null;
                PanelInLoad = null;
                objDispDelegate = null;
                objDisableCTRL = null;
                objEnableCTRL = null;
                objsetColumnWidth = null;
                arrSelectedURLs = null;
                getSelectedItems = null;
                RemoveListItembyThread = null;
            }
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // Removal needs a selection and a Yes; m_blnURLload is set here and again inside
                // RemoveURLs.
                if (lvwURL.SelectedItems.Count != 0)
                {
                    DialogResult rslt = MessageBox.Show("Are you sure you want to delete the URL(s)?" + System.Environment.NewLine + "This URL will be removed for all group filters.", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == System.Windows.Forms.DialogResult.Yes)
                    {
                        m_blnURLload = true;
                        threadUser = new Thread(new ThreadStart(RemoveURLs));
                        threadUser.Start();
                    }
                }
                else
                {
                    MessageBox.Show("Please select the URL that you want to delete!", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        private void txtURL_Enter(object sender, EventArgs e)
        {
            try
            {
                // Entering the box selects its text, so typing replaces the whole URL.
                txtURL.SelectAll();
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);

            }
        }
        private void txtURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects all text in the box and marks the key as handled.
                if (e.Control == true && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtURL.SelectAll();
                }
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);

            }
        }
        #region "Import"
        /// <summary>
        /// This starts getImportBlockedURLs on threadUser with the chosen file
        /// path; m_blnURLload must be true before the thread starts, or nothing gets imported.
        /// </summary>
        private void btnImpBlack_Click(object sender, EventArgs e)
        {
            ClearURLText objctlText = null;
            try
            {
                objctlText = new ClearURLText(ClearURLTextBox);
                this.OFD.Filter = "Text Files|*.txt";
                this.OFD.Title = "Select a Text File";
                if (this.OFD.ShowDialog() == DialogResult.OK)
                {
                    // Reset as for the allowed import; the worker tracks its own progress index.
                    m_intTotalURLcount = 0;
                    m_blnURLload = true;
                    if (Config.g_frmURLFilter != null)
                    {
                        // This runs on the UI thread, where Invoke clears the URL text box directly.
                        if (Config.g_frmURLFilter.IsHandleCreated)
                        {
                            Config.g_frmURLFilter.Invoke(objctlText);
                        }
                    }
                    // The worker receives the path as its object parameter.
                    threadUser = new Thread(new ParameterizedThreadStart(getImportBlockedURLs));
                    threadUser.Start(OFD.FileName);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                return;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                this.m_blnURLload = false;
                if (System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(f) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            finally
            {
                objctlText = null;
                // These run right after the thread starts; the worker disables the form through
                // Invoke and enables it again at its end.
                this.TabBW.Enabled = true;
                this.tabUrl.Enabled = true;
                this.btnCopy.Enabled = true;
            }
        }
        #region "Delegates"
        /// <summary>
        /// Removes the list view item.
        /// </summary>
        /// <param name="strUrl">The STR URL.</param>
        private static void RemoveListItem(string strUrl)
        {
            // Used by moves, removals and both imports to take an entry off the URL list; each
            // item whose text matches exactly, case included, is removed.
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Same as RemoveListItem for the allowed list; MoveBackURLs uses it.
        /// </summary>
        private static void RemoveWhiteListItem(string strUrl)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Same as RemoveListItem for the blocked list; MoveBackURLs uses it.
        /// </summary>
        private static void RemoveBlackListItem(string strUrl)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        litem.Remove();
                    }
                }
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);

            }
        }

        #endregion
        /// <summary>
        /// Static import worker for the allowed list. It reads the whole file into a list of
        /// candidates, closes it, then validates each one, records it under the selected category,
        /// inserts it into the allowed list and shows it there. A summary message appears at the
        /// end only when at least one URL was added.
        /// </summary>
        private static void getImportAllowedURLs(Object objFileName)
        {
            ArrayList arrListurls = null;
            string[] strulrarray = null;
            addDelegate addItemDelegate = null;
            DisplayDelegate dispDelegate = null;
            VisLoading PanelLoad = null;
            inVisLoading PanelInLoad = null;
            CheckListItem TestListItem = null;
            RemListItem RemoveListItembyThread = null;
            ShowMessages objDelegate = null;
            DisableControls objDisableCTRL = null;
            EnableControls objEnableCTRL = null;
            System.IO.StreamReader objreader = null;
            System.Windows.Forms.ListViewItem objWhitelistviewitem = null;
            bool blnInvalidUrl = false;
            bool blnLimitReached = false;
            bool blnSucceed = false;
            bool blnURLadded = false;
            // Index of the next candidate at which progress is shown, starting at 100.
            int intNextProgress = 100;
            string strFile = "";
            string strLine = null;
            int count = 0;
            string strmsg;
            string strChkCat = null;
            EnableApplyToClients objEnabelApply = null;
            lvwSortDel objSortText = null;
            SetColumsWidthWhiteList objsetColumnWidth = null;
            string strURL = "";

            try
            {
                arrListurls = new ArrayList();
                strFile = Convert.ToString(objFileName);
                addItemDelegate = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                dispDelegate = new DisplayDelegate(DisplayStatusMessage);
                PanelLoad = new VisLoading(makePanelVisible);
                PanelInLoad = new inVisLoading(makePanelInVisible);
                TestListItem = new CheckListItem(UrlListItemCheck);
                RemoveListItembyThread = new RemListItem(RemoveListItem);
                objDelegate = new ShowMessages(ShowMessage);
                objDisableCTRL = new DisableControls(DisableAllControls);
                objEnableCTRL = new EnableControls(EnableAllControls);
                objEnabelApply = new EnableApplyToClients(EnableApply);
                objSortText = new lvwSortDel(lvwSort);
                objsetColumnWidth = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                // The panel and disabled form last for the whole import and are restored below or
                // in the catch.
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(PanelLoad);
                    Config.g_frmURLFilter.Invoke(objDisableCTRL);
                    Config.g_frmURLFilter.lvwWhite.Invoke(dispDelegate, "Importing URLs... ");
                }
                // An empty path reads nothing but still restores the form; with nothing added, no
                // message appears.
                if (strFile != "")
                {
                    // StreamReader(path) reads with UTF-8 by default and detects a byte-order
                    // mark.
                    objreader = new System.IO.StreamReader(strFile.Trim());

                    while ((strLine = objreader.ReadLine()) != null)
                    {
                        // Lines holding a comma, or a space inside the trimmed line, are split;
                        // any other line is added whole.
                        if (strLine.Contains(",") || strLine.Trim().Contains(" "))
                        {
                            strLine = strLine.ToLower().Trim();
                            // A line with an apostrophe is dropped entirely and the final message
                            // will mention invalid URLs; strulrarray is still null here, so nothing
                            // is added.
                            if (strLine.IndexOf("'") >= 0)
                            {
                                blnInvalidUrl = true;
                            }
                            //Retrieve Value into Array with spliting  by ,
                            else if (strLine.Contains(","))
                                strulrarray = strLine.Split(',');
                            else if (strLine.Contains(" "))
                                strulrarray = strLine.Split(' ');

                            if (strulrarray != null)
                            {
                                for (int intArraycount = 0; intArraycount <= strulrarray.Length - 1; intArraycount++)
                                {
                                    arrListurls.Add(strulrarray[intArraycount]);
                                }
                            }
                            strulrarray = null;

                        }
                        else
                        {
                            // A line without separators, blank ones included, is kept as read,
                            // without ToLower; it is trimmed at validation, and an empty one is
                            // skipped.
                            arrListurls.Add(strLine);

                        }
                        count++;
                    }
                    objreader.Close();
                    for (int intVar = 0; intVar <= arrListurls.Count - 1; intVar++)
                    {
                        // Once the flag is cleared the remaining candidates are skipped; the loop
                        // runs on to the end.
                        if (Config.g_frmURLFilter.m_blnURLload == true)
                        {
                            // Each candidate is trimmed and stripped of leading slashes and the
                            // scheme by ValidatedURL.
                            strURL = Config.g_frmURLFilter.ValidatedURL(arrListurls[intVar].ToString().Trim());
                            if (strURL.Trim() != "")
                            {
                                // Only a call from a worker does anything with the candidate; on
                                // the UI thread it is skipped.
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    // Progress is shown from items 100, 200 and so on, counting
                                    // every entry, including invalid ones that were skipped.
                                    if (intNextProgress <= intVar)
                                    {
                                        // At index 100 the label shows "Importing URLs... 100" and
                                        // the next update waits for index 200; if index 100 was
                                        // empty, index 101 shows "100" and the next waits for 201.
                                        Config.g_frmURLFilter.lvwWhite.Invoke(dispDelegate, "Importing URLs... " + intNextProgress.ToString());
                                        intNextProgress = intVar + 100;
                                    }
                                    if (Config.g_frmURLFilter.m_blnURLload == true)
                                    {
                                        // insertURL records the URL under the selected category.
                                        // An empty answer, or one equal to the selected item's
                                        // ToString text, counts as accepted; any other answer
                                        // marks the import as having invalid URLs and skips the
                                        // candidate.
                                        strChkCat = Config.g_frmURLFilter.m_objURL.insertURL(strURL.Trim(), ((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value);
                                        if (strChkCat == "" || strChkCat == Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString())
                                        {
                                            if (Config.g_frmURLFilter.blnCustom == true)
                                            {
                                                // The cap uses the list as it grows: with 48 entries
                                                // two more are added, and the third accepted URL
                                                // ends the whole import with the limit note.
                                                if (Config.g_frmURLFilter.lvwWhite.Items.Count < Config.g_frmURLFilter.intCustomURLcount)
                                                {
                                                    blnSucceed = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                                }
                                                else
                                                {
                                                    blnLimitReached = true;
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                // The group's general allowed list, with no cap.
                                                if (Config.g_frmURLFilter.m_blnURLload == true)
                                                    blnSucceed = Config.g_frmURLFilter.m_objURL.insertWhiteList(strURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                            }
                                            if (blnSucceed)
                                            {
                                                // TestListItem searches the URL list: an entry found
                                                // there is taken off it and its text added to the
                                                // allowed list, otherwise the trimmed URL is added
                                                // directly, both with image 0.
                                                objWhitelistviewitem = (System.Windows.Forms.ListViewItem)(Config.g_frmURLFilter.lvwWhite.Invoke(TestListItem, strURL.Trim()));
                                                if (objWhitelistviewitem != null)
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(RemoveListItembyThread, objWhitelistviewitem.Text);
                                                    objWhitelistviewitem.ImageIndex = 0;
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(addItemDelegate, objWhitelistviewitem.Text, 0);
                                                    objWhitelistviewitem.Selected = true;
                                                }
                                                else
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(addItemDelegate, strURL.Trim(), 0);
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
                    }
                }
                // The form is restored before the message is built, with the width update after
                // the enable.
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(PanelInLoad);
                        Config.g_frmURLFilter.Invoke(objEnableCTRL);
                        Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    }
                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(objsetColumnWidth);
                    }
                }
                // The text grows in parts, for example "Successfully imported Allowed List,
                // avoiding invalid URLs." followed, after a cap stop, by a second line giving the
                // limit.
                strmsg = "Successfully imported Allowed List";
                if (blnInvalidUrl)
                {
                    strmsg += ", avoiding invalid URLs.";
                }
                else
                {
                    strmsg += ".";
                }
                if (blnLimitReached)
                {
                    strmsg += "\nMaximum no. of URLs can be added to the Custom Allowed List is " + Config.g_frmURLFilter.intCustomURLcount + ".";
                }
                // Without any added URL no message appears, even if lines were invalid or the cap
                // was hit; with one, m_blnRemove is set and Apply comes on, and the message and
                // sort code "2" follow only if the flag was not cleared.
                if (blnURLadded)
                {
                    Config.g_frmURLFilter.m_blnRemove = true;
                    if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                    {
                        Config.g_frmURLFilter.Invoke(objEnabelApply);
                    }
                    if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.m_blnURLload == true))
                    {
                        if ((Config.g_frmURLFilter.InvokeRequired))
                        {
                            Config.g_frmURLFilter.Invoke(objDelegate, strmsg);
                            Config.g_frmURLFilter.Invoke(objSortText, "2");
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception f)
            {
                // Errors such as an unreadable file restore the form, reapply permissions and show
                // the message.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
                if ((Config.g_frmURLFilter != null) && (Config.g_frmURLFilter.InvokeRequired))
                {
                    Config.g_frmURLFilter.Invoke(PanelInLoad);
                    Config.g_frmURLFilter.Invoke(objEnableCTRL);
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    Config.g_frmURLFilter.Invoke(objDelegate, f.Message);
                }
            }
            finally
            {
                arrListurls = null;
                strulrarray = null;
                addItemDelegate = null;
                dispDelegate = null;
                TestListItem = null;
                RemoveListItembyThread = null;
                PanelLoad = null;
                PanelInLoad = null;
                // Closes the file when an error or abort left it open.
                if (objreader != null)
                    objreader.Close();
                objreader = null;
                objWhitelistviewitem = null;
                objDelegate = null;
                objDisableCTRL = null;
                objEnableCTRL = null;
                objEnabelApply = null;
                objSortText = null;
                objsetColumnWidth = null;
            }
        }
        private static void ShowMessage(string strMessage)
        {
            try
            {
                // The form is the owner, so the box is modal to it; workers call this through
                // Invoke and wait until the user closes it.
                System.Windows.Forms.MessageBox.Show(Config.g_frmURLFilter, strMessage, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
        }

        private static System.Windows.Forms.ListViewItem UrlListItemCheck(string strUrl)
        {
            try
            {
                // Static counterpart of UrlListItem for workers: the first item in lvwURL with
                // exactly this text, or null.
                foreach (System.Windows.Forms.ListViewItem litem in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (litem.Text == strUrl)
                    {
                        return litem;
                    }
                }
                return null;
            }
            catch (System.Exception f)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(f) + ": " + f.Message + System.Environment.NewLine + f.StackTrace, 0, true);
            }
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Static import worker for the blocked list, following the same read-all-then-validate
        /// path as the allowed import, with insertBlackList, image 1 and sort code "3". In custom
        /// mode, reaching 50 entries ends the import without a limit line in the message.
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
            bool blnURLInserted = false;
            bool blnURLadded = false;
            // Progress index, used as intNextProgress is in the allowed import.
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
                    if (Config.g_frmURLFilter.InvokeRequired == true)
                    {
                        Config.g_frmURLFilter.Invoke(visPanel, new object[] { });
                        Config.g_frmURLFilter.Invoke(disCtrls, new object[] { });
                        (Config.g_frmURLFilter.lvwBlack).Invoke(displayItem, new object[] { "Importing URLs... " });
                    }
                }

                // An empty path reads nothing; the form is still restored and no message appears.
                if (strFilenameImport != "")
                {
                    sr = new System.IO.StreamReader(strFilenameImport.Trim());

                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // Only lines that contain a comma, or a space inside the trimmed line,
                        // are split. Any other line is added whole, as one candidate URL.
                        if (strLine.Contains(",") || strLine.Trim().Contains(" "))
                        {
                            strLine = strLine.ToLower().Trim();

                            // A single quote marks the line invalid, and none of its pieces are
                            // added. The flag only changes the wording of the final message.
                            if (strLine.IndexOf("'") >= 0)
                            {
                                blnInvalidUrl = true;
                            }
                            else if (strLine.Contains(","))
                            {
                                strArr = strLine.Split(',');
                            }
                            else if (strLine.Contains(" "))
                            {
                                strArr = strLine.Split(' ');
                            }

                            if (strArr != null)
                            {
                                for (int j = 0; j <= strArr.Length - 1; j++)
                                {
                                    arrURL.Add(strArr[j]);
                                }
                            }

                            strArr = null;
                        }
                        else
                        {
                            // Lines without a separator, including blank ones, are added untrimmed and
                            // unlowercased. Trimming happens at validation.
                            arrURL.Add(strLine);
                        }

                        intLineNumb = intLineNumb + 1;
                    }

                    sr.Close();

                    for (int k = 0; k <= arrURL.Count - 1; k++)
                    {
                        if (Config.g_frmURLFilter.m_blnURLload)
                        {
                            // Each candidate is trimmed and stripped of leading slashes and the
                            // scheme.
                            strURL = Config.g_frmURLFilter.ValidatedURL(arrURL[k].ToString().Trim());

                            // Empty results are skipped, as is every candidate when called on the
                            // UI thread.
                            if (strURL.Trim() != "" && (Config.g_frmURLFilter.lvwBlack).InvokeRequired)
                            {
                                // At index 100 the label shows "Importing URLs... 100", and the
                                // next update waits for index 200.
                                if (i <= k)
                                {
                                    (Config.g_frmURLFilter.lvwBlack).Invoke(displayItem, new object[] { "Importing URLs... " + i.ToString() });
                                    i = k + 100;
                                }

                                // Same acceptance rule as the allowed import: an empty answer or
                                // the selected item's ToString text.
                                strChkCat = Config.g_frmURLFilter.m_objURL.insertURL(strURL.Trim(), ((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value);

                                if (strChkCat == "" || strChkCat == (Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString()))
                                {
                                    if (Config.g_frmURLFilter.blnCustom == true)
                                    {
                                        // Checked before each insert as the list grows: with 49
                                        // entries one more is added, and the next accepted URL
                                        // ends the import.
                                        if (Config.g_frmURLFilter.lvwBlack.Items.Count >= Config.g_frmURLFilter.intCustomURLcount)
                                            break;

                                        blnURLInserted = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                    }
                                    else
                                    {
                                        // The group's general blocked list, with no cap.
                                        blnURLInserted = Config.g_frmURLFilter.m_objURL.insertBlackList(strURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                    }

                                    if (blnURLInserted == true)
                                    {
                                        // UrlListItemCheck searches lvwURL, not lvwBlack, so the
                                        // item it finds comes from the URL list; it is removed
                                        // there and its text is added to the blocked list with
                                        // image 1.
                                        myitem = (ListViewItem)(Config.g_frmURLFilter.lvwBlack).Invoke(chkItem, new object[] { strURL.Trim() });

                                        if (myitem != null)
                                        {
                                            (Config.g_frmURLFilter.lvwBlack).Invoke(removeItem, new object[] { myitem.Text });
                                            myitem.ImageIndex = 0;

                                            (Config.g_frmURLFilter.lvwBlack).Invoke(addItem, new object[] { myitem.Text, 1 });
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
                // straight to the catch, which restores it too.
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired == true)
                    {
                        Config.g_frmURLFilter.Invoke(inVisPanel, new object[] { });
                        Config.g_frmURLFilter.Invoke(enbCtrls, new object[] { });
                        Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    }

                    if ((Config.g_frmURLFilter.lvwBlack).InvokeRequired)
                    {
                        (Config.g_frmURLFilter.lvwBlack).Invoke(colWidth, new object[] { });
                    }
                }

                // The message reads "Successfully imported Blocked list." or ends with ", avoiding
                // invalid URLs." when any line was invalid.
                strMessage = "Successfully imported Blocked list";

                if (blnInvalidUrl == true)
                    strMessage += ", avoiding invalid URLs.";
                else
                    strMessage += ".";

                // Same rule as the allowed import: no message without an added URL; otherwise the
                // pending flag is set and Apply comes on, and, unless the flag was cleared, the
                // message and sort code "3" follow.
                if (blnURLadded == true)
                {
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
                // Any other failure, such as a file that can't be read, is logged, the UI is
                // restored as after an import, and the user is told.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired == true)
                {
                    Config.g_frmURLFilter.Invoke(inVisPanel, new object[] { });
                    Config.g_frmURLFilter.Invoke(enbCtrls, new object[] { });
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    Config.g_frmURLFilter.Invoke(showMsgs, new object[] { ex.Message });
                }
            }
            finally
            {
                // Closes the file if a failure or abort left it open, and clears local references.
                arrURL = null;
                strArr = null;
                addItem = null;
                displayItem = null;
                chkItem = null;
                removeItem = null;
                visPanel = null;
                inVisPanel = null;
                showMsgs = null;
                if (sr != null)
                    sr.Close();
                sr = null;
                myitem = null;
                disCtrls = null;
                enbCtrls = null;
                enbApp = null;
                lvwSortItems = null;
                colWidth = null;
            }
        }

        /// <summary>
        /// Writes each blocked entry's text on its own line in display order; a cancelled dialog or
        /// empty file name writes nothing, and an existing file is overwritten.
        /// </summary>
        private void btnExpBlack_Click(object sender, EventArgs e)
        {
            System.IO.StreamWriter objWrite = null;
            try
            {
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";

                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    objWrite = new System.IO.StreamWriter(SFD.FileName);

                    foreach (ListViewItem itm in lvwBlack.Items)
                    {
                        objWrite.WriteLine(itm.Text);
                    }

                    objWrite.Close();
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
                objWrite = null;
            }
        }

        private void txtURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ee = null;
            int intAddPerm = 0;
            try
            {
                // Handled stops the default beep, and Enter then follows the same permission rule
                // that enables btnAdd in txtURL_TextChanged. Keep the two in step.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = true;
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intAddPerm = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());
                    }

                    // Role 1 needs digit 7 to add; any other operator, or no operator, adds
                    // directly.
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (intAddPerm == 1)
                            {
                                btnAdd_Click(sender, ee);
                            }
                        }
                        else
                        {
                            btnAdd_Click(sender, ee);
                        }
                    }
                    else
                    {
                        btnAdd_Click(sender, ee);
                    }
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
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
                ee = null;
            }
        }

        private void chkEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // Click arrives after the box has already toggled, so Checked is the new state.
                // The user confirms first; No puts the box back, which raises no further Click,
                // and Yes writes the state for the group at once, marks a pending change and
                // enables Apply.
                if (blnLoaded == true)
                {
                    DialogResult rel;
                    if (chkEnable.Checked == false)
                    {
                        rel = MessageBox.Show("Are you sure you want to disable the URL filter?", Config.g_cSTRMSGTITLE,
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rel == DialogResult.No)
                        {
                            chkEnable.Checked = true;
                            return;
                        }

                        // 0 turns the filter off and 1 turns it on, matching how
                        // decideURLfilterStatus reads the state back.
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
            int intAddPerm = 0;
            try
            {
                // Add follows the same permission rule as Enter in txtURL_KeyPress; an empty box
                // always turns it off, which is how clearing the box after an add or a move
                // disables it.
                if (txtURL.Text != "")
                {
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intAddPerm = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());
                    }

                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (intAddPerm == 1)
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
                // Click carries no location, so the cursor position is converted to list
                // coordinates to find the clicked item.
                Point pt = myListView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                myitem = myListView.GetItemAt(pt.X, pt.Y);

                if (myitem != null)
                {
                    // Setting the text raises TextChanged, which may turn Add on; Add is turned
                    // off right after, since the URL is already in the list.
                    txtURL.Text = myitem.Text;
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
                // The help popup's y offset is -31 in normal mode and 17 in custom mode; x is the
                // form's left edge plus the link's left edge plus 6.
                int y = -31;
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
            EventArgs ee = null;
            try
            {
                // Enter moves the selected URLs to the current tab's list; Handled stops the key
                // going further.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = true;
                    btnMoveTo_Click(sender, ee);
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
                ee = null;
            }
        }

        private void lvwURL_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double click moves the selected URLs like the move button.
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
                // Modifiers must equal Control alone, so Ctrl+Shift+A selects nothing; every item
                // is then selected one by one.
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

                // Compared with m_myitem so the tooltip is only reset when the hovered item
                // changes; RemoveAll clears earlier tips and the new one, the full URL, shows
                // after a 500 ms automatic delay.
                if (myItem != m_myitem)
                {
                    m_myitem = myItem;
                    if (myItem == null)
                    {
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
                // A click on empty space detaches the menu and clears the focused item; a right
                // click on an item attaches the Remove menu only while Remove is enabled.
                if (mylistitem == null)
                {
                    lvwURL.ContextMenuStrip = null;
                    if (myListView.FocusedItem != null)
                        myListView.FocusedItem.Focused = false;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (btnRemove.Enabled == true)
                        lvwURL.ContextMenuStrip = cMnuList;
                    else
                        lvwURL.ContextMenuStrip = null;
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
                // Ctrl alone with A selects every allowed entry, ready for a move back.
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

                // Same tooltip rule as the URL list, for the allowed list.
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
                // Releasing over empty space clears the focused item's focus flag; the selection
                // stays.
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
                // A double click moves the selected blocked entries back to the URL list.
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

                // Same tooltip rule as the URL list, for the blocked list.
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
                // Ctrl alone with A selects every blocked entry, ready for a move back.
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
            EventArgs ee = null;
            try
            {
                // Enter moves the selected blocked entries back to the URL list.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = true;
                    btnMoveBack_Click(sender, ee);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0,
                                         true);
            }
            finally
            {
                ee = null;
            }
        }
    }
}
