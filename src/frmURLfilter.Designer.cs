namespace VeldeRel
{
  partial class frmURLfilter
  {

    private System.Windows.Forms.Timer TmrInitial;

    private System.Windows.Forms.Label lblUrl;
    private System.Windows.Forms.LinkLabel lnkHelp;
    private System.Windows.Forms.Button btnMoveTo;
    public System.Windows.Forms.TextBox txtGroupName;
    private System.Windows.Forms.Button btnMoveBack;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.ComboBox cmbCategory;
    private CSharpCustomTabControl.CustomTabControl tabUrl;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.TextBox txtURL;
    private ListViewSorter.MyListView lvwURL;
    private CSharpCustomTabControl.CustomTabControl TabBW;
    private System.Windows.Forms.TabPage tabBlack;
    private System.Windows.Forms.TabPage tabWhite;
    private ListViewSorter.MyListView lvwWhite;
    private System.Windows.Forms.Button btnExpBlack;
    private System.Windows.Forms.Button btnImpBlack;
    private ListViewSorter.MyListView lvwBlack;
    private System.Windows.Forms.CheckBox chkEnable;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCopy;
    private System.Windows.Forms.Button btnImpWhite;
    private System.Windows.Forms.Button btnExpWhite;
    internal System.Windows.Forms.Label lblLoading;
    internal BelreRix.CustomPanel PnlLoading;

  }
}
