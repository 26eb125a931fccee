namespace VeldeRel
{
  partial class frmURLfilter
  {
    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SFD = new System.Windows.Forms.SaveFileDialog();
      this.ToolTipURL = new System.Windows.Forms.ToolTip(this.components);
      this.OFD = new System.Windows.Forms.OpenFileDialog();
      this.TmrInitial = new System.Windows.Forms.Timer(this.components);
      this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.ilsURL = new System.Windows.Forms.ImageList(this.components);
      this.GBtitle = new System.Windows.Forms.GroupBox();
      this.txtGroupName = new System.Windows.Forms.TextBox();
      this.chkEnable = new System.Windows.Forms.CheckBox();
      this.lblUrl = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.cmbCategory = new System.Windows.Forms.ComboBox();
      this.tabUrl = new CSharpCustomTabControl.CustomTabControl();
      this.taburlfilter = new System.Windows.Forms.TabPage();
      this.pnlURL = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.txtURL = new System.Windows.Forms.TextBox();
      this.btnAdd = new System.Windows.Forms.Button();
      this.lvwURL = new ListViewSorter.MyListView();
      this.CHurl = new System.Windows.Forms.ColumnHeader();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnMoveTo = new System.Windows.Forms.Button();
      this.btnMoveBack = new System.Windows.Forms.Button();
      this.TabBW = new CSharpCustomTabControl.CustomTabControl();
      this.tabWhite = new System.Windows.Forms.TabPage();
      this.lvwWhite = new ListViewSorter.MyListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.btnImpWhite = new System.Windows.Forms.Button();
      this.btnExpWhite = new System.Windows.Forms.Button();
      this.tabBlack = new System.Windows.Forms.TabPage();
      this.lvwBlack = new ListViewSorter.MyListView();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.btnImpBlack = new System.Windows.Forms.Button();
      this.btnExpBlack = new System.Windows.Forms.Button();
      this.PnlLoading = new BelreRix.CustomPanel();
      this.lblLoading = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lnkHelp = new System.Windows.Forms.LinkLabel();
      this.btnManage = new System.Windows.Forms.Button();
      this.btnCopy = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnApply = new System.Windows.Forms.Button();
      this.cMnuList.SuspendLayout();
      this.GBtitle.SuspendLayout();
      this.tabUrl.SuspendLayout();
      this.taburlfilter.SuspendLayout();
      this.pnlURL.SuspendLayout();
      this.TabBW.SuspendLayout();
      this.tabWhite.SuspendLayout();
      this.tabBlack.SuspendLayout();
      this.PnlLoading.SuspendLayout();
      this.SuspendLayout();
      // 
      // TmrInitial
      // 
      this.TmrInitial.Interval = 100;
      this.TmrInitial.Tick += new System.EventHandler(this.TmrInitial_Tick);
      // 
      // cMnuList
      // 
      this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuRemove });
      this.cMnuList.Name = "cMnuList";
      this.cMnuList.Renderer = new MyRendererBC();
      this.cMnuList.Size = new System.Drawing.Size(118, 26);
      // 
      // mnuRemove
      // 
      this.mnuRemove.Name = "mnuRemove";
      this.mnuRemove.Size = new System.Drawing.Size(117, 22);
      this.mnuRemove.Text = "Remove";
      this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
      // 
      // ilsURL: 0 allowed, 1 blocked, 2 URL list
      // 
      this.ilsURL.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.ilsURL.ImageSize = new System.Drawing.Size(16, 16);
      this.ilsURL.Images.Add(new System.Drawing.Bitmap(16, 16));
      this.ilsURL.Images.Add(new System.Drawing.Bitmap(16, 16));
      this.ilsURL.Images.Add(new System.Drawing.Bitmap(16, 16));
      // 
      // GBtitle
      // 
      this.GBtitle.Controls.Add(this.txtGroupName);
      this.GBtitle.Controls.Add(this.chkEnable);
      this.GBtitle.Location = new System.Drawing.Point(12, 6);
      this.GBtitle.Name = "GBtitle";
      this.GBtitle.Size = new System.Drawing.Size(696, 46);
      this.GBtitle.TabIndex = 0;
      this.GBtitle.TabStop = false;
      this.GBtitle.Text = "Group";
      // 
      // txtGroupName
      // 
      this.txtGroupName.Location = new System.Drawing.Point(10, 17);
      this.txtGroupName.Name = "txtGroupName";
      this.txtGroupName.ReadOnly = true;
      this.txtGroupName.Size = new System.Drawing.Size(310, 21);
      this.txtGroupName.TabIndex = 0;
      // 
      // chkEnable
      // 
      this.chkEnable.Location = new System.Drawing.Point(376, 17);
      this.chkEnable.Name = "chkEnable";
      this.chkEnable.Size = new System.Drawing.Size(200, 21);
      this.chkEnable.TabIndex = 1;
      this.chkEnable.Text = "Enable URL filter";
      this.chkEnable.Click += new System.EventHandler(this.chkEnable_Click);
      // 
      // lblUrl
      // 
      this.lblUrl.Location = new System.Drawing.Point(12, 58);
      this.lblUrl.Name = "lblUrl";
      this.lblUrl.Size = new System.Drawing.Size(696, 18);
      this.lblUrl.TabIndex = 1;
      this.lblUrl.Text = "URLs in the Allowed List will be accessible and URLs in the Blocked List will be blocked.";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(12, 85);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(62, 18);
      this.label1.TabIndex = 2;
      this.label1.Text = "Category:";
      // 
      // cmbCategory
      // 
      this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCategory.Location = new System.Drawing.Point(80, 82);
      this.cmbCategory.Name = "cmbCategory";
      this.cmbCategory.Size = new System.Drawing.Size(240, 21);
      this.cmbCategory.TabIndex = 3;
      this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
      // 
      // tabUrl
      // 
      this.tabUrl.Controls.Add(this.taburlfilter);
      this.tabUrl.Location = new System.Drawing.Point(12, 112);
      this.tabUrl.Name = "tabUrl";
      this.tabUrl.SelectedIndex = 0;
      this.tabUrl.Size = new System.Drawing.Size(322, 350);
      this.tabUrl.TabIndex = 4;
      // 
      // taburlfilter
      // 
      this.taburlfilter.Controls.Add(this.pnlURL);
      this.taburlfilter.Controls.Add(this.lvwURL);
      this.taburlfilter.Controls.Add(this.btnRemove);
      this.taburlfilter.Name = "taburlfilter";
      this.taburlfilter.Text = "URL List";
      // 
      // pnlURL
      // 
      this.pnlURL.Controls.Add(this.label2);
      this.pnlURL.Controls.Add(this.txtURL);
      this.pnlURL.Controls.Add(this.btnAdd);
      this.pnlURL.Location = new System.Drawing.Point(3, 3);
      this.pnlURL.Name = "pnlURL";
      this.pnlURL.Size = new System.Drawing.Size(306, 28);
      this.pnlURL.TabIndex = 0;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(0, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(32, 18);
      this.label2.Text = "URL:";
      // 
      // txtURL
      // 
      this.txtURL.Location = new System.Drawing.Point(34, 3);
      this.txtURL.Name = "txtURL";
      this.txtURL.Size = new System.Drawing.Size(196, 21);
      this.txtURL.TabIndex = 0;
      this.txtURL.Enter += new System.EventHandler(this.txtURL_Enter);
      this.txtURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtURL_KeyDown);
      this.txtURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtURL_KeyPress);
      this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
      // 
      // btnAdd
      // 
      this.btnAdd.Enabled = false;
      this.btnAdd.Location = new System.Drawing.Point(234, 2);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(70, 23);
      this.btnAdd.TabIndex = 1;
      this.btnAdd.Text = "&Add";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // lvwURL
      // 
      this.lvwURL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.CHurl });
      this.lvwURL.HideSelection = false;
      this.lvwURL.Location = new System.Drawing.Point(3, 34);
      this.lvwURL.Name = "lvwURL";
      this.lvwURL.Size = new System.Drawing.Size(306, 252);
      this.lvwURL.SmallImageList = this.ilsURL;
      this.lvwURL.TabIndex = 1;
      this.lvwURL.View = System.Windows.Forms.View.Details;
      this.lvwURL.SelectedIndexChanged += new System.EventHandler(this.lvwURL_SelectedIndexChanged);
      this.lvwURL.Click += new System.EventHandler(this.lvwURL_Click);
      this.lvwURL.DoubleClick += new System.EventHandler(this.lvwURL_DoubleClick);
      this.lvwURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwURL_KeyPress);
      this.lvwURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwURL_KeyDown);
      this.lvwURL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwURL_MouseMove);
      this.lvwURL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwURL_MouseUp);
      this.lvwURL.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwURL_ColumnClick);
      // 
      // CHurl
      // 
      this.CHurl.Text = "URL";
      this.CHurl.Width = 283;
      // 
      // btnRemove
      // 
      this.btnRemove.Location = new System.Drawing.Point(3, 292);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(75, 23);
      this.btnRemove.TabIndex = 2;
      this.btnRemove.Text = "&Delete";
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnMoveTo
      // 
      this.btnMoveTo.Location = new System.Drawing.Point(340, 240);
      this.btnMoveTo.Name = "btnMoveTo";
      this.btnMoveTo.Size = new System.Drawing.Size(40, 23);
      this.btnMoveTo.TabIndex = 5;
      this.btnMoveTo.Text = ">>";
      this.btnMoveTo.Click += new System.EventHandler(this.btnMoveTo_Click);
      // 
      // btnMoveBack
      // 
      this.btnMoveBack.Location = new System.Drawing.Point(340, 272);
      this.btnMoveBack.Name = "btnMoveBack";
      this.btnMoveBack.Size = new System.Drawing.Size(40, 23);
      this.btnMoveBack.TabIndex = 6;
      this.btnMoveBack.Text = "<<";
      this.btnMoveBack.Click += new System.EventHandler(this.btnMoveBack_Click);
      // 
      // TabBW
      // 
      this.TabBW.Controls.Add(this.tabWhite);
      this.TabBW.Controls.Add(this.tabBlack);
      this.TabBW.Location = new System.Drawing.Point(386, 112);
      this.TabBW.Name = "TabBW";
      this.TabBW.SelectedIndex = 0;
      this.TabBW.Size = new System.Drawing.Size(322, 350);
      this.TabBW.TabIndex = 7;
      // 
      // tabWhite
      // 
      this.tabWhite.Controls.Add(this.lvwWhite);
      this.tabWhite.Controls.Add(this.btnImpWhite);
      this.tabWhite.Controls.Add(this.btnExpWhite);
      this.tabWhite.Name = "tabWhite";
      this.tabWhite.Text = "Allowed List";
      // 
      // lvwWhite
      // 
      this.lvwWhite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
      this.lvwWhite.HideSelection = false;
      this.lvwWhite.Location = new System.Drawing.Point(3, 3);
      this.lvwWhite.Name = "lvwWhite";
      this.lvwWhite.Size = new System.Drawing.Size(306, 283);
      this.lvwWhite.SmallImageList = this.ilsURL;
      this.lvwWhite.TabIndex = 0;
      this.lvwWhite.View = System.Windows.Forms.View.Details;
      this.lvwWhite.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwWhite_MouseUp);
      this.lvwWhite.DoubleClick += new System.EventHandler(this.lvwWhite_DoubleClick);
      this.lvwWhite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwWhite_KeyPress);
      this.lvwWhite.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwWhite_ColumnClick);
      this.lvwWhite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwWhite_KeyDown);
      this.lvwWhite.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwWhite_MouseMove);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Allowed URLs";
      this.columnHeader1.Width = 283;
      // 
      // btnImpWhite
      // 
      this.btnImpWhite.Location = new System.Drawing.Point(3, 292);
      this.btnImpWhite.Name = "btnImpWhite";
      this.btnImpWhite.Size = new System.Drawing.Size(75, 23);
      this.btnImpWhite.TabIndex = 1;
      this.btnImpWhite.Text = "&Import";
      this.btnImpWhite.Click += new System.EventHandler(this.btnImpWhite_Click);
      // 
      // btnExpWhite
      // 
      this.btnExpWhite.Location = new System.Drawing.Point(84, 292);
      this.btnExpWhite.Name = "btnExpWhite";
      this.btnExpWhite.Size = new System.Drawing.Size(75, 23);
      this.btnExpWhite.TabIndex = 2;
      this.btnExpWhite.Text = "&Export";
      this.btnExpWhite.Click += new System.EventHandler(this.btnExpWhite_Click);
      // 
      // tabBlack
      // 
      this.tabBlack.Controls.Add(this.lvwBlack);
      this.tabBlack.Controls.Add(this.btnImpBlack);
      this.tabBlack.Controls.Add(this.btnExpBlack);
      this.tabBlack.Name = "tabBlack";
      this.tabBlack.Text = "Blocked List";
      // 
      // lvwBlack
      // 
      this.lvwBlack.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader2 });
      this.lvwBlack.HideSelection = false;
      this.lvwBlack.Location = new System.Drawing.Point(3, 3);
      this.lvwBlack.Name = "lvwBlack";
      this.lvwBlack.Size = new System.Drawing.Size(306, 283);
      this.lvwBlack.SmallImageList = this.ilsURL;
      this.lvwBlack.TabIndex = 0;
      this.lvwBlack.View = System.Windows.Forms.View.Details;
      this.lvwBlack.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwBlack_ColumnClick);
      this.lvwBlack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwBlack_MouseUp);
      this.lvwBlack.DoubleClick += new System.EventHandler(this.lvwBlack_DoubleClick);
      this.lvwBlack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwBlack_MouseMove);
      this.lvwBlack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwBlack_KeyDown);
      this.lvwBlack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwBlack_KeyPress);
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Blocked URLs";
      this.columnHeader2.Width = 283;
      // 
      // btnImpBlack
      // 
      this.btnImpBlack.Location = new System.Drawing.Point(3, 292);
      this.btnImpBlack.Name = "btnImpBlack";
      this.btnImpBlack.Size = new System.Drawing.Size(75, 23);
      this.btnImpBlack.TabIndex = 1;
      this.btnImpBlack.Text = "&Import";
      this.btnImpBlack.Click += new System.EventHandler(this.btnImpBlack_Click);
      // 
      // btnExpBlack
      // 
      this.btnExpBlack.Location = new System.Drawing.Point(84, 292);
      this.btnExpBlack.Name = "btnExpBlack";
      this.btnExpBlack.Size = new System.Drawing.Size(75, 23);
      this.btnExpBlack.TabIndex = 2;
      this.btnExpBlack.Text = "&Export";
      this.btnExpBlack.Click += new System.EventHandler(this.btnExpBlack_Click);
      // 
      // PnlLoading
      // 
      this.PnlLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PnlLoading.Controls.Add(this.lblLoading);
      this.PnlLoading.Controls.Add(this.btnCancel);
      this.PnlLoading.Location = new System.Drawing.Point(210, 250);
      this.PnlLoading.Name = "PnlLoading";
      this.PnlLoading.Size = new System.Drawing.Size(300, 70);
      this.PnlLoading.TabIndex = 8;
      this.PnlLoading.Visible = false;
      // 
      // lblLoading
      // 
      this.lblLoading.Location = new System.Drawing.Point(10, 10);
      this.lblLoading.Name = "lblLoading";
      this.lblLoading.Size = new System.Drawing.Size(278, 18);
      this.lblLoading.Text = "Loading URLs... ";
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(112, 36);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lnkHelp
      // 
      this.lnkHelp.Location = new System.Drawing.Point(12, 476);
      this.lnkHelp.Name = "lnkHelp";
      this.lnkHelp.Size = new System.Drawing.Size(40, 18);
      this.lnkHelp.TabIndex = 9;
      this.lnkHelp.TabStop = true;
      this.lnkHelp.Text = "Help";
      this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
      // 
      // btnManage
      // 
      this.btnManage.Location = new System.Drawing.Point(60, 472);
      this.btnManage.Name = "btnManage";
      this.btnManage.Size = new System.Drawing.Size(75, 23);
      this.btnManage.Text = "Manage";
      this.btnManage.Visible = false;
      this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
      // 
      // btnCopy
      // 
      this.btnCopy.Location = new System.Drawing.Point(386, 472);
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Size = new System.Drawing.Size(100, 23);
      this.btnCopy.TabIndex = 10;
      this.btnCopy.Text = "Cop&y Settings";
      this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(502, 472);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 11;
      this.btnOk.Text = "&OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnApply
      // 
      this.btnApply.Enabled = false;
      this.btnApply.Location = new System.Drawing.Point(583, 472);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(125, 23);
      this.btnApply.TabIndex = 12;
      this.btnApply.Text = "A&pply to Clients";
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // frmURLfilter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(720, 506);
      this.Controls.Add(this.PnlLoading);
      this.Controls.Add(this.GBtitle);
      this.Controls.Add(this.lblUrl);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cmbCategory);
      this.Controls.Add(this.tabUrl);
      this.Controls.Add(this.btnMoveTo);
      this.Controls.Add(this.btnMoveBack);
      this.Controls.Add(this.TabBW);
      this.Controls.Add(this.lnkHelp);
      this.Controls.Add(this.btnManage);
      this.Controls.Add(this.btnCopy);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnApply);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmURLfilter";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "URL Filter";
      this.Load += new System.EventHandler(this.frmURLfilter_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmURLfilter_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmURLfilter_FormClosed);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmURLfilter_KeyDown);
      this.cMnuList.ResumeLayout(false);
      this.GBtitle.ResumeLayout(false);
      this.GBtitle.PerformLayout();
      this.tabUrl.ResumeLayout(false);
      this.taburlfilter.ResumeLayout(false);
      this.pnlURL.ResumeLayout(false);
      this.pnlURL.PerformLayout();
      this.TabBW.ResumeLayout(false);
      this.tabWhite.ResumeLayout(false);
      this.tabBlack.ResumeLayout(false);
      this.PnlLoading.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
