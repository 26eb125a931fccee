/*
 * Shows a modal dialog that reads, sets, tops up or turns off a daily Internet quota, counted in
 * seconds, for one system or for a whole group, depending on the node selected in the console. On
 * load, the static BCAddin selection fields decide which ids are used. The hour and minute combos
 * are bound to fixed tables of seconds, the stored quota is read back into them, and a temporary
 * quota for today widens the form to show it. Enable, Disable and Clear each write through a new
 * Quota object and then push fresh schedule data to the console with BCDataProcess.getScheduleData
 * and BCAddin.SendMessageToConsole. When a quota is already on, Enable opens frmQuotaEnable and
 * acts on the override, add or close flags it finds after that dialog returns. The handlers catch
 * and log exceptions to the console; btnCancel_Click also rethrows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using VeldeRel;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel 
{
	/// <summary>
	/// Summary description for QuotaForm.
	/// </summary>
	public class frmQuota : System.Windows.Forms.Form
	{

        #region Form Controls Declaration
        
        /// <summary>
        /// Designer controls; ExpandForm moves several of them at run time, so positions set in
        /// InitializeComponent are overwritten on load.
        /// </summary>
        internal System.Windows.Forms.Label lblName;
        private System.Windows.Forms.PictureBox PBTimer;
        internal System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        public System.Windows.Forms.TextBox txtSystemName;
        public System.Windows.Forms.TextBox txtGroupName;
        public System.Windows.Forms.Label lblSys;
        private System.Windows.Forms.Label lblGroupVal;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDisable;
        private System.Windows.Forms.Button btnEnable;
        private System.Windows.Forms.GroupBox gboxQuota;
        private System.Windows.Forms.LinkLabel lnkAdvanced;

        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblHr;
        internal System.Windows.Forms.ComboBox cmbMinQuota;
        private System.Windows.Forms.Label lblQuota;
        internal System.Windows.Forms.ComboBox cmbHourQuota;
        
        #endregion

	    #region Variable Declaration
        
        /// <summary>
        /// Group id for the quota: the parent id when a system is selected, or the selected group's
        /// id otherwise; set in Quota_Load.
        /// </summary>
        public int m_intQuotaGroup;
        /// <summary>
        /// System id for the quota; 0 when a group is selected, which makes the other methods take
        /// their group branch.
        /// </summary>
        public int m_intQuotaSystem;
        /// <summary>
        /// Stored quota in seconds, from the QUOTA column of the last row FillQuotaDetails reads.
        /// The add-more path in btnEnable_Click adds the new selection to it, e.g. 7200 + 1800 =
        /// 9000.
        /// </summary>
        public int m_intExistingQuota;
        /// <summary>
        /// Copy of the SCHEDULE_TYPE column from the last row read on load.
        /// </summary>
        public int m_ExistingScheduleType;
        public int m_intQuota; //Holds the new value for quota
        /// <summary>
        /// Override flag read after frmQuotaEnable closes: 1 makes the selection replace the stored
        /// quota. Nothing in this class sets it to 1, and btnEnable_Click's finally block resets it
        /// to 0.
        /// </summary>
        public int m_intOverrideQuota; //Based on user input , to replace the existing value with new one
        /// <summary>
        /// Add flag read after frmQuotaEnable closes: 1 adds the selection to the stored quota as
        /// today's extra amount. It is also passed to SetQuotaDetails and is reset to 0 after each
        /// Enable click.
        /// </summary>
        public int m_intAddAdditionalQuota;
        public short m_intButtonPositionY = 112;
        /// <summary>
        /// 1 when getTempQuota returned a positive amount, else 0; ExpandForm uses it to pick the
        /// tall or short layout.
        /// </summary>
        public int m_intTempDataExist;
        /// <summary>
        /// Static, so the value is shared by every frmQuota instance. When it is non-zero after
        /// frmQuotaEnable closes, Enable saves nothing and leaves the form open; it is reset to 0
        /// in btnEnable_Click's finally block.
        /// </summary>
        public static int m_intClose;
        public int intEnableClick = 0;
        /// <summary>
        /// QUOTA_ON value from the database (1 means on); the combo change handlers use it to
        /// decide whether Disable may be clicked.
        /// </summary>
        public short m_intQuotaEnable;
        /// <summary>
        /// Owns imgList, which is created with this container, so Dispose releases it through
        /// components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ImageList imgList;
        private Label lblNotificationMessage;
        private LinkLabel lnkClear;
        #endregion
       
        #region Constructor
        /// <summary>
        /// Builds the controls only; ids, combo data and layout are filled in later by Quota_Load.
        /// </summary>
        public frmQuota()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

        #region Button Click events
        /// <summary>
        /// This function is used to close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The button is also the form's CancelButton with DialogResult.Cancel, so Esc comes
            // here too.
            try
            {
                this.Close();
            }
            catch (Exception excep)
            {
                // Log format shared by every handler in this form: HRESULT, colon, message, new
                // line, stack trace.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                // This handler, unlike the others here, passes the exception on after logging it.
                throw excep;
            }
        }
        #endregion

        #region Others
        /// <summary>
        /// To Populate the Quota details when form loads 
        /// </summary>
        private void FillQuotaDetails()
        {
            // Both combos must already be bound, as Quota_Load arranges, because this method
            // selects items by value.
            FbDataReader fbDataReader = null;
            Quota objQuota = null;
            int intGroupId = 0;
            int intSystemId = 0;
            int intType = 0;
            short shtScheduleType = 0;
            short shtQuotaEnable = 0;
            try
            {
                objQuota = new Quota();

                // Image index 3 or 4 takes the per-system branch, which queries by system id with
                // group 0. Here the type is 1 for group type 0, 2 for group type 1, and stays 0
                // for any other group type.
                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4))
                {
                    if (BCAddin.intConsoleGroupType  == 0)
                    {
                        intType = 1;//Pc or Mac
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2;//Ipad
                    }
                    intGroupId = 0;
                    intSystemId = m_intQuotaSystem;
                }
                else
                {
                    // Group branch: query by group id with system 0 and type 0.
                    intGroupId = m_intQuotaGroup;
                    intSystemId = 0;
                    intType = 0;
                }

                fbDataReader = objQuota.getQuotaDetails(intSystemId,intGroupId,intType);

                // If several rows come back, each one overwrites the combos and fields, so the
                // last row wins. With no rows, the combos keep their defaults and shtQuotaEnable
                // stays 0, which leaves Disable off.
                while (fbDataReader.Read())
                {
                    // QUOTA is in seconds. Example: 5400 gives 1 h 30 min, so the hour combo is
                    // set to value "3600" and the minute combo to "1800". TimeSpan.Hours drops
                    // whole days, so 86400 gives 0 hours and 0 minutes.
                    TimeSpan time = TimeSpan.FromSeconds(Convert.ToInt32(fbDataReader["QUOTA"]));

                    // The combos are selected by their Value strings, so the seconds are rebuilt
                    // in the same form as the tables: hours × 3600 and minutes × 60.
                    cmbHourQuota.SelectedValue = Convert.ToString(time.Hours * 60 * 60); //Get Hour for selected time 
                    cmbMinQuota.SelectedValue = Convert.ToString(time.Minutes * 60); //Get Minute for selected time

                    m_intExistingQuota = Convert.ToInt32(fbDataReader["QUOTA"]);
                    shtScheduleType = Convert.ToInt16(fbDataReader["SCHEDULE_TYPE"]);
                    m_ExistingScheduleType = shtScheduleType;
                    Convert.ToInt16(fbDataReader["INTERNET_ON"]);
                    shtQuotaEnable = Convert.ToInt16(fbDataReader["QUOTA_ON"]);
                    m_intQuotaEnable = shtQuotaEnable;
                    
                }

                // The reader is closed here inside try; if an exception happens first, the finally
                // block only drops the reference.
                fbDataReader.Close();
                fbDataReader = null;


                #region Enable buttons
                
                // Disable can only be clicked when the stored quota is switched on.
                if (shtQuotaEnable == 1)
                {
                    btnDisable.Enabled = true;

                }
                else
                {
                    btnDisable.Enabled = false;
                }

                // Binding the combos and selecting items fires their SelectedIndexChanged
                // handlers, which turn Enable on; this line turns it back off so Enable is only
                // available after the user changes the time.
                btnEnable.Enabled = false;
                #endregion
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                fbDataReader = null;
                objQuota = null;
            }
        }

        /// <summary>
        /// Display the temporary quota details
        /// </summary>
        private void DisplayAdditionalQuota()
        {
            // Reads today's temporary quota and sets m_intTempDataExist; the caller then passes
            // that flag to ExpandForm to set the layout.
            Quota objQuota = null;
            int intObjId = 0;
            int intGroupId = 0;
            int intType = 0;
            TimeSpan time;
            int intQuotaValue = 0;

            try
            {
                objQuota = new Quota();

                // Same id and type choice as FillQuotaDetails, except that the system id goes in
                // the first argument of getTempQuota.
                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4)) //System node
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1;//Pc or Mac
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2;//Ipad
                    }
                    intGroupId = 0;
                    intObjId = m_intQuotaSystem;
                }
                else  //Group node
                {
                    intGroupId = m_intQuotaGroup;
                    intObjId = 0;
                    intType = 0;
                }

                intQuotaValue = objQuota.getTempQuota(intObjId, intGroupId, intType);

                // A zero or negative amount clears the flag and leaves the label untouched;
                // ExpandForm(0) then hides it. If the call throws, the flag keeps its earlier
                // value.
                if (intQuotaValue > 0)
                {
                    lblNotificationMessage.Visible = true;
                    lnkClear.Visible = true;
                    time = TimeSpan.FromSeconds(intQuotaValue);
                    // Two-digit hours and minutes, e.g. 5400 → "01 hr(s) 30 min(s) ". Days are
                    // dropped, as in FillQuotaDetails.
                    lblNotificationMessage.Text = "Temporary quota limit for the day: " + time.Hours.ToString().PadLeft(2, '0') + " hr(s) " + time.Minutes.ToString().PadLeft(2, '0') + " min(s) ";
                    m_intTempDataExist = 1;
                }
                else
                {
                    m_intTempDataExist = 0;
                }
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objQuota = null;
            }
        }
        #endregion

        #region Form Load Event
        /// <summary>
        /// This method is used to Load the Quota dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Quota_Load(object sender, System.EventArgs e)
        {
            // Order matters: the ids must be set before the queries, the combos must be bound
            // before FillQuotaDetails selects values in them, and DisplayAdditionalQuota must set
            // m_intTempDataExist before ExpandForm reads it.
            try
            {
                // For a system, both the parent group name and the system name are shown. For a
                // group, the system label and box are hidden, and the system id of 0 sends later
                // calls down their group branch.
                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4))
                {
                    lblSys.Visible = true;
                    txtSystemName.Visible = true;
                    txtGroupName.Text = BCAddin.strConsoleParentName;
                    txtSystemName.Text = BCAddin.strConsoleObjectName;

                    m_intQuotaGroup = BCAddin.intConsoleParentId;
                    m_intQuotaSystem = BCAddin.intConsoleObjectId;
                }
                else
                {
                    lblSys.Visible = false;
                    txtSystemName.Visible = false;
                    txtSystemName.Text = "";

                    txtGroupName.Text = BCAddin.strConsoleObjectName;

                    m_intQuotaGroup = BCAddin.intConsoleGroupId;
                    m_intQuotaSystem = 0;
                }
                
                FillQuotaHourCombo();
                FillQuotaMinutesCombo();
                FillQuotaDetails();
                DisplayAdditionalQuota();
                // The designer lays the form out tall (buttons at y 174), so this call is what
                // shrinks it when there is no temporary quota.
                ExpandForm(m_intTempDataExist);
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }
        #endregion

        #region Function to fill Quota dropdown and radio buttons
        #region cwDataTable
        /// <summary>
        /// Hour table for the combo: "00" to "15" shown, each worth Value = hours × 3600 seconds as
        /// a string, e.g. "02" → "7200". The most that can be picked is 15 h, i.e. 54000.
        /// </summary>
        private cwDataTable CreateGetHourParamTable()
        {
            cwDataTable objQuotaHourParam = null;
            try
            {
                objQuotaHourParam = new cwDataTable();
                objQuotaHourParam.InsertParam("00", "0");
                objQuotaHourParam.InsertParam("01", "3600");
                objQuotaHourParam.InsertParam("02", "7200");
                objQuotaHourParam.InsertParam("03", "10800");
                objQuotaHourParam.InsertParam("04", "14400");
                objQuotaHourParam.InsertParam("05", "18000");
                objQuotaHourParam.InsertParam("06", "21600");
                objQuotaHourParam.InsertParam("07", "25200");
                objQuotaHourParam.InsertParam("08", "28800");
                objQuotaHourParam.InsertParam("09", "32400");
                objQuotaHourParam.InsertParam("10", "36000");
                objQuotaHourParam.InsertParam("11", "39600");
                objQuotaHourParam.InsertParam("12", "43200");
                objQuotaHourParam.InsertParam("13", "46800");
                objQuotaHourParam.InsertParam("14", "50400");
                objQuotaHourParam.InsertParam("15", "54000");
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            // Returns null if building the table fails, and then the combo is bound to nothing.
            return objQuotaHourParam;
        }

        /// <summary>
        /// Minute table in steps of five: "00" to "55", Value = minutes × 60 seconds, e.g. "25" →
        /// "1500". Together with the hour table, the largest selectable total is 54000 + 3300 =
        /// 57300 seconds.
        /// </summary>
        private cwDataTable CreateGetMinutesParamTable()
        {
            cwDataTable objQuotaMinutesParam = null;
            try
            {
                objQuotaMinutesParam = new cwDataTable();
                objQuotaMinutesParam.InsertParam("00", "0");
                objQuotaMinutesParam.InsertParam("05", "300");
                objQuotaMinutesParam.InsertParam("10", "600");
                objQuotaMinutesParam.InsertParam("15", "900");
                objQuotaMinutesParam.InsertParam("20", "1200");
                objQuotaMinutesParam.InsertParam("25", "1500");
                objQuotaMinutesParam.InsertParam("30", "1800");
                objQuotaMinutesParam.InsertParam("35", "2100");
                objQuotaMinutesParam.InsertParam("40", "2400");
                objQuotaMinutesParam.InsertParam("45", "2700");
                objQuotaMinutesParam.InsertParam("50", "3000");
                objQuotaMinutesParam.InsertParam("55", "3300");

            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return objQuotaMinutesParam;
        }


        #endregion
        /// <summary>
        /// To populate Quota Hour combobox
        /// </summary>
        private void FillQuotaHourCombo()
        {
            try
            {
                // The bound table must expose "Param" and "Value" columns, because DisplayMember
                // and ValueMember below use those names.
                cmbHourQuota.DataSource = CreateGetHourParamTable();
                cmbHourQuota.DisplayMember = "Param";
                cmbHourQuota.ValueMember = "Value";
                // The default selection is index 1 ("01" hour, and "05" in the minute combo);
                // FillQuotaDetails replaces it when a stored quota exists. Setting the index fires
                // the change handler.
                cmbHourQuota.SelectedIndex = 1;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To populate Quota Minutes combobox
        /// </summary>
        private void FillQuotaMinutesCombo()
        {
            try
            {
                cmbMinQuota.DataSource = CreateGetMinutesParamTable();
                cmbMinQuota.DisplayMember = "Param";
                cmbMinQuota.ValueMember = "Value";
                cmbMinQuota.SelectedIndex = 1;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        #endregion
        /// <summary>
        /// to enable button on any new input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuotaMessage_TextChanged(object sender, System.EventArgs e)
        {
            // Turns both buttons on, without checking m_intQuotaEnable as the combo handlers do.
            try
            {
                btnEnable.Enabled = true;
                btnDisable.Enabled = true;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Removes today's temporary quota after a Yes answer, refreshes the console schedule, and
        /// shrinks the form back to the short layout.
        /// </summary>
        private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int intType = 0;
            int intObjId = 0;
            int intSysId = 0;
            int intGrpId = 0;
            Quota objQuota = null;

            try
            {
                objQuota = new Quota();

                // Same id choice as the other methods; intSysId is kept apart because
                // getScheduleData takes the system id as a string.
                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4)) //System node
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1; //Pc or Mac
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2; //Ipad
                    }

                    intGrpId = 0;
                    intObjId = m_intQuotaSystem;
                    intSysId = m_intQuotaSystem;
                }
                else  //Group node
                {
                    intObjId = 0;
                    intGrpId = m_intQuotaGroup;
                    intSysId = 0;
                    intType = 0;
                }

                DialogResult dlgRes = MessageBox.Show("Are you sure you want to clear the additional quota limits?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == DialogResult.Yes)
                {
                    // Nothing is written when the user answers No; focus just goes back to the
                    // link.
                    objQuota.RemoveTempQuotaDetails(intGrpId, intObjId, intType, BCAddin.intConsoleGroupType);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intGrpId.ToString(), intSysId.ToString(), BCAddin.intConsoleGroupType, intType, BCAddin.strConsoleObjectName.ToString(),0));

                    // The flag is cleared only after the remove call and the console update return
                    // without an exception, so a failure leaves the notification row showing.
                    m_intTempDataExist = 0;
                    ExpandForm(m_intTempDataExist);
                }
                else
                {
                    lnkClear.Focus();
                }

            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);

            }
            finally
            {
                objQuota = null;

            }
        }

        /// <summary>
        /// This function is called when user clicks the enable button
        /// </summary>
        private void btnEnable_Click(object sender, System.EventArgs e)
        {
            // Enables the quota, or changes it when one exists. Selected seconds are summed from
            // the two combos, e.g. "02" + "30" = 7200 + 1800 = 9000.
            int intType = 0;
            int intObjId = 0;
            int intGrpId = 0;
            int intSysId = 0;
            Quota objQuota = null;
            int intQuotaStatus = 0;
            DialogResult result;
            int intScheduleType=1;
            int intAdditionalQuota = 0;
            int intTotalQuota = 0;
            int intTempQuota = 0;
            DateTime dtEffectiveDate;

            try
            {
                // Switching the thread to the configured English culture lets the "MM/dd/yyyy"
                // strings below parse month-first. The setting stays on this UI thread after the
                // handler returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                

                objQuota = new Quota();
                intEnableClick = 1;
                // Default effective date: DateTime.MinValue formatted and parsed back, i.e.
                // midnight on 1 January of year 1. Only the add path replaces it with today's
                // date.
                dtEffectiveDate = Convert.ToDateTime(Microsoft.VisualBasic.Strings.Format(System.DateTime.MinValue, "MM/dd/yyyy"));

                // Created on every click, but shown only in the branch for an existing quota; that
                // branch also disposes it.
                Config.g_frmQuotaEnable = new frmQuotaEnable();

                int intHour = Convert.ToInt32(cmbHourQuota.SelectedValue);
                int intMinute = Convert.ToInt32(cmbMinQuota.SelectedValue);

                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4)) //System node
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1; //Pc or Mac
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2; //Ipad
                    }

                    intGrpId = 0;
                    intObjId = m_intQuotaSystem;
                    intSysId = m_intQuotaSystem;
                }
                else  //Group node
                {
                    intObjId = 0;
                    intGrpId = m_intQuotaGroup;
                    intSysId = 0;
                    intType = 0;
                }

                // A selection of 00 hr 00 min is rejected before any database call; the return
                // still runs the finally block that resets the flags.
                if ((Convert.ToInt32(cmbHourQuota.SelectedValue) == 0) && (Convert.ToInt32(cmbMinQuota.SelectedValue) == 0))
                {

                    MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbHourQuota.SelectAll();
                    cmbHourQuota.Focus();
                    return;
                }

                // Status 0 takes the first-time path: confirm, save the selection as the whole
                // quota, update the console, and close.
                intQuotaStatus = objQuota.getQuotaStatus(intObjId, intType, m_intQuotaGroup);

                if (intQuotaStatus == 0)
                {
                    result = MessageBox.Show("Are you sure you want to enable the quota limit?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {

                        intTotalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                        // Valid totals are 1 to 86400 seconds, one day.
                        if (intTotalQuota == 0 || intTotalQuota > 86400)
                        {

                            MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmbHourQuota.SelectAll();
                            cmbHourQuota.Focus();
                            return;
                        }

                        // The quota is switched on first, then the amount is saved with no
                        // additional part and the default effective date.
                        objQuota.SetEnableQuota(intObjId, intGrpId, intType, 1, 1, BCAddin.intConsoleGroupType);
                        intAdditionalQuota = 0;
                        objQuota.SetQuotaDetails(intGrpId, intObjId, intType, BCAddin.intConsoleGroupType, intTotalQuota, intScheduleType, intAdditionalQuota, dtEffectiveDate, 0);
                        BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intGrpId.ToString(), intSysId.ToString(), BCAddin.intConsoleGroupType, intType, BCAddin.strConsoleObjectName.ToString(),0));
                        // Keeps the saved amount in the field before the form closes.
                        m_intExistingQuota = intTotalQuota;
                    
                        btnEnable.Enabled = false;
                        btnCancel.Focus();
                        this.Close();


                    }
                    else
                    {
                        btnEnable.Focus();
                    }
                }
                else //Quota enabled already
                {
                    
                    // Existing quota: today's temporary amount is read and the quota is switched
                    // on before the dialog opens, so it stays on whatever the user picks there.
                    intTempQuota = objQuota.getTempQuota(intObjId, intGrpId, intType);
                    //Enable quota irrespective of quota value exists or not
                    objQuota.SetEnableQuota(intObjId, intGrpId, intType, 1, 1, BCAddin.intConsoleGroupType);

                    // The dialog is owned by this form and gets the stored, temporary and newly
                    // selected amounts, plus the current flag values, before it is shown modally.
                    Config.g_frmQuotaEnable.Owner = this;
                    Config.g_frmQuotaEnable.m_intExistingQuota = m_intExistingQuota;
                    Config.g_frmQuotaEnable.m_intExistingTempQuota = intTempQuota;
                    Config.g_frmQuotaEnable.m_intAdditionalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                    Config.g_frmQuotaEnable.m_intEnableOverride = m_intOverrideQuota;
                    Config.g_frmQuotaEnable.m_intEnableAdditional = m_intAddAdditionalQuota;
                    Config.g_frmQuotaEnable.m_intCancel = m_intClose;

                    Config.g_frmQuotaEnable.ShowDialog();
                    Config.g_frmQuotaEnable.Dispose();

                    // After the dialog closes, override wins over add. Override example: a
                    // selection of 1800 becomes the whole quota, with no additional part. If
                    // neither flag is 1, intTotalQuota is still 0 and fails the check below.
                    if (m_intOverrideQuota == 1)
                    {
                        intAdditionalQuota = 0;//Even if data exists , time has to be updated
                        intTotalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);

                    }
                    else if (m_intAddAdditionalQuota == 1)
                    {
                        // Add example: stored 7200 plus selection 1800 gives total 9000, with 1800
                        // recorded as additional and today's date, time cut off, as the effective
                        // date.
                        intAdditionalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                        dtEffectiveDate = Convert.ToDateTime(Microsoft.VisualBasic.Strings.Format(System.DateTime.Now, "MM/dd/yyyy"));
                        intTotalQuota = m_intExistingQuota + Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                    }

                    // Out-of-range totals show the warning only when the dialog did not set the
                    // close flag; otherwise nothing is saved and the form stays open with Enable
                    // off.
                    if (intTotalQuota == 0 || intTotalQuota > 86400)
                    {
                        if (m_intClose == 0)
                        {
                            MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmbHourQuota.SelectAll();
                            cmbHourQuota.Focus();
                            return;
                        }
                    }
                    if (m_intClose == 0)
                    {
                        // The add flag tells SetQuotaDetails which mode applies, and the override
                        // flag is passed on to getScheduleData.
                        objQuota.SetQuotaDetails(intGrpId, intObjId, intType, BCAddin.intConsoleGroupType, intTotalQuota, intScheduleType, intAdditionalQuota, dtEffectiveDate, m_intAddAdditionalQuota);
                        BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intGrpId.ToString(), intSysId.ToString(), BCAddin.intConsoleGroupType, intType, BCAddin.strConsoleObjectName.ToString(), m_intOverrideQuota));
                        m_intExistingQuota = intTotalQuota;
                        this.Close();
                    }
                    else
                    {
                        btnEnable.Enabled = false;
                        btnCancel.Focus();
                    }

                }                 
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                // Runs on every exit, early returns included, so flags from one dialog visit never
                // carry into the next click.
                m_intClose = 0;
                m_intOverrideQuota = 0;
                m_intAddAdditionalQuota = 0;
            }
        }

        /// <summary>
        /// After a Yes answer, switches the quota off with both flag arguments 0, refreshes the
        /// console schedule, and closes. The confirmation text says all quota settings are cleared;
        /// this code itself makes only the SetEnableQuota call.
        /// </summary>
        private void btnDisable_Click(object sender, System.EventArgs e)
        {
            int intType = 0;
            int intObjId = 0;
            int intGrpId = 0;
            int intSysId = 0;
            Quota objQuota = null;

            try
            {
                objQuota = new Quota();

                if ((BCAddin.intConsoleImageIndex == 3) | (BCAddin.intConsoleImageIndex == 4)) //System node
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intType = 1; //Pc or Mac
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intType = 2; //Ipad
                    }

                    intGrpId = 0;
                    intObjId = m_intQuotaSystem;
                    intSysId = m_intQuotaSystem;
                }
                else  //Group node
                {
                    intObjId = 0;
                    intGrpId = m_intQuotaGroup;
                    intSysId = 0;
                    intType = 0;
                }

                DialogResult dlgRes = MessageBox.Show("Disabling the quota limit will clear all Internet Quota settings.  Would you like to proceed?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == DialogResult.Yes)
                {
                    // The same id and type rules as Enable apply, so a group or a single system is
                    // switched off depending on the selection.
                    objQuota.SetEnableQuota(intObjId, intGrpId, intType, 0, 0, BCAddin.intConsoleGroupType); // Flag to Enable Quota is 0
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intGrpId.ToString(), intSysId.ToString(), BCAddin.intConsoleGroupType, intType, BCAddin.strConsoleObjectName.ToString(),0));
                    btnDisable.Enabled = false;
                    btnCancel.Focus();
                    this.Close();
                }
                else
                {
                    btnDisable.Focus();
                }
                    
            }

            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);

            }
        }

        /// <summary>
        /// Any change of hour allows Enable; Disable is allowed only if the stored quota was on at
        /// load (m_intQuotaEnable = 1). Binding the combo also fires this.
        /// </summary>
        private void cmbHourQuota_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnEnable.Enabled = true;

                if (m_intQuotaEnable == 1)
                {
                    btnDisable.Enabled = true;

                }
                else
                {
                    btnDisable.Enabled = false;
                }
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Same rule as the hour handler, for the minute combo.
        /// </summary>
        private void cmbMinQuota_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnEnable.Enabled = true;

                if (m_intQuotaEnable == 1)
                {
                    btnDisable.Enabled = true;

                }
                else
                {
                    btnDisable.Enabled = false;
                }
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Opens the advanced options dialog for the selected total in seconds, e.g. 3600 + 900 =
        /// 4500; a 00:00 selection gets the same warning as Enable.
        /// </summary>
        private void lnkAdvanced_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            int intTotalQuota = 0;
            try
            {
                intTotalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                
                if (intTotalQuota > 0)
                {
                // A new instance goes into the shared Config slot each time, owned by this form,
                // and is disposed as soon as ShowDialog returns.
                Config.g_frmAdvancedQuota = new frmAdvancedQuotaOptions();
                Config.g_frmAdvancedQuota.Owner = this; // The user interface form is passed as the owner
                Config.g_frmAdvancedQuota.m_intNewQuotaValue = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                Config.g_frmAdvancedQuota.ShowDialog();
                Config.g_frmAdvancedQuota.Dispose();
                }
                else
                {
                    MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbHourQuota.SelectAll();
                    cmbHourQuota.Focus();
                    return;
                }
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Switches between two fixed layouts: 1 gives the tall one with the notification row; any
        /// other value gives the short one and hides that row.
        /// </summary>
        private void ExpandForm(int intTempQuotaExists)
        {
            try
            {

                if (intTempQuotaExists == 1)
                {
                    // Tall layout: buttons at y 174, group box 87 high, form 235 high, which
                    // leaves room for the message and Clear link at y 62.
                    btnEnable.Location = new System.Drawing.Point(88, 174);
                    btnDisable.Location = new System.Drawing.Point(181, 174);
                    btnCancel.Location = new System.Drawing.Point(274, 174);
                    gboxQuota.Width = 355;
                    gboxQuota.Height = 87;
                    this.Width = 379;
                    this.Height = 235;
                    this.lblQuota.Location = new System.Drawing.Point(18, 37);
                    this.cmbHourQuota.Location = new System.Drawing.Point(107, 32);
                    this.lblHr.Location = new System.Drawing.Point(180, 37);
                    this.cmbMinQuota.Location = new System.Drawing.Point(213, 32);
                    this.lblMin.Location = new System.Drawing.Point(286, 37);
                    lblNotificationMessage.Visible = true;
                    lnkClear.Visible = true;
                    lblNotificationMessage.Location = new System.Drawing.Point(18,62);
                    lnkClear.Location = new System.Drawing.Point(285,62);

                }
                else
                {
                    // Short layout: everything below the combos moves up 23 pixels (174 → 151, 235
                    // → 213) and the group box shrinks from 87 to 65 because the notification row
                    // is hidden.
                    btnEnable.Location = new System.Drawing.Point(88, 151);
                    btnDisable.Location = new System.Drawing.Point(181, 151);
                    btnCancel.Location = new System.Drawing.Point(274, 151);
                    gboxQuota.Width = 355;
                    gboxQuota.Height = 65;
                    this.Width = 379;
                    this.Height = 213;
                    this.lblQuota.Location = new System.Drawing.Point(18, 37);
                    this.cmbHourQuota.Location = new System.Drawing.Point(107, 32);
                    this.lblHr.Location = new System.Drawing.Point(180, 37);
                    this.cmbMinQuota.Location = new System.Drawing.Point(213, 32);
                    this.lblMin.Location = new System.Drawing.Point(286, 37);
                    lnkClear.Visible = false;
                    lblNotificationMessage.Visible = false;
                }
            }
            catch(Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only a disposing call from code releases the container and imgList with it; the base
			// class handles the rest in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuota));
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtSystemName = new System.Windows.Forms.TextBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSys = new System.Windows.Forms.Label();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDisable = new System.Windows.Forms.Button();
            this.btnEnable = new System.Windows.Forms.Button();
            this.gboxQuota = new System.Windows.Forms.GroupBox();
            this.lnkAdvanced = new System.Windows.Forms.LinkLabel();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblHr = new System.Windows.Forms.Label();
            this.cmbMinQuota = new System.Windows.Forms.ComboBox();
            this.lblQuota = new System.Windows.Forms.Label();
            this.cmbHourQuota = new System.Windows.Forms.ComboBox();
            this.lblNotificationMessage = new System.Windows.Forms.Label();
            this.lnkClear = new System.Windows.Forms.LinkLabel();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.PBTimer = new System.Windows.Forms.PictureBox();
            this.GroupBoxLabel.SuspendLayout();
            this.gboxQuota.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.Green;
            this.lblName.Location = new System.Drawing.Point(44, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(154, 21);
            this.lblName.TabIndex = 48;
            this.lblName.Text = "Internet Quota Limit";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.Location = new System.Drawing.Point(45, 27);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(331, 13);
            this.lblDescription.TabIndex = 46;
            this.lblDescription.Text = "Set a daily quota limit for the Internet usage.";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtSystemName);
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSys);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 42);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(355, 36);
            this.GroupBoxLabel.TabIndex = 45;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtSystemName
            // 
            this.txtSystemName.BackColor = System.Drawing.Color.White;
            this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
            this.txtSystemName.Location = new System.Drawing.Point(229, 14);
            this.txtSystemName.MaxLength = 30;
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.ReadOnly = true;
            this.txtSystemName.Size = new System.Drawing.Size(116, 14);
            this.txtSystemName.TabIndex = 10;
            this.txtSystemName.TabStop = false;
            this.txtSystemName.Visible = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(48, 14);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(116, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblSys
            // 
            this.lblSys.AutoSize = true;
            this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSys.Location = new System.Drawing.Point(182, 14);
            this.lblSys.Name = "lblSys";
            this.lblSys.Size = new System.Drawing.Size(46, 13);
            this.lblSys.TabIndex = 16;
            this.lblSys.Text = "System:";
            this.lblSys.Visible = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 14);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(274, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDisable
            // 
            this.btnDisable.Enabled = false;
            this.btnDisable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDisable.Location = new System.Drawing.Point(181, 174);
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(88, 21);
            this.btnDisable.TabIndex = 2;
            this.btnDisable.Text = "Disable Quota";
            this.btnDisable.UseVisualStyleBackColor = true;
            this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click);
            // 
            // btnEnable
            // 
            this.btnEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnable.Location = new System.Drawing.Point(88, 174);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(88, 21);
            this.btnEnable.TabIndex = 1;
            this.btnEnable.Text = "Enable Quota";
            this.btnEnable.UseVisualStyleBackColor = true;
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            // 
            // gboxQuota
            // 
            this.gboxQuota.BackColor = System.Drawing.Color.White;
            this.gboxQuota.Controls.Add(this.lnkAdvanced);
            this.gboxQuota.Controls.Add(this.lblMin);
            this.gboxQuota.Controls.Add(this.lblHr);
            this.gboxQuota.Controls.Add(this.cmbMinQuota);
            this.gboxQuota.Controls.Add(this.lblQuota);
            this.gboxQuota.Controls.Add(this.cmbHourQuota);
            this.gboxQuota.Controls.Add(this.lblNotificationMessage);
            this.gboxQuota.Controls.Add(this.lnkClear);
            this.gboxQuota.Location = new System.Drawing.Point(7, 79);
            this.gboxQuota.Name = "gboxQuota";
            this.gboxQuota.Size = new System.Drawing.Size(355, 87);
            this.gboxQuota.TabIndex = 0;
            this.gboxQuota.TabStop = false;
            // 
            // lnkAdvanced
            // 
            this.lnkAdvanced.AutoSize = true;
            this.lnkAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAdvanced.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAdvanced.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkAdvanced.Location = new System.Drawing.Point(218, 11);
            this.lnkAdvanced.Name = "lnkAdvanced";
            this.lnkAdvanced.Size = new System.Drawing.Size(128, 13);
            this.lnkAdvanced.TabIndex = 3;
            this.lnkAdvanced.TabStop = true;
            this.lnkAdvanced.Text = "Advanced Quota Options";
            this.lnkAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(286, 37);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(36, 13);
            this.lblMin.TabIndex = 58;
            this.lblMin.Text = "min(s)";
            // 
            // lblHr
            // 
            this.lblHr.AutoSize = true;
            this.lblHr.Location = new System.Drawing.Point(180, 37);
            this.lblHr.Name = "lblHr";
            this.lblHr.Size = new System.Drawing.Size(30, 13);
            this.lblHr.TabIndex = 57;
            this.lblHr.Text = "hr(s)";
            // 
            // cmbMinQuota
            // 
            this.cmbMinQuota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMinQuota.FormattingEnabled = true;
            this.cmbMinQuota.Location = new System.Drawing.Point(213, 32);
            this.cmbMinQuota.Name = "cmbMinQuota";
            this.cmbMinQuota.Size = new System.Drawing.Size(68, 21);
            this.cmbMinQuota.TabIndex = 1;
            this.cmbMinQuota.SelectedIndexChanged += new System.EventHandler(this.cmbMinQuota_SelectedIndexChanged);
            // 
            // lblQuota
            // 
            this.lblQuota.AutoSize = true;
            this.lblQuota.ForeColor = System.Drawing.Color.Black;
            this.lblQuota.Location = new System.Drawing.Point(18, 37);
            this.lblQuota.Name = "lblQuota";
            this.lblQuota.Size = new System.Drawing.Size(37, 13);
            this.lblQuota.TabIndex = 53;
            this.lblQuota.Text = "Quota";
            // 
            // cmbHourQuota
            // 
            this.cmbHourQuota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHourQuota.FormattingEnabled = true;
            this.cmbHourQuota.Location = new System.Drawing.Point(107, 32);
            this.cmbHourQuota.Name = "cmbHourQuota";
            this.cmbHourQuota.Size = new System.Drawing.Size(68, 21);
            this.cmbHourQuota.TabIndex = 0;
            this.cmbHourQuota.SelectedIndexChanged += new System.EventHandler(this.cmbHourQuota_SelectedIndexChanged);
            // 
            // lblNotificationMessage
            // 
            this.lblNotificationMessage.AutoSize = true;
            this.lblNotificationMessage.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotificationMessage.ForeColor = System.Drawing.Color.Crimson;
            this.lblNotificationMessage.Location = new System.Drawing.Point(18, 62);
            this.lblNotificationMessage.Name = "lblNotificationMessage";
            this.lblNotificationMessage.Size = new System.Drawing.Size(0, 13);
            this.lblNotificationMessage.TabIndex = 62;
            this.lblNotificationMessage.Visible = false;
            // 
            // lnkClear
            // 
            this.lnkClear.AutoSize = true;
            this.lnkClear.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkClear.Location = new System.Drawing.Point(284, 62);
            this.lnkClear.Name = "lnkClear";
            this.lnkClear.Size = new System.Drawing.Size(32, 13);
            this.lnkClear.TabIndex = 2;
            this.lnkClear.TabStop = true;
            this.lnkClear.Text = "Clear";
            this.lnkClear.Visible = false;
            this.lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClear_LinkClicked);
            // 
            // imgList
            // 
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("plus.png"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("minus.png"))));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "plus.png");
            this.imgList.Images.SetKeyName(1, "minus.png");
            // 
            // PBTimer
            // 
            this.PBTimer.Image = global::VeldeRel.Properties.Resources._1324277711_sharemanager;
            this.PBTimer.Location = new System.Drawing.Point(8, 8);
            this.PBTimer.Name = "PBTimer";
            this.PBTimer.Size = new System.Drawing.Size(32, 32);
            this.PBTimer.TabIndex = 47;
            this.PBTimer.TabStop = false;
            // 
            // frmQuota
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(369, 203);
            this.Controls.Add(this.btnEnable);
            this.Controls.Add(this.gboxQuota);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDisable);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.PBTimer);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.GroupBoxLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuota";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Internet Quota Limit";
            this.Load += new System.EventHandler(this.Quota_Load);
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.gboxQuota.ResumeLayout(false);
            this.gboxQuota.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }


}
