using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.VisualBasic;
namespace VeldeRel
{
  public partial class frmURLfilter : Form
  {
    /// <summary>
    /// URL filter presentation class
    /// </summary>
    urlFiltering m_objURL = new urlFiltering();//URL filtering object
    ListViewColumnSorterNew m_lvwColumnSorter;

    private int m_cINTNORMALCOLUMNWIDTH = 283;
    private int m_cINTADJUSTEDCOLUMNWIDTH = 266;

    private bool m_blnRemove;
    private bool blnLoaded;
    /// <summary>
    /// True if URL filter is invoked from custom group.
    /// </summary>
    public bool blnCustom;

    /// <summary>
    /// Whether white or black list.
    /// </summary>
    public bool blnBlocked;

    /// <summary>
    /// URL filter group id.
    /// </summary>
    public int m_intURLGroup;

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
      int BCADDCAT_PERM = 0;
      int BCREMCAT_PERM = 0;
      int BCURLIMP_PERM = 0;
      int BCURLEXP_PERM = 0;
      // These delegates let the global form instance marshal the button changes onto its UI
      // thread. They are cleared in finally, and a new set is built on each call.
      EnableAddButton m_objEnableAddButton = null;
      EnableRemoveButton m_objEnableRemoveButtons = null;
      EnableImportButton m_objEnableImportButtons = null;
      try
      {
        m_objEnableAddButton = new EnableAddButton(EnableADDButton);
        m_objEnableRemoveButtons = new EnableRemoveButton(EnableRemoveButtons);
        m_objEnableImportButtons = new EnableImportButton(EnableImportButtons);
        //Enable/Disable features depending upon the Operator Permissions
        if (BCAddin.strBCPermissions.Length > 0)
        {
          // Positions 7 to 10 of the operator permission string hold the add, remove, import and
          // export flags as single digits. A flag is on only when its digit is '1'. A string
          // shorter than 11 characters throws here, so every button keeps its current state.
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
              // The button helpers act only through Invoke, and only when InvokeRequired is true.
              // When this runs on the form's own thread, as it does from Load and the timer tick,
              // none of the branches below changes a button.
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Enable add button for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableAddButton, new object[] { "1" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Disable add button for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableAddButton, new object[] { "0" });
                }
              }
            }
            //Remove
            if (BCREMCAT_PERM == 1)
            {
              if (lvwURL.Items.Count > 0)
              {
                if ((Config.g_frmURLFilter) != null)
                {
                  if ((Config.g_frmURLFilter).InvokeRequired)
                  {
                    //Enable remove button for the admin
                    (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "1" });
                  }
                }
              }
              else
              {
                if ((Config.g_frmURLFilter) != null)
                {
                  if ((Config.g_frmURLFilter).InvokeRequired)
                  {
                    //Disable remove button for the admin
                    (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "0" });
                  }
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Disable remove button for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "0" });
                }
              }
            }
            //Import
            if (BCURLIMP_PERM == 1)
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Enable import buttons for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "1" });
                }
              }
            }
            else
            {
              // "2" and "4" only turn the import or export pair off. "1" and "3" only turn them
              // on. The pairs are independent, so the import and export permissions can be applied
              // one after the other without one undoing the other.
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Disable import buttons for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "2" });
                }
              }
            }

            //Export
            if (BCURLEXP_PERM == 1)
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Enable export buttons for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "3" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Disable export buttons for the admin
                  (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "4" });
                }
              }
            }
          }
          //For non-admin operators
          else
          {
            // Here the form is dereferenced before the null test on the next line. If the global
            // form reference is null, the exception is caught and logged, and no button is
            // changed.
            if ((Config.g_frmURLFilter).txtURL.Text != "")
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Enable add button
                  (Config.g_frmURLFilter).Invoke(m_objEnableAddButton, new object[] { "1" });
                }
              }
            }

            if (lvwURL.Items.Count > 0)
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Enable remove button
                  (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "1" });
                }
              }
            }
            else
            {
              if ((Config.g_frmURLFilter) != null)
              {
                if ((Config.g_frmURLFilter).InvokeRequired)
                {
                  //Disable remove button
                  (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "0" });
                }
              }
            }
            // Operators who are not admins, and sessions with no operator, get "0", which enables
            // import and export together with no permission check.
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).InvokeRequired)
              {
                //Enable import and export buttons
                (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "0" });
              }
            }
          }
        }
        //For Non-Operators
        else
        {
          if ((Config.g_frmURLFilter).txtURL.Text != "")
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).InvokeRequired)
              {
                //Enable add button
                (Config.g_frmURLFilter).Invoke(m_objEnableAddButton, new object[] { "1" });
              }
            }
          }

          if (lvwURL.Items.Count > 0)
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).InvokeRequired)
              {
                //Enable remove button
                (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "1" });
              }
            }
          }
          else
          {
            if ((Config.g_frmURLFilter) != null)
            {
              if ((Config.g_frmURLFilter).InvokeRequired)
              {
                //Disable remove button
                (Config.g_frmURLFilter).Invoke(m_objEnableRemoveButtons, new object[] { "0" });
              }
            }
          }
          if ((Config.g_frmURLFilter) != null)
          {
            if ((Config.g_frmURLFilter).InvokeRequired)
            {
              //Enable import and export buttons
              (Config.g_frmURLFilter).Invoke(m_objEnableImportButtons, new object[] { "0" });
            }
          }
        }
      }
      catch (Exception ex)
      {
        // A failure in the permission pass is only logged. The buttons stay as they were before
        // the call.
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      finally
      {
        m_objEnableAddButton = null;
        m_objEnableRemoveButtons = null;
        m_objEnableImportButtons = null;
      }
    }
    /// <summary>
    /// Fill up category list
    /// </summary>
    public void g_FillCategory()
    {
      try
      {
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
        // "0" sorts both the allowed and blocked lists. "1" sorts the URL list. "2" sorts allowed
        // only and "3" sorts blocked only. Any other value does nothing.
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
      // This is static and acts through the global form reference. If it is null, the exception is
      // logged and no control changes.
      try
      {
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
      // This does not enable the apply button. Apply stays disabled until EnableApply is called.
      try
      {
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
        // "0" enables all four buttons. It never disables them.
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
        // Above 15 items the width is 266, otherwise 283. The same values are kept in the width
        // fields.
        if (Config.g_frmURLFilter.lvwURL.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwURL.Columns[0].Width = 266;
        }
        else
        {
          Config.g_frmURLFilter.lvwURL.Columns[0].Width = 283;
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
        if (Config.g_frmURLFilter.lvwWhite.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwWhite.Columns[0].Width = 266;
        }
        else
        {
          Config.g_frmURLFilter.lvwWhite.Columns[0].Width = 283;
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
        if (Config.g_frmURLFilter.lvwBlack.Items.Count > 15)
        {

          Config.g_frmURLFilter.lvwBlack.Columns[0].Width = 266;
        }
        else
        {
          Config.g_frmURLFilter.lvwBlack.Columns[0].Width = 283;
        }
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
    }
    #endregion

    /// <summary>
    /// This reads the global Config.g_frmURLFilter instance, not this. The static helpers below act
    /// on the form only when this object is that instance.
    /// </summary>
    private void frmURLfilter_Load(object sender, System.EventArgs e)
    {
      // The group name is set before the try, so a failure here skips all of Load, including the
      // column sorter. Sorting a column later then fails on the null sorter, and the exception is
      // caught and shown.
      txtGroupName.Text = BCAddin.strConsoleObjectName;
      try
      {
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
          // Removing the tab from the tab control does not dispose it. Hiding it keeps the
          // detached page from being drawn.
          tabBlack.Hide();
          chkEnable.Visible = false;

          //Modify Tab name to reflect allowed
          TabBW.TabPages[0].Text = this.Text = "Custom Allowed List";
          // Custom lists skip the copy button and the enable checkbox because
          // decideURLfilterStatus is never called for them.
          btnCopy.Visible = false;

          btnApply.Text = "Apply";
        }
        else
        {
          //Status Message when we are showing Custom Blocked List
          lblUrl.Text = "URLs in the Custom Blocked List will be accessible during the specified schedule time.";

          //Remove the allowed list tab
          TabBW.TabPages.Remove(tabWhite);
          tabWhite.Hide();
          chkEnable.Visible = false;

          //Modify Tab name to reflect blocked
          TabBW.TabPages[0].Text = this.Text = "Custom Blocked List";
          btnCopy.Visible = false;
          btnApply.Text = "Apply";
        }



        //If list has more than 15 then adjust the column width
        if (lvwURL.Items.Count > 15) { lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH; }
        // 15 rows is the threshold where the narrower width is used, which keeps the first column
        // from overflowing once a scrollbar appears. The same rule is in the SetColumnWidth_
        // helpers, so change both together.
        if (lvwWhite.Items.Count > 15)
        {
          lvwWhite.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
        }
        if (lvwBlack.Items.Count > 15)
        {
          lvwBlack.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
        }

        // The sorter is created after the tabs are set up and before the timer starts. sortList
        // and lvwSort need it to exist.
        m_lvwColumnSorter = new ListViewColumnSorterNew();
        //Start timer to trigger category selection
        TmrInitial.Enabled = true;
        // The category list is read only by TmrInitial_Tick. Selecting the first entry there,
        // rather than in Load, runs the selection handlers after the form is shown.
        blnLoaded = true;

        //To set the cursor on the textbox
        txtURL.Focus();

        // This pass is repeated in TmrInitial_Tick once the category is selected and the lists may
        // be filled. The remove button depends on lvwURL having items.
        ProcessUrlFilterPermissions();
      }
      catch (Exception ex)
      {
        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
      }
      finally
      {
        btnAdd.Enabled = false;
      }
    }

    /// <summary>
    /// Disable all buttons while
    /// processing is going on.
    /// </summary>
    public void disableButtons()
    {
      // Unlike DisableAllControls, this leaves the OK, copy, help and apply buttons and the list
      // views usable while processing runs.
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
        objReader = m_objURL.getCategory();
        cmbCategory.Items.Clear();

        // Each entry keeps the database id with the display name. Turning on Sorted after filling
        // reorders the entries alphabetically by display text, so an index does not give a
        // database order.
        while (objReader.Read())
        {
          cmbCategory.Items.Add(new ComboItem(Convert.ToInt32(objReader["URL_CATEGORY_ID"]), objReader["CATEGORY_NAME"].ToString()));
        }
        cmbCategory.Sorted = true;

        // The reader is closed on success here and in finally on failure, so the database
        // connection behind it is released either way.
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
      try
      {
        // This does an exact, case-sensitive match on the item text and returns the first match.
        // It returns null when nothing matches or the search throws.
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
        // The console is told once per close, and only if URLs were removed during the session.
        // The flag is reset so a repeated close does not send it twice.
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
      ListView objListToSort = null;

      objListToSort = (ListView)sender;
      try
      {
        // Clicking the column that is already sorted reverses its order. Clicking a new column
        // starts ascending. The same sorter object is shared by all the lists, so they share the
        // column and order state.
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
        // The timer is turned off first so this one-shot initialisation does not run again on the
        // next tick.
        TmrInitial.Enabled = false;

        //select the first entry in the category box
        if (cmbCategory.Items.Count > 0)
        {
          cmbCategory.SelectedIndex = 0;
        }
        else
        {
          m_blnValidCat = false;
          disableButtons();
        }

        // This runs after a category may be selected. With no categories, disableButtons has
        // already turned everything off, but this pass may turn some buttons back on.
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
        // Escape closes the form, which runs FormClosing and so sends the console notification
        // about removals.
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
  }
}
