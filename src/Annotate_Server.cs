using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Microsoft.Ink;
using Microsoft.Win32;
using Ctrl = System.Windows.Forms.Control;

namespace AFAnnotateWindow
{
    /// <summary>
    /// Describes a rectangular area.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [ComVisible(false)]
    public struct RECT
    {
        /// <summary>
        /// Specifies the x-coordinate of the upper-left corner of the rectangle.
        /// </summary>
        public int left;

        /// <summary>
        /// Specifies the y-coordinate of the upper-left corner of the rectangle.
        /// </summary>
        public int top;

        /// <summary>
        /// Specifies the x-coordinate of the lower-right corner of the rectangle.
        /// </summary>
        public int right;

        /// <summary>
        /// Specifies the y-coordinate of the lower-right corner of the rectangle.
        /// </summary>
        public int bottom;
    }

    /// <summary>
    /// Width and height as two sequential ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [ComVisible(false)]
    public struct SIZE
    {
        public int cx;
        public int cy;
    }


   /// <summary>
   /// The explicit offsets give the same layout as RECT: four 4-byte ints, left, top, right,
   /// bottom.
   /// </summary>
   [StructLayout(LayoutKind.Explicit)]
   [ComVisible(false)]
   public struct Rect
    {
        [FieldOffset(0)]
        public int left;
        [FieldOffset(4)]
        public int top;
        [FieldOffset(8)]
        public int right;
        [FieldOffset(12)]
        public int bottom;
    }

   /// <summary>
   /// The values are implicit, Pen = 0 through Lasso = 3, so reordering changes the numbers.
   /// </summary>
   [ComVisible(false)]
   public enum InTouchToolBarMode
   {
       Pen,
       Highlighter,
       Eraser,
       Lasso
   }

    /// <summary>
    /// The Guid fixes the COM interface identity. Callers bound to it break if it changes.
    /// </summary>
    [Guid("909D8845-DBA3-4cb2-88F6-77C8DBB35976")]
    public interface IAFAnnotate
    {
        /// <summary>
        /// The window handle is passed as a 64-bit long.
        /// </summary>
        void AnnotateViewWindow(long hWnd);
    }

    /// <summary>
    /// The class the host creates. AnnotateViewWindow keeps the view window's handle in HWindow
    /// and opens the annotate window, whose Load captures that window.
    /// </summary>
    public class Annotate : IAFAnnotate
    {
        /// <summary>
        /// The view window to capture, read by AnnotateWnd_Load.
        /// </summary>
        public static IntPtr HWindow;

        public void AnnotateViewWindow(long hWnd)
        {
            HWindow = new IntPtr(hWnd);
            AnnotateWnd annotateWnd = new AnnotateWnd();
            annotateWnd.Show();
        }

        /// <summary>
        /// Copies the window's client area as it is on screen, child windows included.
        /// </summary>
        public static Bitmap CaptureWindow(IntPtr handle)
        {
            Ctrl window = Ctrl.FromHandle(handle);
            Rectangle rect = window.RectangleToScreen(window.ClientRectangle);
            Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
            return bitmap;
        }
    }
}
