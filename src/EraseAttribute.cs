using Microsoft.Ink;

namespace AFAnnotateEraser
{
    /// <summary>
    /// The eraser's settings: stroke or point erase, and the eraser width in ink-space units
    /// that point erase uses.
    /// </summary>
    public class EraseAttribute
    {
        public InkOverlayEraserMode Mode;
        public int Size;
    }
}
