/*
 * Drives the SendMail dialog of an open annotation window from start to finish: each test opens
 * the window with one drawn stroke, opens the mail form, fills its text boxes by name and clicks
 * Send. Delivery is checked against a local SMTP server whose Maildir is named by
 * ANNOTATE_MAILDIR. Received picks the stored message by its unique subject, and Attachment
 * decodes the named MIME part back into a bitmap. The AnnotateWnd fields m_SMTPServer, m_FileSave,
 * FileEMail and m_SendMail are static and carry from one window to the next, so OpenWithServer
 * sets the server before each window opens.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace AFAnnotateWindow.Tests
{
    public class EMailTests
    {
        /// <summary>
        /// Deletes leftover temp captures, sets the server, opens the window and draws one
        /// horizontal stroke from (100,300) to (300,300); that stroke is the red ink later checked
        /// at pixel (200,300) of the attachment.
        /// </summary>
        static AnnotateWnd OpenWithServer()
        {
            // Renamed captures of an earlier run would block the rename.
            foreach (string name in new string[] { "AnnotateWindow.Jpeg", "plan.jpg" })
                File.Delete(Path.Combine(Path.GetTempPath(), name));
            // The settings tests show that a non-empty server is what enables the e-mail menu item
            // and toolbar button.
            AnnotateWnd.m_SMTPServer = "localhost";
            AnnotateWnd wnd = Ui.OpenFromHost();
            Ui.Drag(wnd, new Point(100, 300), new Point(200, 300), new Point(300, 300));
            return wnd;
        }

        static TextBox Field(SendMail mail, string name) { return Ui.Get<TextBox>(mail, name); }

        static SendMail OpenSendMail(AnnotateWnd wnd)
        {
            Ui.Click(wnd, "FileEMail_Click");
            Ui.Pump();
            // While the mail form is open, both the menu item and the toolbar button are disabled,
            // so no second form can be opened; Single below also fails if more than one SendMail
            // form is open.
            Assert.False(AnnotateWnd.FileEMail.Enabled || AnnotateWnd.m_SendMail.Enabled);
            return Application.OpenForms.OfType<SendMail>().Single();
        }

        /// <summary>The raw message with this subject that the local server kept.</summary>
        static string Received(string subject)
        {
            string maildir = Environment.GetEnvironmentVariable("ANNOTATE_MAILDIR");
            Assert.False(string.IsNullOrEmpty(maildir), "ANNOTATE_MAILDIR names the local SMTP server's mailbox");
            // Maildir keeps delivered messages as files under new. The random GUID in each subject
            // lets Single match only this run's message, even when older mail is still there.
            return Directory.GetFiles(Path.Combine(maildir, "new")).Select(File.ReadAllText).Single(m => m.Contains("Subject: " + subject));
        }

        /// <summary>The base64 body of the part with this file name, as a picture.</summary>
        static Bitmap Attachment(string message, string name)
        {
            // The header must end right after the name, so a longer file name that starts the same
            // way does not match; position 0 is refused because a part header follows the message
            // headers.
            int header = message.IndexOf("filename=" + name + "\n", StringComparison.Ordinal);
            Assert.True(header > 0, name);
            // The part body starts at the first blank line after its header and ends at the next
            // MIME boundary, which begins with two dashes; Trim removes the surrounding line
            // breaks before decoding.
            string body = message.Substring(message.IndexOf("\n\n", header, StringComparison.Ordinal));
            body = body.Substring(0, body.IndexOf("--", StringComparison.Ordinal));
            return new Bitmap(new MemoryStream(Convert.FromBase64String(body.Trim())));
        }

        [Fact]
        public void SendMailDeliversTheAnnotatedCaptureThroughTheLocalServer()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = OpenWithServer();
                SendMail mail = OpenSendMail(wnd);
                // m_FileSave names the capture written for this mail; it must exist while the form
                // is open and be gone after a successful send.
                string capture = AnnotateWnd.m_FileSave;
                Assert.True(File.Exists(capture));
                string subject = "Tank " + Guid.NewGuid();
                Field(mail, "FromEdit").Text = "annotator@example.com";
                Field(mail, "ToEdit").Text = "operator@example.com";
                Field(mail, "CCEdit").Text = "shift@example.com";
                Field(mail, "SubjectEdit").Text = subject;
                Field(mail, "MessageEdit").Text = "See the marked level.";
                // A server that can't be reached shows the error and leaves the capture closed.
                AnnotateWnd.m_SMTPServer = "nohost.invalid";
                // .invalid is a reserved top-level domain that never resolves, so the send fails
                // and exactly one text starting with the error wording is expected, answered with
                // OK.
                Assert.StartsWith("Error sending an email", Ui.Answer(() => Ui.Get<Button>(mail, "Send").PerformClick(), "OK").Single());
                // Opening with FileShare.None throws if anything still holds the capture open, so
                // this proves the failed send released it; Dispose then closes the test's own
                // handle before the retry.
                new FileStream(AnnotateWnd.m_FileSave, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                AnnotateWnd.m_SMTPServer = "localhost";
                Assert.Empty(Ui.Answer(() => Ui.Get<Button>(mail, "Send").PerformClick()));

                // A successful send closes and disposes the form, deletes the capture and enables
                // both e-mail controls again.
                Assert.True(mail.IsDisposed);
                Assert.False(File.Exists(capture) || File.Exists(AnnotateWnd.m_FileSave));
                Assert.True(AnnotateWnd.FileEMail.Enabled && AnnotateWnd.m_SendMail.Enabled);
                string message = Received(subject);
                Assert.Contains("annotator@example.com", message);
                Assert.Contains("operator@example.com", message);
                Assert.Contains("shift@example.com", message);
                Assert.Contains("See the marked level.", message);
                // With AttachEdit left untouched, the part is named AnnotateWindow.Jpeg, one of
                // the names OpenWithServer deletes beforehand.
                using (Bitmap picture = Attachment(message, "AnnotateWindow.Jpeg"))
                {
                    // The attachment keeps the capture's full 480 by 320 size. The loose channel
                    // bounds allow for JPEG loss: (100,100) is the blue background and (200,300)
                    // lies on the red stroke.
                    Assert.Equal(new Size(480, 320), picture.Size);
                    Color blue = picture.GetPixel(100, 100), ink = picture.GetPixel(200, 300);
                    Assert.True(blue.B > 140 && blue.R < 110, blue.ToString());
                    Assert.True(ink.R > 180 && ink.G < 120, ink.ToString());
                }

                // The toolbar button opens it too; a typed JPEG name renames the attachment.
                Ui.Call(wnd, "ToolBarButtonClicked", wnd, new ToolBarButtonClickEventArgs(AnnotateWnd.m_SendMail));
                mail = Application.OpenForms.OfType<SendMail>().Single();
                Assert.False(AnnotateWnd.FileEMail.Enabled);
                subject = "Plan " + Guid.NewGuid();
                Field(mail, "FromEdit").Text = "annotator@example.com";
                Field(mail, "ToEdit").Text = "operator@example.com";
                Field(mail, "SubjectEdit").Text = subject;
                // A typed JPEG name replaces the default part name; Attachment asserts that the
                // plan.jpg header exists and that its body decodes as an image.
                Field(mail, "AttachEdit").Text = "plan.jpg";
                Assert.Empty(Ui.Answer(() => Ui.Get<Button>(mail, "Send").PerformClick()));
                Attachment(Received(subject), "plan.jpg").Dispose();
            });
        }

        [Fact]
        public void SendMailRefusesEachInvalidFieldWithItsOwnMessage()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = OpenWithServer();
                SendMail mail = OpenSendMail(wnd);
                // Each row gives a field, the text typed into it, and the message key expected on
                // Send, or null when no message is expected. Rows build on each other because
                // every value stays in its box: a valid From moves the check on to the empty To,
                // and so on down the form.
                string[,] cases =
                {
                    { "FromEdit", "", "MSGBOX_FROM_EMPTY" },
                    { "FromEdit", "a@b", "MSGBOX_FROM_VALIDATE" },
                    { "FromEdit", "annotator@example.com", "MSGBOX_TO_EMPTY" },
                    { "ToEdit", "operator@example", "MSGBOX_TO_VALIDATE" },
                    { "ToEdit", "operator@example.com", null },
                    { "CCEdit", "shift.example.com", "MSGBOX_CC_VALIDATE" },
                    { "CCEdit", "", null },
                    { "BccEdit", "a@@example.com", "MSGBOX_BCC_VALIDATE" },
                    { "BccEdit", "", null },
                    { "AttachEdit", " ", "MSGBOX_ATTACHMENT_EMPTY" },
                    { "AttachEdit", "x.gif", "MSGBOX_GIF_NOTSUPPORTED" },
                    { "AttachEdit", "x.bmp", "MSGBOX_BAD_EXTENTION" },
                    { "AttachEdit", "a:b.jpg", "MSGBOX_INVALID_ATTACHMENT" },
                };
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    Field(mail, cases[i, 0]).Text = cases[i, 1];
                    // Null rows only put a valid or empty value in place, so that the next row's
                    // field is the first one to fail.
                    if (cases[i, 2] == null) continue;
                    // Exactly one message is expected, with the localised text for the key, and
                    // the form must stay open after each refusal.
                    Assert.Equal(new[] { Ui.Text(cases[i, 2]) }, Ui.Answer(() => Ui.Get<Button>(mail, "Send").PerformClick(), "OK"));
                    Assert.False(mail.IsDisposed);
                }
                // An empty name is refilled with the capture's file name.
                Field(mail, "AttachEdit").Text = "";
                Ui.Answer(() => Ui.Get<Button>(mail, "Send").PerformClick(), "OK");
                Assert.Equal(Ui.Text("STRING_EMAIL_FILENAME"), Field(mail, "AttachEdit").Text);
            });
        }

        [Fact]
        public void APenTapOnAFieldAttachesThePenInputPanel()
        {
            Ui.Run(() =>
            {
                SendMail mail = OpenSendMail(OpenWithServer());
                PenInputPanel panel = Ui.Get<PenInputPanel>(mail, "pipShared");
                // A single left-button press at (5,5) inside the text box, fed straight to
                // OnMouseDown.
                MouseEventArgs tap = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                Ui.Call(Field(mail, "ToEdit"), "OnMouseDown", tap);
                // Without ANNOTATE_PEN the tap counts as a mouse click, and the shared panel stays
                // detached.
                Assert.Null(panel.AttachedEditControl);
                Environment.SetEnvironmentVariable("ANNOTATE_PEN", "1");
                try
                {
                    Ui.Call(Field(mail, "SubjectEdit"), "OnMouseDown", tap);
                }
                finally
                {
                    // Cleared in finally so that a failing call does not leave pen mode on for
                    // later tests in the same process.
                    Environment.SetEnvironmentVariable("ANNOTATE_PEN", null);
                }
                // In pen mode the tapped box becomes the panel's edit control, and the factoid is
                // set to DEFAULT.
                Assert.Same(Field(mail, "SubjectEdit"), panel.AttachedEditControl);
                Assert.Equal("DEFAULT", panel.Factoid);
            });
        }
    }
}
