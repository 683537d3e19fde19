using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Xunit;

namespace Home.Tests
{
    /// <summary>The start: the app runs as the phone (stubs/AndroidHost) starts it, on a fresh data folder.</summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSignInForm()
        {
            var data = Path.Combine(Path.GetTempPath(), "home-start-" + Guid.NewGuid().ToString("N"));
            var host = Host.Start(new HostOptions { Data = data, Server = "http://127.0.0.1:5080" });
            var screen = host.Screen();
            Assert.IsType<Shared.Phone.Login.AccountLoginForm>(host.TopPage);

            // Nobody has typed yet: the sign-in button is off, and a tap on it leaves the form as it was.
            var login = Line(screen, Shared.Language.StringByID(10104));
            Assert.Contains("[tap, off]", screen[login]);
            host.Run("tap " + Number(screen[login]));
            Assert.Equal(screen, host.Screen());
            Assert.IsType<Shared.Phone.Login.AccountLoginForm>(host.TopPage);

            // With an account and a password typed, the tap asks first for the privacy policy.
            host.Run("type " + Number(screen[Line(screen, Shared.Language.StringByID(10102))]) + " 13800000000");
            host.Run("type " + Number(screen[Line(screen, Shared.Language.StringByID(10103))]) + " 123456");
            screen = host.Screen();
            Assert.Contains("[tap] " + Shared.Language.StringByID(10104), screen[login]);
            host.Run("tap " + Number(screen[login]));
            screen = host.Screen();
            Assert.Contains(screen, l => l.EndsWith(" " + Shared.Language.StringByID(16099)));

            // The back key closes the message.
            host.Run("back");
            host.Screen();
            Assert.IsType<Shared.Phone.Login.AccountLoginForm>(host.TopPage);
        }

        static int Line(System.Collections.Generic.List<string> screen, string text)
        {
            int i = screen.FindIndex(l => l.EndsWith(" " + text) || l.Contains("(" + text + ")"));
            Assert.True(i >= 0, text + " is not on the screen:\n" + string.Join("\n", screen));
            return i;
        }

        static int Number(string line)
        {
            return int.Parse(line.Trim().Split('.')[0]);
        }
    }
}
