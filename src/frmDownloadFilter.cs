/*
 * Edits the download filter for one console group: a grid lists every file category with a
 * permission (None, Allowed or Blocked), and the user can add or remove categories, open a
 * category's file types, and change permissions. Load binds the permission column to a code table
 * (1 None, 2 Allowed, 3 Blocked) and then builds the rows from m_objSch. Adding or removing a
 * category writes to storage at once and refills the grid, keeping unapplied permissions by
 * category id. Permission changes only enable Apply; Apply, or OK while Apply is enabled, writes
 * every row and then sends a summary to the console.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Drawing;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace VeldeRel
{
    public class frmDownloadFilter : System.Windows.Forms.Form
    {
        /// <summary>
        /// Group whose filter is edited, read once when the form is constructed. It is public and
        /// read only in Load and Apply, so a value set before the form is shown is the one used for
        /// reading and writing.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;
        /// <summary>
        /// Storage for categories and group permissions; every read and write in this form goes
        /// through it.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        #region Windows Control

        public frmDownloadFilter()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // Mono ends a grid edit when the form's binding context is first made, so it is made here.
            this.BindingContext = new BindingContext();
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is what keeps this
            // from throwing.
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Designs
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        public System.Windows.Forms.Label lblScheduler;
        private System.Windows.Forms.PictureBox PBURL;
        private System.Windows.Forms.Button btnRemove;
        /// <summary>
        /// Rows are built by hand in FillCategory, not bound. Column 0 shows the category name,
        /// column 1 is the "Add" link, and column 2 holds a permission code. Cells 0 and 1 carry
        /// the category id in Tag.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDownloadFilter;
        private System.Windows.Forms.TextBox txtCategoryName;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        public System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label lblGroupVal;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewLinkColumn dataGridViewLinkColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn Category;
        private DataGridViewLinkColumn FileExt;
        private DataGridViewComboBoxColumn Permission;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadFilter));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.dgvDownloadFilter = new System.Windows.Forms.DataGridView();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileExt = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Permission = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHeader = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownloadFilter)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCategoryName);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(7, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(10, 34);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(241, 21);
            this.txtCategoryName.TabIndex = 0;
            this.txtCategoryName.TextChanged += new System.EventHandler(this.txtCategoryName_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(257, 34);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 21);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Category Name";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(286, 328);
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
            this.btnCancel.Location = new System.Drawing.Point(366, 328);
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
            this.btnApply.Location = new System.Drawing.Point(446, 328);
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
            this.lblScheduler.Location = new System.Drawing.Point(50, 28);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(210, 13);
            this.lblScheduler.TabIndex = 50;
            this.lblScheduler.Text = "Enable/Disable the downloading  of files";
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(206, 328);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 21);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.download2_32;
            this.PBURL.Location = new System.Drawing.Point(9, 9);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(35, 33);
            this.PBURL.TabIndex = 49;
            this.PBURL.TabStop = false;
            // 
            // dgvDownloadFilter
            // 
            this.dgvDownloadFilter.AllowUserToAddRows = false;
            this.dgvDownloadFilter.AllowUserToDeleteRows = false;
            this.dgvDownloadFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvDownloadFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDownloadFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDownloadFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownloadFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Category,
            this.FileExt,
            this.Permission});
            this.dgvDownloadFilter.GridColor = System.Drawing.SystemColors.Control;
            this.dgvDownloadFilter.Location = new System.Drawing.Point(8, 146);
            this.dgvDownloadFilter.MultiSelect = false;
            this.dgvDownloadFilter.Name = "dgvDownloadFilter";
            this.dgvDownloadFilter.RowHeadersVisible = false;
            this.dgvDownloadFilter.RowHeadersWidth = 32;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvDownloadFilter.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDownloadFilter.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvDownloadFilter.RowTemplate.Height = 10;
            this.dgvDownloadFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDownloadFilter.Size = new System.Drawing.Size(513, 175);
            this.dgvDownloadFilter.TabIndex = 52;
            this.dgvDownloadFilter.TabStop = false;
            this.dgvDownloadFilter.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDownloadFilter_CellFormatting);
            this.dgvDownloadFilter.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDownloadFilter_CellClick);
            this.dgvDownloadFilter.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvDownloadFilter_EditingControlShowing);
            this.dgvDownloadFilter.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDownloadFilter_DataError);
            // 
            // Category
            // 
            this.Category.DataPropertyName = "CATEGORY_ID";
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.Width = 314;
            // 
            // FileExt
            // 
            this.FileExt.ActiveLinkColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.FileExt.DefaultCellStyle = dataGridViewCellStyle3;
            this.FileExt.HeaderText = "File Types";
            this.FileExt.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.FileExt.LinkColor = System.Drawing.Color.White;
            this.FileExt.Name = "FileExt";
            this.FileExt.TrackVisitedState = false;
            this.FileExt.VisitedLinkColor = System.Drawing.Color.White;
            this.FileExt.Width = 62;
            // 
            // Permission
            // 
            this.Permission.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Permission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Permission.HeaderText = "Permission";
            this.Permission.Items.AddRange(new object[] {
            "Allowed",
            "Blocked",
            "None"});
            this.Permission.Name = "Permission";
            this.Permission.Width = 132;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(48, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(145, 21);
            this.lblHeader.TabIndex = 53;
            this.lblHeader.Text = "Download Filter";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 44);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(514, 32);
            this.GroupBoxLabel.TabIndex = 55;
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
            this.txtGroupName.Size = new System.Drawing.Size(260, 14);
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
            // lnkHelp
            // 
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(6, 333);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 60;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CATEGORY_ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "Category";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 314;
            // 
            // dataGridViewLinkColumn1
            // 
            // This column is in no grid, and Mono refuses link settings on such a column, so it
            // keeps its default link colours and behaviour.
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewLinkColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewLinkColumn1.HeaderText = "File Types";
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.Width = 62;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn1.HeaderText = "Permission";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "Allowed",
            "Blocked",
            "None"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 132;
            // 
            // frmDownloadFilter
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 357);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dgvDownloadFilter);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDownloadFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Filter";
            this.Load += new System.EventHandler(this.frmDownloadFilter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownloadFilter)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds the Permission column to a code table. This must run before FillCategory, which
        /// stores the integer codes as cell values, and before CellFormatting, which casts
        /// DataSource back to a DataTable. The row order gives the dropdown order: Allowed,
        /// Blocked, None.
        /// </summary>
        private void FillCategoryCombo()
        {
            DataTable dtPermission = null;
            try
            {
                dtPermission = new DataTable();

                dtPermission.Columns.Add("Value", typeof(System.Int32));
                dtPermission.Columns.Add("Display", typeof(System.String));

                dtPermission.Rows.Add(2, "Allowed");
                dtPermission.Rows.Add(3, "Blocked");
                dtPermission.Rows.Add(1, "None");

                Permission.DisplayMember = "Display";
                Permission.ValueMember = "Value";
                Permission.DataSource = dtPermission;


            }
            catch (Exception ex)
            {
                // Logs HResult, message and stack trace to the console and then rethrows. Most
                // handlers below follow this pattern, but CellClick, CellFormatting and lnkHelp
                // only log.
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                // Clearing the local does not release the table, because the column's DataSource
                // still refers to it.
                dtPermission = null;
            }
        }

        /// <summary>
        /// Fills the grid again from storage. The permissions shown before, applied or not, are
        /// put back by category id.
        /// </summary>
        private void RefillCategory()
        {
            // Maps category id (the Tag of cell 0) to the permission code now shown. For example,
            // if category 5 was set to Blocked (3) and not applied, then after the refill its row
            // shows 3 again instead of the stored value.
            Dictionary<object, object> dicPermission = new Dictionary<object, object>();
            foreach (DataGridViewRow dgvRow in dgvDownloadFilter.Rows)
            {
                // Indexer assignment, so a repeated id keeps the last row's code instead of
                // throwing.
                dicPermission[dgvRow.Cells[0].Tag] = dgvRow.Cells[Permission.Name].Value;
            }
            dgvDownloadFilter.Rows.Clear();
            FillCategory();
            foreach (DataGridViewRow dgvRow in dgvDownloadFilter.Rows)
            {
                // New categories, and ids absent before, keep the code FillCategory read from
                // storage.
                if (dicPermission.ContainsKey(dgvRow.Cells[0].Tag))
                {
                    dgvRow.Cells[Permission.Name].Value = dicPermission[dgvRow.Cells[0].Tag];
                }
            }
        }

        /// <summary>
        /// Reads table 0 of getFilterCategory by column position: 0 is the id, 1 the name, 2 is
        /// kept on the row Tag, and 3 is the stored filter value. Rows[i] below is addressed by the
        /// loop index, so the grid must be empty on entry. Load starts it empty, and RefillCategory
        /// clears it first.
        /// </summary>
        private void FillCategory()
        {
            System.Data.DataSet dsCat = null;
            string stradd = "Add";
            DataGridViewRow dgvRow;
            DataGridViewCell dgvCell;
            try
            {
                dsCat = new DataSet();
                dsCat = m_objSch.getFilterCategory(this.m_intGroupID);
                for (int i = 0; i <= (dsCat.Tables[0].Rows.Count - 1); i++)
                {
                    dgvRow = new DataGridViewRow();
                    dgvCell = new DataGridViewTextBoxCell();
                    dgvCell.Value = dsCat.Tables[0].Rows[i][1];
                    dgvCell.Tag = dsCat.Tables[0].Rows[i][0];
                    dgvRow.Cells.Add(dgvCell);
                    dgvCell = null;
                    // The link cell gets the id too, because CellClick passes this cell's Tag to
                    // the file-type dialog.
                    dgvCell = new DataGridViewLinkCell();
                    dgvCell.Value = stradd;
                    dgvCell.Style.ForeColor = System.Drawing.Color.White;
                    dgvRow.Cells.Add(dgvCell);
                    dgvCell.Tag = dsCat.Tables[0].Rows[i][0];
                    dgvRow.Tag = dsCat.Tables[0].Rows[i][2];
                    // Only two cells are built; the Permission cell is reached afterwards through
                    // the added grid row.
                    dgvDownloadFilter.Rows.Add(dgvRow);
                    // Maps the stored value to a code: DBNull gives 1 (None), 0 gives 2 (Allowed)
                    // and 1 gives 3 (Blocked). btnApply_Click maps them back. Any other stored
                    // value leaves the cell with no code and no Tag.
                    if (dsCat.Tables[0].Rows[i][3] == DBNull.Value)
                    {
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Value = 1;
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Tag = dsCat.Tables[0].Rows[i][0];
                    }

                    else if (Convert.ToInt32(dsCat.Tables[0].Rows[i][3]) == 0)
                    {
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Value = 2;
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Tag = dsCat.Tables[0].Rows[i][0];

                    }

                    else if (Convert.ToInt32(dsCat.Tables[0].Rows[i][3]) == 1)
                    {
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Value = 3;
                        (dgvDownloadFilter.Rows[i].Cells[Permission.Name] as DataGridViewComboBoxCell).Tag = dsCat.Tables[0].Rows[i][0];

                    }
                }

                // The column widths sum to 508 of the grid's 513 pixels. Once there are 7 or more
                // rows, the first column drops to 299, bringing the sum to 493.
                if (dgvDownloadFilter.RowCount >= 7)
                {
                    Category.Width = 299;
                }
                else
                {
                    Category.Width = 314;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                dsCat = null;
                dgvRow = null;
                dgvCell = null;
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Adds a category to storage at once and refills the grid. Invalid characters return
        /// before Apply is enabled. The finally block disables Add on every path, so the user must
        /// type again, which makes TextChanged enable it.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {

            try
            {

                if (txtCategoryName.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    System.Windows.Forms.MessageBox.Show("Category Name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategoryName.SelectAll();
                    txtCategoryName.Focus();
                    return;
                }
                // Enabled even when the name proves blank below.
                btnApply.Enabled = true;
                // Trimmed, so a name of only spaces is treated as empty.
                if ((txtCategoryName.Text.Trim() != ""))
                {
                    // A result of 0 or less is taken to mean the name already exists.
                    int intvalue = m_objSch.InsertFileCategory(txtCategoryName.Text.Trim());
                    if ((intvalue > 0))
                    {
                        // Refilling rather than adding one row keeps the order from storage and
                        // the unapplied permissions.
                        RefillCategory();

                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Category is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        btnAdd.Enabled = false;
                        txtCategoryName.SelectAll();
                        txtCategoryName.Focus();
                    }
                    // The text is cleared in both branches, which through TextChanged also
                    // disables Add.
                    txtCategoryName.Clear();
                    txtCategoryName.Focus();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please type in Category name that you want to add to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategoryName.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                btnAdd.Enabled = false;

            }

        }

        /// <summary>
        /// Closes without writing permissions; category adds and removes are already stored.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }

        }

        /// <summary>
        /// btnApply_Click disables Apply as its first step, so a completed Apply lets the second
        /// check close the form. If Apply throws, the failure is logged there and again here, and
        /// the form stays open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (btnApply.Enabled)
                {
                    btnApply_Click(sender, e);
                }
                if (btnApply.Enabled == false)
                {
                    this.Close();
                }

            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        /// <summary>
        /// Order matters: the combo binding comes before the rows, and Add starts disabled because
        /// the name box is empty.
        /// </summary>
        private void frmDownloadFilter_Load(System.Object sender, System.EventArgs e)
        {
            try
            {

                txtGroupName.Text = BCAddin.strConsoleObjectName;
                FillCategoryCombo();
                FillCategory();
                btnAdd.Enabled = false;
                txtCategoryName.Focus();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        /// <summary>
        /// Counts rows whose code is Allowed or Blocked. A cell with no value converts to 0 and is
        /// not counted. For example, codes 2, 3, 1 and 2 give 3.
        /// </summary>
        private int GetCategoryCount()
        {
            int i;
            int intCategoryCount = 0;
            try
            {
                for (i = 0; i <= ((dgvDownloadFilter.RowCount) - 1); i++)
                {
                    if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2 || Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 3)
                    {
                        intCategoryCount = intCategoryCount + 1;
                    }
                }
                return intCategoryCount;

            }
            catch (Exception ex)
            {

                // Not logged here; the caller's handler logs it.
                throw ex;
            }
        }

        /// <summary>
        /// Writes each row's permission, then notifies the console. Rows with no code are skipped.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disabled before the writes, so btnOk_Click sees it off once Apply has run.
                btnApply.Enabled = false;
                for (int i = 0; i <= (dgvDownloadFilter.RowCount - 1); i++)
                {
                    if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2 || Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 3)
                    {
                        int intFilterValue;
                        if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2)
                        {
                            intFilterValue = 0;
                        }
                        else
                        {
                            intFilterValue = 1;
                        }
                        // Argument order is (category, group, value) here but (group, category) in
                        // RemoveGroupCategory below.
                        m_objSch.InsertGroupCategory(Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[0].Tag), m_intGroupID, intFilterValue);
                    }
                    else if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 1)
                    {
                        // None removes the group's entry for the category instead of storing a
                        // value.
                        m_objSch.RemoveGroupCategory(m_intGroupID, Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[0].Tag));

                    }

                }
                // Sent once after all rows, carrying the count of Allowed and Blocked rows from
                // GetCategoryCount.
                BCAddin.SendMessageToConsole(BCDataProcess.getDownloadFilterData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName, GetCategoryCount()));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }



        /// <summary>
        /// Deletes from storage the category whose id is in the current cell's Tag. Cells 0 and 1
        /// carry that Tag, and so does a Permission cell filled from a stored value, so a cell in
        /// any column of the row identifies it. The grid is then refilled, keeping unapplied
        /// permissions.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dgvDownloadFilter.SelectedCells != null && dgvDownloadFilter.SelectedCells.Count > 0 && dgvDownloadFilter.CurrentCell != null)
                {
                    System.Windows.Forms.DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Are you sure you want to delete the category?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if ((dlgResult == System.Windows.Forms.DialogResult.Yes))
                    {
                        m_objSch.RemoveCategory(Convert.ToInt32(dgvDownloadFilter.CurrentCell.Tag));
                        RefillCategory();

                    }
                    txtCategoryName.Focus();

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please select the category that you want to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        private void txtCategoryName_TextChanged(System.Object sender, System.EventArgs e)
        {

            try
            {

                if (txtCategoryName.Text != "")
                {
                    btnAdd.Enabled = true;
                }
                else
                {
                    btnAdd.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }


        /// <summary>
        /// Acts on CurrentCell, not on the event's indexes. Clicking a Permission cell enables
        /// Apply even if no code then changes. Errors are only logged.
        /// </summary>
        private void dgvDownloadFilter_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            frmFilterTypes frmfilter = null;

            try
            {
                if (dgvDownloadFilter.CurrentCell.ColumnIndex == 1)
                {
                    frmfilter = new frmFilterTypes();
                    // The dialog gets the name from cell 0 and the id from the link cell's Tag.
                    frmfilter.lblCategoryValue.Text = dgvDownloadFilter.CurrentRow.Cells[0].Value.ToString();
                    frmfilter.m_intCategoryId = Convert.ToInt32(dgvDownloadFilter.CurrentCell.Tag);
                    frmfilter.ShowDialog();
                }

                if (dgvDownloadFilter.CurrentCell.ColumnIndex == 2)
                {
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                if (frmfilter != null)
                {
                    // ShowDialog does not dispose the form when it closes, so it is disposed here.
                    frmfilter.Dispose();
                }
                frmfilter = null;
            }
        }





        private void dgvDownloadFilter_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Link colours are set on each cell on every format, on top of the white set in
                // the designer and in FillCategory.
                if (e.ColumnIndex == 1)
                {
                    DataGridViewLinkCell vCell = (DataGridViewLinkCell)dgvDownloadFilter[1, e.RowIndex];
                    vCell.LinkColor = System.Drawing.SystemColors.Highlight;
                    vCell.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
                    vCell.VisitedLinkColor = System.Drawing.SystemColors.Highlight;
                    vCell.Style.SelectionBackColor = System.Drawing.Color.Transparent;
                }
                // Mono shows a permission code as it is: show its name.
                else if (e.ColumnIndex == 2 && e.Value is int)
                {
                    // Looks up the code in the bound table, so 3 is shown as "Blocked". A code
                    // missing from the table finds no row, and the index error is caught and
                    // logged.
                    e.Value = ((DataTable)Permission.DataSource).Select("Value = " + e.Value)[0]["Display"];
                    e.FormattingApplied = true;
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Mono opens the permission combo on its first item and parses the chosen name as the
        /// code, which fails. The combo is set to the cell's code here, a choice ends the edit at
        /// once, and dgvDownloadFilter_DataError stores the chosen item's code.
        /// </summary>
        private void dgvDownloadFilter_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cboPermission = e.Control as ComboBox;
            if (cboPermission != null)
            {
                cboPermission.SelectedValue = dgvDownloadFilter.CurrentCell.Value;
                // Removing before adding keeps exactly one subscription when the grid reuses the
                // same combo for later edits.
                cboPermission.SelectionChangeCommitted -= cboPermission_SelectionChangeCommitted;
                cboPermission.SelectionChangeCommitted += cboPermission_SelectionChangeCommitted;
            }
        }

        private void cboPermission_SelectionChangeCommitted(object sender, EventArgs e)
        {
            dgvDownloadFilter.EndEdit();
        }

        /// <summary>
        /// Acts only while the permission combo is editing. Other data errors are left alone, and
        /// because this handler exists the grid shows no default error dialog for them.
        /// </summary>
        private void dgvDownloadFilter_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ComboBox cboPermission = dgvDownloadFilter.EditingControl as ComboBox;
            if (cboPermission != null)
            {
                dgvDownloadFilter.CurrentCell.Value = cboPermission.SelectedValue;
                dgvDownloadFilter.CancelEdit();
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The point is the form's position plus the link's, shifted by (+7, −6). For
                // example, a form at (100, 200) gives (113, 527). Errors are only logged.
                func.showHelp(this.Location.X + lnkHelp.Location.X + 7, this.Location.Y + lnkHelp.Location.Y - 6, this);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        #endregion

    }

}
