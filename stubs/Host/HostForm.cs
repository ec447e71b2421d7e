// Stand-in for the viewer program (the host) that loads the annotate library in process. It
// shows a view window with drawn content and an Annotate button that hands the window's handle
// to IAFAnnotate.AnnotateViewWindow, as the host does.
using System;
using System.Drawing;
using System.Windows.Forms;
using AFAnnotateWindow;

namespace AFAnnotateHost
{
    public class HostForm : Form
    {
        public Button m_annotateBtn = new Button();

        public HostForm()
        {
            this.Text = "Viewer";
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 320);
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            m_annotateBtn.Text = "Annotate";
            m_annotateBtn.Location = new Point(8, 8);
            m_annotateBtn.Click += new EventHandler(AnnotateBtn_Click);
            this.Controls.Add(m_annotateBtn);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.SteelBlue, 40, 60, 160, 100);
            e.Graphics.FillEllipse(Brushes.Orange, 240, 80, 180, 120);
            e.Graphics.DrawLine(new Pen(Color.DarkGreen, 4), 30, 280, 450, 220);
            e.Graphics.DrawString("Tank level 72 %", new Font("Arial", 16), Brushes.Black, 60, 200);
            base.OnPaint(e);
        }

        private void AnnotateBtn_Click(object sender, EventArgs e)
        {
            IAFAnnotate annotate = new Annotate();
            annotate.AnnotateViewWindow(this.Handle.ToInt64());
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new HostForm());
        }
    }
}
