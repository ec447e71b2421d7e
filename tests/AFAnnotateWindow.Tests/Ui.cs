using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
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
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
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

        public static AnnotateWnd OpenFromHost()
        {
            HostForm host = new HostForm();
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
        /// Runs action and answers each modal dialog it opens by clicking the button with the next
        /// text of answers. Returns each dialog's message (or title).
        /// </summary>
        public static List<string> Answer(Action action, params string[] answers)
        {
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            List<string> seen = new List<string>();
            HashSet<Form> shown = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (known.Contains(form) || !form.Visible || !form.Modal) continue;
                    // A dialog is answered on the tick after it shows, once its modal loop runs.
                    if (!shown.Remove(form))
                    {
                        shown.Add(form);
                        continue;
                    }
                    known.Add(form);
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    string answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : "Cancel";
                    Buttons(form).First(b => b.Text.Replace("&", "") == answer).PerformClick();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button) yield return (Button)child;
                foreach (Button button in Buttons(child)) yield return button;
            }
        }

        public static string Text(string name)
        {
            return new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", typeof(AnnotateWnd).Assembly).GetString(name);
        }
    }
}
