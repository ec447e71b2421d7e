// Stand-in for the Windows-only Tablet PC ink platform (Microsoft.Ink), written for this
// project to run under Mono: pen attributes and stroke rendering with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Microsoft.Ink
{
    public enum PenTip { Ball = 0, Rectangle = 1 }

    public class DrawingAttributes
    {
        #region Properties
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; } = 53;
        public float Height { get; set; } = 53;
        public PenTip PenTip { get; set; }
        public byte Transparency { get; set; }
        public bool AntiAliased { get; set; } = true;
        public bool FitToCurve { get; set; }
        #endregion

        public DrawingAttributes Clone() { return (DrawingAttributes)MemberwiseClone(); }
    }

    public class Renderer
    {
        public void Draw(Graphics g, Strokes strokes)
        {
            foreach (Stroke s in strokes)
                InkGeometry.Fill(g, s.m_points, s.DrawingAttributes, g.DpiX, g.DpiY);
        }
    }

    internal static class InkGeometry
    {
        #region Rendering
        // Fills a stroke as one path: per segment the convex hull of the tip at both ends. libgdiplus
        // paints where hulls overlap (and their edges) more than once, so the path is filled opaque
        // into a mask that is then drawn once with the stroke's transparency.
        internal static void Fill(Graphics g, Point[] ink, DrawingAttributes da, float dpiX, float dpiY)
        {
            if (ink.Length == 0)
                return;
            PointF[] pts = Array.ConvertAll(ink, p => new PointF(p.X * dpiX / 2540f, p.Y * dpiY / 2540f));
            if (da.FitToCurve && pts.Length >= 3)
                using (GraphicsPath curve = new GraphicsPath())
                {
                    // FitToCurve here draws a cardinal spline through the points with AddCurve,
                    // and only for three or more points. The real platform smooths ink with Bezier
                    // curve fitting, so smoothed strokes can look slightly different.
                    curve.AddCurve(pts);
                    curve.Flatten();
                    pts = curve.PathPoints;
                }
            float w = Math.Max(1f, da.Width * dpiX / 2540f) / 2, h = Math.Max(1f, da.Height * dpiY / 2540f) / 2;
            PointF[] tip;
            if (da.PenTip == PenTip.Rectangle)
                tip = new PointF[] { new PointF(-w, -h), new PointF(w, -h), new PointF(w, h), new PointF(-w, h) };
            else
            {
                tip = new PointF[16];
                for (int i = 0; i < 16; i++)
                    tip[i] = new PointF(w * (float)Math.Cos(i * Math.PI / 8), h * (float)Math.Sin(i * Math.PI / 8));
            }
            using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
            using (SolidBrush brush = new SolidBrush(da.Color))
            using (ImageAttributes alpha = new ImageAttributes())
            {
                for (int i = 0; i < Math.Max(1, pts.Length - 1); i++)
                {
                    List<PointF> cloud = new List<PointF>();
                    foreach (PointF end in new PointF[] { pts[i], pts[Math.Min(i + 1, pts.Length - 1)] })
                        foreach (PointF t in tip)
                            cloud.Add(new PointF(end.X + t.X, end.Y + t.Y));
                    path.AddPolygon(Hull(cloud));
                }
                Rectangle bounds = Rectangle.Inflate(Rectangle.Round(path.GetBounds()), 2, 2);
                using (Bitmap mask = new Bitmap(bounds.Width, bounds.Height))
                using (Graphics mg = Graphics.FromImage(mask))
                {
                    mg.SmoothingMode = da.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
                    mg.TranslateTransform(-bounds.X, -bounds.Y);
                    mg.FillPath(brush, path);
                    alpha.SetColorMatrix(new ColorMatrix { Matrix33 = (255 - da.Transparency) / 255f });
                    g.DrawImage(mask, bounds, 0, 0, bounds.Width, bounds.Height, GraphicsUnit.Pixel, alpha);
                }
            }
        }

        // Monotone chain; the result runs counter-clockwise (in y-up terms).
        static PointF[] Hull(List<PointF> p)
        {
            p.Sort((a, b) => a.X != b.X ? a.X.CompareTo(b.X) : a.Y.CompareTo(b.Y));
            PointF[] h = new PointF[2 * p.Count];
            int k = 0;
            for (int i = 0; i < p.Count; i++)
            {
                while (k >= 2 && Cross(h[k - 2], h[k - 1], p[i]) <= 0) k--;
                h[k++] = p[i];
            }
            for (int i = p.Count - 2, lower = k + 1; i >= 0; i--)
            {
                while (k >= lower && Cross(h[k - 2], h[k - 1], p[i]) <= 0) k--;
                h[k++] = p[i];
            }
            Array.Resize(ref h, Math.Max(1, k - 1));
            return h;
        }
        #endregion

        #region Distances
        internal static double Cross(PointF o, PointF a, PointF b)
        {
            return (double)(a.X - o.X) * (b.Y - o.Y) - (double)(a.Y - o.Y) * (b.X - o.X);
        }

        internal static double PointToSegment(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
            double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l));
            dx = a.X + t * dx - p.X;
            dy = a.Y + t * dy - p.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        internal static double SegmentToSegment(PointF a, PointF b, PointF c, PointF d)
        {
            if (Cross(c, d, a) * Cross(c, d, b) < 0 && Cross(a, b, c) * Cross(a, b, d) < 0)
                return 0;
            return Math.Min(Math.Min(PointToSegment(a, c, d), PointToSegment(b, c, d)),
                Math.Min(PointToSegment(c, a, b), PointToSegment(d, a, b)));
        }
        #endregion
    }
}
