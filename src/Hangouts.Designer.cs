namespace HangoutsNotificator
{
    partial class Hangouts
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hangouts));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.timerPeriodic = new System.Windows.Forms.Timer(this.components);
            this.checkBoxAutoLogin = new System.Windows.Forms.CheckBox();
            this.textBoxNick = new System.Windows.Forms.TextBox();
            this.textBoxPass = new System.Windows.Forms.TextBox();
            this.labelNick = new System.Windows.Forms.Label();
            this.labelPass = new System.Windows.Forms.Label();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxNotificationsSound = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimizeAtStartup = new System.Windows.Forms.CheckBox();
            this.labelState = new System.Windows.Forms.Label();
            this.checkBoxNotifications = new System.Windows.Forms.CheckBox();
            this.checkBoxHideWhenMinimize = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoStart = new System.Windows.Forms.CheckBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.buttonSetPosition = new System.Windows.Forms.Button();
            this.buttonNotificationTest = new System.Windows.Forms.Button();
            this.labelSchematic = new System.Windows.Forms.Label();
            this.groupBoxSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(28, 12);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1168, 638);
            this.webBrowser.TabIndex = 2;
            this.webBrowser.Url = new System.Uri("https://hangouts.google.com/", System.UriKind.Absolute);
            // 
            // timerPeriodic
            // 
            this.timerPeriodic.Enabled = true;
            this.timerPeriodic.Interval = 200;
            this.timerPeriodic.Tick += new System.EventHandler(this.timerPeriodic_Tick);
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.AutoSize = true;
            this.checkBoxAutoLogin.Checked = true;
            this.checkBoxAutoLogin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(45, 71);
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(72, 17);
            this.checkBoxAutoLogin.TabIndex = 3;
            this.checkBoxAutoLogin.Text = "auto login";
            this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
            this.checkBoxAutoLogin.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // textBoxNick
            // 
            this.textBoxNick.Location = new System.Drawing.Point(45, 19);
            this.textBoxNick.Name = "textBoxNick";
            this.textBoxNick.Size = new System.Drawing.Size(100, 20);
            this.textBoxNick.TabIndex = 4;
            this.textBoxNick.TextChanged += new System.EventHandler(this.textBoxPass_TextChanged);
            // 
            // textBoxPass
            // 
            this.textBoxPass.Location = new System.Drawing.Point(45, 45);
            this.textBoxPass.Name = "textBoxPass";
            this.textBoxPass.PasswordChar = '*';
            this.textBoxPass.Size = new System.Drawing.Size(100, 20);
            this.textBoxPass.TabIndex = 5;
            this.textBoxPass.TextChanged += new System.EventHandler(this.textBoxPass_TextChanged);
            // 
            // labelNick
            // 
            this.labelNick.AutoSize = true;
            this.labelNick.Location = new System.Drawing.Point(10, 22);
            this.labelNick.Name = "labelNick";
            this.labelNick.Size = new System.Drawing.Size(29, 13);
            this.labelNick.TabIndex = 6;
            this.labelNick.Text = "Nick";
            // 
            // labelPass
            // 
            this.labelPass.AutoSize = true;
            this.labelPass.Location = new System.Drawing.Point(9, 48);
            this.labelPass.Name = "labelPass";
            this.labelPass.Size = new System.Drawing.Size(30, 13);
            this.labelPass.TabIndex = 7;
            this.labelPass.Text = "Pass";
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.checkBoxNotificationsSound);
            this.groupBoxSettings.Controls.Add(this.checkBoxMinimizeAtStartup);
            this.groupBoxSettings.Controls.Add(this.labelState);
            this.groupBoxSettings.Controls.Add(this.checkBoxNotifications);
            this.groupBoxSettings.Controls.Add(this.checkBoxHideWhenMinimize);
            this.groupBoxSettings.Controls.Add(this.checkBoxAutoStart);
            this.groupBoxSettings.Controls.Add(this.textBoxNick);
            this.groupBoxSettings.Controls.Add(this.checkBoxAutoLogin);
            this.groupBoxSettings.Controls.Add(this.labelPass);
            this.groupBoxSettings.Controls.Add(this.labelNick);
            this.groupBoxSettings.Controls.Add(this.textBoxPass);
            this.groupBoxSettings.Location = new System.Drawing.Point(1202, 12);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(170, 241);
            this.groupBoxSettings.TabIndex = 8;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // checkBoxNotificationsSound
            // 
            this.checkBoxNotificationsSound.AutoSize = true;
            this.checkBoxNotificationsSound.Checked = true;
            this.checkBoxNotificationsSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNotificationsSound.Location = new System.Drawing.Point(45, 186);
            this.checkBoxNotificationsSound.Name = "checkBoxNotificationsSound";
            this.checkBoxNotificationsSound.Size = new System.Drawing.Size(114, 17);
            this.checkBoxNotificationsSound.TabIndex = 13;
            this.checkBoxNotificationsSound.Text = "notifications sound";
            this.checkBoxNotificationsSound.UseVisualStyleBackColor = true;
            this.checkBoxNotificationsSound.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // checkBoxMinimizeAtStartup
            // 
            this.checkBoxMinimizeAtStartup.AutoSize = true;
            this.checkBoxMinimizeAtStartup.Checked = true;
            this.checkBoxMinimizeAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMinimizeAtStartup.Location = new System.Drawing.Point(45, 117);
            this.checkBoxMinimizeAtStartup.Name = "checkBoxMinimizeAtStartup";
            this.checkBoxMinimizeAtStartup.Size = new System.Drawing.Size(112, 17);
            this.checkBoxMinimizeAtStartup.TabIndex = 12;
            this.checkBoxMinimizeAtStartup.Text = "minimize at startup";
            this.checkBoxMinimizeAtStartup.UseVisualStyleBackColor = true;
            this.checkBoxMinimizeAtStartup.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(10, 216);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(53, 13);
            this.labelState.TabIndex = 11;
            this.labelState.Text = "state: Idle";
            // 
            // checkBoxNotifications
            // 
            this.checkBoxNotifications.AutoSize = true;
            this.checkBoxNotifications.Checked = true;
            this.checkBoxNotifications.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNotifications.Location = new System.Drawing.Point(45, 163);
            this.checkBoxNotifications.Name = "checkBoxNotifications";
            this.checkBoxNotifications.Size = new System.Drawing.Size(82, 17);
            this.checkBoxNotifications.TabIndex = 10;
            this.checkBoxNotifications.Text = "notifications";
            this.checkBoxNotifications.UseVisualStyleBackColor = true;
            this.checkBoxNotifications.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // checkBoxHideWhenMinimize
            // 
            this.checkBoxHideWhenMinimize.AutoSize = true;
            this.checkBoxHideWhenMinimize.Checked = true;
            this.checkBoxHideWhenMinimize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHideWhenMinimize.Location = new System.Drawing.Point(45, 140);
            this.checkBoxHideWhenMinimize.Name = "checkBoxHideWhenMinimize";
            this.checkBoxHideWhenMinimize.Size = new System.Drawing.Size(117, 17);
            this.checkBoxHideWhenMinimize.TabIndex = 9;
            this.checkBoxHideWhenMinimize.Text = "hide when minimize";
            this.checkBoxHideWhenMinimize.UseVisualStyleBackColor = true;
            this.checkBoxHideWhenMinimize.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // checkBoxAutoStart
            // 
            this.checkBoxAutoStart.AutoSize = true;
            this.checkBoxAutoStart.Checked = true;
            this.checkBoxAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoStart.Location = new System.Drawing.Point(45, 94);
            this.checkBoxAutoStart.Name = "checkBoxAutoStart";
            this.checkBoxAutoStart.Size = new System.Drawing.Size(110, 17);
            this.checkBoxAutoStart.TabIndex = 8;
            this.checkBoxAutoStart.Text = "auto start this app";
            this.checkBoxAutoStart.UseVisualStyleBackColor = true;
            this.checkBoxAutoStart.CheckedChanged += new System.EventHandler(this.checkBoxNotifications_CheckedChanged);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogin.Location = new System.Drawing.Point(1202, 541);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(75, 23);
            this.buttonLogin.TabIndex = 9;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "Show the app by double click";
            this.notifyIcon.BalloonTipTitle = "Hangouts";
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Hangouts";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // buttonSetPosition
            // 
            this.buttonSetPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetPosition.Location = new System.Drawing.Point(1202, 570);
            this.buttonSetPosition.Name = "buttonSetPosition";
            this.buttonSetPosition.Size = new System.Drawing.Size(160, 23);
            this.buttonSetPosition.TabIndex = 10;
            this.buttonSetPosition.Text = "Set Notification Position";
            this.buttonSetPosition.UseVisualStyleBackColor = true;
            this.buttonSetPosition.Click += new System.EventHandler(this.buttonSetPosition_Click);
            // 
            // buttonNotificationTest
            // 
            this.buttonNotificationTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNotificationTest.Location = new System.Drawing.Point(1202, 599);
            this.buttonNotificationTest.Name = "buttonNotificationTest";
            this.buttonNotificationTest.Size = new System.Drawing.Size(115, 23);
            this.buttonNotificationTest.TabIndex = 11;
            this.buttonNotificationTest.Text = "Notification Test";
            this.buttonNotificationTest.UseVisualStyleBackColor = true;
            this.buttonNotificationTest.Click += new System.EventHandler(this.buttonNotificationTest_Click);
            // 
            // labelSchematic
            // 
            this.labelSchematic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSchematic.AutoSize = true;
            this.labelSchematic.Location = new System.Drawing.Point(1204, 632);
            this.labelSchematic.Name = "labelSchematic";
            this.labelSchematic.Size = new System.Drawing.Size(127, 13);
            this.labelSchematic.TabIndex = 14;
            this.labelSchematic.Text = "http://www.vendor.example";
            // 
            // Hangouts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1384, 662);
            this.Controls.Add(this.labelSchematic);
            this.Controls.Add(this.buttonNotificationTest);
            this.Controls.Add(this.buttonSetPosition);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "Hangouts";
            this.Text = "Hangouts";
            this.Shown += new System.EventHandler(this.Hangouts_Shown);
            this.Resize += new System.EventHandler(this.Hangouts_Resize);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Timer timerPeriodic;
        private System.Windows.Forms.CheckBox checkBoxAutoLogin;
        private System.Windows.Forms.TextBox textBoxNick;
        private System.Windows.Forms.TextBox textBoxPass;
        private System.Windows.Forms.Label labelNick;
        private System.Windows.Forms.Label labelPass;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.CheckBox checkBoxNotifications;
        private System.Windows.Forms.CheckBox checkBoxHideWhenMinimize;
        private System.Windows.Forms.CheckBox checkBoxAutoStart;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.CheckBox checkBoxMinimizeAtStartup;
        private System.Windows.Forms.Button buttonSetPosition;
        private System.Windows.Forms.Button buttonNotificationTest;
        private System.Windows.Forms.CheckBox checkBoxNotificationsSound;
        private System.Windows.Forms.Label labelSchematic;
    }
}
