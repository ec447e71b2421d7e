/*
 * A Windows Forms dialog that mails the capture file whose path is held in AnnotateWnd.m_FileSave,
 * using the sender, recipients, subject, body and attachment name typed by the user, through the
 * SMTP host named by AnnotateWnd.m_SMTPServer. Send_Click checks the addresses with
 * ValidateEmailAddress, then calls ValidateAttachment, which renames the capture file on disk to
 * the typed name and writes the new path back into AnnotateWnd.m_FileSave. The mail is built only
 * after that rename, from the updated path. Closing the form deletes whatever file m_FileSave
 * names, and disposing it re-enables two AnnotateWnd controls. Pen taps on a text box attach a
 * shared PenInputPanel to that box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.InteropServices;

using ArchestrA.Diagnostics;
using Microsoft.Ink;

namespace AFAnnotateWindow
{
    /// <summary>
    /// Hidden from COM; the form is only created and shown from managed code.
    /// </summary>
    [ComVisible(false)]
    public class SendMail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in SendMail_Load and left null if creation throws, so every use checks for null
        /// first; disposed in Dispose.
        /// </summary>
        private Microsoft.Ink.PenInputPanel pipShared;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button Send;
        private System.Windows.Forms.TextBox ToEdit;
        private System.Windows.Forms.TextBox CCEdit;
        private System.Windows.Forms.TextBox BccEdit;
        private System.Windows.Forms.TextBox SubjectEdit;
        private System.Windows.Forms.TextBox MessageEdit;
        private System.Windows.Forms.Label Attach;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox FromEdit;
        private System.Windows.Forms.TextBox AttachEdit;
		private System.Windows.Forms.Button Cancel;
        
        private System.Windows.Forms.Button cancelButton = new Button();

        /// <summary>
        /// Set in Send_Click from AnnotateWnd.m_FileSave after ValidateAttachment may have renamed
        /// the file, so it holds the path that is attached and then deleted.
        /// </summary>
        private string strAttachment = "";

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True when the last mouse move over the form's own surface came from a pen; read by
        /// Edit_MouseDown as a second way to detect pen input.
        /// </summary>
        private bool PenMoving;

        public SendMail()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (pipShared != null)
                {
                    pipShared.Dispose();
                }
            }
            base.Dispose(disposing);
            // These two lines run on both branches of disposing, after the base class has disposed
            // the form.
            AnnotateWnd.m_SendMail.Enabled = true;
            AnnotateWnd.FileEMail.Enabled = true;
        }

		/// <summary>
		/// Every control property comes from the form's resource file. AcceptButton makes Enter run
		/// Send_Click and CancelButton makes Escape run Cancel_Click, and all six text boxes share
		/// Edit_MouseDown.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SendMail));
			this.label1 = new System.Windows.Forms.Label();
			this.ToEdit = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.CCEdit = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.BccEdit = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SubjectEdit = new System.Windows.Forms.TextBox();
			this.MessageEdit = new System.Windows.Forms.TextBox();
			this.Attach = new System.Windows.Forms.Label();
			this.Send = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.FromEdit = new System.Windows.Forms.TextBox();
			this.AttachEdit = new System.Windows.Forms.TextBox();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// ToEdit
			// 
			this.ToEdit.AccessibleDescription = resources.GetString("ToEdit.AccessibleDescription");
			this.ToEdit.AccessibleName = resources.GetString("ToEdit.AccessibleName");
			this.ToEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToEdit.Anchor")));
			this.ToEdit.AutoSize = ((bool)(resources.GetObject("ToEdit.AutoSize")));
			this.ToEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToEdit.BackgroundImage")));
			this.ToEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToEdit.Dock")));
			this.ToEdit.Enabled = ((bool)(resources.GetObject("ToEdit.Enabled")));
			this.ToEdit.Font = ((System.Drawing.Font)(resources.GetObject("ToEdit.Font")));
			this.ToEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToEdit.ImeMode")));
			this.ToEdit.Location = ((System.Drawing.Point)(resources.GetObject("ToEdit.Location")));
			this.ToEdit.MaxLength = ((int)(resources.GetObject("ToEdit.MaxLength")));
			this.ToEdit.Multiline = ((bool)(resources.GetObject("ToEdit.Multiline")));
			this.ToEdit.Name = "ToEdit";
			this.ToEdit.PasswordChar = ((char)(resources.GetObject("ToEdit.PasswordChar")));
			this.ToEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToEdit.RightToLeft")));
			this.ToEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("ToEdit.ScrollBars")));
			this.ToEdit.Size = ((System.Drawing.Size)(resources.GetObject("ToEdit.Size")));
			this.ToEdit.TabIndex = ((int)(resources.GetObject("ToEdit.TabIndex")));
			this.ToEdit.Text = resources.GetString("ToEdit.Text");
			this.ToEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ToEdit.TextAlign")));
			this.ToEdit.Visible = ((bool)(resources.GetObject("ToEdit.Visible")));
			this.ToEdit.WordWrap = ((bool)(resources.GetObject("ToEdit.WordWrap")));
			this.ToEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// CCEdit
			// 
			this.CCEdit.AccessibleDescription = resources.GetString("CCEdit.AccessibleDescription");
			this.CCEdit.AccessibleName = resources.GetString("CCEdit.AccessibleName");
			this.CCEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CCEdit.Anchor")));
			this.CCEdit.AutoSize = ((bool)(resources.GetObject("CCEdit.AutoSize")));
			this.CCEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CCEdit.BackgroundImage")));
			this.CCEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CCEdit.Dock")));
			this.CCEdit.Enabled = ((bool)(resources.GetObject("CCEdit.Enabled")));
			this.CCEdit.Font = ((System.Drawing.Font)(resources.GetObject("CCEdit.Font")));
			this.CCEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CCEdit.ImeMode")));
			this.CCEdit.Location = ((System.Drawing.Point)(resources.GetObject("CCEdit.Location")));
			this.CCEdit.MaxLength = ((int)(resources.GetObject("CCEdit.MaxLength")));
			this.CCEdit.Multiline = ((bool)(resources.GetObject("CCEdit.Multiline")));
			this.CCEdit.Name = "CCEdit";
			this.CCEdit.PasswordChar = ((char)(resources.GetObject("CCEdit.PasswordChar")));
			this.CCEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CCEdit.RightToLeft")));
			this.CCEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CCEdit.ScrollBars")));
			this.CCEdit.Size = ((System.Drawing.Size)(resources.GetObject("CCEdit.Size")));
			this.CCEdit.TabIndex = ((int)(resources.GetObject("CCEdit.TabIndex")));
			this.CCEdit.Text = resources.GetString("CCEdit.Text");
			this.CCEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CCEdit.TextAlign")));
			this.CCEdit.Visible = ((bool)(resources.GetObject("CCEdit.Visible")));
			this.CCEdit.WordWrap = ((bool)(resources.GetObject("CCEdit.WordWrap")));
			this.CCEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// BccEdit
			// 
			this.BccEdit.AccessibleDescription = resources.GetString("BccEdit.AccessibleDescription");
			this.BccEdit.AccessibleName = resources.GetString("BccEdit.AccessibleName");
			this.BccEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BccEdit.Anchor")));
			this.BccEdit.AutoSize = ((bool)(resources.GetObject("BccEdit.AutoSize")));
			this.BccEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BccEdit.BackgroundImage")));
			this.BccEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BccEdit.Dock")));
			this.BccEdit.Enabled = ((bool)(resources.GetObject("BccEdit.Enabled")));
			this.BccEdit.Font = ((System.Drawing.Font)(resources.GetObject("BccEdit.Font")));
			this.BccEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BccEdit.ImeMode")));
			this.BccEdit.Location = ((System.Drawing.Point)(resources.GetObject("BccEdit.Location")));
			this.BccEdit.MaxLength = ((int)(resources.GetObject("BccEdit.MaxLength")));
			this.BccEdit.Multiline = ((bool)(resources.GetObject("BccEdit.Multiline")));
			this.BccEdit.Name = "BccEdit";
			this.BccEdit.PasswordChar = ((char)(resources.GetObject("BccEdit.PasswordChar")));
			this.BccEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BccEdit.RightToLeft")));
			this.BccEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("BccEdit.ScrollBars")));
			this.BccEdit.Size = ((System.Drawing.Size)(resources.GetObject("BccEdit.Size")));
			this.BccEdit.TabIndex = ((int)(resources.GetObject("BccEdit.TabIndex")));
			this.BccEdit.Text = resources.GetString("BccEdit.Text");
			this.BccEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("BccEdit.TextAlign")));
			this.BccEdit.Visible = ((bool)(resources.GetObject("BccEdit.Visible")));
			this.BccEdit.WordWrap = ((bool)(resources.GetObject("BccEdit.WordWrap")));
			this.BccEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// SubjectEdit
			// 
			this.SubjectEdit.AccessibleDescription = resources.GetString("SubjectEdit.AccessibleDescription");
			this.SubjectEdit.AccessibleName = resources.GetString("SubjectEdit.AccessibleName");
			this.SubjectEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SubjectEdit.Anchor")));
			this.SubjectEdit.AutoSize = ((bool)(resources.GetObject("SubjectEdit.AutoSize")));
			this.SubjectEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SubjectEdit.BackgroundImage")));
			this.SubjectEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SubjectEdit.Dock")));
			this.SubjectEdit.Enabled = ((bool)(resources.GetObject("SubjectEdit.Enabled")));
			this.SubjectEdit.Font = ((System.Drawing.Font)(resources.GetObject("SubjectEdit.Font")));
			this.SubjectEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SubjectEdit.ImeMode")));
			this.SubjectEdit.Location = ((System.Drawing.Point)(resources.GetObject("SubjectEdit.Location")));
			this.SubjectEdit.MaxLength = ((int)(resources.GetObject("SubjectEdit.MaxLength")));
			this.SubjectEdit.Multiline = ((bool)(resources.GetObject("SubjectEdit.Multiline")));
			this.SubjectEdit.Name = "SubjectEdit";
			this.SubjectEdit.PasswordChar = ((char)(resources.GetObject("SubjectEdit.PasswordChar")));
			this.SubjectEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SubjectEdit.RightToLeft")));
			this.SubjectEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("SubjectEdit.ScrollBars")));
			this.SubjectEdit.Size = ((System.Drawing.Size)(resources.GetObject("SubjectEdit.Size")));
			this.SubjectEdit.TabIndex = ((int)(resources.GetObject("SubjectEdit.TabIndex")));
			this.SubjectEdit.Text = resources.GetString("SubjectEdit.Text");
			this.SubjectEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("SubjectEdit.TextAlign")));
			this.SubjectEdit.Visible = ((bool)(resources.GetObject("SubjectEdit.Visible")));
			this.SubjectEdit.WordWrap = ((bool)(resources.GetObject("SubjectEdit.WordWrap")));
			this.SubjectEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// MessageEdit
			// 
			this.MessageEdit.AcceptsReturn = true;
			this.MessageEdit.AccessibleDescription = resources.GetString("MessageEdit.AccessibleDescription");
			this.MessageEdit.AccessibleName = resources.GetString("MessageEdit.AccessibleName");
			this.MessageEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MessageEdit.Anchor")));
			this.MessageEdit.AutoSize = ((bool)(resources.GetObject("MessageEdit.AutoSize")));
			this.MessageEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MessageEdit.BackgroundImage")));
			this.MessageEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MessageEdit.Dock")));
			this.MessageEdit.Enabled = ((bool)(resources.GetObject("MessageEdit.Enabled")));
			this.MessageEdit.Font = ((System.Drawing.Font)(resources.GetObject("MessageEdit.Font")));
			this.MessageEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MessageEdit.ImeMode")));
			this.MessageEdit.Location = ((System.Drawing.Point)(resources.GetObject("MessageEdit.Location")));
			this.MessageEdit.MaxLength = ((int)(resources.GetObject("MessageEdit.MaxLength")));
			this.MessageEdit.Multiline = ((bool)(resources.GetObject("MessageEdit.Multiline")));
			this.MessageEdit.Name = "MessageEdit";
			this.MessageEdit.PasswordChar = ((char)(resources.GetObject("MessageEdit.PasswordChar")));
			this.MessageEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MessageEdit.RightToLeft")));
			this.MessageEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("MessageEdit.ScrollBars")));
			this.MessageEdit.Size = ((System.Drawing.Size)(resources.GetObject("MessageEdit.Size")));
			this.MessageEdit.TabIndex = ((int)(resources.GetObject("MessageEdit.TabIndex")));
			this.MessageEdit.Text = resources.GetString("MessageEdit.Text");
			this.MessageEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MessageEdit.TextAlign")));
			this.MessageEdit.Visible = ((bool)(resources.GetObject("MessageEdit.Visible")));
			this.MessageEdit.WordWrap = ((bool)(resources.GetObject("MessageEdit.WordWrap")));
			this.MessageEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// Attach
			// 
			this.Attach.AccessibleDescription = resources.GetString("Attach.AccessibleDescription");
			this.Attach.AccessibleName = resources.GetString("Attach.AccessibleName");
			this.Attach.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Attach.Anchor")));
			this.Attach.AutoSize = ((bool)(resources.GetObject("Attach.AutoSize")));
			this.Attach.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Attach.Dock")));
			this.Attach.Enabled = ((bool)(resources.GetObject("Attach.Enabled")));
			this.Attach.Font = ((System.Drawing.Font)(resources.GetObject("Attach.Font")));
			this.Attach.Image = ((System.Drawing.Image)(resources.GetObject("Attach.Image")));
			this.Attach.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Attach.ImageAlign")));
			this.Attach.ImageIndex = ((int)(resources.GetObject("Attach.ImageIndex")));
			this.Attach.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Attach.ImeMode")));
			this.Attach.Location = ((System.Drawing.Point)(resources.GetObject("Attach.Location")));
			this.Attach.Name = "Attach";
			this.Attach.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Attach.RightToLeft")));
			this.Attach.Size = ((System.Drawing.Size)(resources.GetObject("Attach.Size")));
			this.Attach.TabIndex = ((int)(resources.GetObject("Attach.TabIndex")));
			this.Attach.Text = resources.GetString("Attach.Text");
			this.Attach.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Attach.TextAlign")));
			this.Attach.Visible = ((bool)(resources.GetObject("Attach.Visible")));
			// 
			// Send
			// 
			this.Send.AccessibleDescription = resources.GetString("Send.AccessibleDescription");
			this.Send.AccessibleName = resources.GetString("Send.AccessibleName");
			this.Send.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Send.Anchor")));
			this.Send.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Send.BackgroundImage")));
			this.Send.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Send.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Send.Dock")));
			this.Send.Enabled = ((bool)(resources.GetObject("Send.Enabled")));
			this.Send.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Send.FlatStyle")));
			this.Send.Font = ((System.Drawing.Font)(resources.GetObject("Send.Font")));
			this.Send.Image = ((System.Drawing.Image)(resources.GetObject("Send.Image")));
			this.Send.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Send.ImageAlign")));
			this.Send.ImageIndex = ((int)(resources.GetObject("Send.ImageIndex")));
			this.Send.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Send.ImeMode")));
			this.Send.Location = ((System.Drawing.Point)(resources.GetObject("Send.Location")));
			this.Send.Name = "Send";
			this.Send.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Send.RightToLeft")));
			this.Send.Size = ((System.Drawing.Size)(resources.GetObject("Send.Size")));
			this.Send.TabIndex = ((int)(resources.GetObject("Send.TabIndex")));
			this.Send.Text = resources.GetString("Send.Text");
			this.Send.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Send.TextAlign")));
			this.Send.Visible = ((bool)(resources.GetObject("Send.Visible")));
			this.Send.Click += new System.EventHandler(this.Send_Click);
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// FromEdit
			// 
			this.FromEdit.AccessibleDescription = resources.GetString("FromEdit.AccessibleDescription");
			this.FromEdit.AccessibleName = resources.GetString("FromEdit.AccessibleName");
			this.FromEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FromEdit.Anchor")));
			this.FromEdit.AutoSize = ((bool)(resources.GetObject("FromEdit.AutoSize")));
			this.FromEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FromEdit.BackgroundImage")));
			this.FromEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FromEdit.Dock")));
			this.FromEdit.Enabled = ((bool)(resources.GetObject("FromEdit.Enabled")));
			this.FromEdit.Font = ((System.Drawing.Font)(resources.GetObject("FromEdit.Font")));
			this.FromEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FromEdit.ImeMode")));
			this.FromEdit.Location = ((System.Drawing.Point)(resources.GetObject("FromEdit.Location")));
			this.FromEdit.MaxLength = ((int)(resources.GetObject("FromEdit.MaxLength")));
			this.FromEdit.Multiline = ((bool)(resources.GetObject("FromEdit.Multiline")));
			this.FromEdit.Name = "FromEdit";
			this.FromEdit.PasswordChar = ((char)(resources.GetObject("FromEdit.PasswordChar")));
			this.FromEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FromEdit.RightToLeft")));
			this.FromEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("FromEdit.ScrollBars")));
			this.FromEdit.Size = ((System.Drawing.Size)(resources.GetObject("FromEdit.Size")));
			this.FromEdit.TabIndex = ((int)(resources.GetObject("FromEdit.TabIndex")));
			this.FromEdit.Text = resources.GetString("FromEdit.Text");
			this.FromEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("FromEdit.TextAlign")));
			this.FromEdit.Visible = ((bool)(resources.GetObject("FromEdit.Visible")));
			this.FromEdit.WordWrap = ((bool)(resources.GetObject("FromEdit.WordWrap")));
			this.FromEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// AttachEdit
			// 
			this.AttachEdit.AccessibleDescription = resources.GetString("AttachEdit.AccessibleDescription");
			this.AttachEdit.AccessibleName = resources.GetString("AttachEdit.AccessibleName");
			this.AttachEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AttachEdit.Anchor")));
			this.AttachEdit.AutoSize = ((bool)(resources.GetObject("AttachEdit.AutoSize")));
			this.AttachEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AttachEdit.BackgroundImage")));
			this.AttachEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AttachEdit.Dock")));
			this.AttachEdit.Enabled = ((bool)(resources.GetObject("AttachEdit.Enabled")));
			this.AttachEdit.Font = ((System.Drawing.Font)(resources.GetObject("AttachEdit.Font")));
			this.AttachEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AttachEdit.ImeMode")));
			this.AttachEdit.Location = ((System.Drawing.Point)(resources.GetObject("AttachEdit.Location")));
			this.AttachEdit.MaxLength = ((int)(resources.GetObject("AttachEdit.MaxLength")));
			this.AttachEdit.Multiline = ((bool)(resources.GetObject("AttachEdit.Multiline")));
			this.AttachEdit.Name = "AttachEdit";
			this.AttachEdit.PasswordChar = ((char)(resources.GetObject("AttachEdit.PasswordChar")));
			this.AttachEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AttachEdit.RightToLeft")));
			this.AttachEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("AttachEdit.ScrollBars")));
			this.AttachEdit.Size = ((System.Drawing.Size)(resources.GetObject("AttachEdit.Size")));
			this.AttachEdit.TabIndex = ((int)(resources.GetObject("AttachEdit.TabIndex")));
			this.AttachEdit.Text = resources.GetString("AttachEdit.Text");
			this.AttachEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("AttachEdit.TextAlign")));
			this.AttachEdit.Visible = ((bool)(resources.GetObject("AttachEdit.Visible")));
			this.AttachEdit.WordWrap = ((bool)(resources.GetObject("AttachEdit.WordWrap")));
			this.AttachEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Edit_MouseDown);
			// 
			// Cancel
			// 
			this.Cancel.AccessibleDescription = resources.GetString("Cancel.AccessibleDescription");
			this.Cancel.AccessibleName = resources.GetString("Cancel.AccessibleName");
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Cancel.Anchor")));
			this.Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel.BackgroundImage")));
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Cancel.Dock")));
			this.Cancel.Enabled = ((bool)(resources.GetObject("Cancel.Enabled")));
			this.Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Cancel.FlatStyle")));
			this.Cancel.Font = ((System.Drawing.Font)(resources.GetObject("Cancel.Font")));
			this.Cancel.Image = ((System.Drawing.Image)(resources.GetObject("Cancel.Image")));
			this.Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.ImageAlign")));
			this.Cancel.ImageIndex = ((int)(resources.GetObject("Cancel.ImageIndex")));
			this.Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Cancel.ImeMode")));
			this.Cancel.Location = ((System.Drawing.Point)(resources.GetObject("Cancel.Location")));
			this.Cancel.Name = "Cancel";
			this.Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Cancel.RightToLeft")));
			this.Cancel.Size = ((System.Drawing.Size)(resources.GetObject("Cancel.Size")));
			this.Cancel.TabIndex = ((int)(resources.GetObject("Cancel.TabIndex")));
			this.Cancel.Text = resources.GetString("Cancel.Text");
			this.Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.TextAlign")));
			this.Cancel.Visible = ((bool)(resources.GetObject("Cancel.Visible")));
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// SendMail
			// 
			this.AcceptButton = this.Send;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.Cancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.AttachEdit);
			this.Controls.Add(this.FromEdit);
			this.Controls.Add(this.MessageEdit);
			this.Controls.Add(this.SubjectEdit);
			this.Controls.Add(this.BccEdit);
			this.Controls.Add(this.CCEdit);
			this.Controls.Add(this.ToEdit);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.Send);
			this.Controls.Add(this.Attach);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SendMail";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SendMail_Closing);
			this.Load += new System.EventHandler(this.SendMail_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SendMail_MouseMove);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Asserts UI permission for all windows so the message boxes and focus changes below work
        /// even when callers lack that permission.
        /// </summary>
        [UIPermissionAttribute(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
        private void Send_Click(object sender, System.EventArgs e)
        {
            // Message texts and the caption come from the StringMessage resources in this
            // assembly.
            ResourceManager resManager = new ResourceManager("AFAnnotateWindow.StringMessage", Assembly.GetExecutingAssembly());
            // Declared outside the try so the finally block can dispose the attachment whether
            // sending succeeded, failed or never started.
            Attachment a = null;
            try
            {
                // Validate From:
                    if (FromEdit.Text == "")
                    {
						// Each failed check shows a message, puts focus on the offending box and
						// returns early; the finally block still runs.
						MessageBox.Show(resManager.GetString("MSGBOX_FROM_EMPTY"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        FromEdit.Focus();
                        return;
                    }
                    if (!ValidateEmailAddress(FromEdit.Text))
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_FROM_VALIDATE"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        FromEdit.Focus();
                        return;
                    }

                    // Validate To:
                    if (ToEdit.Text == "")
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_TO_EMPTY"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ToEdit.Focus();
                        return;
                    }
                    if (!ValidateEmailAddress(ToEdit.Text))
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_TO_VALIDATE"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ToEdit.Focus();
                        return;
                    }

                    // Validate CC:
                    if ((CCEdit.Text != "") && !ValidateEmailAddress(CCEdit.Text))
                    {
                        // CC and Bcc are optional, so an empty box skips validation; a filled box
                        // must hold exactly one address, since more than one @ is rejected.
                        MessageBox.Show(resManager.GetString("MSGBOX_CC_VALIDATE"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        CCEdit.Focus();
                        return;
                    }

                    // Validate Bcc:
                    if ((BccEdit.Text != "") && !ValidateEmailAddress(BccEdit.Text))
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_BCC_VALIDATE"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        BccEdit.Focus();
                        return;
                    }

                    // Validate Attachment:
                    if (!ValidateAttachment())
                    {
                        // ValidateAttachment shows its own messages, except when the capture file
                        // is missing, where it only logs.
                        AttachEdit.Focus();
                        return;
                    }

                    resManager.ReleaseAllResources();
                    // Read only now because ValidateAttachment may have moved the file and updated
                    // AnnotateWnd.m_FileSave.
                    strAttachment = AnnotateWnd.m_FileSave;

                    // Build the mail 
                    MailMessage mailMsg = new MailMessage();

                    // Opening the attachment fails if the file is gone, and MailAddress can still
                    // reject text that ValidateEmailAddress accepted; both throw into the catch
                    // below.
                    a = new Attachment(strAttachment);
                    mailMsg.From = new MailAddress(FromEdit.Text);
                    mailMsg.To.Add(new MailAddress(ToEdit.Text));
                    if (CCEdit.Text != "")
                        mailMsg.CC.Add(new MailAddress(CCEdit.Text));
                    if (BccEdit.Text != "")
                        mailMsg.Bcc.Add(new MailAddress(BccEdit.Text));
                    mailMsg.Subject = SubjectEdit.Text;
                    mailMsg.Body = MessageEdit.Text;
                    mailMsg.Attachments.Add(a);

                    SmtpClient client = new SmtpClient();
                    // Only the host is set; the port and credentials are the SmtpClient defaults.
                    client.Host =  AnnotateWnd.m_SMTPServer;
                    // If Send throws, the next line is skipped and the finally block restores the
                    // cursor instead.
                    this.Cursor = Cursors.WaitCursor;
                    client.Send(mailMsg);
                    this.Cursor = Cursors.Default;
                    // Disposing the message closes the attachment's file, so it can be deleted.
                    mailMsg.Dispose();

                    // Clean up
                    if (System.IO.File.Exists(strAttachment))
                    {
                        // The capture file is removed once sent; SendMail_Closing then finds
                        // nothing left to delete.
                        System.IO.File.Delete(strAttachment);
                    }

                    // Send and Close 
                    this.Close();
                    // Close raises SendMail_Closing before this handler returns.
                    return;
            }
            catch (Exception ex)
            {
                // The prefix is a literal English string; only the caption is localized. The full
                // exception, with stack trace, goes to the log.
                MessageBox.Show("Error sending an email: " + ex.Message, resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Logger.LogError("Error sending an email: " + ex.ToString());
            }
            finally
            {
                // After a failed send the attachment still holds the capture file open.
                if (a != null)
                    a.Dispose();
                resManager.ReleaseAllResources();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the address and subject boxes and proposes a default attachment name with no
        /// extension, which ValidateAttachment turns into a ".Jpeg" file name.
        /// </summary>
        private void SendMail_Load(object sender, System.EventArgs e)
        {
            FromEdit.Text = "";
            ToEdit.Text = "";
            AttachEdit.Text = "AnnotateWindow";
            SubjectEdit.Text = "";

            try
            {
                // Creating the panel can throw when pen input support is unavailable; the form
                // then works with keyboard and mouse only.
                pipShared = new PenInputPanel();
            }
            catch (Exception)
            {
                pipShared = null;
            }
        }

        private bool ValidateEmailAddress(string strEmail)
        {
            int intAtcount = 0;
            //
            //Look for @ characters:
            for (int i = 0; i < strEmail.Length;i ++)
            { 
                // Counts every @ so the final check can reject more than one.
                if (strEmail.Substring(i,1) == "@")
                    intAtcount = intAtcount + 1;
            } //for
            //
            //Look for '@' sign to validate first part of e-mail addy
            if (strEmail.LastIndexOf("@",(strEmail.Length - 1)) == -1)//pos of @ character 
                return false;
            //
            //Look for . sign to validate 2nd part of e-mail addy
            if (strEmail.LastIndexOf(".",(strEmail.Length - 1)) == -1)//pos of . character 
                return false;
            //
            //make sure @ sign is not in 1st position
            if (strEmail.StartsWith("@"))
                return false; 
            //
            //make sure . is not in first position
            if (strEmail.StartsWith("."))
                return false; 
            //
            //make sure @ sign is not in Last position
            if (strEmail.EndsWith("@"))
                return false; 
            //
            //make sure . sign is not in Last position
            if (strEmail.EndsWith("."))
                return false; 
            //
            //Make sure email position isnt < 6 ie test@test.com = 13
            if (strEmail.Length < 6)
                return false;
            //
            //Make sure there is only one @ sign
            if (intAtcount > 1)
                return false;
            //
            return true; 
        }

        /// <summary>
        /// Checks the typed attachment name and, when it is acceptable, renames the capture file to
        /// it. Returns true only after a successful rename.
        /// </summary>
        [UIPermissionAttribute(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
        private bool ValidateAttachment()
        {
            string strAttachName = AttachEdit.Text;
            // A null array trims whitespace; these trimmed, lowercased values are used only for
            // checks, while the rename below uses AttachEdit.Text as typed.
            strAttachName = strAttachName.TrimStart(null);
            strAttachName = strAttachName.TrimEnd(null);
            strAttachName = strAttachName.ToLower();

            ResourceManager resManager = new ResourceManager("AFAnnotateWindow.StringMessage", Assembly.GetExecutingAssembly());
            if (strAttachName == "")
            {
                MessageBox.Show(resManager.GetString("MSGBOX_ATTACHMENT_EMPTY"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // On an empty name, the box is refilled with the current capture file name (the
                // text after the last directory separator) before returning false.
                string strTempFileName = AnnotateWnd.m_FileSave;
                int iMyFilePosition = strTempFileName.LastIndexOf(Path.DirectorySeparatorChar);
                if (iMyFilePosition != -1)
                {
                    AttachEdit.Text = strTempFileName.Substring((iMyFilePosition + 1));
                }
                AttachEdit.Focus();
                return false;
            }
            if (!ValidateAttachmentName(strAttachName))
            {
                MessageBox.Show(resManager.GetString("MSGBOX_INVALID_ATTACHMENT"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AttachEdit.Focus();
                return false;
            }

            // A name with a dot must end in one of the JPEG extensions; any other extension is
            // rejected with a message.
            if (strAttachName.LastIndexOf(".") > -1)
            {
                if ((strAttachName.EndsWith(".jpg")) || (strAttachName.EndsWith(".jpeg")) || (strAttachName.EndsWith(".jpe")) || (strAttachName.EndsWith(".jfif")))
                {
					string strTempFileName = AnnotateWnd.m_FileSave;
					int iMyFilePosition = strTempFileName.LastIndexOf(Path.DirectorySeparatorChar);
                    string strbase = "";

                    if (iMyFilePosition != -1)
                    {
                        strbase = strTempFileName.Substring((iMyFilePosition + 1));
                    }

                    // The capture file is renamed only while it still exists. If it does not, the
                    // method returns false without showing a message.
                    if (System.IO.File.Exists(strTempFileName))
                    {
                        // The new path substitutes the typed name for the file-name part, e.g.
                        // C:\tmp\cap.jpg with "pic.jpg" gives C:\tmp\pic.jpg. String.Replace
                        // substitutes every occurrence of strbase in the path.
                        string strPath = strTempFileName.Replace(strbase, AttachEdit.Text);
                        System.IO.File.Move(strTempFileName, strPath);
                        // Writing the new path back is what lets Send_Click and SendMail_Closing
                        // find the renamed file.
                        AnnotateWnd.m_FileSave = strPath;
                    }
                    else
                    {
                        Logger.LogError("File not found");
                        return false;
                    }
                }
                else
                {
                    // GIF gets its own "not supported" message; every other extension gets the
                    // generic bad-extension message.
                    if ((strAttachName.EndsWith(".gif")))
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_GIF_NOTSUPPORTED"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        AttachEdit.Focus();
                        return false;
                    }
                    else
                    {
                        MessageBox.Show(resManager.GetString("MSGBOX_BAD_EXTENTION"), resManager.GetString("MSGBOX_CAPTION_STRING"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        AttachEdit.Focus();
                        return false;
                    }
                }
            }
            else
            {
                string strTempFileName = AnnotateWnd.m_FileSave;
                int iMyFilePosition = strTempFileName.LastIndexOf(Path.DirectorySeparatorChar);
                string strbase = "";

                if (iMyFilePosition != -1)
                {
                    strbase = strTempFileName.Substring((iMyFilePosition + 1));
                }

                if (System.IO.File.Exists(strTempFileName))
                {
                    // A name without a dot gets ".Jpeg" appended, so "AnnotateWindow" becomes
                    // ...\AnnotateWindow.Jpeg.
                    string strPath = strTempFileName.Replace(strbase, AttachEdit.Text + ".Jpeg");
                    System.IO.File.Move(strTempFileName, strPath);
                    AnnotateWnd.m_FileSave = strPath;
                }
                else
                {
                    Logger.LogError("File not found");
                    return false;
                }
            }

            resManager.ReleaseAllResources(); 
            return true;
        }

        /// <summary>
        /// Rejects names that end in a dot or contain any of \ / : * ? " &lt; &gt; |. For example,
        /// "pic.jpg" passes, while "a/b.jpg" and "pic." fail.
        /// </summary>
        private bool ValidateAttachmentName(string strFilename)
        {
            if ((strFilename.EndsWith(".")) || (strFilename.LastIndexOf("\\") > -1))
                return false;

            char[] invalidChars = "\\/:*?\"<>|".ToCharArray();
            if (strFilename.IndexOfAny(invalidChars) != -1)
                return false;

            return true;

        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        
        // Check if the text box got the focus using a pen
        private void Edit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Logger.LogTrace("In Edit_MouseDown()");
            // A negative value from WrapperGetMessageExtraInfo is taken as a pen-generated mouse
            // message. Either that or the last form-level move being a pen attaches the panel to
            // the tapped box.
            if (((int)AnnotateUser32.WrapperGetMessageExtraInfo()) < 0  || PenMoving == true)
            {
                if (pipShared != null)
                {
                    pipShared.AttachedEditControl = (Control)sender;
                    pipShared.Factoid = "DEFAULT";
                }
            }
        }

        private void SendMail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            IntPtr extraInfo = AnnotateUser32.WrapperGetMessageExtraInfo();
            // Updated on every mouse move over the form itself; moves over child controls do not
            // reach this handler.
            PenMoving = (((int)extraInfo) < 0);
        }

        /// <summary>
        /// Runs on every close, whether the user cancels or the send succeeds, so the file at
        /// m_FileSave is always deleted if it exists. The close is never cancelled here.
        /// </summary>
        private void SendMail_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (System.IO.File.Exists(AnnotateWnd.m_FileSave))
            {
                System.IO.File.Delete(AnnotateWnd.m_FileSave);
            }
        }

		/// <summary>
		/// Close raises SendMail_Closing, which deletes the unsent capture file.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
