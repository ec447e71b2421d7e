// Stand-in for the Windows-only Tablet PC ink platform (Microsoft.Ink), written for this
// project to run under Mono. Ink space is HIMETRIC (0.01 mm); the file format is its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    #region Enums
    public enum InkOverlayEditingMode { Ink = 0, Delete = 1, Select = 2 }
    public enum InkOverlayEraserMode { StrokeErase = 0, PointErase = 1 }
    public enum PersistenceFormat { InkSerializedFormat = 0 }
    [Flags]
    public enum InkClipboardFormats { None = 0, InkSerializedFormat = 1, CopyMask = 0x7F }
    public enum InkClipboardModes { Copy = 0, Cut = 1 }
    #endregion

    public class Stroke
    {
        private DrawingAttributes m_drawingAttributes;
        internal Point[] m_points;

        internal Stroke(DrawingAttributes attributes, Point[] points)
        {
            m_drawingAttributes = attributes.Clone();
            m_points = points;
        }

        public DrawingAttributes DrawingAttributes { get { return m_drawingAttributes; } }

        internal Stroke Copy() { return new Stroke(m_drawingAttributes, (Point[])m_points.Clone()); }

        internal void Move(int dx, int dy)
        {
            for (int i = 0; i < m_points.Length; i++)
                m_points[i].Offset(dx, dy);
        }
    }

    public class Strokes : IEnumerable
    {
        internal List<Stroke> m_list;

        internal Strokes(IEnumerable<Stroke> strokes) { m_list = new List<Stroke>(strokes); }

        public int Count { get { return m_list.Count; } }
        public Stroke this[int index] { get { return m_list[index]; } }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }

        public Rectangle GetBoundingBox()
        {
            int l = int.MaxValue, t = int.MaxValue, r = int.MinValue, b = int.MinValue;
            foreach (Stroke s in m_list)
                foreach (Point p in s.m_points)
                {
                    l = Math.Min(l, p.X); t = Math.Min(t, p.Y);
                    r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
                }
            return l > r ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r, b);
        }
    }

    #region Extended properties
    public class ExtendedProperty
    {
        internal ExtendedProperty(Guid id, object data) { Id = id; Data = data; }
        public Guid Id { get; private set; }
        public object Data { get; private set; }
    }

    public class ExtendedProperties
    {
        // Storable value types; the index is the type tag in the saved data.
        internal static readonly Type[] s_types = { typeof(int), typeof(int[]), typeof(string), typeof(PenTip), typeof(InkOverlayEraserMode) };
        internal List<ExtendedProperty> m_list = new List<ExtendedProperty>();

        internal ExtendedProperties() { }

        internal static int TypeTag(object data)
        {
            int tag = data == null ? -1 : Array.IndexOf(s_types, data.GetType());
            if (tag < 0)
                throw new ArgumentException("Unsupported extended property type.");
            return tag;
        }

        public int Count { get { return m_list.Count; } }
        public ExtendedProperty this[Guid id] { get { return m_list.Find(p => p.Id == id); } }
        public bool DoesPropertyExist(Guid id) { return this[id] != null; }
        public void Remove(Guid id) { m_list.RemoveAll(p => p.Id == id); }

        /// <summary>
        /// Only the five types in s_types are accepted, and any other type throws
        /// ArgumentException. The real ExtendedProperties also stores further types such as byte
        /// arrays and doubles.
        /// </summary>
        public void Add(Guid id, object data)
        {
            TypeTag(data);
            ExtendedProperty prop = new ExtendedProperty(id, data);
            int i = m_list.FindIndex(p => p.Id == id);
            if (i < 0)
                m_list.Add(prop);
            else
                m_list[i] = prop;
        }
    }
    #endregion

    public class Ink
    {
        private const string ClipboardFormat = "Ink Serialized Format";
        private const int Magic = 0x4B4E4953; // "SINK"
        internal List<Stroke> m_strokes = new List<Stroke>();
        private ExtendedProperties m_properties = new ExtendedProperties();

        #region Strokes
        public Strokes Strokes { get { return new Strokes(m_strokes); } }
        public ExtendedProperties ExtendedProperties { get { return m_properties; } }
        public Strokes CreateStrokes() { return new Strokes(new Stroke[0]); }
        public void DeleteStrokes() { m_strokes.Clear(); }
        public void DeleteStrokes(Strokes strokes) { m_strokes.RemoveAll(strokes.m_list.Contains); }
        public void DeleteStroke(Stroke stroke) { m_strokes.Remove(stroke); }

        public Ink Clone()
        {
            Ink ink = new Ink();
            ink.m_strokes = m_strokes.ConvertAll(s => s.Copy());
            foreach (ExtendedProperty p in m_properties.m_list)
                ink.m_properties.m_list.Add(new ExtendedProperty(p.Id, p.Data is int[] ? ((int[])p.Data).Clone() : p.Data));
            return ink;
        }
        #endregion

        #region Persistence
        public byte[] Save(PersistenceFormat format)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Magic);
            w.Write(m_strokes.Count);
            foreach (Stroke s in m_strokes)
            {
                DrawingAttributes da = s.DrawingAttributes;
                w.Write(da.Color.ToArgb()); w.Write(da.Width); w.Write(da.Height); w.Write((byte)da.PenTip);
                w.Write(da.Transparency); w.Write(da.AntiAliased); w.Write(da.FitToCurve);
                w.Write(s.m_points.Length);
                foreach (Point p in s.m_points)
                {
                    w.Write(p.X); w.Write(p.Y);
                }
            }
            w.Write(m_properties.Count);
            foreach (ExtendedProperty p in m_properties.m_list)
            {
                int tag = ExtendedProperties.TypeTag(p.Data);
                w.Write(p.Id.ToByteArray());
                w.Write((byte)tag);
                if (tag == 1)
                {
                    int[] a = (int[])p.Data;
                    w.Write(a.Length);
                    foreach (int v in a)
                        w.Write(v);
                }
                else if (tag == 2)
                    w.Write((string)p.Data);
                else
                    w.Write(Convert.ToInt32(p.Data));
            }
            w.Flush();
            return ms.ToArray();
        }

        public void Load(byte[] data)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(data));
            if (data.Length < 4 || r.ReadInt32() != Magic)
                throw new ArgumentException("Not ink data.");
            List<Stroke> strokes = new List<Stroke>();
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                DrawingAttributes da = new DrawingAttributes();
                da.Color = Color.FromArgb(r.ReadInt32()); da.Width = r.ReadSingle(); da.Height = r.ReadSingle();
                da.PenTip = (PenTip)r.ReadByte(); da.Transparency = r.ReadByte();
                da.AntiAliased = r.ReadBoolean(); da.FitToCurve = r.ReadBoolean();
                Point[] pts = new Point[r.ReadInt32()];
                for (int i = 0; i < pts.Length; i++)
                    pts[i] = new Point(r.ReadInt32(), r.ReadInt32());
                strokes.Add(new Stroke(da, pts));
            }
            List<ExtendedProperty> props = new List<ExtendedProperty>();
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                Guid id = new Guid(r.ReadBytes(16));
                int tag = r.ReadByte();
                object value;
                if (tag == 1)
                {
                    int[] a = new int[r.ReadInt32()];
                    for (int i = 0; i < a.Length; i++)
                        a[i] = r.ReadInt32();
                    value = a;
                }
                else if (tag == 2)
                    value = r.ReadString();
                else if (tag == 0)
                    value = r.ReadInt32();
                else
                    value = Enum.ToObject(ExtendedProperties.s_types[tag], r.ReadInt32());
                props.Add(new ExtendedProperty(id, value));
            }
            m_strokes = strokes;
            m_properties.m_list = props;
        }
        #endregion

        #region Clipboard
        /// <summary>
        /// The formats argument is ignored, and only this stub's own serialized ink is placed on
        /// the clipboard. The real call can also put formats such as enhanced metafiles or bitmaps
        /// there.
        /// </summary>
        public IDataObject ClipboardCopy(Strokes strokes, InkClipboardFormats formats, InkClipboardModes clipboardModes)
        {
            Ink ink = new Ink();
            ink.m_strokes = strokes.m_list.ConvertAll(s => s.Copy());
            DataObject obj = new DataObject();
            obj.SetData(ClipboardFormat, new MemoryStream(ink.Save(PersistenceFormat.InkSerializedFormat)));
            Clipboard.SetDataObject(obj, true);
            if (clipboardModes == InkClipboardModes.Cut)
                DeleteStrokes(strokes);
            return obj;
        }

        public Strokes ClipboardPaste(Point pt)
        {
            IDataObject obj = Clipboard.GetDataObject();
            object data = obj == null ? null : obj.GetData(ClipboardFormat);
            byte[] bytes = data is MemoryStream ? ((MemoryStream)data).ToArray() : data as byte[];
            if (bytes == null)
                return CreateStrokes();
            Ink ink = new Ink();
            ink.Load(bytes);
            Rectangle box = ink.Strokes.GetBoundingBox();
            foreach (Stroke s in ink.m_strokes)
                s.Move(pt.X - box.X, pt.Y - box.Y);
            m_strokes.AddRange(ink.m_strokes);
            return ink.Strokes;
        }
        #endregion
    }

    public class InkCollector
    {
        /// <summary>
        /// The window handle is ignored, and this stub never collects ink, whatever Enabled holds;
        /// CollectingInk is always false. The real InkCollector attaches to the window and collects
        /// input while it is enabled.
        /// </summary>
        public InkCollector(IntPtr handle) { Ink = new Ink(); }
        public Ink Ink { get; set; }
        public bool Enabled { get; set; }
        public bool CollectingInk { get { return false; } }
    }
}
