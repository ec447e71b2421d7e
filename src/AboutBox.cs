/*
 * Shows a small fixed dialog whose labels and title are filled when it is built, from the
 * executing assembly's product attribute and version.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AFAnnotateWindow
{
	/// <summary>
	/// Shows the product name and version of this assembly.
	/// </summary>
	internal class AboutBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_productLabel;
		private System.Windows.Forms.Label m_versionLabel;
		private System.Windows.Forms.Button m_okBtn;

		public AboutBox()
		{
			InitializeComponent();

			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
			m_productLabel.Text = product.Product;
			m_versionLabel.Text = "Version " + assembly.GetName().Version.ToString();
			this.Text = "About " + product.Product;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The OK button carries DialogResult.OK and is both the accept and the cancel button, so
		/// Enter or Escape closes the dialog when it is shown modally.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_productLabel = new System.Windows.Forms.Label();
			this.m_versionLabel = new System.Windows.Forms.Label();
			this.m_okBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_productLabel
			// 
			this.m_productLabel.Location = new System.Drawing.Point(12, 12);
			this.m_productLabel.Name = "m_productLabel";
			this.m_productLabel.Size = new System.Drawing.Size(260, 20);
			this.m_productLabel.TabIndex = 0;
			// 
			// m_versionLabel
			// 
			this.m_versionLabel.Location = new System.Drawing.Point(12, 36);
			this.m_versionLabel.Name = "m_versionLabel";
			this.m_versionLabel.Size = new System.Drawing.Size(260, 20);
			this.m_versionLabel.TabIndex = 1;
			// 
			// m_okBtn
			// 
			this.m_okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okBtn.Location = new System.Drawing.Point(197, 64);
			this.m_okBtn.Name = "m_okBtn";
			this.m_okBtn.Size = new System.Drawing.Size(75, 23);
			this.m_okBtn.TabIndex = 2;
			this.m_okBtn.Text = "OK";
			// 
			// AboutBox
			// 
			this.AcceptButton = this.m_okBtn;
			this.CancelButton = this.m_okBtn;
			this.ClientSize = new System.Drawing.Size(284, 96);
			this.Controls.Add(this.m_productLabel);
			this.Controls.Add(this.m_versionLabel);
			this.Controls.Add(this.m_okBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
