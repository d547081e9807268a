using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using Xunit;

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
            return Call<RemoteResourceProvider.LoginEventArgs>((c, done) =>
                Welcome.rrp.SendLoginRequest(user, password, false, c, e => done(e)));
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
