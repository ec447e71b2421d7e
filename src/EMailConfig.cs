/*
 * Edits shared static state of AnnotateWnd directly, and nothing is passed in or returned. The
 * constructor reads the current server string. OK writes the trimmed text back and sets the
 * Enabled flag of two static AnnotateWnd mail controls, so the change takes effect as soon as the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AFAnnotateWindow
{
	/// <summary>
	/// Sets the SMTP server that SendMail sends through. OK stores it in AnnotateWnd.m_SMTPServer
	/// and turns the e-mail controls on or off to match; Cancel changes nothing.
	/// </summary>
	internal class EMailConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_serverLabel;
		private System.Windows.Forms.TextBox m_serverEdit;
		private System.Windows.Forms.Button m_okBtn;
		private System.Windows.Forms.Button m_cancelBtn;

		public EMailConfig()
		{
			InitializeComponent();
			m_serverEdit.Text = AnnotateWnd.m_SMTPServer;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_serverLabel = new System.Windows.Forms.Label();
			this.m_serverEdit = new System.Windows.Forms.TextBox();
			this.m_okBtn = new System.Windows.Forms.Button();
			this.m_cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_serverLabel
			// 
			this.m_serverLabel.Location = new System.Drawing.Point(12, 15);
			this.m_serverLabel.Name = "m_serverLabel";
			this.m_serverLabel.Size = new System.Drawing.Size(80, 20);
			this.m_serverLabel.TabIndex = 0;
			this.m_serverLabel.Text = "SMTP server:";
			// 
			// m_serverEdit
			// 
			this.m_serverEdit.Location = new System.Drawing.Point(96, 12);
			this.m_serverEdit.Name = "m_serverEdit";
			this.m_serverEdit.Size = new System.Drawing.Size(216, 20);
			this.m_serverEdit.TabIndex = 1;
			// 
			// m_okBtn
			// 
			this.m_okBtn.Location = new System.Drawing.Point(156, 44);
			this.m_okBtn.Name = "m_okBtn";
			this.m_okBtn.Size = new System.Drawing.Size(75, 23);
			this.m_okBtn.TabIndex = 2;
			this.m_okBtn.Text = "OK";
			this.m_okBtn.Click += new System.EventHandler(this.m_okBtn_Click);
			// 
			// m_cancelBtn
			// 
			this.m_cancelBtn.Location = new System.Drawing.Point(237, 44);
			this.m_cancelBtn.Name = "m_cancelBtn";
			this.m_cancelBtn.Size = new System.Drawing.Size(75, 23);
			this.m_cancelBtn.TabIndex = 3;
			this.m_cancelBtn.Text = "Cancel";
			this.m_cancelBtn.Click += new System.EventHandler(this.m_cancelBtn_Click);
			// 
			// EMailConfig
			// 
			this.AcceptButton = this.m_okBtn;
			this.CancelButton = this.m_cancelBtn;
			this.ClientSize = new System.Drawing.Size(324, 79);
			this.Controls.Add(this.m_serverLabel);
			this.Controls.Add(this.m_serverEdit);
			this.Controls.Add(this.m_okBtn);
			this.Controls.Add(this.m_cancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EMailConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "E-mail Configuration";
			this.ResumeLayout(false);
		}
		#endregion

		#region private members
		private void m_okBtn_Click(object sender, System.EventArgs e)
		{
			AnnotateWnd.m_SMTPServer = m_serverEdit.Text.Trim();
			// The text is trimmed before this test, so a server entered as only spaces counts as
			// empty; "  " disables both mail controls.
			bool bEnabled = AnnotateWnd.m_SMTPServer != "";
			AnnotateWnd.m_SendMail.Enabled = bEnabled;
			AnnotateWnd.FileEMail.Enabled = bEnabled;
			Close();
		}

		private void m_cancelBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion
	}
}
