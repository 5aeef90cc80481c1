/*
 * Tests that build the main Hangouts form in-process, work its controls, and check the controls,
 * the HangoutsNotificator registry key and the forms named Notificator. Each test starts from a
 * deleted key and ends with every open form disposed, and the assembly attribute runs tests one at
 * a time, as they share that key, Application.OpenForms and the message loop. LoginTests reuses
 * the static helpers, and Call and the notifyIcon lookup use reflection to reach non-public
 * members.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HangoutsNotificator;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HangoutsNotificator.Tests
{
    /// <summary>Drives the main window as Program creates it; the test command gives the host a temporary HOME, where Mono keeps the registry.</summary>
    public class WindowTests : IDisposable
    {
        public WindowTests()
        {
            // The false argument keeps a missing key from throwing, so the first test starts
            // cleanly too.
            Registry.CurrentUser.DeleteSubKeyTree("HangoutsNotificator", false);
        }

        public void Dispose() => CloseAll();

        internal static void CloseAll()
        {
            // Copied to a list first, since disposing a form removes it from Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }

        internal static RegistryKey Settings => Registry.CurrentUser.CreateSubKey("HangoutsNotificator");

        internal static Hangouts Open()
        {
            Hangouts window = new Hangouts();
            window.Show();
            // Half a second of message handling lets the form finish showing before its state is
            // reset.
            Pump(() => false, 500);
            // Under a window manager Mono's X11 driver can leave a form iconified when Show runs
            // again from Resize while it is being mapped; the tests start from a normal window.
            window.WindowState = FormWindowState.Normal;
            Pump(() => false, 300);
            return window;
        }

        /// <summary>Runs the message loop until the condition holds or 20 s pass.</summary>
        internal static bool Pump(Func<bool> condition, int milliseconds = 20000)
        {
            // The loop body runs at least once, and the result is the condition checked again
            // after the loop, so Pump(() => true, 300) is a single pass and Pump(() => false, 500)
            // is a plain wait of about 500 ms.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            } while (!condition() && DateTime.Now < end);
            return condition();
        }

        /// <summary>
        /// Searches nested controls too; Single throws when the name matches no control or more
        /// than one.
        /// </summary>
        internal static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Reaches only non-public instance methods, used here to raise protected handlers such as
        /// OnClick, OnDoubleClick and OnShown.
        /// </summary>
        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        /// <summary>
        /// Notification windows are recognised by the form name Notificator, which the positioning
        /// window shares.
        /// </summary>
        internal static Form[] Notifications() => Application.OpenForms.Cast<Form>().Where(f => f.Name == "Notificator").ToArray();

        internal static string[] Messages(Form notification) =>
            Find<ListBox>(notification, "listBoxNotification").Items.Cast<string>().ToArray();

        [Fact]
        public void StartTitleShowsAssemblyVersion()
        {
            Hangouts window = Open();
            Assert.Equal("Hangouts " + typeof(Hangouts).Assembly.GetName().Version, window.Text);
        }

        [Fact]
        public void CheckBoxChangeSavesAllSixFlagsAndNewWindowLoadsThem()
        {
            Hangouts window = Open();
            Find<CheckBox>(window, "checkBoxHideWhenMinimize").Checked = true;
            string[] names = { "checkBoxAutoStart", "checkBoxAutoLogin", "checkBoxHideWhenMinimize", "checkBoxNotifications", "checkBoxMinimizeAtStartup", "checkBoxNotificationsSound" };
            // Changing one box writes all six, each as the string "0" or "1".
            Assert.Equal(new[] { "0", "0", "1", "0", "0", "0" }, names.Select(n => Settings.GetValue(n)));
            window.Dispose();

            // Constructed without Show, so the checked states come from the constructor's registry
            // read.
            Hangouts again = new Hangouts();
            Assert.Equal(new[] { false, false, true, false, false, false }, names.Select(n => Find<CheckBox>(again, n).Checked));
        }

        [Fact]
        public void CredentialsAreSavedWithProtectedPasswordAndLoadedBack()
        {
            Hangouts window = Open();
            Find<TextBox>(window, "textBoxNick").Text = "alice";
            Find<TextBox>(window, "textBoxPass").Text = "secret";
            Assert.Equal("alice", Settings.GetValue("textBoxNick"));
            // The password is stored as bytes protected with DPAPI for the current user and no
            // extra entropy, holding UTF-8 text.
            byte[] stored = Assert.IsType<byte[]>(Settings.GetValue("textBoxPass"));
            Assert.Equal("secret", Encoding.UTF8.GetString(ProtectedData.Unprotect(stored, null, DataProtectionScope.CurrentUser)));
            window.Dispose();

            Hangouts again = new Hangouts();
            Assert.Equal("alice", Find<TextBox>(again, "textBoxNick").Text);
            Assert.Equal("secret", Find<TextBox>(again, "textBoxPass").Text);
        }

        [Fact]
        public void PlainPasswordIsResavedProtectedAndBadBlobGivesEmpty()
        {
            // A password left as a plain string is still read, then written back in protected
            // form.
            Settings.SetValue("textBoxPass", "old");
            Assert.Equal("old", Find<TextBox>(new Hangouts(), "textBoxPass").Text);
            Assert.IsType<byte[]>(Settings.GetValue("textBoxPass"));

            Settings.SetValue("textBoxPass", new byte[] { 1, 2, 3 }, RegistryValueKind.Binary);
            Assert.Equal("", Find<TextBox>(new Hangouts(), "textBoxPass").Text);
        }

        [Fact]
        public void AutoStartWritesAndDeletesRunValue()
        {
            Hangouts window = Open();
            // Opened after each change: on Mono a key handle opened before the program closes its own sees stale values.
            Func<object> run = () =>
            {
                // The Run value holds the executable's path while auto-start is on and is deleted
                // when it is turned off.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run")) return key.GetValue("HangoutsNotificator");
            };
            Find<CheckBox>(window, "checkBoxAutoStart").Checked = true;
            Assert.Equal(Application.ExecutablePath, run());
            Find<CheckBox>(window, "checkBoxAutoStart").Checked = false;
            Assert.Null(run());
        }

        [Fact]
        public void NotificationTestShowsMessageAndClickClosesAndShowsMainWindow()
        {
            Hangouts window = Open();
            Find<Button>(window, "buttonNotificationTest").PerformClick();
            // With notifications off, the test button opens no window.
            Assert.Empty(Notifications());

            Find<CheckBox>(window, "checkBoxNotifications").Checked = true;
            Find<Button>(window, "buttonNotificationTest").PerformClick();
            // A second click adds to the open window instead of opening another, giving two
            // entries in one form.
            Find<Button>(window, "buttonNotificationTest").PerformClick();
            Form notification = Notifications().Single();
            Assert.Equal(new[] { "pokusná zpráva", "pokusná zpráva" }, Messages(notification));
            window.Hide();

            // Raising OnClick by reflection acts as a user's click on the notification.
            Call(notification, "OnClick", EventArgs.Empty);
            Assert.True(Pump(() => Notifications().Length == 0 && window.Visible));
        }

        [Fact]
        public void PositionWindowSavesBoundsUsedByNextNotification()
        {
            Hangouts window = Open();
            Find<Button>(window, "buttonSetPosition").PerformClick();
            Form positioning = Notifications().Single();
            Pump(() => true, 300);
            positioning.SetBounds(120, 140, 300, 180);
            Pump(() => true, 300);
            positioning.Close();
            // Closing the positioning window saves its bounds as strings, here width 300 and top
            // 140.
            Assert.Equal("300", Settings.GetValue("nWindowWidth"));
            Assert.Equal("140", Settings.GetValue("nWindowTop"));

            Find<CheckBox>(window, "checkBoxNotifications").Checked = true;
            Find<Button>(window, "buttonNotificationTest").PerformClick();
            Form notification = Notifications().Single();
            // Waits up to 2 s for the new window to move to the saved left edge before all four
            // values are compared.
            Pump(() => notification.Left == 120, 2000);
            Assert.Equal(new[] { 120, 140, 300, 180 }, new[] { notification.Left, notification.Top, notification.Width, notification.Height });
        }

        [Fact]
        public void MinimizeHidesToTrayAndDoubleClickShowsAgain()
        {
            Hangouts window = Open();
            Find<CheckBox>(window, "checkBoxHideWhenMinimize").Checked = true;
            // The tray icon is a private field, read by reflection to check its visibility.
            NotifyIcon icon = (NotifyIcon)typeof(Hangouts).GetField("notifyIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
            window.WindowState = FormWindowState.Minimized;
            Assert.True(Pump(() => !window.Visible));
            Assert.True(icon.Visible);

            Call(icon, "OnDoubleClick", EventArgs.Empty);
            Assert.True(Pump(() => window.Visible && window.WindowState == FormWindowState.Normal));
            Assert.False(icon.Visible);
        }

        [Fact]
        public void MinimizeAtStartupMinimizesWhenShown()
        {
            Hangouts window = Open();
            Find<CheckBox>(window, "checkBoxMinimizeAtStartup").Checked = true;
            // OnShown is called directly, so the newly set option is applied without reopening the
            // window.
            Call(window, "OnShown", EventArgs.Empty);
            Assert.True(Pump(() => window.WindowState == FormWindowState.Minimized));
        }
    }
}
