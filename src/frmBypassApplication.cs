/*
 * Edits one group's list of applications whose traffic is exempt from blocking. It loads the rows
 * from the database through schSettings and lets the user add entries typed in or picked from
 * executable files, edit them and remove them. The whole list is saved on Apply or OK. A picked
 * file is identified by its version-resource original file name, otherwise by the PE image
 * checksum from MapFileAndCheckSum, otherwise by its bare file name. Changes live only in
 * lvwApplication until btnApply_Click saves the list with the IDs read at load time, reloads the
 * rows and notifies the console. Editing a row opens a separate modal dialog, and its results are
 * read back from the public m_strApplication, m_strDescription and intUpdate fields once it
 * closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
public class frmBypassApplication : Form
{
    /// <summary>
    /// Result codes for the MapFileAndCheckSum call. getCheckSum accepts only CHECKSUM_SUCCESS; any
    /// other return leaves the checksum empty.
    /// </summary>
    const Int64 CHECKSUM_SUCCESS = 0;
    const Int64 CHECKSUM_OPEN_FAILURE = 1;
    const Int64 CHECKSUM_MAP_FAILURE = 2;
    const Int64 CHECKSUM_MAPVIEW_FAILURE = 3;
    const Int64 CHECKSUM_UNICODE_FAILURE = 4;
    private System.ComponentModel.IContainer components;
    internal Label lblBypassCaption;
    internal Label Description;
    internal Label lblAppName;
    internal ColumnHeader chEXE;
    internal ColumnHeader chDesc;
    internal Label label1;
    private Button btnOk;
    private Button btnCancel;
    private Button btnApply;
    internal PictureBox PBURL;
    private OpenFileDialog OFD;
    private Button btnDelete;
    internal Label lblHeader;
    private Button btnBypassAdd;
    internal ListViewSorter.MyListView lvwApplication;
    internal ColumnHeader columnHeader1;
    internal ColumnHeader columnHeader2;
    private TextBox txtApp;
    private TextBox txtDesc;
    internal Label label3;
    internal Button btnBrowse;
    internal Label label2;
    private GroupBox GBBypassApplication;
    private GroupBox GroupBoxLabel;
    public TextBox txtGroupName;
    internal Label lblGroupVal;
    private Button btnEdit;
    private LinkLabel lnkHelp;

    /// <summary>
    /// Binds to the ANSI entry point of the Windows image-help API, so the path is marshalled as an
    /// ANSI string. The header checksum and the computed image checksum are written back through
    /// the two ref arguments.
    /// </summary>
    [DllImport("imagehlp.dll", EntryPoint = "MapFileAndCheckSumA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern int MapFileAndCheckSum(string Filename, ref Int64 HeaderSum, ref Int64 checksum);

	#region " Windows Form Designer generated code "

	public frmBypassApplication() : base() 
	{
		
		//This call is required by the Windows Form Designer.
		InitializeComponent();

	}

	//Form overrides dispose to clean up the component list.
	protected override void Dispose( bool disposing )
	{
		// The component container is disposed only on an explicit Dispose call, not on the
		// finalizer path where disposing is false.
		if( disposing )
		{
			if( !( components == null ) )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
    /// <summary>
    /// Builds the layout and wires every event handler. Apply and Edit start disabled, Escape maps
    /// to btnCancel through CancelButton, and KeyPreview lets the form see keys first. txtApp
    /// accepts at most 100 characters and txtDesc at most 150.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBypassApplication));
        this.lblBypassCaption = new System.Windows.Forms.Label();
        this.Description = new System.Windows.Forms.Label();
        this.lblAppName = new System.Windows.Forms.Label();
        this.chEXE = new System.Windows.Forms.ColumnHeader();
        this.chDesc = new System.Windows.Forms.ColumnHeader();
        this.label1 = new System.Windows.Forms.Label();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnApply = new System.Windows.Forms.Button();
        this.OFD = new System.Windows.Forms.OpenFileDialog();
        this.btnDelete = new System.Windows.Forms.Button();
        this.lblHeader = new System.Windows.Forms.Label();
        this.btnBypassAdd = new System.Windows.Forms.Button();
        this.txtApp = new System.Windows.Forms.TextBox();
        this.txtDesc = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.btnBrowse = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.GBBypassApplication = new System.Windows.Forms.GroupBox();
        this.lvwApplication = new ListViewSorter.MyListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
        this.txtGroupName = new System.Windows.Forms.TextBox();
        this.lblGroupVal = new System.Windows.Forms.Label();
        this.btnEdit = new System.Windows.Forms.Button();
        this.lnkHelp = new System.Windows.Forms.LinkLabel();
        this.PBURL = new System.Windows.Forms.PictureBox();
        this.GBBypassApplication.SuspendLayout();
        this.GroupBoxLabel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
        this.SuspendLayout();
        // 
        // lblBypassCaption
        // 
        this.lblBypassCaption.AutoSize = true;
        this.lblBypassCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBypassCaption.Location = new System.Drawing.Point(3, 11);
        this.lblBypassCaption.Name = "lblBypassCaption";
        this.lblBypassCaption.Size = new System.Drawing.Size(406, 13);
        this.lblBypassCaption.TabIndex = 38;
        this.lblBypassCaption.Text = "Communication from the bypassed applications will not be blocked by BrowseControl" +
    ".";
        // 
        // Description
        // 
        this.Description.AutoSize = true;
        this.Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Description.Location = new System.Drawing.Point(151, 38);
        this.Description.Name = "Description";
        this.Description.Size = new System.Drawing.Size(60, 13);
        this.Description.TabIndex = 39;
        this.Description.Text = "Description";
        // 
        // lblAppName
        // 
        this.lblAppName.AutoSize = true;
        this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAppName.Location = new System.Drawing.Point(6, 38);
        this.lblAppName.Name = "lblAppName";
        this.lblAppName.Size = new System.Drawing.Size(145, 13);
        this.lblAppName.TabIndex = 38;
        this.lblAppName.Text = "Application Name/Checksum";
        // 
        // chEXE
        // 
        this.chEXE.Text = "Application";
        this.chEXE.Width = 200;
        // 
        // chDesc
        // 
        this.chDesc.Text = "Description";
        this.chDesc.Width = 250;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
        this.label1.Location = new System.Drawing.Point(47, 30);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(409, 13);
        this.label1.TabIndex = 45;
        this.label1.Text = "Communication from the bypassed applications will not be blocked by BrowseControl" +
    "";
        // 
        // btnOk
        // 
        this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnOk.Location = new System.Drawing.Point(247, 282);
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
        this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.Location = new System.Drawing.Point(326, 282);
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
        this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnApply.Location = new System.Drawing.Point(405, 282);
        this.btnApply.Name = "btnApply";
        this.btnApply.Size = new System.Drawing.Size(75, 21);
        this.btnApply.TabIndex = 4;
        this.btnApply.Text = "A&pply";
        this.btnApply.UseVisualStyleBackColor = true;
        this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDelete.Location = new System.Drawing.Point(89, 282);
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
        this.lblHeader.Location = new System.Drawing.Point(49, 8);
        this.lblHeader.Name = "lblHeader";
        this.lblHeader.Size = new System.Drawing.Size(180, 21);
        this.lblHeader.TabIndex = 49;
        this.lblHeader.Text = "Bypass Application";
        // 
        // btnBypassAdd
        // 
        this.btnBypassAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnBypassAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnBypassAdd.Location = new System.Drawing.Point(396, 37);
        this.btnBypassAdd.Name = "btnBypassAdd";
        this.btnBypassAdd.Size = new System.Drawing.Size(68, 21);
        this.btnBypassAdd.TabIndex = 3;
        this.btnBypassAdd.Text = "&Add";
        this.btnBypassAdd.UseVisualStyleBackColor = true;
        this.btnBypassAdd.Click += new System.EventHandler(this.btnBypassAdd_Click);
        // 
        // txtApp
        // 
        this.txtApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtApp.Location = new System.Drawing.Point(9, 38);
        this.txtApp.MaxLength = 100;
        this.txtApp.Name = "txtApp";
        this.txtApp.Size = new System.Drawing.Size(147, 20);
        this.txtApp.TabIndex = 0;
        this.txtApp.TextChanged += new System.EventHandler(this.txtApp_TextChanged);
        this.txtApp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtApp_KeyPress);
        // 
        // txtDesc
        // 
        this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.txtDesc.Location = new System.Drawing.Point(162, 38);
        this.txtDesc.MaxLength = 150;
        this.txtDesc.Name = "txtDesc";
        this.txtDesc.Size = new System.Drawing.Size(155, 20);
        this.txtDesc.TabIndex = 1;
        this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
        this.txtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesc_KeyPress);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.Location = new System.Drawing.Point(9, 19);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(141, 13);
        this.label3.TabIndex = 46;
        this.label3.Text = "Application Name/Checksum";
        // 
        // btnBrowse
        // 
        this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnBrowse.Location = new System.Drawing.Point(323, 37);
        this.btnBrowse.Name = "btnBrowse";
        this.btnBrowse.Size = new System.Drawing.Size(68, 21);
        this.btnBrowse.TabIndex = 2;
        this.btnBrowse.Text = "&Browse";
        this.btnBrowse.UseVisualStyleBackColor = true;
        this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(162, 19);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(60, 13);
        this.label2.TabIndex = 49;
        this.label2.Text = "Description";
        // 
        // GBBypassApplication
        // 
        this.GBBypassApplication.Controls.Add(this.label2);
        this.GBBypassApplication.Controls.Add(this.btnBrowse);
        this.GBBypassApplication.Controls.Add(this.label3);
        this.GBBypassApplication.Controls.Add(this.txtDesc);
        this.GBBypassApplication.Controls.Add(this.txtApp);
        this.GBBypassApplication.Controls.Add(this.lvwApplication);
        this.GBBypassApplication.Controls.Add(this.btnBypassAdd);
        this.GBBypassApplication.Location = new System.Drawing.Point(7, 79);
        this.GBBypassApplication.Name = "GBBypassApplication";
        this.GBBypassApplication.Size = new System.Drawing.Size(472, 197);
        this.GBBypassApplication.TabIndex = 0;
        this.GBBypassApplication.TabStop = false;
        // 
        // lvwApplication
        // 
        this.lvwApplication.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
        this.lvwApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lvwApplication.FullRowSelect = true;
        this.lvwApplication.GridLines = true;
        this.lvwApplication.HideSelection = false;
        this.lvwApplication.Location = new System.Drawing.Point(8, 67);
        this.lvwApplication.Name = "lvwApplication";
        this.lvwApplication.Size = new System.Drawing.Size(456, 121);
        this.lvwApplication.TabIndex = 44;
        this.lvwApplication.TabStop = false;
        this.lvwApplication.UseCompatibleStateImageBehavior = false;
        this.lvwApplication.View = System.Windows.Forms.View.Details;
        this.lvwApplication.SelectedIndexChanged += new System.EventHandler(this.lvwApplication_SelectedIndexChanged);
        this.lvwApplication.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwApplication_MouseUp);
        this.lvwApplication.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwApplication_ColumnClick);
        this.lvwApplication.KeyPress += new KeyPressEventHandler(this.lvwApplication_KeyPress);
        this.lvwApplication.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwApplication_KeyDown);
        this.lvwApplication.Click += new System.EventHandler(this.lvwApplication_Click);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Application";
        this.columnHeader1.Width = 200;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "Description";
        this.columnHeader2.Width = 250;
        // 
        // GroupBoxLabel
        // 
        this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
        this.GroupBoxLabel.Controls.Add(this.txtGroupName);
        this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
        this.GroupBoxLabel.Location = new System.Drawing.Point(7, 46);
        this.GroupBoxLabel.Name = "GroupBoxLabel";
        this.GroupBoxLabel.Size = new System.Drawing.Size(472, 34);
        this.GroupBoxLabel.TabIndex = 57;
        this.GroupBoxLabel.TabStop = false;
        // 
        // txtGroupName
        // 
        this.txtGroupName.BackColor = System.Drawing.Color.White;
        this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
        this.txtGroupName.Location = new System.Drawing.Point(48, 13);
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
        this.lblGroupVal.Location = new System.Drawing.Point(7, 13);
        this.lblGroupVal.Name = "lblGroupVal";
        this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
        this.lblGroupVal.TabIndex = 15;
        this.lblGroupVal.Text = "Group:";
        // 
        // btnEdit
        // 
        this.btnEdit.Enabled = false;
        this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnEdit.Location = new System.Drawing.Point(168, 282);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Size = new System.Drawing.Size(75, 21);
        this.btnEdit.TabIndex = 58;
        this.btnEdit.Text = "&Edit";
        this.btnEdit.UseVisualStyleBackColor = true;
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        // 
        // lnkHelp
        // 
        this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
        this.lnkHelp.Location = new System.Drawing.Point(7, 287);
        this.lnkHelp.Name = "lnkHelp";
        this.lnkHelp.Size = new System.Drawing.Size(32, 16);
        this.lnkHelp.TabIndex = 59;
        this.lnkHelp.TabStop = true;
        this.lnkHelp.Text = "Help";
        this.lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
        // 
        // PBURL
        // 
        this.PBURL.Image = global::VeldeRel.Properties.Resources.BYpassAppli32;
        this.PBURL.Location = new System.Drawing.Point(10, 9);
        this.PBURL.Name = "PBURL";
        this.PBURL.Size = new System.Drawing.Size(35, 34);
        this.PBURL.TabIndex = 44;
        this.PBURL.TabStop = false;
        // 
        // frmBypassApplication
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(486, 310);
        this.Controls.Add(this.lnkHelp);
        this.Controls.Add(this.btnEdit);
        this.Controls.Add(this.GroupBoxLabel);
        this.Controls.Add(this.lblHeader);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.GBBypassApplication);
        this.Controls.Add(this.PBURL);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnApply);
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmBypassApplication";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Bypass Application";
        this.Load += new System.EventHandler(this.frmBypassApplication_Load);
        this.GBBypassApplication.ResumeLayout(false);
        this.GBBypassApplication.PerformLayout();
        this.GroupBoxLabel.ResumeLayout(false);
        this.GroupBoxLabel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

	#endregion

    /// <summary>
    /// Data access object: bypassEXEs reads the rows through it and btnApply_Click saves the list
    /// through it.
    /// </summary>
    public schSettings m_objSch = new schSettings();
    /// <summary>
    /// Group whose list is shown and saved; it takes the console's current group ID when the form
    /// is constructed.
    /// </summary>
    public Int32 m_intGroupID = BCAddin.intConsoleGroupId;
    /// <summary>
    /// Upper bound on rows; Add and Browse refuse new entries once the list holds this many.
    /// </summary>
    Int32 intBypassExeCount = 100;
    /// <summary>
    /// Name, description and ID of the last row clicked, set by lvwApplication_Click.
    /// </summary>
    string strByePassExeName = "";
    string strByePassDescName = "";
    /// <summary>
    /// From intLimit rows on, the description column uses intColumnWidthLimit; below that it uses
    /// intColumnWidthLimitDefault.
    /// </summary>
    Int32 intLimit = 6;
    Int32 intColumnWidthLimit = 231;
    Int32 intColumnWidthLimitDefault = 250;
    /// <summary>
    /// Created in Load. It is attached to the list only around each explicit sort and kept between
    /// column clicks, so it remembers the last column and direction.
    /// </summary>
    private ListViewColumnSorterNew m_lvwColumnSorter;
    /// <summary>
    /// Results of the edit dialog. btnEdit_Click clears them before showing it and applies them
    /// after it closes.
    /// </summary>
    public string m_strApplication = "";
    public string m_strDescription = "";
    /// <summary>
    /// Starts at 1. btnEdit_Click sets it to 0 before opening the edit dialog and checks it
    /// afterwards to decide whether an empty description overwrites the old one.
    /// </summary>
    public int intUpdate = 1;
    /// <summary>
    /// EXE_BYP_ID values as read from the database, handed to applyBypassExes together with the
    /// edited list. Each call to bypassEXEs rebuilds it.
    /// </summary>
    ArrayList alBypassExeList;
    /// <summary>
    /// Set from the clicked row's Tag. Rows added in this session have no Tag, and Convert.ToInt32
    /// turns a null Tag into 0.
    /// </summary>
    Int32 intByPassExeID;
    bool blnLoad = false;
    /// <summary>
    /// Closes without saving. Unapplied rows exist only in the control, so they are lost.
    /// </summary>
    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            this.Close();
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            throw ex;
        }
    }

    /// <summary>
    /// Loads the rows, shows the group name and disables Remove and Add until a selection or text
    /// exists.
    /// </summary>
    private void frmBypassApplication_Load(System.Object sender, System.EventArgs e)
    {
        try
        {
            m_lvwColumnSorter = new ListViewColumnSorterNew();
            bypassEXEs();
            txtGroupName.Text = BCAddin.strConsoleObjectName;
            btnDelete.Enabled = false;
            btnBypassAdd.Enabled = false;
            // This runs after setListWidthBypass has already set a width, and overrides it. With 6
            // rows, setListWidthBypass sets 252 (it needs more than 6), then this sets 231 because
            // 6 >= intLimit.
            if (lvwApplication.Items.Count >= intLimit)
            {
                lvwApplication.Columns[1].Width = intColumnWidthLimit;
            }
            else
            {
                lvwApplication.Columns[1].Width = intColumnWidthLimitDefault;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            // This one HRESULT is reported as the group or computer having been removed, and the
            // dialog closes. Any other error is shown with its code and the form stays open.
            if (Marshal.GetHRForException(ex) == -2147467262)
            {
                MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Replaces the list contents with the group's rows from the database. Each row's name and
    /// description go in the two columns, and its EXE_BYP_ID goes in the Tag as a string.
    /// </summary>
    public void bypassEXEs()
    {
        FbDataReader dtrExe = null;
        ListViewItem objItem = null;
        try
        {
            alBypassExeList = new ArrayList();
            this.lvwApplication.Items.Clear();
            dtrExe = m_objSch.getBypassEXEs(m_intGroupID);
            while (dtrExe.Read())
            {
                objItem = this.lvwApplication.Items.Add(dtrExe["EXE_NAME"].ToString());
                objItem.SubItems.Add(dtrExe["EXE_DESC"].ToString());
                objItem.Tag = dtrExe["EXE_BYP_ID"].ToString();
                // While blnLoad is false, each loaded ID is also collected into the fresh
                // alBypassExeList.
                if (!blnLoad)
                {
                    alBypassExeList.Add(dtrExe["EXE_BYP_ID"].ToString());
                }
                // Runs per row, so the width follows the count as it grows; the last call decides
                // the final width.
                setListWidthBypass();
            }
            dtrExe.Close();
            // Sorts with whatever sorter the list holds at this moment. The click handlers set
            // m_lvwColumnSorter only around their own sorts.
            lvwApplication.Sort();
        }
        catch (Exception ex)
        {
            // The reader is closed here before rethrowing, so the connection's reader is not left
            // open when loading fails.
            if (dtrExe != null)
            {
                if (!dtrExe.IsClosed) { dtrExe.Close(); }
                dtrExe = null;
            }
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            throw ex;
        }
        finally
        {
            dtrExe = null;
            objItem = null;
        }
    }

    /// <summary>
    /// Widths are 235 for more than 6 rows and 252 otherwise. Load, Add and Remove then apply their
    /// own 231/250 rule at intLimit, so those values win after those actions.
    /// </summary>
    void setListWidthBypass()
    {
        try
        {
            if (this.lvwApplication.Items.Count > 6)
            {
                this.lvwApplication.Columns[1].Width = 235;
            }
            else
            {
                this.lvwApplication.Columns[1].Width = 252;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
    }

    /// <summary>
    /// Adds one row per chosen file. The name is the original file name from the version resource,
    /// else the image checksum, else the bare file name; the description is the file description,
    /// else the bare file name.
    /// </summary>
    private void btnBrowse_Click(System.Object sender, System.EventArgs e)
    {
        System.Diagnostics.FileVersionInfo objFV = null;
        string strDescription = null;
        string strChkSum = null;
        string strFileName = null;
        ListViewItem objItem = null;
        try
        {
            OFD.Filter = "Executables|*.exe;*.scr;*.com|All files|*.*";
            OFD.Title = "Select Executable Files";
            OFD.Multiselect = true;
            OFD.ShowDialog();
            foreach (string strFile in OFD.FileNames)
            {
                if (strFile != "")
                {
                    try
                    {
                        objFV = System.Diagnostics.FileVersionInfo.GetVersionInfo(strFile);
                        strChkSum = objFV.OriginalFilename;
                        strFileName = objFV.FileName;
                        // Keeps only the part after the last backslash; for example, a full path
                        // ending in \tools\app.exe becomes app.exe.
                        if ((strFileName != null) && strFileName.Trim() != "" && strFileName.Contains("\\"))
                        {
                            strFileName = strFileName.Substring(strFileName.LastIndexOf("\\") + 1);
                        }
                        if ((strChkSum == null) || strChkSum.Trim() == "")
                        {
                            // The checksum is taken of the selected path, not of the bare file
                            // name left by the step above.
                            strChkSum = getCheckSum(strFile);
                        }
                        if ((strChkSum == null) || strChkSum.Trim() == "")
                        {
                            strChkSum = strFileName;
                        }
                        strDescription = objFV.FileDescription;
                        if ((strDescription == null))
                        {
                            strDescription = strFileName;
                        }
                        else if (strDescription.Trim() == "")
                        {
                            strDescription = strFileName;
                        }
                    }
                    catch (Exception)
                    {
                        // If version info cannot be read, both values become empty, and the empty
                        // name causes the file to be skipped below.
                        strChkSum = "";
                        strDescription = "";
                    }
                    finally
                    {
                        OFD.Reset();
                    }
                    if (strChkSum != null)
                    {
                        // Values longer than 100 characters are cut to their first 99; for
                        // example, a 120-character name keeps 99.
                        if (strChkSum.Length > 100)
                        {
                            strChkSum = strChkSum.Substring(0, 99);
                        }

                        if (strDescription.Length > 100)
                        {
                            strDescription = strDescription.Substring(0, 99);
                        }
                        // Names that are empty or contain an apostrophe are skipped without a
                        // message.
                        if (strChkSum != "" && strChkSum.IndexOf("'") == -1)
                        {
                            if (this.lvwApplication.Items.Count < intBypassExeCount)
                            {
                                // A name already in the list, compared case-insensitively, is
                                // skipped silently rather than reported as in btnBypassAdd_Click.
                                if (!(checkExeInList(strChkSum)))
                                {
                                    objItem = this.lvwApplication.Items.Add(strChkSum);
                                    objItem.SubItems.Add(strDescription);
                                    setListWidthBypass();
                                    btnApply.Enabled = true;
                                    txtApp.Text = "";
                                    txtDesc.Text = "";
                                    btnBrowse.Focus();
                                }
                            }
                            else
                            {
                                // Returns at once, so any remaining selected files are not
                                // processed.
                                MessageBox.Show("Maximum no. of Exes can be bypassed is " + intBypassExeCount.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }
                // Cleared per file so the next file's values cannot carry over from this one.
                strChkSum = "";
                strDescription = "";
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            objFV = null;
            objItem = null;
        }

    }

    /// <summary>
    /// Returns the image checksum as a decimal string. It returns an empty string when the call
    /// reports anything but success or throws, for example when the entry point cannot be loaded.
    /// </summary>
    private string getCheckSum(string strFilePath)
    {
        string strCheckSum = "";
        Int64 HeaderSum = 0;
        Int64 lpCheckSum = 0;
        try
        {
            if (MapFileAndCheckSum(strFilePath, ref HeaderSum, ref lpCheckSum) == CHECKSUM_SUCCESS)
            {
                strCheckSum = lpCheckSum.ToString();
            }
        }
        catch (Exception)
        {
            strCheckSum = "";
        }
        return strCheckSum;
    }

    /// <summary>
    /// Validates the typed name and description and appends one row without a Tag, so it is saved
    /// as new on Apply. The list is re-sorted and the new row is selected and scrolled into view.
    /// </summary>
    private void btnBypassAdd_Click(System.Object sender, System.EventArgs e)
    {
        
        
        ListViewItem objItem = null;
        string strItemToAdd = "";

        try
        {
            if (txtApp.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Application Name/Checksum to be bypassed", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtApp.Focus();
                return;
            }
            else if (txtApp.Text.IndexOfAny(Config.g_NewanyOfName) != -1)
            {
                MessageBox.Show("Application Name/Checksum contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtApp.Focus();
            }
            else if ((txtDesc.Text.IndexOfAny(Config.g_anyOfName)) != -1)
            {
                MessageBox.Show("Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDesc.Focus();
            }
            else if (this.lvwApplication.Items.Count < intBypassExeCount)
            {
                // Only the name is trimmed; the description is stored exactly as typed.
                strItemToAdd = txtApp.Text.Trim();
                if (checkExeInList(strItemToAdd))
                {
                    MessageBox.Show("The application is already bypassed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                    txtApp.SelectAll();
                    return;
                }
                objItem = this.lvwApplication.Items.Add(strItemToAdd);
                objItem.SubItems.Add(txtDesc.Text);
                // The sorter is attached just for this sort and detached after it, so later
                // Items.Add calls append without re-sorting.
                this.lvwApplication.ListViewItemSorter = m_lvwColumnSorter;
                this.lvwApplication.Sort();
                this.lvwApplication.ListViewItemSorter = null;
                objItem.Selected = true;
                objItem.EnsureVisible();
                setListWidthBypass();
                btnApply.Enabled = true;
                txtApp.Text = "";
                txtDesc.Text = "";
                txtApp.Focus();
            }
            else
            {
                MessageBox.Show("Maximum no. of Exes can be bypassed is " + intBypassExeCount.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        // Also reached after a validation message, since those branches do not return.
        if (lvwApplication.Items.Count >= intLimit)
        {
            lvwApplication.Columns[1].Width = intColumnWidthLimit;
        }
        else
        {
            lvwApplication.Columns[1].Width = intColumnWidthLimitDefault;
        }
    }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
	        // Add is always disabled afterwards, even after a rejected entry; the next text change
	        // enables it again.
	        btnBypassAdd.Enabled = false;
	        objItem = null;
        }
    }

    /// <summary>
    /// Case-insensitive, whole-text match on the first column; for example, Notepad.exe matches
    /// NOTEPAD.EXE. Returns false if the scan throws.
    /// </summary>
    private bool checkExeInList(string strEXE)
    {
        bool blnChecksumExists = false;
        try
        {
            foreach (ListViewItem objItem in lvwApplication.Items)
            {
                if (objItem.Text.ToUpper() == strEXE.ToUpper())
                {
                    blnChecksumExists = true;
                    return blnChecksumExists;

                }
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
        return blnChecksumExists;
    }

    private void btnOk_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            if (btnApply.Enabled)
            {
                btnApply_Click(sender, e);
            }
            // Apply turns its button on again when saving throws, so OK then leaves the dialog
            // open. With nothing pending, OK just closes.
            if (!btnApply.Enabled)
            {
                this.Close();
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
    }

    /// <summary>
    /// Saves the whole list, then reloads it. The reload gives new rows their database IDs as Tags
    /// and rebuilds alBypassExeList, so the next Apply starts from the saved state.
    /// </summary>
    private void btnApply_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            // Disabled before saving so that on success it stays off, which is what btnOk_Click
            // checks to decide whether to close.
            btnApply.Enabled = false;
            m_objSch.applyBypassExes(lvwApplication, m_intGroupID, alBypassExeList);
            bypassEXEs();
            // Sends the group's updated bypass settings to the console after the save.
            BCAddin.SendMessageToConsole(BCDataProcess.getByPassExeSettingsData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The changes are still unsaved: Apply stays on, so they can be saved again and OK
            // does not close the dialog.
            btnApply.Enabled = true;
        }
    }

    /// <summary>
    /// Records the clicked row's values and sets the Remove and Edit buttons from the row count and
    /// whether a row was hit.
    /// </summary>
    private void lvwApplication_Click(object sender, EventArgs e)
    {
        ListView objlstView = (ListView)sender;
        ListViewItem objItem = null;
        // Click event arguments carry no coordinates, so the current mouse position is converted
        // to list coordinates and used for the hit test.
        Point objPoint = objlstView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
        try
        {
            objItem = objlstView.GetItemAt(objPoint.X, objPoint.Y);
            if ((objItem != null))
            {
                strByePassExeName = objItem.Text;
                strByePassDescName = objItem.SubItems[1].Text;
                intByPassExeID = Convert.ToInt32(objItem.Tag);
            }
            // Delete is enabled whenever the list has rows, even with nothing selected.
            // btnDelete_Click reports an empty selection itself. Edit is enabled only for a click
            // on a row, because a click on blank space leaves no focused row for btnEdit_Click.
            if (lvwApplication.Items.Count > 0)
            {
                btnDelete.Enabled = true;
                btnEdit.Enabled = (objItem != null);
            }
            else
            {
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            objlstView = null;
            objItem = null;
        }
    }

    /// <summary>
    /// Sorts by the clicked column, with the sorter attached only for the duration of sortList.
    /// </summary>
    private void lvwApplication_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
        try
        {
            lvwApplication.ListViewItemSorter = m_lvwColumnSorter;
            sortList(sender, e);
            lvwApplication.ListViewItemSorter = null;
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
    }

    /// <summary>
    /// Asks for confirmation, then removes every selected row. The removal is local until Apply
    /// saves the list without them.
    /// </summary>
    private void btnDelete_Click(System.Object sender, System.EventArgs e)
    {
        
        try
        {
            if (lvwApplication.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select the exe to be removed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult dlgResult= MessageBox.Show("Are you sure you want to remove the exe(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            lvwApplication.Focus();
            if (dlgResult == DialogResult.Yes)
            {
                foreach (ListViewItem objItem in this.lvwApplication.SelectedItems)
                {
                    objItem.Remove();
                }
                setListWidthBypass();
                txtApp.Text = "";
                txtDesc.Text = "";
            }
            // Apply is enabled even when the user answers No.
            btnApply.Enabled = true;
            if (lvwApplication.Items.Count >= intLimit)
            {
                lvwApplication.Columns[1].Width = intColumnWidthLimit;
            }
            else
            {
                lvwApplication.Columns[1].Width = intColumnWidthLimitDefault;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
        finally
        {
	        // Remove and Edit are always disabled afterwards; a new click or selection change
	        // enables them again.
	        btnDelete.Enabled = false;
            btnEdit.Enabled = false;
        }
    }

   /// <summary>
   /// Ctrl+A selects every row. The exact Modifiers comparison means Ctrl+Shift+A does nothing.
   /// </summary>
   private void lvwApplication_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
   {
       try
       {
           if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
           {
               foreach (ListViewItem objItem in this.lvwApplication.Items)
               {
                   objItem.Selected = true;
               }
           }
       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }

   /// <summary>
   /// Releasing the mouse over blank space clears the focused row. btnEdit_Click works on the
   /// focused row.
   /// </summary>
   private void lvwApplication_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
   {
       try
       {
           ListView objListView = (ListView)sender;
           Point location = new Point(e.X, e.Y);
           ListViewItem item = objListView.GetItemAt(location.X, location.Y);

           if ((item == null) && (objListView.FocusedItem != null))
           {
               objListView.FocusedItem.Focused = false;
           }
       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }

   /// <summary>
   /// Enter in the name box acts as Add.
   /// </summary>
   private void txtApp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
   {
       try
       {
           if (e.KeyChar == '\r') //Enter key is pressed
           {
               EventArgs eArgs = new EventArgs();
               // Marking the key handled stops the Enter character from being processed further by
               // the text box.
               e.Handled = true;
               btnBypassAdd_Click(sender, eArgs);
           }

       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }
  


   private void txtDesc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
   {
       try
       {
           if (e.KeyChar == '\r') //Enter key is pressed
           {
               EventArgs eArgs = new EventArgs();
               e.Handled = true;
               btnBypassAdd_Click(sender, eArgs);
           }
       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }

   /// <summary>
   /// Editing either text box disables Edit. Because Edit is turned off first, the condition
   /// reduces to txtApp having text, so Add follows only the name box.
   /// </summary>
   private void txtApp_TextChanged(object sender, System.EventArgs e)
   {
       try
       {
           btnEdit.Enabled = false;
           if (txtApp.Text != "" && !btnEdit.Enabled)
           {
               btnBypassAdd.Enabled = true;
           }
           else
           {
               btnBypassAdd.Enabled = false;
           }
       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }

   /// <summary>
   /// Same rule as txtApp_TextChanged: a description change disables Edit and enables Add only if a
   /// name is present.
   /// </summary>
   private void txtDesc_TextChanged(object sender, System.EventArgs e)
   {
       try
       {
           btnEdit.Enabled = false;
           if (txtApp.Text != "" && !btnEdit.Enabled)
           {
               btnBypassAdd.Enabled = true;
           }
           else
           {
               btnBypassAdd.Enabled = false;
           }
       }
       catch (Exception ex)
       {
           BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
       }
   }

    /// <summary>
    /// Remove is enabled whenever the list has rows; Edit is enabled only when exactly one row is
    /// selected.
    /// </summary>
    private void lvwApplication_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        try
        {
            if (lvwApplication.Items.Count > 0)
            {
                btnDelete.Enabled = true;
                if (lvwApplication.SelectedItems.Count == 1)
                {
                    btnEdit.Enabled = true;
                }
                else
                {
                    btnEdit.Enabled = false;
                }
            }
            else
            {
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
    }

    /// <summary>
    /// Edits the focused row through frmUpdateBypassApplication, passing the other rows' names so
    /// the dialog can reject duplicates.
    /// </summary>
    private void btnEdit_Click(System.Object sender, System.EventArgs e)
    {
        ListViewItem Objselecteditem = null;
        ArrayList alNewList = null;
        try
        {
            alNewList = new ArrayList();
            foreach (ListViewItem objItem in this.lvwApplication.Items)
            {
                // Rows are compared by reference to the focused item, so only that row is excluded
                // even if another row has the same text.
                if (objItem != lvwApplication.FocusedItem)
                {
                    alNewList.Add(objItem.SubItems[0].Text);
                }
            }
            // The child dialog gets the focused row's name, description, ID and index. The name
            // list holds every other row's first-column value in the current display order, so
            // the row's own name is no duplicate. The results start as "nothing changed", which
            // is what stays when the dialog is closed without Update or Cancel.
            Objselecteditem = lvwApplication.FocusedItem;
            m_strApplication = "";
            m_strDescription = "";
            intUpdate = 0;
            Config.g_UpdateBypassApplication = new frmUpdateBypassApplication();
            Config.g_UpdateBypassApplication.Owner = this;
            // A row added in this session has no Tag, so its ID is passed as 0.
            Config.g_UpdateBypassApplication.g_intByePassExeID = Convert.ToInt32(Objselecteditem.Tag);
            Config.g_UpdateBypassApplication.g_intLstviewIndex = lvwApplication.FocusedItem.Index;
            Config.g_UpdateBypassApplication.g_strApplicationName = Objselecteditem.Text;
            Config.g_UpdateBypassApplication.g_strDescription = Objselecteditem.SubItems[1].Text;
            Config.g_UpdateBypassApplication.g_alList = alNewList;
            Config.g_UpdateBypassApplication.ShowDialog();
            // The focused row is read again after the modal dialog, and the results go to
            // whichever row is focused at that moment.
            Objselecteditem = lvwApplication.FocusedItem;
            // An empty result leaves the name unchanged.
            if (m_strApplication != "")
            {
                Objselecteditem.SubItems[0].Text = m_strApplication;
            }

            // When intUpdate is 1, the description is written back even if it is empty, which
            // clears the column. Any other value keeps the old text unless the new one is
            // non-empty.
            if (intUpdate == 1)
            {
                Objselecteditem.SubItems[1].Text = m_strDescription;
            }
            else if (m_strDescription != "")
            {
                Objselecteditem.SubItems[1].Text = m_strDescription;
            }
            Objselecteditem.Selected = true;
            Objselecteditem.EnsureVisible();
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
        }
        catch (Exception ex)
        {

            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
        finally
        {
	        // Apply is enabled after any edit attempt, including one closed without changes or one
	        // that threw.
	        btnApply.Enabled = true;
	        Objselecteditem = null;
	        alNewList = null;
        }
    }

    /// <summary>
    /// Opens help positioned from the form's screen location plus the link's offset inside the
    /// form.
    /// </summary>
    private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            func.showHelp(Location.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y + 1, this);
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
    }

    /// <summary>
    /// Clicking the current sort column again flips between ascending and descending; clicking
    /// another column sorts it ascending. The sorter keeps this state between clicks.
    /// </summary>
    private void sortList(object sender, ColumnClickEventArgs e)
    {
        ListView lstView = (ListView)sender;
        try
        {
            if (e.Column == m_lvwColumnSorter.SortColumn)
            {
                if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            lstView.Sort();
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
    /// <summary>
    /// Enter on the list is swallowed so it does nothing there.
    /// </summary>
    private void lvwApplication_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        try
        {
            if (e.KeyChar == '\r') //Enter key is pressed
            {
                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
}
