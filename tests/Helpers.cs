using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TripLOAMobile.Tests
{
    /// <summary>
    /// Calls Welcome.rrp as the forms do: with a control whose window receives the response.
    /// </summary>
    static class Helpers
    {
        static Helpers()
        {
            ResourceManager.Instance.CallingAssembly = typeof(Welcome).Assembly;
            Welcome.formBuffer = new FormBuffer(null);
        }

        internal static T Call<T>(Action<Control, Action<T>> request) where T : class
        {
            using (Form requirer = new Form())
            {
                IntPtr handle = requirer.Handle;
                T answer = null;
                request(requirer, e => answer = e);
                Assert.True(PumpUntil(() => answer != null), "no response");
                return answer;
            }
        }

        internal static bool PumpUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        internal static RemoteResourceProvider.LoginEventArgs Login(string user, string password)
        {
            RemoteResourceProvider.LoginEventArgs answer = Call<RemoteResourceProvider.LoginEventArgs>((c, done) =>
                Welcome.rrp.SendLoginRequest(user, password, false, c, e => done(e)));
            AwaitSaves();
            return answer;
        }

        internal static void Logout()
        {
            Welcome.rrp.Logout();
            AwaitSaves();
        }

        /// <summary>
        /// The program writes a profile on a pool thread, into a file that it shares with no one.
        /// Waits until every work item queued before this call has ended, so that no write is
        /// under way when a test reads the profile or the program writes it again.
        /// </summary>
        static void AwaitSaves()
        {
            using (ManualResetEvent reached = new ManualResetEvent(false))
            {
                ThreadPool.QueueUserWorkItem(state => reached.Set());
                Assert.True(reached.WaitOne(30000));
            }
            Assert.True(PumpUntil(() =>
            {
                int free, max, io;
                ThreadPool.GetAvailableThreads(out free, out io);
                ThreadPool.GetMaxThreads(out max, out io);
                return free == max;
            }));
        }

        /// <summary>
        /// Runs each step on this thread from a timer, in order, once its condition holds, so
        /// that a step may open a modal dialog and the next ones act inside it, as a user would.
        /// Returns when every step has ended; after 60 s the open forms are closed and the test
        /// fails.
        /// </summary>
        internal static void Drive(params Tuple<Func<bool>, Action>[] steps)
        {
            int next = 0, ended = 0;
            Exception error = null;
            Stopwatch clock = Stopwatch.StartNew();
            using (Control marshal = new Control())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                IntPtr handle = marshal.Handle;
                timer.Tick += (sender, e) =>
                {
                    if (error != null || clock.Elapsed > TimeSpan.FromSeconds(60))
                    {
                        error = error ?? new TimeoutException("step " + next + " did not run");
                        timer.Stop();
                        foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
                            open.Close();
                    }
                    else if (next < steps.Length && steps[next].Item1())
                    {
                        // A tick does not come again while one runs, so a step that opens a modal
                        // dialog runs after the tick.
                        Action act = steps[next++].Item2;
                        marshal.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                act();
                                ended++;
                            }
                            catch (Exception failure)
                            {
                                error = failure;
                            }
                        }));
                    }
                };
                timer.Start();
                while (ended < steps.Length && error == null)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            if (error != null)
                throw new Exception("a step failed", error);
        }

        internal static Tuple<Func<bool>, Action> When(Func<bool> ready, Action act)
        {
            return Tuple.Create(ready, act);
        }

        /// <summary>
        /// The open form of that type, the last opened first; null when there is none.
        /// </summary>
        internal static Form Open(string type)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == type && f.Visible);
        }

        internal static void Invoke(object target, string method, object sender = null)
        {
            Type type = target.GetType();
            while (type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// Closes the message box that a step waits for, as its Ok would.
        /// </summary>
        internal static Tuple<Func<bool>, Action> CloseMessageBox()
        {
            return When(() => Open("MessageBoxForm") != null, () => Open("MessageBoxForm").Close());
        }

        /// <summary>
        /// Runs the steps with a culture that writes numbers with a decimal comma, on this thread
        /// and on the pool threads that carry the requests, as on a device set to Italian.
        /// </summary>
        internal static void InCommaCulture(Action steps)
        {
            CultureInfo comma = new CultureInfo("it-IT"), before = Thread.CurrentThread.CurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = comma;
            try
            {
                steps();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        /// <summary>
        /// What one paint of the control draws, as PNG bytes.
        /// </summary>
        internal static byte[] Picture(Control control)
        {
            using (Bitmap picture = new Bitmap(control.Width, control.Height))
            using (MemoryStream png = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(picture))
                    Paint(control, g);
                picture.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        internal static void Paint(Control control, Graphics g)
        {
            control.GetType().GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new PaintEventArgs(g, control.ClientRectangle) });
        }

        internal static object Field(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
