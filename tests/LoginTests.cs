/*
 * End-to-end tests that run a Python HTTP service as a child process on a free loopback port,
 * route the program's browser to it through environment variables, and drive the Hangouts window
 * through its controls, judging results by the state label and the notification forms. xUnit
 * builds a new instance per test, so each test clears the registry key and starts its own service,
 * and Dispose kills the service and disposes every open form.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HangoutsNotificator;
using Microsoft.Win32;
using Xunit;
using static HangoutsNotificator.Tests.WindowTests;

namespace HangoutsNotificator.Tests
{
    /// <summary>Logs in, receives messages and loses the connection against the service stand-in, with the
    /// program's page address mapped to it through the browser engine stand-in's setting.</summary>
    public class LoginTests : IDisposable
    {
        private readonly Process service;
        private readonly string address;

        public LoginTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree("HangoutsNotificator", false);
            // Listening on port 0 makes the system choose a free port, which is read back and
            // released so the service can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "http://127.0.0.1:" + port;

            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "service", "service.py");
            // The service gets the port and one account, alice with password secret, which
            // LoginWith("secret") matches.
            service = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {port} alice:secret") { UseShellExecute = false });
            // A WebException means the service is not answering yet; after 10 s without an answer
            // the constructor fails.
            Assert.True(Pump(() => { try { new WebClient().DownloadString(address); return true; } catch (WebException) { return false; } }, 10000));

            // Set before any Hangouts window exists, so its browser uses the webkit engine and
            // fetches for hangouts.google.com go to the local service.
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            Environment.SetEnvironmentVariable("MONO_WEBKIT_HOSTS", "hangouts.google.com=" + address);
        }

        public void Dispose()
        {
            if (!service.HasExited) service.Kill();
            CloseAll();
        }

        /// <summary>
        /// Returns right after the click; callers pump the message loop to let the pages load.
        /// </summary>
        private static Hangouts LoginWith(string password)
        {
            Hangouts window = Open();
            Find<CheckBox>(window, "checkBoxNotifications").Checked = true;
            Find<TextBox>(window, "textBoxNick").Text = "alice";
            Find<TextBox>(window, "textBoxPass").Text = password;
            Find<Button>(window, "buttonLogin").PerformClick();
            return window;
        }

        private static bool LoggedIn(Hangouts window) => Find<Label>(window, "labelState").Text == "state: logged in";

        private void Send(string text) =>
            new WebClient().UploadValues(address + "/send", new NameValueCollection { { "from", "bob" }, { "to", "alice" }, { "text", text } });

        [Fact]
        public void LoginButtonWalksThePagesToLoggedIn()
        {
            Hangouts window = LoginWith("secret");
            Assert.True(Pump(() => LoggedIn(window)));
        }

        [Fact]
        public void WrongPasswordNeverLogsIn()
        {
            Hangouts window = LoginWith("wrong");
            // Five seconds without the logged-in label count as a refused login, and the state
            // must stay at password entry.
            Assert.False(Pump(() => LoggedIn(window), 5000));
            Assert.Equal("state: PassEntering", Find<Label>(window, "labelState").Text);
        }

        [Fact]
        public void StoredCredentialsLogInAtStart()
        {
            // Written before Open, so the new window reads them in its constructor and logs in by
            // itself.
            Settings.SetValue("textBoxNick", "alice");
            Settings.SetValue("textBoxPass", "secret");
            Settings.SetValue("checkBoxAutoLogin", "1");
            Hangouts window = Open();
            Assert.True(Pump(() => LoggedIn(window)));
        }

        [Fact]
        public void MessagesWhileMinimizedStackInNotificationOnce()
        {
            Hangouts window = LoginWith("secret");
            Assert.True(Pump(() => LoggedIn(window)));
            window.WindowState = FormWindowState.Minimized;
            // Half a second of message handling lets the minimize take effect before the first
            // message arrives.
            Pump(() => false, 500);

            Send("hi");
            Assert.True(Pump(() => Notifications().Length == 1));
            // Pumping 2.5 s more gives a second notification form time to appear, which Single
            // would then reject.
            Pump(() => false, 2500);
            Assert.Equal(new[] { "bob says: hi" }, Messages(Notifications().Single()));

            Send("are you there?");
            Assert.True(Pump(() => Messages(Notifications().Single()).Length == 2));
            Assert.Equal(new[] { "bob says: hi", "bob says: are you there?" }, Messages(Notifications().Single()));
        }

        [Fact]
        public void StoppedServiceGivesOneConnectionLostNotification()
        {
            Hangouts window = LoginWith("secret");
            Assert.True(Pump(() => LoggedIn(window)));
            service.Kill();

            Assert.True(Pump(() => Notifications().Length == 1));
            Pump(() => false, 2500);
            Assert.Equal(new[] { "connection was lost" }, Messages(Notifications().Single()));
            Assert.Equal("state: Idle", Find<Label>(window, "labelState").Text);
        }
    }
}
