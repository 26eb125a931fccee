/*
 * Presents a dialog that shows and sets an ON or OFF internet timer, with an HH:mm period, for the
 * group or group computer selected in the console, as read from the shared BCAddin selection
 * fields. On load the selection fixes the group and system ids, then CurrentTimerStat reads the
 * stored timer rows and presets the radio buttons and period picker, and it can disable one of the
 * two choices. Any change to a radio button or the period enables Apply, which serves as the
 * unsaved-changes flag. Apply writes the timer through m_objTimer for one target, or for every
 * computer in m_computerCollection, and notifies the console. OK, Cancel, Esc and closing the
 * window all check that flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic.CompilerServices;

namespace VeldeRel
{
    public class frmTimer : System.Windows.Forms.Form
    {

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        private System.Windows.Forms.GroupBox GBTimer;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label lblTimer;
        private System.Windows.Forms.RadioButton rboOFF;
        private System.Windows.Forms.RadioButton rboON;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.DateTimePicker DTPTimer;
        internal System.Windows.Forms.Label lblTimer2;
        private System.Windows.Forms.PictureBox PBTimer;
        public System.Windows.Forms.TextBox txtSystemName;
        public System.Windows.Forms.TextBox txtGroupName;
        public System.Windows.Forms.Label lblSys;
        private System.Windows.Forms.Label lblGroupVal;
        internal System.Windows.Forms.Label label1;

        /// <summary>
        /// Disposes the designer container's components only on an explicit dispose, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler used below. The picker shows only hours and
        /// minutes with a spin control, Apply starts disabled so a freshly opened dialog has
        /// nothing to save, and KeyPreview lets the form see Esc before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimer));
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtSystemName = new System.Windows.Forms.TextBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSys = new System.Windows.Forms.Label();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.GBTimer = new System.Windows.Forms.GroupBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.DTPTimer = new System.Windows.Forms.DateTimePicker();
            this.lblTimer = new System.Windows.Forms.Label();
            this.rboOFF = new System.Windows.Forms.RadioButton();
            this.rboON = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblTimer2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PBTimer = new System.Windows.Forms.PictureBox();
            this.GroupBoxLabel.SuspendLayout();
            this.GBTimer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtSystemName);
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSys);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 41);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(336, 36);
            this.GroupBoxLabel.TabIndex = 8;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtSystemName
            // 
            this.txtSystemName.BackColor = System.Drawing.Color.White;
            this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
            this.txtSystemName.Location = new System.Drawing.Point(224, 14);
            this.txtSystemName.MaxLength = 30;
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.ReadOnly = true;
            this.txtSystemName.Size = new System.Drawing.Size(103, 14);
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
            this.txtGroupName.Size = new System.Drawing.Size(100, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblSys
            // 
            this.lblSys.AutoSize = true;
            this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSys.Location = new System.Drawing.Point(177, 14);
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
            // GBTimer
            // 
            this.GBTimer.BackColor = System.Drawing.Color.White;
            this.GBTimer.Controls.Add(this.lblFormat);
            this.GBTimer.Controls.Add(this.DTPTimer);
            this.GBTimer.Controls.Add(this.lblTimer);
            this.GBTimer.Controls.Add(this.rboOFF);
            this.GBTimer.Controls.Add(this.rboON);
            this.GBTimer.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBTimer.Location = new System.Drawing.Point(7, 77);
            this.GBTimer.Name = "GBTimer";
            this.GBTimer.Size = new System.Drawing.Size(336, 77);
            this.GBTimer.TabIndex = 0;
            this.GBTimer.TabStop = false;
            this.GBTimer.Text = "Timer";
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFormat.ForeColor = System.Drawing.Color.Black;
            this.lblFormat.Location = new System.Drawing.Point(272, 49);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(47, 13);
            this.lblFormat.TabIndex = 13;
            this.lblFormat.Text = "(hh:mm)";
            // 
            // DTPTimer
            // 
            this.DTPTimer.CustomFormat = "HH:mm";
            this.DTPTimer.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPTimer.Location = new System.Drawing.Point(192, 45);
            this.DTPTimer.Name = "DTPTimer";
            this.DTPTimer.ShowUpDown = true;
            this.DTPTimer.Size = new System.Drawing.Size(74, 21);
            this.DTPTimer.TabIndex = 2;
            this.DTPTimer.ValueChanged += new System.EventHandler(this.DTPTimer_ValueChanged);
            // 
            // lblTimer
            // 
            this.lblTimer.AutoSize = true;
            this.lblTimer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTimer.ForeColor = System.Drawing.Color.Black;
            this.lblTimer.Location = new System.Drawing.Point(113, 49);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(66, 13);
            this.lblTimer.TabIndex = 11;
            this.lblTimer.Text = "Timer period";
            // 
            // rboOFF
            // 
            this.rboOFF.AutoSize = true;
            this.rboOFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rboOFF.Location = new System.Drawing.Point(10, 47);
            this.rboOFF.Name = "rboOFF";
            this.rboOFF.Size = new System.Drawing.Size(78, 18);
            this.rboOFF.TabIndex = 1;
            this.rboOFF.Text = "OFF timer";
            this.rboOFF.UseVisualStyleBackColor = true;
            this.rboOFF.CheckedChanged += new System.EventHandler(this.rboOFF_CheckedChanged);
            // 
            // rboON
            // 
            this.rboON.AutoSize = true;
            this.rboON.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rboON.Location = new System.Drawing.Point(10, 18);
            this.rboON.Name = "rboON";
            this.rboON.Size = new System.Drawing.Size(73, 18);
            this.rboON.TabIndex = 0;
            this.rboON.Text = "ON timer";
            this.rboON.UseVisualStyleBackColor = true;
            this.rboON.CheckedChanged += new System.EventHandler(this.rboON_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(108, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(188, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(268, 160);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblTimer2
            // 
            this.lblTimer2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTimer2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTimer2.Location = new System.Drawing.Point(45, 26);
            this.lblTimer2.Name = "lblTimer2";
            this.lblTimer2.Size = new System.Drawing.Size(142, 13);
            this.lblTimer2.TabIndex = 42;
            this.lblTimer2.Text = "Timer for internet ON/OFF";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(44, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 21);
            this.label1.TabIndex = 44;
            this.label1.Text = "Timer";
            // 
            // PBTimer
            // 
            this.PBTimer.Image = global::VeldeRel.Properties.Resources.timer132;
            this.PBTimer.Location = new System.Drawing.Point(8, 7);
            this.PBTimer.Name = "PBTimer";
            this.PBTimer.Size = new System.Drawing.Size(32, 32);
            this.PBTimer.TabIndex = 43;
            this.PBTimer.TabStop = false;
            // 
            // frmTimer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(349, 185);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBTimer);
            this.Controls.Add(this.lblTimer2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.GBTimer);
            this.Controls.Add(this.GroupBoxLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTimer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timer";
            this.Load += new System.EventHandler(this.frmTimer_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTimer_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimer_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTimer_KeyDown);
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.GBTimer.ResumeLayout(false);
            this.GBTimer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region program level variables
        /// <summary>
        /// Data access object for the stored timer, read in CurrentTimerStat and written in
        /// btnApply_Click.
        /// </summary>
        private timer m_objTimer = new timer();
        /// <summary>
        /// Public and 1-based, as a VB Collection is. Apply treats each element as a ListViewItem
        /// whose Tag is a system id, and uses the collection only when it holds more than one
        /// element.
        /// </summary>
        public Microsoft.VisualBasic.Collection m_computerCollection = new Microsoft.VisualBasic.Collection();
        #endregion

        #region constructor and form level events
        public frmTimer()
        {
            InitializeComponent();
        }

        private void frmTimer_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Show and assign computer/group name 
                // Hide and remove computer name if its group command
                // Image index 3 or 4 means a computer under a group is selected. Its parent id is
                // then the group and its own id is the computer, so the system name is shown. Any
                // other node is treated as a group with no computer (0).
                if (BCAddin.intConsoleImageIndex == 3 | BCAddin.intConsoleImageIndex == 4)
                {
                    lblSys.Visible = true;
                    txtSystemName.Visible = true;
                    txtGroupName.Text = BCAddin.strConsoleParentName;
                    txtSystemName.Text = BCAddin.strConsoleObjectName;
                    m_intTimerGroup = BCAddin.intConsoleParentId;
                    m_intTimerSystem = BCAddin.intConsoleObjectId;
                }
                else
                {
                    lblSys.Visible = false;
                    txtSystemName.Visible = false;
                    txtSystemName.Text = "";
                    txtGroupName.Text = BCAddin.strConsoleObjectName;
                    m_intTimerGroup = BCAddin.intConsoleGroupId;
                    m_intTimerSystem = 0;
                }
                // After the ids above, which the current-schedule check reads.
                CurrentTimerStat();
            }
            catch (Exception ex)
            {
                // On load, this HRESULT closes the dialog. Any other error is shown first, and
                // the dialog closes too, so no default can be saved over the stored timer.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262)
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    this.Close();
                }

            }
        }

        /// <summary>
        /// Target ids fixed in frmTimer_Load. btnApply_Click writes to them unless
        /// m_computerCollection holds several computers, and a system id of 0 addresses the group
        /// itself.
        /// </summary>
        public int m_intTimerGroup;
        public int m_intTimerSystem;

        /// <summary>
        /// Reads the stored timer for the current selection and presets the dialog from it. Load
        /// calls it after the ids are set, and any error is rethrown to the load handler, which
        /// then closes the dialog.
        /// </summary>
        private void CurrentTimerStat()
        {
            FbDataReader objDR = null;
            int intType = 0;
            int intObjectType = 0;
            try
            {
                int intGroupId = 0;
                int intSystemId = 0;
                // Example: image index 3 with group type 1 gives object type 2, the parent node as
                // group and the node itself as system. A group type other than 0 or 1 leaves
                // object type 0.
                if (BCAddin.intConsoleImageIndex == 3 | BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intObjectType = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intObjectType = 2;
                    }
                    intGroupId = BCAddin.intConsoleParentId;
                    intSystemId = BCAddin.intConsoleObjectId;

                }
                else
                {
                    intObjectType = 0;
                    intGroupId = BCAddin.intConsoleObjectId;
                    intSystemId = 0;
                }
                // For a group node the system id is 0, so the lookup is by group id alone.
                objDR = m_objTimer.getTimer(intGroupId, intSystemId, intObjectType);
                // Rows are applied in turn, so when several come back the last one decides the
                // controls. A null SCHEDULE_TYPE keeps the type from the previous row, or 0 on the
                // first row, which matches no branch.
                while (objDR.Read())
                {
                    if (!(objDR["SCHEDULE_TYPE"] is DBNull))
                    {
                        intType = Convert.ToInt32(objDR["SCHEDULE_TYPE"]);
                    }

                    // Type 1: the row's INTERNET_ON value decides the only choice offered. A value
                    // of 1 leaves just the OFF timer, and any other value leaves just the ON
                    // timer.
                    if (intType == 1)
                    {
                        if (Convert.ToInt32(objDR["INTERNET_ON"]) == 1)
                        {
                            this.rboON.Enabled = false;
                            this.rboOFF.Checked = true;
                        }
                        else
                        {
                            this.rboOFF.Enabled = false;
                            this.rboON.Checked = true;
                        }
                        // MinDate's time part is midnight, so the picker shows 00:00, which Apply
                        // rejects until a real period is chosen.
                        DTPTimer.Value = DTPTimer.MinDate;
                    }
                    else if (intType == 2)
                    {
                        // scheduled settings
                        DTPTimer.Value = DTPTimer.MinDate;
                        schSettings objSchSettings = new schSettings();
                        // Type 2 asks the schedule settings for the group's current status. A
                        // result of 1 leaves only the OFF timer, as INTERNET_ON does for type 1.
                        if (objSchSettings.checkCurScheduleStatus(m_intTimerGroup) == 1)
                        {
                            rboON.Enabled = false;
                            rboOFF.Checked = true;
                        }
                        else
                        {
                            rboOFF.Enabled = false;
                            rboON.Checked = true;
                        }
                        objSchSettings = null;
                    }
                    else if (intType == 3)
                    {
                        // application timer
                        if (Convert.ToInt32(objDR["TIMER_TYPE"]) == 0)
                        {
                            rboOFF.Checked = true;
                            rboON.Enabled = false;
                        }
                        else
                        {
                            rboOFF.Enabled = false;
                            rboON.Checked = true;
                        }
                        // A stored period fills the picker, and a null one falls back to 00:00 as
                        // the other types do.
                        if (objDR["TIMER_PERIOD"] == System.DBNull.Value)
                        {
                            DTPTimer.Value = DTPTimer.MinDate;
                        }
                        else
                        {
                            DTPTimer.Value = Convert.ToDateTime(objDR["TIMER_PERIOD"]);
                        }
                    }
                    else if (intType == 5)
                    {
                        // Type 5 only resets the period and leaves both radio buttons as they
                        // were.
                        DTPTimer.Value = DTPTimer.MinDate;
                    }
                }
                objDR.Close();
                // Setting the radio buttons and picker above raised their change handlers, which
                // enabled Apply. Turning it off here keeps the loaded state from counting as an
                // unsaved change.
                btnApply.Enabled = false;
                btnOK.Focus();
            }
            catch (Exception ex)
            {
                // Closes the reader before rethrowing, so the error reaching the load handler
                // never leaves it open. The finally block then finds it null.
                if (!(objDR == null))
                {
                    if (!objDR.IsClosed)
                        objDR.Close();
                    objDR = null;
                }
                throw ex;
            }
            finally
            {
                if (!(objDR == null))
                {
                    if (!objDR.IsClosed)
                        objDR.Close();
                    objDR = null;
                }
            }
        }

        #endregion

        #region UI events
        /// <summary>
        /// Applies pending changes first and closes only when Apply ends up disabled. A rejected
        /// 00:00 period, or a failed update that re-enables Apply, leaves the dialog open. With
        /// nothing pending it just closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (btnApply.Enabled == true)
                {
                    btnApply_Click(sender, e);
                }
                if (btnApply.Enabled == false)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Logs the HRESULT, message and stack trace to the console, then rethrows to the
                // caller.
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        #region Form level events
        /// <summary>
        /// Any change to this button, including one made while loading, marks the dialog as changed
        /// by enabling Apply.
        /// </summary>
        private void rboON_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Same rule as the ON button, because checking one radio button also unchecks the other
        /// and raises both events.
        /// </summary>
        private void rboOFF_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// A period change marks the dialog as changed too. Loading raises this event as well, and
        /// CurrentTimerStat then clears the flag.
        /// </summary>
        private void DTPTimer_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Writes the chosen timer to the store and notifies the console. The object type follows
        /// the same selection rules as CurrentTimerStat, the period is the picker's time as HH:mm,
        /// and the power flag is 0 for OFF and 1 for ON.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            int i = 1;
            int intObjectType = 0;
            System.Windows.Forms.ListViewItem item = null;
            try
            {
                if (BCAddin.intConsoleImageIndex == 3 | BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intObjectType = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intObjectType = 2;
                    }
                }
                else
                {
                    intObjectType = 0;
                }


                string strTimerPeriod = null;
                strTimerPeriod = DTPTimer.Value.ToString("HH:mm");
                // Example: a picker at 00:00 is refused and Apply stays enabled, while 01:30 goes
                // on as the string "01:30".
                if (strTimerPeriod.Trim() == "00:00")
                {
                    MessageBox.Show("Enter a valid timer period!", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Apply is disabled before anything is written. FormClosing then no longer
                // prompts, and OK closes. An update below that throws turns it back on.
                btnApply.Enabled = false;

                int intPower;
                if (rboOFF.Checked == true)
                {
                    // “OFF” timer
                    intPower = 0;
                }
                else
                {
                    // “ON” timer
                    intPower = 1;
                }

                // With more than one collected computer, each item's Tag is written as the system
                // id under the same group. Otherwise, even with exactly one item, the ids fixed on
                // load are used.
                if (m_computerCollection.Count > 1)
                {
                    int cnt = m_computerCollection.Count;
                    i = 1;
                    for (; i <= cnt; i++)
                    {
                        item = (System.Windows.Forms.ListViewItem) m_computerCollection[i];
                        m_objTimer.updateTimer(m_intTimerGroup, Convert.ToInt32(item.Tag), intObjectType, intPower, strTimerPeriod);
                        // The console gets schedule data right after each computer's update, so an
                        // error midway stops the loop with the earlier computers already updated
                        // and notified.
                        BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(Convert.ToString(m_intTimerGroup), item.Tag.ToString(), BCAddin.intConsoleGroupType, intObjectType, BCAddin.strConsoleObjectName, 0));
                    }
                }
                else
                {
                    m_objTimer.updateTimer(m_intTimerGroup, m_intTimerSystem, intObjectType, intPower, strTimerPeriod);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(Convert.ToString(m_intTimerGroup), Convert.ToString(m_intTimerSystem), BCAddin.intConsoleGroupType, intObjectType, BCAddin.strConsoleObjectName, 0));
                }
            }
            catch (Exception ex)
            {
                // These two HRESULTs are the ones treated as a removed group or computer. The
                // dialog closes after the notice. Any other error keeps it open with Apply
                // enabled again.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262 | System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    btnApply.Enabled = true;
                }
            }
            finally
            {
                item = null;
                // Focus goes back to OK whatever the outcome, including the early return for a
                // 00:00 period.
                btnOK.Focus();
            }
        }


        /// <summary>
        /// Runs for OK, Cancel, Esc and the window's close box alike. While Apply is enabled it
        /// asks before discarding changes, and answering No cancels the close.
        /// </summary>
        private void frmTimer_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (btnApply.Enabled == true)
                {
                    System.Windows.Forms.DialogResult msgResult = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgResult == System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// KeyPreview routes Esc here from any control. Closing still goes through the
        /// unsaved-changes prompt.
        /// </summary>
        private void frmTimer_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }


        /// <summary>
        /// A plain close. Pending changes are caught by the prompt in FormClosing, not here.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }


        private void frmTimer_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }
        #endregion

        #endregion
    }
}
