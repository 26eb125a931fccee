/*
 * Shows a borderless help panel whose text depends on which form owns it. On load it reads
 * Owner.Name, fills a bold title, a body text and a column of item numbers, and grows the labels,
 * group box and form by fixed pixel amounts sized to that text. Clicking any part of the panel, or
 * any change in mouse capture on the group box, closes it through closeForm, and Escape closes it
 * directly. However it closes, the shared Config.g_frmHelpform reference is cleared.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VeldeRel
{
	public class frmHelp : System.Windows.Forms.Form
	{

		public frmHelp()
		{			
			InitializeComponent();
		}
		
		private System.Windows.Forms.Label lblHelpTitle;
		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.Label lblSno;
		private System.Windows.Forms.GroupBox GBHelp;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container only when disposing is true, meaning the call came
        /// through Dispose rather than finalization; base.Dispose handles the form itself.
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
        /// The form is 343x95 with no border and a manual start position, so its Location has to be
        /// set by whoever shows it. KeyPreview lets the form receive the Escape key before the
        /// focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHelpTitle = new System.Windows.Forms.Label();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblSno = new System.Windows.Forms.Label();
            this.GBHelp = new System.Windows.Forms.GroupBox();
            this.GBHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.BackColor = System.Drawing.SystemColors.Info;
            this.lblHelpTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHelpTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpTitle.ForeColor = System.Drawing.Color.Crimson;
            this.lblHelpTitle.Location = new System.Drawing.Point(8, 16);
            this.lblHelpTitle.Name = "lblHelpTitle";
            this.lblHelpTitle.Size = new System.Drawing.Size(328, 23);
            this.lblHelpTitle.TabIndex = 3;
            this.lblHelpTitle.Click += new System.EventHandler(this.lblHelpTitle_Click);
            // 
            // lblHelp
            // 
            this.lblHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelp.Location = new System.Drawing.Point(24, 40);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(312, 56);
            this.lblHelp.TabIndex = 4;
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // lblSno
            // 
            this.lblSno.BackColor = System.Drawing.SystemColors.Info;
            this.lblSno.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSno.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSno.Location = new System.Drawing.Point(8, 40);
            this.lblSno.Name = "lblSno";
            this.lblSno.Size = new System.Drawing.Size(8, 40);
            this.lblSno.TabIndex = 5;
            this.lblSno.Click += new System.EventHandler(this.lblSno_Click);
            // 
            // GBHelp
            // 
            this.GBHelp.Controls.Add(this.lblSno);
            this.GBHelp.Controls.Add(this.lblHelp);
            this.GBHelp.Controls.Add(this.lblHelpTitle);
            this.GBHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GBHelp.Location = new System.Drawing.Point(0, -6);
            this.GBHelp.Name = "GBHelp";
            this.GBHelp.Size = new System.Drawing.Size(343, 101);
            this.GBHelp.TabIndex = 0;
            this.GBHelp.TabStop = false;
            this.GBHelp.MouseCaptureChanged += new System.EventHandler(this.GBHelp_MouseCaptureChanged);
            this.GBHelp.Enter += new System.EventHandler(this.GBHelp_Enter);
            // 
            // frmHelp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(343, 95);
            this.Controls.Add(this.GBHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmHelp";
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmHelp_FormClosed);
            this.Click += new System.EventHandler(this.frmHelp_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmHelp_KeyDown);
            this.GBHelp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		
		/// <summary>
		/// Owner must be set before the panel is shown, because Owner.Name is read here; with no
		/// owner, the resulting exception is caught and shown in a message box. An owner name that
		/// matches no branch leaves the labels empty at their designer size.
		/// </summary>
		private void frmHelp_Load(object sender, System.EventArgs e)
        {
			
			try
			{
			   	if(Owner.Name == "frmAppBlocker")
			    {
					lblHelpTitle.Text = " Tips for Adding New Applications";	
					lblHelp.Text = "Use 'Browse' button to choose the Application." + "'OR' Enter the Original File name of the application." + System.Environment.NewLine + "To locate the Original File name, right click on the exe file and select Properties." + System.Environment.NewLine + "Select the Version tab and click on Original File name in the Item Name box." + System.Environment.NewLine + "The value of the Original File name is located in the adjacent Value box.";
					// Each number sits on its own line beside a sentence of the wrapping lblHelp
					// text. Both labels grow by the same 55 pixels so the two columns stay
					// aligned.
					lblSno.Text = "1. " + System.Environment.NewLine + "2. " + System.Environment.NewLine + "3. " + System.Environment.NewLine + "4.";
					// adjust to accommodate text.
					lblHelp.Height = lblHelp.Height + 55;
					lblSno.Height = lblSno.Height + 55; 
					GBHelp.Height = GBHelp.Height + 55; 
					this.Height = this.Height + 55;
			    }
				else if(Owner.Name == "frmURLfilter")
			    {
					lblHelpTitle.Text = "Tips for adding new URLs";	
					lblHelp.Text = "Enter the domain name or IP address in the URL field," + "               eg: www.samplesite.example." + System.Environment.NewLine + "To allow access to the entire domain, simply add the keyword of the URL, eg to allow access to the entire domain of www.samplesite.example, just add the term samplesite to the URL field." + System.Environment.NewLine + "Do not enter the prefix http:// or https://." + System.Environment.NewLine + "To find out all supporting URLs of an allowed list entry, temporarily set the ‘Display Warning Message’ type as 'Pop-up Window' and browse the allowed sites at the client machine."; 
					// The extra blank lines move the later numbers down past the rows that the
					// long second tip fills when it wraps.
					lblSno.Text = "1. " + System.Environment.NewLine + "2. " + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + "3. " + "4. ";
						// blnCustom is read from the shared Config.g_frmURLFilter instance, not
						// from Owner, so that global must refer to the open URL filter form.
						// Custom-list mode adds a fifth tip about the 50-URL limit and therefore
						// grows by about 105-110 pixels instead of 78-82.
						if(Config.g_frmURLFilter.blnCustom)
						{  //Custom List
							lblSno.Text = "1. " + System.Environment.NewLine + "2. " + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + "3. " + "4. " + System.Environment.NewLine + System.Environment.NewLine + "5. "; 
							lblHelp.Text = lblHelp.Text + System.Environment.NewLine + "Maximum number of URLs which can be added to the Custom Allowed List is 50, for one schedule.";
							lblHelp.Height = lblHelp.Height + 105;
							lblSno.Height = lblSno.Height + 105;
							GBHelp.Height = GBHelp.Height + 110;
							this.Height = this.Height + 109;
						}
		                else
						{     //Domain Exclusion
							lblHelp.Height = lblHelp.Height + 78;
							lblSno.Height = lblSno.Height + 78;
							GBHelp.Height = GBHelp.Height + 82;
							this.Height = this.Height + 82;
						}
			      }
				else if(Owner.Name == "frmCopy")
			      {
					// This branch keeps the designer height, so its text must fit in the 312x56
					// body label; the same holds for the App Blocker Scheduler and quota branches.
					lblHelpTitle.Text = "Tips for Copying Settings";	
					lblHelp.Text = "Select the source group, destination group(s) and the settings to copy." + System.Environment.NewLine + "Click on 'Copy' button, the selected settings of the source group will be applied to the destination group(s).";
					lblSno.Text = "1." + System.Environment.NewLine + "2."; 

				  }
				else if(Owner.Name == "frmScheduler")
			      {
					lblHelpTitle.Text = "Tips for the Internet Scheduler";	
					lblHelp.Text = "The Internet Scheduler assigns the time/day for allowing Internet access. To create Internet access schedules, click on the Add button and select the Time, Type* and Frequency criteria." + System.Environment.NewLine + System.Environment.NewLine + "*Schedule Types" + System.Environment.NewLine + System.Environment.NewLine + "There are 3 types of Schedules:" + System.Environment.NewLine + System.Environment.NewLine + " 1. Internet ON – allows full access to the web." + System.Environment.NewLine + " 2. Custom Allowed List – allows access to URLs that" + System.Environment.NewLine + "      you have specified at the scheduled times only." + System.Environment.NewLine + " 3. Custom Blocked List – blocks access to specified sites at the" + System.Environment.NewLine + "      scheduled time."; 
					// The numbers column is left empty because the body text carries its own
					// numbering.
					lblSno.Text = "";
					lblHelp.Height = lblHelp.Height + 132;
					lblSno.Height = lblSno.Height + 132;
					GBHelp.Height = GBHelp.Height + 134;
					this.Height = this.Height + 134;
				  }
				else if(Owner.Name == "frmAppBlockScheduler")
			      {
					lblHelpTitle.Text = "Tips for the App Blocker Scheduler";	
					lblHelp.Text = "Applications that have been blocked through the “App Blocker”" + System.Environment.NewLine + "will be accessible only during the assigned schedules" + System.Environment.NewLine + "(App Blocker Scheduler).";
					lblSno.Text = "";
				  }
				else if(Owner.Name == "frmBypassApplication")
			      {
					lblHelpTitle.Text = "Tips for the Bypass Applications";	
					lblHelp.Text = "Applications that require Internet access, eg FlexLM, can get around BrowseControl’s restriction policies through the bypass utility." + System.Environment.NewLine + "Click on the Browse button to access the application exe, then click on the Add button to bypass this program."; 
					lblSno.Text = "";
					lblHelp.Height = lblHelp.Height + 22;
					lblSno.Height = lblSno.Height + 22;
					GBHelp.Height = GBHelp.Height + 23;
					this.Height = this.Height + 22;
				  }
				else if(Owner.Name == "frmDownloadFilter")
			      {
					lblHelpTitle.Text = "Tips for the Download Filter Options";	
					lblHelp.Text = "The Download Filter feature can allow or block the downloading of specific file types (eg documents, audio, video etc..)." + System.Environment.NewLine + System.Environment.NewLine + "1. Click on the Add button to add a file extension." + System.Environment.NewLine + "2. Under the Permission column, click on the drop down box to          “Allow” or “Block” the file."; 
					lblSno.Text = "";
					lblHelp.Height = lblHelp.Height + 25;
					lblSno.Height = lblSno.Height + 25;
					GBHelp.Height = GBHelp.Height + 30;
					this.Height = this.Height + 30;
				  }
				else if(Owner.Name == "frmAdvancedQuotaOptions")
			    {
					lblHelpTitle.Text = "Tips for Quota Limit";	
					lblHelp.Text = "Default session period is the minimum time interval to calculate the browsing session,where quota limit will be the sum of all session periods.";
					lblSno.Text = "1.";
			    }
			}
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		
		/// <summary>
		/// Close raises FormClosed, whose handler also clears Config.g_frmHelpform; the assignment
		/// here sets it to null again after Close returns.
		/// </summary>
		private void closeForm()
		{
			try
			{
				Close();
				Config.g_frmHelpform = null;
			}
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		private void frmHelp_Click(object sender, System.EventArgs e)
		{
			closeForm();
		}
		private void frmHelp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape calls Close directly, and the FormClosed handler still clears the global
			// reference.
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)this.Close();
		}
		private void lblHelpTitle_Click(object sender, System.EventArgs e)
		{
			closeForm();
		}
		private void lblHelp_Click(object sender, System.EventArgs e)
		{
			closeForm();
		}
		private void lblSno_Click(object sender, System.EventArgs e)
		{
			closeForm();
		}
		/// <summary>
		/// Any change in the group box's mouse capture closes the panel, not only a click on it.
		/// </summary>
		private void GBHelp_MouseCaptureChanged(object sender, System.EventArgs e)
		{
			closeForm();
		}
		/// <summary>
		/// Clears the shared reference however the form closes, including Escape and Close calls
		/// from other code.
		/// </summary>
		private void frmHelp_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Config.g_frmHelpform = null;
		}

        private void GBHelp_Enter(object sender, EventArgs e)
        {

        }
	}
}
