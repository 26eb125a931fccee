namespace VeldeRel {
    partial class frmBCClientSettings {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBCClientSettings));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkInternet = new System.Windows.Forms.CheckBox();
            this.rbFull = new System.Windows.Forms.RadioButton();
            this.rbApply = new System.Windows.Forms.RadioButton();
            this.chkApp = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblClientSettings = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkInternet);
            this.groupBox2.Controls.Add(this.rbFull);
            this.groupBox2.Controls.Add(this.rbApply);
            this.groupBox2.Controls.Add(this.chkApp);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(8, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(418, 136);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "When the BelreRix Server is unavailable";
            // 
            // chkInternet
            // 
            this.chkInternet.AutoSize = true;
            this.chkInternet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInternet.Location = new System.Drawing.Point(14, 23);
            this.chkInternet.Name = "chkInternet";
            this.chkInternet.Size = new System.Drawing.Size(148, 18);
            this.chkInternet.TabIndex = 0;
            this.chkInternet.Text = " Enable Internet access ";
            this.chkInternet.UseVisualStyleBackColor = true;
            this.chkInternet.CheckedChanged += new System.EventHandler(this.chkInternet_CheckedChanged);
            // 
            // rbFull
            // 
            this.rbFull.AutoSize = true;
            this.rbFull.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbFull.Location = new System.Drawing.Point(49, 51);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new System.Drawing.Size(143, 17);
            this.rbFull.TabIndex = 1;
            this.rbFull.TabStop = true;
            this.rbFull.Text = "Allow full internet access";
            this.rbFull.UseVisualStyleBackColor = true;
            this.rbFull.CheckedChanged += new System.EventHandler(this.rbFull_CheckedChanged);
            // 
            // rbApply
            // 
            this.rbApply.AutoSize = true;
            this.rbApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbApply.Location = new System.Drawing.Point(49, 78);
            this.rbApply.Name = "rbApply";
            this.rbApply.Size = new System.Drawing.Size(242, 17);
            this.rbApply.TabIndex = 2;
            this.rbApply.TabStop = true;
            this.rbApply.Text = "Apply the existing allowed list and blocked list";
            this.rbApply.UseVisualStyleBackColor = true;
            this.rbApply.CheckedChanged += new System.EventHandler(this.rbApply_CheckedChanged);
            // 
            // chkApp
            // 
            this.chkApp.AutoSize = true;
            this.chkApp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkApp.Location = new System.Drawing.Point(14, 106);
            this.chkApp.Name = "chkApp";
            this.chkApp.Size = new System.Drawing.Size(126, 18);
            this.chkApp.TabIndex = 3;
            this.chkApp.Text = " Enable AppBlocker ";
            this.chkApp.UseVisualStyleBackColor = true;
            this.chkApp.CheckedChanged += new System.EventHandler(this.chkApp_CheckedChanged);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(47, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(275, 21);
            this.lblHeader.TabIndex = 46;
            this.lblHeader.Text = "BrowseControl Client Settings";
            // 
            // lblClientSettings
            // 
            this.lblClientSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClientSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientSettings.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblClientSettings.Location = new System.Drawing.Point(48, 29);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Size = new System.Drawing.Size(372, 16);
            this.lblClientSettings.TabIndex = 44;
            this.lblClientSettings.Text = "Default settings for BrowseControl when BelreRix Server is unavailable";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(271, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(191, 195);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(351, 195);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VeldeRel.Properties.Resources.ClientSettings;
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 34);
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // frmBCClientSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 223);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblClientSettings);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBCClientSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrowseControl Client Settings";
            this.Load += new System.EventHandler(this.frmBCClientSettings_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        public int intGroupId;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkInternet;
        private System.Windows.Forms.RadioButton rbFull;
        private System.Windows.Forms.RadioButton rbApply;
        private System.Windows.Forms.CheckBox chkApp;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label lblClientSettings;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApply;

        #endregion
    }
}
