// Stand-in for the Windows-only Tablet PC ink platform (Microsoft.Ink), written for this
// project to run under Mono: a PictureBox that collects, erases and selects ink with the mouse.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    #region Events
    /// <summary>
    /// Unlike the real event arguments, these carry no Cancel or Cursor, so a Stroke handler cannot
    /// cancel the new stroke.
    /// </summary>
    public class InkCollectorStrokeEventArgs : EventArgs
    {
        internal InkCollectorStrokeEventArgs(Stroke stroke) { Stroke = stroke; }
        public Stroke Stroke { get; private set; }
    }

    public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
    public delegate void InkOverlayPaintedEventHandler(object sender, PaintEventArgs e);
    #endregion

    public class InkPicture : PictureBox
    {
        private Ink m_ink = new Ink();
        private Strokes m_selection;
        private Renderer m_renderer = new Renderer();
        private SizeF m_dpi;
        private List<Point> m_track;    // mouse path of the current drag, in pixels
        private Point m_last;
        private bool m_moving;

        public InkPicture()
        {
            m_selection = m_ink.CreateStrokes();
            DefaultDrawingAttributes = new DrawingAttributes();
            EraserWidth = 53;
            InkEnabled = true;
            DoubleBuffered = true;
        }

        #region Properties
        public Ink Ink
        {
            get { return m_ink; }
            // The stub accepts a new Ink while InkEnabled is true and clears the selection. The
            // real InkPicture requires InkEnabled to be false before Ink is set.
            set { m_ink = value; Selection = m_ink.CreateStrokes(); }
        }

        public Strokes Selection
        {
            get { return m_selection; }
            set { m_selection = value; Invalidate(); }
        }

        public DrawingAttributes DefaultDrawingAttributes { get; set; }
        public InkOverlayEditingMode EditingMode { get; set; }
        public InkOverlayEraserMode EraserMode { get; set; }
        public int EraserWidth { get; set; }
        public bool InkEnabled { get; set; }
        /// <summary>
        /// The margins are stored but never read, so ink is handled only over the control itself.
        /// The real control uses them as a margin around its window in which input is still
        /// collected.
        /// </summary>
        public int MarginX { get; set; }
        public int MarginY { get; set; }
        public Renderer Renderer { get { return m_renderer; } }

        public event InkCollectorStrokeEventHandler Stroke;
        public event InkOverlayPaintedEventHandler Painted;
        #endregion

        #region Coordinates
        private SizeF Dpi
        {
            get
            {
                if (m_dpi.IsEmpty)
                    using (Graphics g = CreateGraphics())
                        m_dpi = new SizeF(g.DpiX, g.DpiY);
                return m_dpi;
            }
        }

        private Point ToInk(Point p)
        {
            return new Point((int)Math.Round(p.X * 2540f / Dpi.Width), (int)Math.Round(p.Y * 2540f / Dpi.Height));
        }

        private PointF ToPixels(Point p)
        {
            return new PointF(p.X * Dpi.Width / 2540f, p.Y * Dpi.Height / 2540f);
        }

        private Rectangle SelectionFrame
        {
            get
            {
                Rectangle box = m_selection.GetBoundingBox();
                PointF a = ToPixels(box.Location), b = ToPixels(new Point(box.Right, box.Bottom));
                Rectangle frame = Rectangle.FromLTRB((int)a.X, (int)a.Y, (int)Math.Ceiling(b.X), (int)Math.Ceiling(b.Y));
                frame.Inflate(4, 4);
                return frame;
            }
        }
        #endregion

        #region Mouse
        /// <summary>
        /// Only the left mouse button draws, erases or selects here, whereas the real control also
        /// takes tablet pen input.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (InkEnabled && e.Button == MouseButtons.Left)
            {
                m_track = new List<Point> { e.Location };
                m_last = e.Location;
                // In Select mode, a drag that starts inside the selection frame only moves the
                // selected strokes. The real control also shows handles that resize the selection.
                m_moving = EditingMode == InkOverlayEditingMode.Select && m_selection.Count > 0 && SelectionFrame.Contains(e.Location);
                if (EditingMode == InkOverlayEditingMode.Delete)
                    Erase(e.Location, e.Location);
                else
                    Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Track(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_track != null && e.Button == MouseButtons.Left)
            {
                Track(e.Location);
                List<Point> track = m_track;
                m_track = null;
                if (EditingMode == InkOverlayEditingMode.Ink)
                {
                    Stroke s = new Stroke(DefaultDrawingAttributes, track.ConvertAll(ToInk).ToArray());
                    m_ink.m_strokes.Add(s);
                    Invalidate();
                    if (Stroke != null)
                        Stroke(this, new InkCollectorStrokeEventArgs(s));
                }
                else if (EditingMode == InkOverlayEditingMode.Select && !m_moving)
                    Selection = Lasso(track);
                m_moving = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        private void Track(Point p)
        {
            if (m_track == null || p == m_last)
                return;
            if (EditingMode == InkOverlayEditingMode.Delete)
                Erase(m_last, p);
            else if (m_moving)
            {
                Point a = ToInk(m_last), b = ToInk(p);
                foreach (Stroke s in m_selection)
                    s.Move(b.X - a.X, b.Y - a.Y);
                Invalidate();
            }
            else
            {
                m_track.Add(p);
                Invalidate();
            }
            m_last = p;
        }

        // Strokes whose points all lie inside the lasso polygon.
        private Strokes Lasso(List<Point> track)
        {
            Strokes selected = m_ink.CreateStrokes();
            if (track.Count < 3)
                return selected;
            using (GraphicsPath lasso = new GraphicsPath())
            {
                lasso.AddPolygon(track.ToArray());
                foreach (Stroke s in m_ink.m_strokes)
                    if (Array.TrueForAll(s.m_points, p => lasso.IsVisible(ToPixels(p))))
                        selected.m_list.Add(s);
            }
            return selected;
        }

        // Erases along the eraser path segment from..to (pixels).
        private void Erase(Point from, Point to)
        {
            PointF a = ToInk(from), b = ToInk(to);
            List<Stroke> strokes = m_ink.m_strokes;
            bool changed = false;
            for (int i = strokes.Count - 1; i >= 0; i--)
            {
                Stroke s = strokes[i];
                Point[] pts = s.m_points;
                if (EraserMode == InkOverlayEraserMode.StrokeErase)
                {
                    double tolerance = Math.Max(s.DrawingAttributes.Width / 2, 2 * 2540f / Dpi.Width);
                    for (int j = 0; j < pts.Length; j++)
                        if (InkGeometry.SegmentToSegment(a, b, pts[j], pts[Math.Min(j + 1, pts.Length - 1)]) <= tolerance)
                        {
                            strokes.RemoveAt(i);
                            changed = true;
                            break;
                        }
                    continue;
                }
                float r = EraserWidth / 2f, step = Math.Max(1f, r / 2);
                List<Point> dense = new List<Point>();
                for (int j = 0; j < pts.Length; j++)
                {
                    dense.Add(pts[j]);
                    if (j + 1 == pts.Length)
                        break;
                    int dx = pts[j + 1].X - pts[j].X, dy = pts[j + 1].Y - pts[j].Y;
                    int n = (int)Math.Ceiling(Math.Sqrt((double)dx * dx + (double)dy * dy) / step);
                    for (int k = 1; k < n; k++)
                        dense.Add(new Point(pts[j].X + dx * k / n, pts[j].Y + dy * k / n));
                }
                List<Stroke> runs = new List<Stroke>();
                List<Point> run = new List<Point>();
                bool removed = false;
                foreach (Point p in dense)
                {
                    if (InkGeometry.PointToSegment(p, a, b) > r)
                        run.Add(p);
                    else
                    {
                        removed = true;
                        if (run.Count > 0)
                            runs.Add(new Stroke(s.DrawingAttributes, run.ToArray()));
                        run.Clear();
                    }
                }
                if (!removed)
                    continue;
                if (run.Count > 0)
                    runs.Add(new Stroke(s.DrawingAttributes, run.ToArray()));
                strokes.RemoveAt(i);
                strokes.InsertRange(i, runs);
                changed = true;
            }
            if (changed)
                Invalidate();
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (Stroke s in m_ink.m_strokes)
                InkGeometry.Fill(g, s.m_points, s.DrawingAttributes, Dpi.Width, Dpi.Height);
            if (m_track != null && !m_moving)
            {
                if (EditingMode == InkOverlayEditingMode.Ink)
                    InkGeometry.Fill(g, m_track.ConvertAll(ToInk).ToArray(), DefaultDrawingAttributes, Dpi.Width, Dpi.Height);
                else if (EditingMode == InkOverlayEditingMode.Select && m_track.Count > 1)
                    using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
                        g.DrawLines(pen, m_track.ToArray());
            }
            if (m_selection.Count > 0)
                using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, SelectionFrame);
            if (Painted != null)
                Painted(this, e);
        }
        #endregion
    }
}
