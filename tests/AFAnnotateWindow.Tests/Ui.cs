using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AFAnnotateHost;
using Microsoft.Ink;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AFAnnotateWindow.Tests
{
    /// <summary>
    /// Runs every test body on one UI thread, opens the annotate window from the host stand-in,
    /// drives private handlers, and answers the modal dialogs a body opens.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();
        static Thread m_thread;

        public static void Run(Action body)
        {
            lock (m_queue)
            {
                if (m_thread == null)
                {
                    m_thread = new Thread(() => { foreach (Action action in m_queue.GetConsumingEnumerable()) action(); });
                    m_thread.IsBackground = true;
                    m_thread.SetApartmentState(ApartmentState.STA);
                    m_thread.Start();
                }
            }
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            m_queue.Add(() =>
            {
                // A folder of the test's own, with no win.ini, stands for the user and Windows folders.
                string own = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "annotate-user", Guid.NewGuid().ToString("N"))).FullName;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", own);
                Environment.SetEnvironmentVariable("WINDIR", own);
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    AnnotateWnd.m_SMTPServer = "";
                    AnnotateWnd.strSaveFileName = "";
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("UI thread hangs");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static AnnotateWnd OpenFromHost(int width = 480)
        {
            HostForm host = new HostForm();
            host.ClientSize = new Size(width, 320);
            host.Show();
            Pump();
            host.m_annotateBtn.PerformClick();
            Pump();
            return Application.OpenForms.OfType<AnnotateWnd>().Last();
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static MenuItem Item(AnnotateWnd wnd, string name)
        {
            return Get<MenuItem>(wnd, name);
        }

        /// <summary>Calls a menu handler as that menu item's click does.</summary>
        public static void Menu(AnnotateWnd wnd, string handler, string item)
        {
            Call(wnd, handler, Item(wnd, item), EventArgs.Empty);
        }

        /// <summary>Calls a menu item's click or select handler.</summary>
        public static void Click(AnnotateWnd wnd, string handler)
        {
            Call(wnd, handler, wnd, EventArgs.Empty);
        }

        /// <summary>Drags the mouse over the ink picture through the given client points.</summary>
        public static void Drag(AnnotateWnd wnd, params Point[] points)
        {
            InkPicture picture = Get<InkPicture>(wnd, "inkPicture1");
            Call(picture, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
            foreach (Point point in points.Skip(1))
                Call(picture, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, point.X, point.Y, 0));
            Point last = points[points.Length - 1];
            Call(picture, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, last.X, last.Y, 0));
        }

        /// <summary>
        /// Runs action and answers each modal dialog it opens, the topmost first, by clicking the
        /// button with the next text of answers, once the dialog has shown for a tick. prepare, if
        /// given, gets each dialog before its button is clicked. Returns each dialog's message
        /// (or title) in the order answered.
        /// </summary>
        public static List<string> Answer(Action action, Action<Form> prepare, params string[] answers)
        {
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            List<string> seen = new List<string>();
            Form waiting = null;
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !before.Contains(f));
                if (form != waiting)
                {
                    waiting = form;
                    return;
                }
                if (form == null) return;
                waiting = null;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                string answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : "Cancel";
                try
                {
                    if (prepare != null) prepare(form);
                }
                catch (Exception error)
                {
                    if (failure == null) failure = error;
                }
                // Clicked from the dialog's own loop, so that a dialog the click opens is answered too.
                form.BeginInvoke(new MethodInvoker(All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick));
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            return seen;
        }

        public static List<string> Answer(Action action, params string[] answers)
        {
            return Answer(action, null, answers);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child)) yield return grandchild;
            }
        }

        public static string Text(string name)
        {
            return new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", typeof(AnnotateWnd).Assembly).GetString(name);
        }
    }
}
