using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives WinForms from a test: pumps messages while waiting, finds controls by name and
    /// raises the protected input handlers that a user's mouse and keys reach.
    /// </summary>
    static class Ui
    {
        public static void waitFor(Func<bool> aCondition, int aTimeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!aCondition())
            {
                Assert.True(watch.ElapsedMilliseconds < aTimeoutMs, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static T find<T>(Control aRoot, string aName) where T : Control
        {
            return (T)aRoot.Controls.Find(aName, true)[0];
        }

        public static string text(Control aRoot, string aName)
        {
            return find<Control>(aRoot, aName).Text;
        }

        public static void raise(Control aControl, string aHandler, EventArgs aArgs)
        {
            MethodInfo method = aControl.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { aArgs.GetType() }, null);
            method.Invoke(aControl, new object[] { aArgs });
        }

        /// <summary>
        /// Runs aAction, which opens a modal message box, and closes the box, giving back its caption and text.
        /// </summary>
        public static string closeModalBox(Action aAction)
        {
            string seen = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        // Mono's message box paints its text, kept in the field msgbox_text.
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen = form.Text + "|" + (message == null ? "" : message.GetValue(form));
                        timer.Stop();
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            aAction();
            timer.Dispose();
            return seen;
        }
    }
}
