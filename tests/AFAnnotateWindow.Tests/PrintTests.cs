using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace AFAnnotateWindow.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Prints from File > Print with OK in the print dialog, through a controller that keeps
        /// the pages instead of sending them to the printer, and counts them.
        /// </summary>
        static int PrintedPages(AnnotateWnd wnd)
        {
            PreviewPrintController pages = new PreviewPrintController();
            Ui.Answer(() => Ui.Click(wnd, "FilePrint_Click"), f => Ui.Get<PrintDialog>(wnd, "printDialog1").Document.PrintController = pages, "OK");
            return pages.GetPreviewPageInfo().Length;
        }

        [Fact]
        public void PrintTilesTheCaptureOverAsManyPagesAsItNeeds()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Assert.True(Ui.Get<MenuItem>(wnd, "FilePrint").Enabled && Ui.Get<ToolBarButton>(wnd, "m_Print").Enabled);
                Assert.Equal(1, PrintedPages(wnd));

                // Wider than a page (at most 850 wide) and one page high: two pages.
                wnd = Ui.OpenFromHost(1000);
                Assert.Equal(2, PrintedPages(wnd));
            });
        }
    }
}
