namespace VeldeRel {
    partial class frmAppBlocker {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppBlocker));
            this.PBAppBlocker = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblAppBlocker = new System.Windows.Forms.Label();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.btnWarning = new System.Windows.Forms.Button();
            this.GBAddApp = new System.Windows.Forms.GroupBox();
            this.lblApp = new System.Windows.Forms.Label();
            this.txtApp = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblEXE = new System.Windows.Forms.Label();
            this.lvwEXE = new System.Windows.Forms.ListView();
            this.chEXE = new System.Windows.Forms.ColumnHeader();
            this.chEXEDesc = new System.Windows.Forms.ColumnHeader();
            this.imgApp = new System.Windows.Forms.ImageList(this.components);
            this.btnBlock = new System.Windows.Forms.Button();
            this.btnUnblock = new System.Windows.Forms.Button();
            this.lblBlocked = new System.Windows.Forms.Label();
            this.lvwBlocked = new System.Windows.Forms.ListView();
            this.chBlocked = new System.Windows.Forms.ColumnHeader();
            this.chBlockedDesc = new System.Windows.Forms.ColumnHeader();
            this.btnRemove = new System.Windows.Forms.Button();
            this.cmbChangeCategory = new System.Windows.Forms.ComboBox();
            this.btnChangeCategory = new System.Windows.Forms.Button();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).BeginInit();
            this.GBAddApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBAppBlocker
            // 
            this.PBAppBlocker.Image = global::VeldeRel.Properties.Resources.BYpassAppli32;
            this.PBAppBlocker.Location = new System.Drawing.Point(8, 3);
            this.PBAppBlocker.Name = "PBAppBlocker";
            this.PBAppBlocker.Size = new System.Drawing.Size(34, 33);
            this.PBAppBlocker.TabIndex = 45;
            this.PBAppBlocker.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(46, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(277, 21);
            this.lblHeader.TabIndex = 46;
            this.lblHeader.Text = "App Blocker";
            // 
            // lblAppBlocker
            // 
            this.lblAppBlocker.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAppBlocker.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblAppBlocker.Location = new System.Drawing.Point(47, 28);
            this.lblAppBlocker.Name = "lblAppBlocker";
            this.lblAppBlocker.Size = new System.Drawing.Size(300, 13);
            this.lblAppBlocker.TabIndex = 47;
            this.lblAppBlocker.Text = "Applications blocked for the group";
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnable.Location = new System.Drawing.Point(10, 50);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(130, 18);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Text = " Enable App Blocker ";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(10, 79);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(55, 13);
            this.lblCategory.TabIndex = 48;
            this.lblCategory.Text = "Category:";
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.Location = new System.Drawing.Point(70, 75);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Sorted = true;
            this.cmbCategory.Size = new System.Drawing.Size(150, 21);
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // btnWarning
            // 
            this.btnWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWarning.Location = new System.Drawing.Point(382, 75);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(170, 21);
            this.btnWarning.TabIndex = 2;
            this.btnWarning.Text = "Display &Warning Message";
            this.btnWarning.UseVisualStyleBackColor = true;
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // GBAddApp
            // 
            this.GBAddApp.Controls.Add(this.lblApp);
            this.GBAddApp.Controls.Add(this.txtApp);
            this.GBAddApp.Controls.Add(this.lblDesc);
            this.GBAddApp.Controls.Add(this.txtDesc);
            this.GBAddApp.Controls.Add(this.btnBrowse);
            this.GBAddApp.Controls.Add(this.btnAdd);
            this.GBAddApp.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBAddApp.Location = new System.Drawing.Point(8, 102);
            this.GBAddApp.Name = "GBAddApp";
            this.GBAddApp.Size = new System.Drawing.Size(544, 66);
            this.GBAddApp.TabIndex = 3;
            this.GBAddApp.TabStop = false;
            this.GBAddApp.Text = "Add New Application";
            // 
            // lblApp
            // 
            this.lblApp.AutoSize = true;
            this.lblApp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblApp.Location = new System.Drawing.Point(9, 18);
            this.lblApp.Name = "lblApp";
            this.lblApp.Size = new System.Drawing.Size(95, 13);
            this.lblApp.TabIndex = 4;
            this.lblApp.Text = "Original File name";
            // 
            // txtApp
            // 
            this.txtApp.Location = new System.Drawing.Point(9, 36);
            this.txtApp.MaxLength = 100;
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new System.Drawing.Size(180, 21);
            this.txtApp.TabIndex = 0;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDesc.Location = new System.Drawing.Point(195, 18);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(60, 13);
            this.lblDesc.TabIndex = 5;
            this.lblDesc.Text = "Description";
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(195, 36);
            this.txtDesc.MaxLength = 100;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(190, 21);
            this.txtDesc.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.Location = new System.Drawing.Point(391, 35);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(70, 21);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(466, 35);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 21);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblEXE
            // 
            this.lblEXE.AutoSize = true;
            this.lblEXE.Location = new System.Drawing.Point(8, 176);
            this.lblEXE.Name = "lblEXE";
            this.lblEXE.Size = new System.Drawing.Size(66, 13);
            this.lblEXE.TabIndex = 49;
            this.lblEXE.Text = "Applications";
            // 
            // lvwEXE
            // 
            this.lvwEXE.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chEXE,
            this.chEXEDesc});
            this.lvwEXE.FullRowSelect = true;
            this.lvwEXE.HideSelection = false;
            this.lvwEXE.Location = new System.Drawing.Point(8, 192);
            this.lvwEXE.Name = "lvwEXE";
            this.lvwEXE.Size = new System.Drawing.Size(240, 180);
            this.lvwEXE.SmallImageList = this.imgApp;
            this.lvwEXE.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwEXE.TabIndex = 4;
            this.lvwEXE.UseCompatibleStateImageBehavior = false;
            this.lvwEXE.View = System.Windows.Forms.View.Details;
            // 
            // chEXE
            // 
            this.chEXE.Text = "Application";
            this.chEXE.Width = 115;
            // 
            // chEXEDesc
            // 
            this.chEXEDesc.Text = "Description";
            this.chEXEDesc.Width = 115;
            // 
            // imgApp
            // 
            this.imgApp.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgApp.ImageSize = new System.Drawing.Size(16, 16);
            this.imgApp.Images.Add(global::VeldeRel.Properties.Resources.BYpassAppli32);
            this.imgApp.Images.Add(global::VeldeRel.Properties.Resources.blockPorts);
            // 
            // btnBlock
            // 
            this.btnBlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBlock.Location = new System.Drawing.Point(256, 240);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(48, 23);
            this.btnBlock.TabIndex = 5;
            this.btnBlock.Text = ">>";
            this.btnBlock.UseVisualStyleBackColor = true;
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // btnUnblock
            // 
            this.btnUnblock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnblock.Location = new System.Drawing.Point(256, 280);
            this.btnUnblock.Name = "btnUnblock";
            this.btnUnblock.Size = new System.Drawing.Size(48, 23);
            this.btnUnblock.TabIndex = 6;
            this.btnUnblock.Text = "<<";
            this.btnUnblock.UseVisualStyleBackColor = true;
            this.btnUnblock.Click += new System.EventHandler(this.btnUnblock_Click);
            // 
            // lblBlocked
            // 
            this.lblBlocked.AutoSize = true;
            this.lblBlocked.Location = new System.Drawing.Point(312, 176);
            this.lblBlocked.Name = "lblBlocked";
            this.lblBlocked.Size = new System.Drawing.Size(110, 13);
            this.lblBlocked.TabIndex = 50;
            this.lblBlocked.Text = "Blocked Applications";
            // 
            // lvwBlocked
            // 
            this.lvwBlocked.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chBlocked,
            this.chBlockedDesc});
            this.lvwBlocked.FullRowSelect = true;
            this.lvwBlocked.HideSelection = false;
            this.lvwBlocked.Location = new System.Drawing.Point(312, 192);
            this.lvwBlocked.Name = "lvwBlocked";
            this.lvwBlocked.Size = new System.Drawing.Size(240, 180);
            this.lvwBlocked.SmallImageList = this.imgApp;
            this.lvwBlocked.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwBlocked.TabIndex = 7;
            this.lvwBlocked.UseCompatibleStateImageBehavior = false;
            this.lvwBlocked.View = System.Windows.Forms.View.Details;
            // 
            // chBlocked
            // 
            this.chBlocked.Text = "Application";
            this.chBlocked.Width = 115;
            // 
            // chBlockedDesc
            // 
            this.chBlockedDesc.Text = "Description";
            this.chBlockedDesc.Width = 115;
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(8, 380);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 21);
            this.btnRemove.TabIndex = 8;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // cmbChangeCategory
            // 
            this.cmbChangeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChangeCategory.Location = new System.Drawing.Point(89, 380);
            this.cmbChangeCategory.Name = "cmbChangeCategory";
            this.cmbChangeCategory.Sorted = true;
            this.cmbChangeCategory.Size = new System.Drawing.Size(110, 21);
            this.cmbChangeCategory.TabIndex = 9;
            // 
            // btnChangeCategory
            // 
            this.btnChangeCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChangeCategory.Location = new System.Drawing.Point(205, 380);
            this.btnChangeCategory.Name = "btnChangeCategory";
            this.btnChangeCategory.Size = new System.Drawing.Size(110, 21);
            this.btnChangeCategory.TabIndex = 10;
            this.btnChangeCategory.Text = "C&hange Category";
            this.btnChangeCategory.UseVisualStyleBackColor = true;
            this.btnChangeCategory.Click += new System.EventHandler(this.btnChangeCategory_Click);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(8, 412);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 11;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(317, 408);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(397, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(477, 408);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 14;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // frmAppBlocker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 437);
            this.Controls.Add(this.PBAppBlocker);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblAppBlocker);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.btnWarning);
            this.Controls.Add(this.GBAddApp);
            this.Controls.Add(this.lblEXE);
            this.Controls.Add(this.lvwEXE);
            this.Controls.Add(this.btnBlock);
            this.Controls.Add(this.btnUnblock);
            this.Controls.Add(this.lblBlocked);
            this.Controls.Add(this.lvwBlocked);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.cmbChangeCategory);
            this.Controls.Add(this.btnChangeCategory);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppBlocker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "App Blocker";
            this.Load += new System.EventHandler(this.frmAppBlocker_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAppBlocker_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).EndInit();
            this.GBAddApp.ResumeLayout(false);
            this.GBAddApp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox PBAppBlocker;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.Label lblAppBlocker;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnWarning;
        private System.Windows.Forms.GroupBox GBAddApp;
        private System.Windows.Forms.Label lblApp;
        private System.Windows.Forms.TextBox txtApp;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblEXE;
        private System.Windows.Forms.ListView lvwEXE;
        private System.Windows.Forms.ColumnHeader chEXE;
        private System.Windows.Forms.ColumnHeader chEXEDesc;
        private System.Windows.Forms.ImageList imgApp;
        private System.Windows.Forms.Button btnBlock;
        private System.Windows.Forms.Button btnUnblock;
        private System.Windows.Forms.Label lblBlocked;
        private System.Windows.Forms.ListView lvwBlocked;
        private System.Windows.Forms.ColumnHeader chBlocked;
        private System.Windows.Forms.ColumnHeader chBlockedDesc;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ComboBox cmbChangeCategory;
        private System.Windows.Forms.Button btnChangeCategory;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.OpenFileDialog OFD;

        #endregion
    }
}
