namespace VeldeRel
{
    partial class frmAdvancedQuotaOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedQuotaOptions));
            this.gboxAdvanced = new System.Windows.Forms.GroupBox();
            this.lblNotifyMins = new System.Windows.Forms.Label();
            this.cmbNotifyTime = new System.Windows.Forms.ComboBox();
            this.chkNotification = new System.Windows.Forms.CheckBox();
            this.lblDefaultMins = new System.Windows.Forms.Label();
            this.txtQuotaMessage = new System.Windows.Forms.TextBox();
            this.cmbDefaultSession = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.PBTimer = new System.Windows.Forms.PictureBox();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtSystemName = new System.Windows.Forms.TextBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSys = new System.Windows.Forms.Label();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.gboxAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxAdvanced
            // 
            this.gboxAdvanced.Controls.Add(this.lblNotifyMins);
            this.gboxAdvanced.Controls.Add(this.cmbNotifyTime);
            this.gboxAdvanced.Controls.Add(this.chkNotification);
            this.gboxAdvanced.Controls.Add(this.lblDefaultMins);
            this.gboxAdvanced.Controls.Add(this.txtQuotaMessage);
            this.gboxAdvanced.Controls.Add(this.cmbDefaultSession);
            this.gboxAdvanced.Controls.Add(this.label1);
            this.gboxAdvanced.Controls.Add(this.label5);
            this.gboxAdvanced.Location = new System.Drawing.Point(7, 77);
            this.gboxAdvanced.Name = "gboxAdvanced";
            this.gboxAdvanced.Size = new System.Drawing.Size(392, 134);
            this.gboxAdvanced.TabIndex = 0;
            this.gboxAdvanced.TabStop = false;
            // 
            // lblNotifyMins
            // 
            this.lblNotifyMins.AutoSize = true;
            this.lblNotifyMins.Location = new System.Drawing.Point(168, 105);
            this.lblNotifyMins.Name = "lblNotifyMins";
            this.lblNotifyMins.Size = new System.Drawing.Size(189, 13);
            this.lblNotifyMins.TabIndex = 64;
            this.lblNotifyMins.Text = "min(s) about the remaining quota time";
            // 
            // cmbNotifyTime
            // 
            this.cmbNotifyTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotifyTime.Enabled = false;
            this.cmbNotifyTime.FormattingEnabled = true;
            this.cmbNotifyTime.Location = new System.Drawing.Point(96, 101);
            this.cmbNotifyTime.Name = "cmbNotifyTime";
            this.cmbNotifyTime.Size = new System.Drawing.Size(68, 21);
            this.cmbNotifyTime.TabIndex = 3;
            this.cmbNotifyTime.SelectedIndexChanged += new System.EventHandler(this.cmbNotifyTime_SelectedIndexChanged);
            // 
            // chkNotification
            // 
            this.chkNotification.AutoSize = true;
            this.chkNotification.Location = new System.Drawing.Point(12, 105);
            this.chkNotification.Name = "chkNotification";
            this.chkNotification.Size = new System.Drawing.Size(86, 17);
            this.chkNotification.TabIndex = 2;
            this.chkNotification.Text = "Notify every";
            this.chkNotification.UseVisualStyleBackColor = true;
            this.chkNotification.CheckedChanged += new System.EventHandler(this.chkNotification_CheckedChanged);
            // 
            // lblDefaultMins
            // 
            this.lblDefaultMins.AutoSize = true;
            this.lblDefaultMins.Location = new System.Drawing.Point(201, 22);
            this.lblDefaultMins.Name = "lblDefaultMins";
            this.lblDefaultMins.Size = new System.Drawing.Size(36, 13);
            this.lblDefaultMins.TabIndex = 62;
            this.lblDefaultMins.Text = "min(s)";
            // 
            // txtQuotaMessage
            // 
            this.txtQuotaMessage.Location = new System.Drawing.Point(130, 49);
            this.txtQuotaMessage.MaxLength = 200;
            this.txtQuotaMessage.Multiline = true;
            this.txtQuotaMessage.Name = "txtQuotaMessage";
            this.txtQuotaMessage.Size = new System.Drawing.Size(253, 42);
            this.txtQuotaMessage.TabIndex = 1;
            this.txtQuotaMessage.TextChanged += new System.EventHandler(this.txtQuotaMessage_TextChanged);
            // 
            // cmbDefaultSession
            // 
            this.cmbDefaultSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultSession.FormattingEnabled = true;
            this.cmbDefaultSession.Location = new System.Drawing.Point(129, 18);
            this.cmbDefaultSession.Name = "cmbDefaultSession";
            this.cmbDefaultSession.Size = new System.Drawing.Size(68, 21);
            this.cmbDefaultSession.TabIndex = 0;
            this.cmbDefaultSession.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultSession_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "Quota Limit Message";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(9, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 13);
            this.label5.TabIndex = 59;
            this.label5.Text = "Default Session Period";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(165, 218);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(245, 218);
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
            this.btnApply.Location = new System.Drawing.Point(325, 218);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblName
            // 
            this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.Green;
            this.lblName.Location = new System.Drawing.Point(43, 4);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(197, 21);
            this.lblName.TabIndex = 51;
            this.lblName.Text = "Advanced Quota Options";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.Location = new System.Drawing.Point(44, 25);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(331, 13);
            this.lblDescription.TabIndex = 49;
            this.lblDescription.Text = "Options to set the default session period,quota limit message,etc.";
            // 
            // lnkHelp
            // 
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(7, 223);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 4;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // PBTimer
            // 
            this.PBTimer.Image = global::VeldeRel.Properties.Resources.AdvancedQuota;
            this.PBTimer.Location = new System.Drawing.Point(7, 6);
            this.PBTimer.Name = "PBTimer";
            this.PBTimer.Size = new System.Drawing.Size(32, 32);
            this.PBTimer.TabIndex = 50;
            this.PBTimer.TabStop = false;
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtSystemName);
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSys);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 40);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(392, 36);
            this.GroupBoxLabel.TabIndex = 52;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtSystemName
            // 
            this.txtSystemName.BackColor = System.Drawing.Color.White;
            this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
            this.txtSystemName.Location = new System.Drawing.Point(247, 14);
            this.txtSystemName.MaxLength = 30;
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.ReadOnly = true;
            this.txtSystemName.Size = new System.Drawing.Size(137, 14);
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
            this.txtGroupName.Location = new System.Drawing.Point(49, 14);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(131, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblSys
            // 
            this.lblSys.AutoSize = true;
            this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSys.Location = new System.Drawing.Point(200, 14);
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
            this.lblGroupVal.Location = new System.Drawing.Point(8, 14);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // frmAdvancedQuotaOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(406, 247);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.PBTimer);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.gboxAdvanced);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdvancedQuotaOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Quota Options";
            this.Load += new System.EventHandler(this.frmAdvancedQuotaOptions_Load);
            this.gboxAdvanced.ResumeLayout(false);
            this.gboxAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gboxAdvanced;
        private System.Windows.Forms.CheckBox chkNotification;
        private System.Windows.Forms.Label lblDefaultMins;
        internal System.Windows.Forms.TextBox txtQuotaMessage;
        internal System.Windows.Forms.ComboBox cmbDefaultSession;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.Label lblName;
        private System.Windows.Forms.PictureBox PBTimer;
        internal System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblNotifyMins;
        internal System.Windows.Forms.ComboBox cmbNotifyTime;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        public System.Windows.Forms.TextBox txtSystemName;
        public System.Windows.Forms.TextBox txtGroupName;
        public System.Windows.Forms.Label lblSys;
        private System.Windows.Forms.Label lblGroupVal;
    }
}
