/*
 * Edits one group's message settings. On load it reads the stored blocked-URL message text, the
 * redirect URL and a display mode code through m_objSch, and shows them in two text boxes and five
 * radio buttons. Apply writes them back and pushes the refreshed settings to the console. The
 * enabled state of the Apply button serves as the unsaved-changes flag: every radio or text change
 * sets it, a successful load or save clears it, and OK saves first and then closes only when the
 * flag is clear. Load and save errors are logged and shown in a message box; the radio, Cancel and
 * OK handlers log and rethrow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace VeldeRel
{
	public class frmDisplayWarningMessage : Form
	{
		private System.ComponentModel.IContainer components;
		
		
		private GroupBox GBBlockedList;
		internal TextBox txtBlockedMessage;
		
		private GroupBox groupBox2;
		
		
		private RadioButton rbWeb;
		
		private TextBox txtURL;
		
		private RadioButton rbNone;
		
		private RadioButton rbPrompt;
		
		private RadioButton rbParent;
		
		private RadioButton rbPopup;
		
		private Button btnOk;
		
		private Button btnCancel;
		
		private Button btnApply;
		
		private PictureBox PBURL;
		
		public Label lblScheduler;
		internal Label lblHeader;
		/// <summary>
		/// Data access for the group message settings: settingsMsg reads through it and
		/// btnApply_Click writes through it.
		/// </summary>
		public schSettings m_objSch = new schSettings();
		/// <summary>
		/// Group whose settings are read and written. It is taken from BCAddin when the form is
		/// constructed; because it is public and read only on Load, a caller can change it before
		/// showing the form.
		/// </summary>
		public int m_intGroupID = BCAddin.intConsoleGroupId;
		
		public frmDisplayWarningMessage()
		{
			
			InitializeComponent();
		}
		
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			try {
				this.Close();
			} catch (Exception ex) {
				// Each handler logs the exception's HRESULT, message and stack trace to the
				// console before rethrowing it or showing it.
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		void rbWeb_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				txtURL.Enabled = true;
				
				if (rbWeb.Checked & txtURL.Text.Trim() == "") {
					txtURL.Text = "http://";
				}
				
				txtBlockedMessage.Enabled = false;
				
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		/// <summary>
		/// None disables both text boxes; Prompt, Popup and Parent enable only the message box, and
		/// Web enables only the URL box.
		/// </summary>
		void rbNone_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				txtURL.Enabled = false;
				
				txtBlockedMessage.Enabled = false;
				
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		void rbPrompt_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				txtBlockedMessage.Enabled = true;
				
				txtURL.Enabled = false;
				
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		void rbPopup_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				txtBlockedMessage.Enabled = true;
				
				txtURL.Enabled = false;
				
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		void rbParent_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				txtBlockedMessage.Enabled = true;
				
				txtURL.Enabled = false;
				
				
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		
		private void frmDisplayWarningMessage_Load(System.Object sender, System.EventArgs e)
		{
			try {
				settingsMsg();
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		/// <summary>
		/// Loops over every row the reader returns, so if there are several, the last row's values
		/// are the ones left in the controls.
		/// </summary>
		public  void settingsMsg()
		{
			
			FbDataReader dr = null;
			
			
			
			try {
				//Get Group Messages Settings
				dr = m_objSch.getMessages(m_intGroupID);
				
				while (dr.Read()) {
					txtBlockedMessage.Text = dr["URL_FILTER_MESSAGE"].ToString();
					
					txtURL.Text = dr["REDIRECT_URL"].ToString();
					
					
					// Maps the mode code to a radio button: 0 rbNone, 1 rbPopup, 2 rbParent, 3
					// rbPrompt, 4 rbWeb. Any other value, for example 7, falls back to rbPopup.
					short intURLMsg = System.Convert.ToInt16(dr["ENABLE_URL_MESSAGE"]);
					if (intURLMsg == 1) {
						
						rbPopup.Checked = true;
					} else if (intURLMsg == 2) {
						
						rbParent.Checked = true;
					} else if (intURLMsg == 3) {
						
						rbPrompt.Checked = true;
					} else if (intURLMsg == 4) {
						
						rbWeb.Checked = true;
					} else if (intURLMsg == 0) {
						rbNone.Checked = true;
					} else {
						rbPopup.Checked = true;
					}
				}
				
				dr.Close();
				
				// Filling the text boxes and checking a radio button raise the change handlers,
				// which enable Apply; clearing it here marks the freshly loaded values as
				// unchanged.
				btnApply.Enabled = false;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			} finally {
				// Closes the reader on the error path too, when the exception came before the
				// Close above.
				if (dr != null) {
					if (!dr.IsClosed) {
						dr.Close();
					}
					dr = null;
				}
			}
		}
		
		/// <summary>
		/// With no pending changes, Apply is skipped and the dialog closes at once.
		/// </summary>
		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
			try {
				if (btnApply.Enabled) {
					btnApply_Click(sender, e);
				}
				
				if (btnApply.Enabled == false) {
					
					this.Close();
				}
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                
				throw ex;
			}
        }
		
		private void btnApply_Click(System.Object sender, System.EventArgs e)
		{
			
			// Starts at the rbPopup code 1, so rbPopup checked, or no radio checked, saves 1; the
			// chain below is the inverse of the mapping in settingsMsg.
			short intURLMsg = 1;
			
			try {
                //Set message box settings
				if (rbNone.Checked) {
					intURLMsg = 0;
				} else if (rbParent.Checked) {
					intURLMsg = 2;
				} else if (rbPrompt.Checked) {
                    intURLMsg = 3;
                } else if (rbWeb.Checked) {
                    intURLMsg = 4;
                }


				// Both texts are saved trimmed, so leading or trailing spaces are not stored.
				m_objSch.UpdateGroupMessages(txtBlockedMessage.Text.Trim(), txtURL.Text.Trim(), intURLMsg, m_intGroupID);
				
				// Runs after the database update, sending the console the group settings built by
				// BCDataProcess for this group id, the console group type and object name.
				BCAddin.SendMessageToConsole(BCDataProcess.getMessageSettingsData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
				// Cleared only after the save, so a failed save leaves Apply enabled and btnOk_Click
				// keeps the dialog open.
				btnApply.Enabled = false;
            } catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		
		/// <summary>
		/// Any edit marks the settings as changed, including the text set by settingsMsg during
		/// load.
		/// </summary>
		private void txtBlockedMessage_TextChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		
		private void txtURL_TextChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);

        }
		
		/// <summary>
		/// Builds the controls. Apply starts disabled, both text boxes accept at most 200
		/// characters, and btnCancel is the form's CancelButton, so pressing Escape clicks it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayWarningMessage));
			this.GBBlockedList = new System.Windows.Forms.GroupBox();
			this.txtBlockedMessage = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbWeb = new System.Windows.Forms.RadioButton();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.rbNone = new System.Windows.Forms.RadioButton();
			this.rbPrompt = new System.Windows.Forms.RadioButton();
			this.rbParent = new System.Windows.Forms.RadioButton();
			this.rbPopup = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblScheduler = new System.Windows.Forms.Label();
			this.PBURL = new System.Windows.Forms.PictureBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.GBBlockedList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
			this.SuspendLayout();
			// 
			// GBBlockedList
			// 
			this.GBBlockedList.BackColor = System.Drawing.Color.White;
			this.GBBlockedList.Controls.Add(this.txtBlockedMessage);
			this.GBBlockedList.Controls.Add(this.groupBox2);
			this.GBBlockedList.Controls.Add(this.rbWeb);
			this.GBBlockedList.Controls.Add(this.txtURL);
			this.GBBlockedList.Controls.Add(this.rbNone);
			this.GBBlockedList.Controls.Add(this.rbPrompt);
			this.GBBlockedList.Controls.Add(this.rbParent);
			this.GBBlockedList.Controls.Add(this.rbPopup);
			this.GBBlockedList.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.GBBlockedList.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBBlockedList.Location = new System.Drawing.Point(9, 53);
			this.GBBlockedList.Name = "GBBlockedList";
			this.GBBlockedList.Size = new System.Drawing.Size(460, 130);
			this.GBBlockedList.TabIndex = 0;
			this.GBBlockedList.TabStop = false;
			this.GBBlockedList.Text = "URL Blocker Message";
			// 
			// txtBlockedMessage
			// 
			this.txtBlockedMessage.Location = new System.Drawing.Point(167, 15);
			this.txtBlockedMessage.MaxLength = 200;
			this.txtBlockedMessage.Multiline = true;
			this.txtBlockedMessage.Name = "txtBlockedMessage";
			this.txtBlockedMessage.Size = new System.Drawing.Size(284, 54);
			this.txtBlockedMessage.TabIndex = 3;
			this.txtBlockedMessage.TextChanged += new System.EventHandler(this.txtBlockedMessage_TextChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(10, 77);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(441, 2);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			// 
			// rbWeb
			// 
			this.rbWeb.AutoSize = true;
			this.rbWeb.ForeColor = System.Drawing.Color.Black;
			this.rbWeb.Location = new System.Drawing.Point(9, 86);
			this.rbWeb.Name = "rbWeb";
			this.rbWeb.Size = new System.Drawing.Size(111, 17);
			this.rbWeb.TabIndex = 5;
			this.rbWeb.TabStop = true;
			this.rbWeb.Text = "Display Web Page";
			this.rbWeb.UseVisualStyleBackColor = true;
			this.rbWeb.CheckedChanged += new System.EventHandler(this.rbWeb_CheckedChanged);
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(167, 86);
			this.txtURL.MaxLength = 200;
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(284, 21);
			this.txtURL.TabIndex = 7;
			this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
			// 
			// rbNone
			// 
			this.rbNone.AutoSize = true;
			this.rbNone.ForeColor = System.Drawing.Color.Black;
			this.rbNone.Location = new System.Drawing.Point(9, 105);
			this.rbNone.Name = "rbNone";
			this.rbNone.Size = new System.Drawing.Size(50, 17);
			this.rbNone.TabIndex = 6;
			this.rbNone.TabStop = true;
			this.rbNone.Text = "None";
			this.rbNone.UseVisualStyleBackColor = true;
			this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
			// 
			// rbPrompt
			// 
			this.rbPrompt.AutoSize = true;
			this.rbPrompt.ForeColor = System.Drawing.Color.Black;
			this.rbPrompt.Location = new System.Drawing.Point(9, 53);
			this.rbPrompt.Name = "rbPrompt";
			this.rbPrompt.Size = new System.Drawing.Size(88, 17);
			this.rbPrompt.TabIndex = 2;
			this.rbPrompt.TabStop = true;
			this.rbPrompt.Text = "Message Box";
			this.rbPrompt.UseVisualStyleBackColor = true;
			this.rbPrompt.CheckedChanged += new System.EventHandler(this.rbPrompt_CheckedChanged);
			// 
			// rbParent
			// 
			this.rbParent.ForeColor = System.Drawing.Color.Black;
			this.rbParent.Location = new System.Drawing.Point(9, 15);
			this.rbParent.Name = "rbParent";
			this.rbParent.Size = new System.Drawing.Size(152, 17);
			this.rbParent.TabIndex = 0;
			this.rbParent.TabStop = true;
			this.rbParent.Text = "Display in Browser";
			this.rbParent.UseVisualStyleBackColor = true;
			this.rbParent.CheckedChanged += new System.EventHandler(this.rbParent_CheckedChanged);
			// 
			// rbPopup
			// 
			this.rbPopup.AutoSize = true;
			this.rbPopup.ForeColor = System.Drawing.Color.Black;
			this.rbPopup.Location = new System.Drawing.Point(9, 34);
			this.rbPopup.Name = "rbPopup";
			this.rbPopup.Size = new System.Drawing.Size(100, 17);
			this.rbPopup.TabIndex = 1;
			this.rbPopup.TabStop = true;
			this.rbPopup.Text = "Pop-up Window";
			this.rbPopup.UseVisualStyleBackColor = true;
			this.rbPopup.CheckedChanged += new System.EventHandler(this.rbPopup_CheckedChanged);
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(234, 190);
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
			this.btnCancel.Location = new System.Drawing.Point(314, 190);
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
			this.btnApply.Location = new System.Drawing.Point(394, 190);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 21);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "A&pply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblScheduler
			// 
			this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblScheduler.Location = new System.Drawing.Point(47, 28);
			this.lblScheduler.Name = "lblScheduler";
			this.lblScheduler.Size = new System.Drawing.Size(167, 13);
			this.lblScheduler.TabIndex = 49;
			this.lblScheduler.Text = "Alert message for URL blocked";
			// 
			// PBURL
			// 
			this.PBURL.Image = global::VeldeRel.Properties.Resources.ShowWarning;
			this.PBURL.Location = new System.Drawing.Point(8, 3);
			this.PBURL.Name = "PBURL";
			this.PBURL.Size = new System.Drawing.Size(34, 33);
			this.PBURL.TabIndex = 45;
			this.PBURL.TabStop = false;
			// 
			// lblHeader
			// 
			this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblHeader.ForeColor = System.Drawing.Color.Green;
			this.lblHeader.Location = new System.Drawing.Point(46, 7);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(277, 21);
			this.lblHeader.TabIndex = 51;
			this.lblHeader.Text = "Display Warning Messages";
			// 
			// frmDisplayWarningMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(478, 218);
			this.Controls.Add(this.GBBlockedList);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.lblScheduler);
			this.Controls.Add(this.PBURL);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDisplayWarningMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Display Warning Messages";
			this.Load += new System.EventHandler(this.frmDisplayWarningMessage_Load);
			this.GBBlockedList.ResumeLayout(false);
			this.GBBlockedList.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
			this.ResumeLayout(false);
		}
	}
	
}
