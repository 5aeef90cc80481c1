/*
 * Hosts the Hangouts web page in an embedded browser, signs in on its own, and turns page-title
 * changes into popup notifications while the window is hidden or minimized. A 200 ms timer drives
 * the LoginState machine: on each tick it looks in the page DOM for the element that marks the
 * current step as done, fills or clicks fields, and moves eLoginState on. CheckSkipSomeSteps jumps
 * ahead when the page is already further along. Settings and the DPAPI-protected password are kept
 * under a per-user registry key, loaded once in the constructor and rewritten by the change
 * handlers only after bAfterInit is set. Minimizing can hide the form into the tray icon, and
 * notifications share one Notificator window whose closing clears the list of titles already seen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using Microsoft.Win32;

namespace HangoutsNotificator
{
    public partial class Hangouts : Form
    {
        /// <summary>
        /// WinInet option passed to InternetSetOption in LoadPage, with a null handle and an empty
        /// buffer, so each new login starts from a fresh browser session.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        [System.Runtime.InteropServices.DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// Steps of the automatic sign-in. timerPeriodic_Tick runs the done-check of the current
        /// state and calls the next step's action, and that action moves the state forward only
        /// when it found the element it needs.
        /// </summary>
        public  enum LoginState
        {
            Idle,
            WaitingToLoading,
            LoadingPage,           
            LoginEntering,
            NickEntering,
            PassEntering           
        }

        /// <summary>
        /// Per-user key named HangoutsNotificator. It holds all settings and the protected
        /// password, and it is also handed to each Notificator.
        /// </summary>
        private RegistryKey RegistryData;

        /// <summary>
        /// Stays false while InitializeComponent and LoadSettings set control values, so the
        /// CheckedChanged and TextChanged handlers do not write those values straight back to the
        /// registry.
        /// </summary>
        private bool bAfterInit = false;        
        private LoginState eLoginState = LoginState.Idle;
        /// <summary>
        /// Set once a sign-out link is found. Idle ticks use it to detect a lost connection, and it
        /// gates title-based notifications.
        /// </summary>
        private bool bLoggedIn = false;
        private Notificator NotificatorWindow = null;
        
        /// <summary>
        /// Titles already notified since the notification window last closed, so a repeated title
        /// does not pop up again.
        /// </summary>
        private List<string> arrLastReceivedNotification;

        /// <summary>
        /// Set when the window is minimized at startup, so the tray balloon is shown only on that
        /// first hide.
        /// </summary>
        private bool bShowBalloon = false;

        public Hangouts()
        {
            // Opened first because LoadSettings reads from it and every handler writes to it.
            this.RegistryData = Registry.CurrentUser.CreateSubKey("HangoutsNotificator");

            // Writes the emulation value before InitializeComponent creates the browser control
            // and sets its Url.
            WebBrowserVersionEmulation();

            InitializeComponent();
            LoadSettings();
            arrLastReceivedNotification = new List<string>();

            // Set only after the controls hold their loaded values; from here on, edits are saved.
            this.bAfterInit = true;

           // Auto-login needs a nick, a password and the option checked. If the browser Document
           // is still null here, LoadPage leaves WaitingToLoading and the timer retries until it
           // can navigate.
           if (textBoxNick.Text.Length > 0 && textBoxPass.Text.Length > 0 && checkBoxAutoLogin.Checked)
            {
                LoadPage();
            }

            this.webBrowser.DocumentTitleChanged += new EventHandler(webBrowser_DocumentTitleChanged);

            this.Text = "Hangouts " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        /// <summary>
        /// Stores a DWORD named after this process's executable under the current user's
        /// FEATURE_BROWSER_EMULATION key, creating the key when it is missing.
        /// </summary>
        private static void WebBrowserVersionEmulation()
        {
            String appName = Process.GetCurrentProcess().ProcessName + ".exe";

            RegistryKey Key = Registry.CurrentUser.OpenSubKey(
                "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (Key == null) Key = Registry.CurrentUser.CreateSubKey(
                "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
            if (Key != null)
            {
                Key.SetValue(appName, 11001, RegistryValueKind.DWord);
                Key.Close();
            }
        }

        /// <summary>
        /// Each check box is true only when its stored string is exactly "1". A missing value
        /// defaults to "", so on first run all six boxes come out unchecked even though the
        /// designer checks them.
        /// </summary>
        private void LoadSettings()
        {
            this.checkBoxAutoStart.Checked = ((string)this.RegistryData.GetValue("checkBoxAutoStart", "") == "1");
            this.checkBoxAutoLogin.Checked = ((string)this.RegistryData.GetValue("checkBoxAutoLogin", "") == "1");
            this.checkBoxHideWhenMinimize.Checked = ((string)this.RegistryData.GetValue("checkBoxHideWhenMinimize", "") == "1");
            this.checkBoxNotifications.Checked = ((string)this.RegistryData.GetValue("checkBoxNotifications", "") == "1");
            this.checkBoxMinimizeAtStartup.Checked = ((string)this.RegistryData.GetValue("checkBoxMinimizeAtStartup", "") == "1");
            this.checkBoxNotificationsSound.Checked = ((string)this.RegistryData.GetValue("checkBoxNotificationsSound", "") == "1");

            this.textBoxNick.Text = (string)this.RegistryData.GetValue("textBoxNick", "");
            this.textBoxPass.Text = LoadPassword();                       
        }

        /// <summary>
        /// Two stored forms are accepted. Binary data is decrypted with the current user's DPAPI
        /// scope. A plain string is returned as it is and, if not empty, re-saved encrypted, so the
        /// next load takes the binary path.
        /// </summary>
        private string LoadPassword()
        {
            object value = this.RegistryData.GetValue("textBoxPass", "");
            byte[] protectedBytes = value as byte[];
            if (protectedBytes == null)
            {
                string plain = (string)value;
                if (plain.Length > 0)
                {
                    SavePassword(plain);
                }
                return plain;
            }
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                // Data protected under another user or profile cannot be decrypted, so the
                // password field simply starts empty.
                return "";
            }
        }

        private void SavePassword(string password)
        {
            // Stored as REG_BINARY, so LoadPassword sees a byte array and decrypts it instead of
            // treating it as a plain string.
            byte[] protectedBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            this.RegistryData.SetValue("textBoxPass", protectedBytes, RegistryValueKind.Binary);
        }

        /// <summary>
        /// Runs every 200 ms. Each state waits for its own done-marker, so a slow page only costs
        /// extra ticks. No state has a timeout, and PassEntering stays until a sign-out link
        /// appears.
        /// </summary>
        private void timerPeriodic_Tick(object sender, EventArgs e)
        {
            switch (this.eLoginState)
            {
                case LoginState.Idle:
                    // A sign-out link that was present and is now gone counts as a lost session.
                    // bLoggedIn is cleared so the message is raised once.
                    if (this.bLoggedIn && !this.IsPassEnterDone(this.GetRootHtmlElement()))
                    {
                        this.bLoggedIn = false;
                        this.AddNotification("connection was lost");
                    }
                    labelState.Text = (this.bLoggedIn) ? "state: logged in" : "state: Idle";
                    break;

                case LoginState.WaitingToLoading:
                    // Repeated on every tick until the browser has a Document to navigate.
                    this.LoadPage();                    
                    labelState.Text = "state: WaitingToLoading";
                    break;

                case LoginState.LoadingPage:
                    // Returns early when the page is already past this step, for example when it
                    // opens already signed in.
                    if (CheckSkipSomeSteps()) { break; }
                    if (this.IsLoadPageDone(this.GetRootHtmlElement()))
                    {                        
                        this.LoginEnter(this.GetRootHtmlElement());
                    }
                    labelState.Text = "state: LoadingPage";
                    break;

                case LoginState.LoginEntering:
                    if (CheckSkipSomeSteps()) { break; }
                    if (IsLoginEnterDone(this.GetRootHtmlElement()))
                    {                        
                        this.NickEnter(this.GetRootHtmlElement());
                    }
                    labelState.Text = "state: LoginEntering";
                    break;

                case LoginState.NickEntering:
                    if (CheckSkipSomeSteps()) { break; }
                    if (IsNickEnterDone(this.GetRootHtmlElement()))
                    {                        
                        this.PassEnter(this.GetRootHtmlElement());
                    }
                    labelState.Text = "state: NickEntering";
                    break;
                
                case LoginState.PassEntering:
                    // Only this check ends the sequence; it switches to Idle, where the connection
                    // watch begins.
                    if (this.IsPassEnterDone(this.GetRootHtmlElement()))
                    {
                        this.eLoginState = LoginState.Idle;
                        this.bLoggedIn = true;
                    }
                    labelState.Text = "state: PassEntering";
                    break;
            }
        }

        /// <summary>
        /// Looks ahead one or more steps. In LoadingPage, a sign-out link means the user is already
        /// signed in, so it goes straight to Idle. In LoginEntering, a visible password field means
        /// the email step was skipped, so it goes to NickEntering. Every other state returns false.
        /// </summary>
        private bool CheckSkipSomeSteps()
        {
            switch (this.eLoginState)
            {
                case LoginState.LoadingPage:
                    {
                        if (IsPassEnterDone(this.GetRootHtmlElement()))
                        {
                            this.eLoginState = LoginState.Idle;
                            this.bLoggedIn = true;
                            return true;
                        }
                    }
                    break;

                case LoginState.LoginEntering:
                    {
                        if (IsNickEnterDone(this.GetRootHtmlElement()))
                        {
                            this.eLoginState = LoginState.NickEntering;
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Clears the logged-in flag and the session, then navigates only if a Document exists.
        /// Otherwise it leaves WaitingToLoading, and the timer calls it again.
        /// </summary>
        private void LoadPage()
        {
            bLoggedIn = false;
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);

            this.eLoginState = LoginState.WaitingToLoading;
            if (this.webBrowser.Document != null && this.webBrowser.Document.Window != null)
            {
                this.webBrowser.Document.Window.Navigate("https://hangouts.google.com/");
                this.eLoginState = LoginState.LoadingPage;
            }
        }

        /// <summary>
        /// The page counts as loaded once any link whose href contains ServiceLogin appears in the
        /// body.
        /// </summary>
        private bool IsLoadPageDone(HtmlElement RootElement)
        {
            if (FindHrefContains(RootElement, "ServiceLogin") != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clicks the first matching link. If none is found, the state stays LoadingPage and the
        /// next tick tries again.
        /// </summary>
        private void LoginEnter(HtmlElement RootElement)
        {            
            HtmlElement elem = FindHrefContains(RootElement, "ServiceLogin");            
            if (elem != null)
            {
                elem.InvokeMember("click");
                this.eLoginState = LoginState.LoginEntering;                
            }                        
        }

        /// <summary>
        /// Ignores RootElement and looks up the Email field by id in the whole document.
        /// </summary>
        private bool IsLoginEnterDone(HtmlElement RootElement)
        {
            if (this.webBrowser.Document.GetElementById("Email") != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The state moves to NickEntering only when both the Email field and the next button
        /// exist. Otherwise the field is refilled on later ticks until both are found.
        /// </summary>
        private void NickEnter(HtmlElement RootElement)
        {            
            HtmlElement InputField = this.webBrowser.Document.GetElementById("Email");
            if (InputField != null)
            {
                InputField.SetAttribute("value", this.textBoxNick.Text);

                HtmlElement SendButton = this.webBrowser.Document.GetElementById("next");
                if (SendButton != null)
                {
                    SendButton.InvokeMember("click");
                    this.eLoginState = LoginState.NickEntering;
                }
            }
        }

        private bool IsNickEnterDone(HtmlElement RootElement)
        {
            if (this.webBrowser.Document.GetElementById("Passwd") != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as NickEnter, using the Passwd field and the SignIn button. The password is
        /// taken from the text box, which holds the decrypted value.
        /// </summary>
        private void PassEnter(HtmlElement RootElement)
        {            
            HtmlElement InputField = this.webBrowser.Document.GetElementById("Passwd");
            if (InputField != null)
            {
                InputField.SetAttribute("value", this.textBoxPass.Text);

                HtmlElement SendButton = this.webBrowser.Document.GetElementById("SignIn");
                if (SendButton != null)
                {
                    SendButton.InvokeMember("click");
                    this.eLoginState = LoginState.PassEntering;
                }
            }
        }

        /// <summary>
        /// Signed in is detected by any link whose href contains SignOut. A null root returns
        /// false, so a page with no body counts as not signed in.
        /// </summary>
        private bool IsPassEnterDone(HtmlElement RootElement)
        {            
            if (FindHrefContains(RootElement, "SignOut") != null)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Shared by all six check boxes. Any single change rewrites every flag, then adds or
        /// removes this executable's entry in the current user's Run key. DeleteValue with false
        /// does not throw when the entry is already absent.
        /// </summary>
        private void checkBoxNotifications_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bAfterInit)
            {
                this.RegistryData.SetValue("checkBoxAutoStart", this.checkBoxAutoStart.Checked ? "1" : "0");
                this.RegistryData.SetValue("checkBoxAutoLogin", this.checkBoxAutoLogin.Checked ? "1" : "0");
                this.RegistryData.SetValue("checkBoxHideWhenMinimize", this.checkBoxHideWhenMinimize.Checked ? "1" : "0");
                this.RegistryData.SetValue("checkBoxNotifications", this.checkBoxNotifications.Checked ? "1" : "0");
                this.RegistryData.SetValue("checkBoxMinimizeAtStartup", this.checkBoxMinimizeAtStartup.Checked ? "1" : "0");
                this.RegistryData.SetValue("checkBoxNotificationsSound", this.checkBoxNotificationsSound.Checked ? "1" : "0");
                                
                RegistryKey rkApp = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (this.checkBoxAutoStart.Checked)                     
                    rkApp.SetValue("HangoutsNotificator", Application.ExecutablePath);                
                else                 
                    rkApp.DeleteValue("HangoutsNotificator", false);                
                rkApp.Close();
            }
        }

        /// <summary>
        /// Shared by the nick and password boxes. Each keystroke in either one saves both, with the
        /// password re-encrypted every time.
        /// </summary>
        private void textBoxPass_TextChanged(object sender, EventArgs e)
        {
            if (this.bAfterInit)
            {
                this.RegistryData.SetValue("textBoxNick", this.textBoxNick.Text);
                SavePassword(this.textBoxPass.Text);                                
            }
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            LoadPage();
        }

        /// <summary>
        /// Returns the body, or null before any document has loaded. FindHrefContains treats null
        /// as no match.
        /// </summary>
        private HtmlElement GetRootHtmlElement()
        {
            if (this.webBrowser.Document != null)
                return this.webBrowser.Document.Body;

            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search. Each child's href is tested before its subtree is
        /// searched, and the first match ends the walk. A child without an href gives an empty
        /// string, which only matches an empty search text.
        /// </summary>
        private HtmlElement FindHrefContains(HtmlElement SourceElement, string strHrefContains)
        {
            HtmlElement Result = null;
            if (SourceElement != null && SourceElement.Children != null)
            {
                foreach (HtmlElement Element in SourceElement.Children)
                {
                    if (Element.GetAttribute("href").IndexOf(strHrefContains) != -1)
                    {
                        return Element;
                    }
                    if ((Result = FindHrefContains(Element, strHrefContains)) != null)
                    {
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Hiding is done only when the hide-when-minimize option is checked; otherwise a minimized
        /// window stays in the taskbar. Showing always removes the tray icon and brings the form
        /// back.
        /// </summary>
        private void ShowHide(bool bHide)
        {
            if (bHide)
            {
                if (this.checkBoxHideWhenMinimize.Checked)
                {
                    this.notifyIcon.Visible = true;
                    if (this.bShowBalloon)
                    {
                        this.bShowBalloon = false;
                        this.notifyIcon.ShowBalloonTip(500);
                    }
                    this.Hide();
                }
            }
            else
            {
                this.notifyIcon.Visible = false;
                Show();                
                // Only a minimized window is restored, so a maximized one stays maximized. Setting
                // WindowState to Normal raises Resize, which calls ShowHide(false) again; that call
                // shows the window once more and does no other harm.
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;

                // for sure that is the window on top
                TopMost = true;
                // Turning TopMost on and then off raises the window above others without leaving
                // it pinned on top.
                TopMost = false;
            }
        }

        /// <summary>
        /// Passes the current visibility, so a double-click hides a visible window, subject to the
        /// option, and shows a hidden one.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowHide(this.Visible);
        }

        /// <summary>
        /// Raised for every size or state change. Normal and maximized both count as shown, so a
        /// plain resize also calls ShowHide(false).
        /// </summary>
        private void Hangouts_Resize(object sender, EventArgs e)
        {
            switch (this.WindowState)
            {
                case FormWindowState.Minimized:
                    ShowHide(true);
                    break;

                case FormWindowState.Normal:
                    ShowHide(false);
                    break;

                case FormWindowState.Maximized:
                    ShowHide(false);
                    break;
            }
        }

        private void Hangouts_Shown(object sender, EventArgs e)
        {
            if (this.checkBoxMinimizeAtStartup.Checked)
            {
                this.bShowBalloon = true;
                // Deferred until the window is mapped; Mono's X11 driver drops a minimize made
                // inside Shown.
                this.BeginInvoke((MethodInvoker)(() => this.WindowState = FormWindowState.Minimized));
            }
        }

        /// <summary>
        /// Opens a fresh Notificator in positioning mode using the shared registry key. Unlike
        /// AddNotification, it attaches no FormClosed handler here.
        /// </summary>
        private void buttonSetPosition_Click(object sender, EventArgs e)
        {
            NotificatorWindow = new Notificator();
            NotificatorWindow.SetRegistryKey(this.RegistryData);
            NotificatorWindow.Show();
            NotificatorWindow.SetPositioningEnable(true);
        }

        /// <summary>
        /// Does nothing, not even the sound, when notifications are off. An existing window is
        /// reused while visible; otherwise a new one is created, wired to NotificationClose, and
        /// shown before the text is added.
        /// </summary>
        private void AddNotification(string strNotification)
        {
            if (this.checkBoxNotifications.Checked)
            {
                if (NotificatorWindow == null || !NotificatorWindow.Visible)                 
                {
                    NotificatorWindow = new Notificator();
                    NotificatorWindow.FormClosed += new FormClosedEventHandler(this.NotificationClose);
                    NotificatorWindow.SetRegistryKey(this.RegistryData);
                    NotificatorWindow.Show();
                }
                NotificatorWindow.AddNotification(strNotification);

                if (this.checkBoxNotificationsSound.Checked)
                {
                    SoundPlayer player = new SoundPlayer();
                    // Plays the embedded beep resource; SoundPlayer.Play does not wait for the
                    // sound to finish.
                    player.Stream = HangoutsNotificator.Properties.Resources.beep;
                    player.Play(); 
                }
            }
        }

        /// <summary>
        /// Notifies only while signed in and while the form is hidden or minimized. A title that is
        /// empty, contains Google Hangouts, or was already seen is skipped. For example, title X
        /// arriving twice yields one popup until the notification window closes.
        /// </summary>
        private void webBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
           if (this.bLoggedIn)
            {
                if (!this.Visible
                    || this.WindowState == FormWindowState.Minimized
                   )
                {
                    if (webBrowser.DocumentTitle.IndexOf("Google Hangouts") == -1
                        && webBrowser.DocumentTitle.Length > 0
                        && this.arrLastReceivedNotification.IndexOf(webBrowser.DocumentTitle) == -1
                       )
                    {
                        arrLastReceivedNotification.Add(webBrowser.DocumentTitle);
                        AddNotification(arrLastReceivedNotification.Last());
                    }
                }
            }            
        }

        /// <summary>
        /// Clearing the seen-titles list lets the same titles notify again. The main window is then
        /// shown.
        /// </summary>
        private void NotificationClose(object sender, EventArgs e)
        {
            arrLastReceivedNotification.Clear();
            ShowHide(false);
        }

        private void buttonNotificationTest_Click(object sender, EventArgs e)
        {
            // Goes through AddNotification, so the test follows the notifications and sound
            // options.
            AddNotification("pokusná zpráva");
        }
    }    
}
