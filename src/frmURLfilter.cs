using System.ComponentModel;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
namespace VeldeRel
{
	public partial class frmURLfilter : Form
	{
        #region Self Code

        /// <summary>
        /// Owns the components that the Dispose override releases.
        /// </summary>
        private IContainer components;
        private SaveFileDialog SFD;
        private ToolTip ToolTipURL;
        private OpenFileDialog OFD;
        private Timer TmrInitial;
        private ContextMenuStrip cMnuList;
        private ToolStripMenuItem mnuRemove;
        private Panel pnlURL;
        private PictureBox PBURL;
        private Label lblUrl;
        private LinkLabel lnkHelp;
        private Button btnMoveTo;
        private GroupBox GBtitle;
        public TextBox txtGroupName;
        private Label label1;
        private Button btnMoveBack;
        private ImageList ilsURL;
        private Button btnApply;
        internal Button btnCancel;
        internal Label lblURLcount;
        internal Label lblHeader;
        private Button btnManage;
        private ComboBox cmbCategory;
        private CSharpCustomTabControl.CustomTabControl tabUrl;
        private TabPage taburlfilter;
        private Button btnRemove;
        private Button btnAdd;
        private TextBox txtURL;
        private Label label2;
        private ListViewSorter.MyListView lvwURL;
        private ColumnHeader CHurl;
        private CSharpCustomTabControl.CustomTabControl TabBW;
        private TabPage tabBlack;
        private TabPage tabWhite;
        private ListViewSorter.MyListView lvwWhite;
        private ColumnHeader columnHeader1;
        private Button btnExpBlack;
        private Button btnImpBlack;
        private ListViewSorter.MyListView lvwBlack;
        private ColumnHeader columnHeader2;
        private Button button1;
        private Button button2;
        private TextBox textBox1;
        private Label Label7;
        private CheckBox chkEnable;
        private Button btnOk;
        private Button btnCopy;
        private Button btnImpWhite;
        private Button btnExpWhite;
        internal Label lblLoading;
        internal BelreRix.CustomPanel PnlLoading;
        private PictureBox PicImage;
        private ListViewItem m_myitem;
        private bool m_blnRemove;
        private ListViewColumnSorterNew m_lvwColumnSorter;
        private int m_intTotalURLcount;
        private bool blnLoaded;

        public bool blnCustom;
        public bool blnBlocked;
        public bool blnChange;
        public int m_intURLGroup;
        private System.Threading.Thread threadUser;

        /// <summary>
        /// Win32 GetInputState returns nonzero when mouse or keyboard messages wait in the thread's
        /// queue. ExactSpelling works because this export has no ANSI or wide variant, and CharSet
        /// has no effect with no string arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetInputState();

        public int m_intCustomSCHid;

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from the finalizer, and
            // only if it was ever created.
            if (disposing && (this.components != null))
                this.components.Dispose();
            // Must run on both paths so the base form still releases its window handle and child
            // controls.
            base.Dispose(disposing);
        }

        #endregion
    }
}
