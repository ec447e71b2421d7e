/*
 * Checks the annotation window's file handling and its menus and status bar. It covers how the
 * capture looks when the host opens it, saving to JPEG and GIF through the save dialog's FileOk
 * handler, refusing bad names, the prompt on close, status-bar help and the About box. Handlers
 * are reached by calling them by name on the window rather than through real clicks. Saved files
 * are read back with System.Drawing and compared with Near, because JPEG and GIF do not keep exact
 * colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace AFAnnotateWindow.Tests
{
    public class OpenSaveCloseTests
    {
        /// <summary>
        /// Each channel may differ by up to 59, which is wide enough for JPEG artefacts and GIF
        /// palette mapping; for example, SteelBlue (70,130,180) matches a saved (100,150,200).
        /// </summary>
        static bool Near(Color actual, Color expected)
        {
            return Math.Abs(actual.R - expected.R) < 60 && Math.Abs(actual.G - expected.G) < 60 && Math.Abs(actual.B - expected.B) < 60;
        }

        [Fact]
        public void HostOpensTheCaptureAtFullSize()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // The InkPicture holds the capture as its Image at full size, with no scaling.
                Bitmap image = (Bitmap)Ui.Get<InkPicture>(wnd, "inkPicture1").Image;
                Assert.Equal(new Size(480, 320), image.Size);
                Assert.Equal(Color.SteelBlue.ToArgb(), image.GetPixel(100, 100).ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), image.GetPixel(330, 140).ToArgb());
                Assert.Equal(Ui.Text("STRING_SMTPERROR_NOTRUNNING"), Ui.Get<StatusBarPanel>(wnd, "statusBarPanel1").Text);
            });
        }

        [Fact]
        public void SaveWritesCaptureAndStrokeAndNumbersTheNextName()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // One stroke along y 300, so the saved files can be checked for red ink at
                // (200,300) and for untouched white just below it.
                Ui.Drag(wnd, new Point(100, 300), new Point(200, 300), new Point(300, 300));
                string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "annotate-save")).FullName;
                SaveFileDialog dialog = Ui.Get<SaveFileDialog>(wnd, "saveFileDialog");
                // Both extensions go through the same FileOk handler; each must leave e.Cancel
                // false and write a file that Bitmap can read.
                foreach (string name in new string[] { "shot.jpeg", "shot.gif" })
                {
                    dialog.FileName = Path.Combine(dir, name);
                    CancelEventArgs e = new CancelEventArgs();
                    // FileOk is raised by hand, so dialog.FileName serves as the chosen path
                    // without the dialog being shown.
                    Ui.Call(wnd, "saveFileDialog_FileOk", dialog, e);
                    Assert.False(e.Cancel);
                    using (Bitmap saved = new Bitmap(dialog.FileName))
                    {
                        Assert.True(Near(saved.GetPixel(100, 100), Color.SteelBlue), name);
                        Assert.True(Near(saved.GetPixel(200, 300), Color.Red), name);
                        Assert.True(Near(saved.GetPixel(200, 310), Color.White), name);
                    }
                }
                // m_bSaveImage is set once a save succeeds.
                Assert.True(wnd.m_bSaveImage);

                // shot.gif was the last save and exists, so the dialog proposes shot1.
                Ui.Answer(() => Ui.Call(wnd, "SaveImageFile"), "Cancel");
                // The proposed name drops the extension and appends 1 to the last saved base name.
                Assert.Equal(Path.Combine(dir, "shot1"), dialog.FileName);
            });
        }

        [Fact]
        public void SaveRefusesInvalidNamesAndOtherExtensions()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                SaveFileDialog dialog = Ui.Get<SaveFileDialog>(wnd, "saveFileDialog");
                string dir = Path.GetTempPath();
                // "shot." has an empty extension and "a:b.gif" contains a colon, so both are
                // refused as invalid names; "x.bmp" is a well-formed name whose extension is
                // neither JPEG nor GIF.
                foreach (string name in new string[] { "shot.", "a:b.gif", "x.bmp" })
                {
                    dialog.FileName = Path.Combine(dir, name);
                    CancelEventArgs e = new CancelEventArgs();
                    string message = Ui.Answer(() => Ui.Call(wnd, "saveFileDialog_FileOk", dialog, e), "OK").Single();
                    // Cancel set to true keeps the save dialog open, and no file may be written.
                    Assert.True(e.Cancel);
                    Assert.Equal(Ui.Text(name == "x.bmp" ? "MSGBOX_BAD_EXTENTION" : "MSGBOX_INVALID_FILENAME"), message);
                    Assert.False(File.Exists(dialog.FileName));
                }
            });
        }

        [Fact]
        public void CloseAsksToSaveUnsavedInkAndEscapeDoesNot()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // A window with no ink closes without any prompt.
                Assert.Empty(Ui.Answer(() => wnd.Close()));
                Assert.True(wnd.IsDisposed);

                wnd = Ui.OpenFromHost();
                Ui.Drag(wnd, new Point(100, 300), new Point(300, 300));
                // With unsaved ink the close prompt appears: Cancel keeps the window open, and No
                // closes it without saving.
                Assert.Equal(new[] { Ui.Text("STRING_ANNOTATE_CLOSE") }, Ui.Answer(() => Ui.Click(wnd, "FileExit_Click"), "Cancel"));
                Assert.False(wnd.IsDisposed);
                Ui.Answer(() => Ui.Click(wnd, "FileExit_Click"), "No");
                Assert.True(wnd.IsDisposed);

                wnd = Ui.OpenFromHost();
                Ui.Drag(wnd, new Point(100, 300), new Point(300, 300));
                // Escape closes the window without the save prompt, even when ink is unsaved.
                Assert.Empty(Ui.Answer(() => Ui.Call(wnd, "AnnotateWnd_KeyDown", wnd, new KeyEventArgs(Keys.Escape))));
                Assert.True(wnd.IsDisposed);
            });
        }

        [Fact]
        public void StatusBarShowsHelpForMenuItemsAndToolbarButtons()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                StatusBarPanel status = Ui.Get<StatusBarPanel>(wnd, "statusBarPanel1");
                // The _Select handler is what shows menu help; it is called here in place of
                // hovering over the menu item.
                Ui.Click(wnd, "FilePrint_Select");
                Assert.Equal(Ui.Text("STRING_FILE_PRINT"), status.Text);
                Rectangle lasso = Ui.Get<ToolBarButton>(wnd, "m_LassoBtn").Rectangle;
                // The move lands 2 pixels inside the lasso button's rectangle, so the toolbar's
                // hit test finds that button.
                Ui.Call(wnd, "toolBar1_MouseMove", wnd, new MouseEventArgs(MouseButtons.None, 0, lasso.X + 2, lasso.Y + 2, 0));
                Assert.Equal(Ui.Text("STRING_TOOLS_LASSO"), status.Text);
            });
        }

        [Fact]
        public void HelpAboutShowsTheProduct()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // The About box is expected to be the only message, with exactly this text.
                Assert.Equal(new[] { "About AF Annotate Window" }, Ui.Answer(() => Ui.Click(wnd, "HelpAbout_Click"), "OK"));
            });
        }
    }
}
