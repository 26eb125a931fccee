/*
 * Edits one group's list of blocked or filtered ports. frmBlockPorts_Load reads the saved rows
 * through m_objSch.getPorts into lvwPorts. The user then adds rows from the port box and the two
 * combos, or removes selected rows. Apply passes the whole ListView to m_objSch.applyPorts and
 * then sends the group's port settings to the console through BCAddin. lvwPorts is the only
 * working copy, so nothing is saved until Apply or OK runs, and btnApply's enabled state doubles
 * as the unsaved-changes flag that btnOk_Click reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Timers;
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.Text.RegularExpressions;

using FirebirdSql.Data.FirebirdClient;
using ListViewSorter;


namespace VeldeRel
{
	public class frmBlockPorts : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox GBBlockPorts;
		private System.Windows.Forms.Label lblFilterType;
		private System.Windows.Forms.Label lblPortType;
		private System.Windows.Forms.Label lblPortno;
		private System.Windows.Forms.TextBox txtPortNo;
		internal System.Windows.Forms.ComboBox cmbPortType;
		internal System.Windows.Forms.ComboBox CmbFilterType;
		private MyListView lvwPorts;
		private System.Windows.Forms.ColumnHeader chPort;
		private System.Windows.Forms.ColumnHeader chPortType;
		private System.Windows.Forms.ColumnHeader chFilter;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox PBURL;

        /// <summary>
        /// Serves both the getPorts read in Ports and the applyPorts save in btnApply_Click; one
        /// instance is used for the form's whole life.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        public Label lblScheduler;
        private Button btnDelete;
        /// <summary>
        /// Group whose ports are shown and saved. It is copied from BCAddin.intConsoleGroupId when
        /// the form object is constructed, so a later change to that value does not reach an open
        /// form.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;
        internal Label lblHeader;
        private GroupBox GroupBoxLabel;
        public TextBox txtGroupName;
        private Label lblGroupVal;
        /// <summary>
        /// Row count from which Load, Add and Remove narrow the Filter Type column to
        /// intColumnWidthLimit; below it the column is 200 wide. With the other columns at 70 and
        /// 182, the three take 452 of the list's 456 pixels at 200, or 434 at 182.
        /// </summary>
        int intLimit = 7;
        int intColumnWidthLimit = 182;
		#region  Windows Form Designer generated code 
        /// <summary>
        /// Sort state shared by Load, Add and column clicks; it is created in frmBlockPorts_Load,
        /// so it is null until the form has loaded.
        /// </summary>
        ListViewColumnSorterNew m_lvwColumnSorter;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        // Do not modify the contents
        // of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBlockPorts));
            this.GBBlockPorts = new System.Windows.Forms.GroupBox();
            this.lblFilterType = new System.Windows.Forms.Label();
            this.lblPortType = new System.Windows.Forms.Label();
            this.lblPortno = new System.Windows.Forms.Label();
            this.txtPortNo = new System.Windows.Forms.TextBox();
            this.cmbPortType = new System.Windows.Forms.ComboBox();
            this.CmbFilterType = new System.Windows.Forms.ComboBox();
            this.lvwPorts = new ListViewSorter.MyListView();
            this.chPort = new System.Windows.Forms.ColumnHeader();
            this.chPortType = new System.Windows.Forms.ColumnHeader();
            this.chFilter = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.GBBlockPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GBBlockPorts
            // 
            this.GBBlockPorts.Controls.Add(this.lblFilterType);
            this.GBBlockPorts.Controls.Add(this.lblPortType);
            this.GBBlockPorts.Controls.Add(this.lblPortno);
            this.GBBlockPorts.Controls.Add(this.txtPortNo);
            this.GBBlockPorts.Controls.Add(this.cmbPortType);
            this.GBBlockPorts.Controls.Add(this.CmbFilterType);
            this.GBBlockPorts.Controls.Add(this.lvwPorts);
            this.GBBlockPorts.Controls.Add(this.btnAdd);
            this.GBBlockPorts.Location = new System.Drawing.Point(7, 77);
            this.GBBlockPorts.Name = "GBBlockPorts";
            this.GBBlockPorts.Size = new System.Drawing.Size(472, 215);
            this.GBBlockPorts.TabIndex = 0;
            this.GBBlockPorts.TabStop = false;
            // 
            // lblFilterType
            // 
            this.lblFilterType.AutoSize = true;
            this.lblFilterType.Location = new System.Drawing.Point(266, 15);
            this.lblFilterType.Name = "lblFilterType";
            this.lblFilterType.Size = new System.Drawing.Size(58, 13);
            this.lblFilterType.TabIndex = 23;
            this.lblFilterType.Text = "Filter Type";
            // 
            // lblPortType
            // 
            this.lblPortType.AutoSize = true;
            this.lblPortType.Location = new System.Drawing.Point(86, 15);
            this.lblPortType.Name = "lblPortType";
            this.lblPortType.Size = new System.Drawing.Size(54, 13);
            this.lblPortType.TabIndex = 22;
            this.lblPortType.Text = "Port Type";
            // 
            // lblPortno
            // 
            this.lblPortno.AutoSize = true;
            this.lblPortno.Location = new System.Drawing.Point(8, 15);
            this.lblPortno.Name = "lblPortno";
            this.lblPortno.Size = new System.Drawing.Size(43, 13);
            this.lblPortno.TabIndex = 21;
            this.lblPortno.Text = "Port No";
            // 
            // txtPortNo
            // 
            this.txtPortNo.Location = new System.Drawing.Point(8, 32);
            this.txtPortNo.MaxLength = 5;
            this.txtPortNo.Multiline = true;
            this.txtPortNo.Name = "txtPortNo";
            this.txtPortNo.Size = new System.Drawing.Size(73, 21);
            this.txtPortNo.TabIndex = 0;
            this.txtPortNo.TextChanged += new System.EventHandler(this.txtPortNo_TextChanged);
            this.txtPortNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPortNo_KeyDown);
            this.txtPortNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPortNo_KeyPress);
            // 
            // cmbPortType
            // 
            this.cmbPortType.Location = new System.Drawing.Point(88, 32);
            this.cmbPortType.MaxLength = 30;
            this.cmbPortType.Name = "cmbPortType";
            this.cmbPortType.Size = new System.Drawing.Size(174, 21);
            this.cmbPortType.TabIndex = 1;
            this.cmbPortType.SelectedIndexChanged += new System.EventHandler(this.cmbPortType_SelectedIndexChanged);
            // 
            // CmbFilterType
            // 
            this.CmbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFilterType.Items.AddRange(new object[] {
            "Blocked",
            "HTTP Filter",
            "HTTPS Filter"});
            this.CmbFilterType.Location = new System.Drawing.Point(269, 32);
            this.CmbFilterType.Name = "CmbFilterType";
            this.CmbFilterType.Size = new System.Drawing.Size(128, 21);
            this.CmbFilterType.TabIndex = 2;
            this.CmbFilterType.SelectedIndexChanged += new System.EventHandler(this.CmbFilterType_SelectedIndexChanged);
            // 
            // lvwPorts
            // 
            this.lvwPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPort,
            this.chPortType,
            this.chFilter});
            this.lvwPorts.FullRowSelect = true;
            this.lvwPorts.GridLines = true;
            this.lvwPorts.HideSelection = false;
            this.lvwPorts.Location = new System.Drawing.Point(8, 61);
            this.lvwPorts.Name = "lvwPorts";
            this.lvwPorts.Size = new System.Drawing.Size(456, 145);
            this.lvwPorts.TabIndex = 20;
            this.lvwPorts.TabStop = false;
            this.lvwPorts.UseCompatibleStateImageBehavior = false;
            this.lvwPorts.View = System.Windows.Forms.View.Details;
            this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
            this.lvwPorts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwPorts_MouseUp);
            this.lvwPorts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwPorts_ColumnClick);
            this.lvwPorts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwPorts_KeyDown);
            this.lvwPorts.Click += new System.EventHandler(this.lvwPorts_Click);
            // 
            // chPort
            // 
            this.chPort.Text = "Port No";
            this.chPort.Width = 70;
            // 
            // chPortType
            // 
            this.chPortType.Text = "Port Type";
            this.chPortType.Width = 182;
            // 
            // chFilter
            // 
            this.chFilter.Text = "Filter Type";
            this.chFilter.Width = 200;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(403, 32);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 21);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(244, 298);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(324, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(404, 298);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(45, 30);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(133, 13);
            this.lblScheduler.TabIndex = 47;
            this.lblScheduler.Text = "Blocking/Filtering of ports";
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.blockPorts;
            this.PBURL.Location = new System.Drawing.Point(7, 9);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(33, 34);
            this.PBURL.TabIndex = 46;
            this.PBURL.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(164, 298);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Remove";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(44, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(103, 21);
            this.lblHeader.TabIndex = 48;
            this.lblHeader.Text = "Block Ports";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 46);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(472, 32);
            this.GroupBoxLabel.TabIndex = 56;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(48, 12);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(138, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 12);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // frmBlockPorts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 325);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.GBBlockPorts);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBlockPorts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Block Ports";
            this.Load += new System.EventHandler(this.frmBlockPorts_Load);
            this.GBBlockPorts.ResumeLayout(false);
            this.GBBlockPorts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion 
		/// <summary>
		/// Builds the controls only; the rows, port-type names and sorter are set up in
		/// frmBlockPorts_Load.
		/// </summary>
		public frmBlockPorts() 
		{
			InitializeComponent();
		}
		

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.Close();

            }
			catch (Exception ex)
			{

                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);

            }
        }
	     
		/// <summary>
		/// Fills the list and the port-type combo, selects Blocked as the default filter, shows the
		/// group name, attaches the column sorter and sizes the Filter Type column for the loaded
		/// row count.
		/// </summary>
		private void frmBlockPorts_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Ports rethrows its errors after logging them, so a failed read lands in the
				// catch below and the combo, sorter and buttons are not set up.
				Ports();
				FillCombo();
                // Selecting an item raises CmbFilterType_SelectedIndexChanged, but the port box is
                // still empty, so Add stays off; it is disabled again below in any case.
                CmbFilterType.SelectedItem = "Blocked";
                txtGroupName.Text = BCAddin.strConsoleObjectName;
                m_lvwColumnSorter = new ListViewColumnSorterNew();
                this.lvwPorts.ListViewItemSorter = m_lvwColumnSorter;

                // Both buttons stay off until a row is selected or a port is entered.
                btnDelete.Enabled = false;
                btnAdd.Enabled = false;
                if(lvwPorts.Items.Count>=intLimit)
                {
                    lvwPorts.Columns[2].Width = intColumnWidthLimit;
                }
                else
                {
                    lvwPorts.Columns[2].Width = 200;
                }

			}
			catch (Exception ex)
			{

                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);

                // One particular HRESULT is treated as the group or computer having been removed,
                // and the form closes; any other error is only shown.
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

			}
        }

        /// <summary>
        /// Appends one row per saved port with three cells: number, type text and filter label. It
        /// closes the reader and sorts the list. Rows are appended without clearing, so it is meant
        /// to run once on load.
        /// </summary>
        public void Ports()
        {
            FbDataReader dr = null;
            ListViewItem li = null;
            string strFilterType = null;
            try
            {

                // The reader yields PORT_NUMBER, PORT_TYPE and FILTER_TYPE columns for
                // m_intGroupID.
                dr  = m_objSch.getPorts(m_intGroupID);

                while (dr.Read())
                {

                    li = lvwPorts.Items.Add(dr["PORT_NUMBER"].ToString());
                    li.SubItems.Add(dr["PORT_TYPE"].ToString());

                    // FILTER_TYPE is a stored code shown as the text that CmbFilterType lists: 1
                    // is HTTP Filter, 4 is Blocked and 5 is HTTPS Filter. Matching the combo's
                    // strings is what lets lvwPorts_Click reselect a row's filter.
                    if (Convert.ToInt32(dr["FILTER_TYPE"]) == 1)
                    {
                        strFilterType = "HTTP Filter";
                    }
                    else if (Convert.ToInt32(dr["FILTER_TYPE"]) == 4)
                    {
                        strFilterType = "Blocked";
                    }
                    else if (Convert.ToInt32(dr["FILTER_TYPE"]) == 5)
                    {
                        strFilterType = "HTTPS Filter";
                    }
                    li.SubItems.Add(strFilterType.Trim());
                }
                dr.Close();

                lvwPorts.Sort();
            }
            catch (Exception ex)
            {
				// The reader is closed here and again in finally; the IsClosed check and the null
				// reset make the second pass do nothing.
				if(dr!=null)
				{
					if (!dr.IsClosed) dr.Close(); dr=null;
				}
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                // Rethrown so the caller, frmBlockPorts_Load, shows the error to the user.
                throw ex;
            }
            finally
            {
				if(dr!=null)
				{
					if (!dr.IsClosed) dr.Close(); dr=null;
				}
                li = null;
            }
        }

		/// <summary>
		/// Each of these twelve names has a default port in getPortNo. A name added here without a
		/// matching case there leaves the port box unchanged when it is picked.
		/// </summary>
		private void FillCombo()
		{
			try
			{
				this.cmbPortType.Items.Add("FTP");
				this.cmbPortType.Items.Add("HTTP");
				this.cmbPortType.Items.Add("HTTPS");
				this.cmbPortType.Items.Add("ICQ");
				this.cmbPortType.Items.Add("IRC");
				this.cmbPortType.Items.Add("NEWS");
				this.cmbPortType.Items.Add("MSN");
				this.cmbPortType.Items.Add("POP3");
				this.cmbPortType.Items.Add("SMTP");
				this.cmbPortType.Items.Add("SOCKS");
				this.cmbPortType.Items.Add("Telnet");
				this.cmbPortType.Items.Add("Yahoo");
			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
				throw ex;
			}
		}

		/// <summary>
		/// Validates the port box and appends one row from the three editors. It then re-sorts,
		/// selects and scrolls to the new row, resizes the Filter Type column and turns Apply on so
		/// the change can be saved.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            ListViewItem li = null;
			try
			{
				if (txtPortNo.Text == "")
				{
					System.Windows.Forms.MessageBox.Show("Please enter the port number to blocked!", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					txtPortNo.Focus();
					return;
				}
                // txtPortNo_KeyPress filters typed keys, but pasted text does not pass through it,
                // so the text is checked again here against Config.g_anyOfName.
                if(txtPortNo.Text.IndexOfAny(Config.g_anyOfName)!=-1)
                {
                    System.Windows.Forms.MessageBox.Show("Port No contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtPortNo.Focus();
                }
                else if (lvwPorts.Items.Count < 20)
				{
					int inPort = 0;
					// MaxLength 5 keeps the value at or below 99999, so it fits an int. Text that
					// is not a whole number throws a FormatException here, and the catch shows its
					// message.
					inPort = Convert.ToInt32(txtPortNo.Text.Trim());
					if (inPort > 65535 || inPort < 1)
					{
                        System.Windows.Forms.MessageBox.Show("Port Number should be in the range 1 and 65535.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					// Compared as normalised text: an entry of 080 becomes 80 and matches an
					// existing 80 row.
					if (checkPortInList(inPort))
					{
                        System.Windows.Forms.MessageBox.Show("The Port Number is already blocked.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						txtPortNo.Focus();
						txtPortNo.SelectAll();
						return;
					}
					// The row is stored as inPort.ToString(), so leading zeros are dropped and
					// later duplicate checks compare like with like.
					li = lvwPorts.Items.Add(inPort.ToString());
					li.SubItems.Add(cmbPortType.Text.Trim());
					li.SubItems.Add(CmbFilterType.SelectedItem.ToString());
                    // The sorter is attached for this one sort, which places the new row by the
                    // current sort column and direction, and is then set back to null.
                    this.lvwPorts.ListViewItemSorter = m_lvwColumnSorter;

                    lvwPorts.Sort();
                    this.lvwPorts.ListViewItemSorter = null;
					li.Selected = true;
					li.EnsureVisible();
					// setListWidth sizes the column by its own threshold, and the count check
					// after this branch then sets the width again by intLimit.
					setListWidth();
					this.btnApply.Enabled = true;
					txtPortNo.Text = "";
					cmbPortType.Text = "";
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Maximum no. of ports can be filtered is 20", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
					return;
				}
                // Reached only after a successful add or a rejected character; every other path
                // returns before this point.
                if (lvwPorts.Items.Count >=intLimit )
                {
                    lvwPorts.Columns[2].Width = intColumnWidthLimit;
                }
                else
                {
                    lvwPorts.Columns[2].Width = 200;
                }
			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
				System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Runs on every path, including the early returns, so Add must be turned back on
				// by editing the port box or changing a combo before the next attempt.
				btnAdd.Enabled = false;
				li = null;
			}
		}
	    
		/// <summary>
		/// Sets the Filter Type column to 183 when more than 8 rows are listed, else 200; for
		/// example 9 rows give 183 and 8 rows give 200.
		/// </summary>
		private void setListWidth()
		{
			try
			{
				if (this.lvwPorts.Items.Count > 8)
				{
					this.lvwPorts.Columns[2].Width = 183;
				}
				else
				{
					this.lvwPorts.Columns[2].Width = 200;
				}
			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
				throw ex;
			}
		}
	    
		/// <summary>
		/// Scans the first column in order and returns on the first match; an empty list returns
		/// false.
		/// </summary>
		private bool checkPortInList(int intPort)
		{
			bool isFound = false;
			try
			{
				foreach (ListViewItem li in lvwPorts.Items)
				{
					if (li.Text == intPort.ToString())
					{
						isFound = true;
						return isFound;
					}
				}
			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
				throw ex;
			}
			return isFound;
		}

		/// <summary>
		/// When Apply is already off, OK skips the save and closes straight away.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if(this.btnApply.Enabled)
			{
				btnApply_Click(sender, e);
			}
			// btnApply_Click disables Apply before it saves and enables it again when the save
			// fails, so the form closes only after a successful save.
			if(this.btnApply.Enabled==false)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Saves the rows shown and then notifies the console. Apply is switched off first so that
		/// btnOk_Click can tell afterwards whether the save went through.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.btnApply.Enabled = false;

                // applyPorts is given the ListView itself, so the rows on screen are the data that
                // is saved.
                m_objSch.applyPorts(lvwPorts, m_intGroupID);           
                
                // After the save, BCDataProcess.getPortSettingsData builds the group's port
                // settings from the group id, "0", the console group type and the console object
                // name, and the result is sent to the console. An error in either call goes to the
                // catch below.
                BCAddin.SendMessageToConsole(BCDataProcess.getPortSettingsData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));

            }
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);

                // Two particular HRESULT values are treated as the group or computer having been
                // removed; the form then closes, and Apply is not turned back on.
                if (Marshal.GetHRForException(ex) == -2147467262 || Marshal.GetHRForException(ex) == -2147024809)
                {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // The changes are still unsaved: Apply stays on, so they can be saved again
                    // and OK does not close the form.
                    this.btnApply.Enabled = true;
                }
            }
			finally
			{
				// Focus returns to OK on every outcome, success or error.
				btnOk.Focus();
			}
		}

		/// <summary>
		/// After a Yes/No prompt, removes every selected row, clears the three editors and resizes
		/// the Filter Type column.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// lvwPorts_SelectedIndexChanged enables Remove whenever the list has rows, not
				// only when a row is selected, so an empty selection is caught here.
				if (lvwPorts.SelectedItems.Count ==0)
				{
					System.Windows.Forms.MessageBox.Show("Select the port to be removed.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Are you sure you want to remove the Port(s)?",
					Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				lvwPorts.Focus();
                if (dlgResult == System.Windows.Forms.DialogResult.Yes)
				{
					// All selected rows are removed, so Ctrl+A in lvwPorts_KeyDown followed by
					// Remove clears the whole list.
					foreach (System.Windows.Forms.ListViewItem li in lvwPorts.SelectedItems)
					{
						li.Remove();
					}
					setListWidth();
					cmbPortType.Text = "";
					txtPortNo.Text = "";
					CmbFilterType.Text = "";
				}
				btnApply.Enabled = true;
                if (lvwPorts.Items.Count >= intLimit)
                {
                    lvwPorts.Columns[2].Width = intColumnWidthLimit;
                }
                else
                {
                    lvwPorts.Columns[2].Width = 200;
                }

			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
				BCAddin.SendLogToConsole(strStackTrace, 0, true);
			}
			finally
			{
				// Both buttons go off after every attempt; a new selection or a new entry turns
				// them back on.
				btnDelete.Enabled = false;
				btnAdd.Enabled = false;
			}
		}

		/// <summary>
		/// Copies the clicked row into the three editors so it can be changed and re-added; a click
		/// on empty space leaves the editors as they are.
		/// </summary>
		private void lvwPorts_Click(System.Object sender, System.EventArgs e)
		{
			
			ListView objList = ((ListView)sender);
			ListViewItem item=null;
			// Click carries no location, so the cursor position at handling time is converted to
			// list coordinates.
			Point pt = objList.PointToClient(Control.MousePosition);
			try
			{
				item = objList.GetItemAt(pt.X, pt.Y);
				if (item != null)
				{
					// The port text is set after the port type, so it ends as the row's port even
					// if changing the type rewrites the box through
					// cmbPortType_SelectedIndexChanged.
					cmbPortType.Text = item.SubItems[1].Text;
					txtPortNo.Text = item.Text;
					CmbFilterType.Text = item.SubItems[2].Text;
				}

			}
			catch (Exception ex)
			{
				string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
				BCAddin.SendLogToConsole(strStackTrace, 0, true);
				System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			finally
			{
				objList = null;
                item = null;
				
			}
		}
        /// <summary>
        /// Clicking the current sort column flips its direction, and clicking another column sorts
        /// that column ascending. For example, Port No ascending, then Port No again gives
        /// descending, then Port Type gives ascending.
        /// </summary>
        private void lvwPorts_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView myList = (ListView)sender;
      
            try
            {
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
                    if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        m_lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        m_lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    m_lvwColumnSorter.SortColumn = e.Column;
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }
               // btnAdd_Click detaches the sorter after its sort, so it is attached again here.
               myList.ListViewItemSorter = m_lvwColumnSorter;
               myList.Sort();
            }
            catch (Exception ex)
            {

                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

            }

        }

        private void lvwPorts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Modifiers must be exactly Control, so Ctrl+Shift+A does not select all rows.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem li in lvwPorts.Items)
                    {
                        li.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

            }

        }
        /// <summary>
        /// A mouse-up over empty space clears the focused item; the selection is left as it is.
        /// </summary>
        private void lvwPorts_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ListView myList = (ListView)sender;
                Point p = new Point(e.X, e.Y);
                ListViewItem hit = myList.GetItemAt(p.X, p.Y);
                if (hit == null && myList.FocusedItem != null)
                {
                    myList.FocusedItem.Focused = false;
                }
            }
            catch (Exception ex)
            {
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Picking a port type fills in its default port through getPortNo, and Add is enabled once
        /// the box holds text.
        /// </summary>
        private void cmbPortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                getPortNo();

                if (txtPortNo.Text != "")
                    btnAdd.Enabled = true;

            }
            catch (Exception ex)
            {
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                
            }
            
        }

        /// <summary>
        /// Maps each name from FillCombo to a default port, for example SMTP to 25 and Yahoo to
        /// 5050; a name with no case leaves the box unchanged. The text is then focused and
        /// selected so that typing replaces it.
        /// </summary>
        private void getPortNo()
        {
            try
            {
                switch (cmbPortType.SelectedItem.ToString())
                {
                    case "FTP":
                        txtPortNo.Text = "21";
                        break;
                    case "HTTP":
                        txtPortNo.Text = "80";
                        break;
                    case "HTTPS":
                        txtPortNo.Text = "443";
                        break;
                    case "ICQ":
                        txtPortNo.Text = "1020";
                        break;
                    case "IRC":
                        txtPortNo.Text = "194";
                        break;
                    case "NEWS":
                        txtPortNo.Text = "119";
                        break;
                    case "MSN":
                        txtPortNo.Text = "1863";
                        break;
                    case "POP3":
                        txtPortNo.Text = "110";
                        break;
                    case "SMTP":
                        txtPortNo.Text = "25";
                        break;
                    case "SOCKS":
                        txtPortNo.Text = "1080";
                        break;
                    case "Telnet":
                        txtPortNo.Text = "23";
                        break;
                    case "Yahoo":
                        txtPortNo.Text = "5050";
                        break;
                }
                txtPortNo.Focus();
                txtPortNo.SelectAll();
            }
            catch (Exception ex)
            {
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                throw ex;

            }
        }

        /// <summary>
        /// Ctrl+A selects the whole port text; Handled stops the key from being processed further.
        /// </summary>
        private void txtPortNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtPortNo.SelectAll();
                }
            }
            catch (Exception ex)
            {
                string strStackTrace = Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                BCAddin.SendLogToConsole(strStackTrace, 0, true);
                throw ex;
            }
        }

        /// <summary>
        /// Only turns Add on; clearing the box does not turn it off. The finally blocks in
        /// btnAdd_Click and btnDelete_Click do that.
        /// </summary>
        private void txtPortNo_TextChanged(object sender, EventArgs e)
        {
            if (txtPortNo.Text != "")
                btnAdd.Enabled = true;
        }

        private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwPorts.Items.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }

        private void CmbFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtPortNo.Text != "")
                btnAdd.Enabled = true;
        }

        private void txtPortNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The box is multiline, so Enter is swallowed to keep a line break out of the port
            // text.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                return;
            }
            // Digits pass, and so do control characters such as Backspace, so editing keys still
            // work; any other typed character is dropped.
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        
	}
}
