/*
 * Shows a borderless, always-on-top, semi-transparent window that lists notification strings and
 * pulses its opacity. A caller hands it a registry key with SetRegistryKey before showing it, and
 * on Shown the saved size and position are read from that key. In positioning mode the window gets
 * a resizable border, clicks no longer close it, and the bounds tracked by the Move and Resize
 * handlers are written back to the key on close. Outside that mode a click on the window or list
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HangoutsNotificator
{
    internal partial class Notificator : Form
    {
        private RegistryKey RegistryData;    
        private bool bMovingEnable = false; 
        private int nWindowHeight = 100;
        private int nWindowWidth = 200;
        private int nWindowTop;
        private int nWindowLeft;

        public Notificator()
        {            
            LoadPosition();
            InitializeComponent();
            listBoxNotification.ForeColor = Color.Black;
        }
     
        public void AddNotification(string strAddNotification)
        {
            listBoxNotification.Items.Add(strAddNotification);
            // Scrolls so the newest entry is visible once the list outgrows the box.
            listBoxNotification.TopIndex = listBoxNotification.Items.Count - 1;
        }
        public void SetRegistryKey(RegistryKey RegistryDataLocal)
        {
            RegistryData = RegistryDataLocal;
        }
        public void SetPositioningEnable(bool bEnable)
        {
            // The sizable border lets the user drag and resize the window; the flag also blocks
            // click-to-close and turns on saving in FormClosed.
            this.FormBorderStyle = (bEnable == true) ? System.Windows.Forms.FormBorderStyle.SizableToolWindow : System.Windows.Forms.FormBorderStyle.None;
            bMovingEnable = bEnable;
        }

        private void Notificator_Resize(object sender, EventArgs e)
        {
            // Caches the current bounds so FormClosed can save the last ones.
            nWindowHeight = this.Height;
            nWindowWidth = this.Width;
            nWindowTop = this.Top;
            nWindowLeft = this.Left;
        }
        private void Notificator_Move(object sender, EventArgs e)
        {
            nWindowHeight = this.Height;
            nWindowWidth = this.Width;
            nWindowTop = this.Top;
            nWindowLeft = this.Left;
        }
        private void Notificator_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (bMovingEnable == true)
            {
                // Values are stored as strings, which LoadPosition parses back with Int32.Parse.
                RegistryData.SetValue("nWindowHeight", nWindowHeight.ToString());
                RegistryData.SetValue("nWindowWidth", nWindowWidth.ToString());
                RegistryData.SetValue("nWindowTop", nWindowTop.ToString());
                RegistryData.SetValue("nWindowLeft", nWindowLeft.ToString());
            }
        }
        private void Notificator_Shown(object sender, EventArgs e)
        {
            LoadPosition();
        }
        private void LoadPosition()
        {
            try
            {
                // A missing value comes back as "", so Parse throws and the catch skips this and
                // every later assignment.
                this.Height = Int32.Parse(RegistryData.GetValue("nWindowHeight", "").ToString());
                this.Width = Int32.Parse(RegistryData.GetValue("nWindowWidth", "").ToString());
                this.Top = Int32.Parse(RegistryData.GetValue("nWindowTop", "").ToString());
                this.Left = Int32.Parse(RegistryData.GetValue("nWindowLeft", "").ToString());
            }
            catch (Exception) { }
        }
        private void timerBlink_Tick(object sender, EventArgs e)
        {
            // With the 500 ms timer this alternates between 0.7 and 0.9 opacity.
            this.Opacity = (this.Opacity == 0.7) ? 0.9 : 0.7;
        }
        private void listBoxNotification_Click(object sender, EventArgs e)
        {
            if (bMovingEnable == false)
            {
                this.Close();
            }
        }
        private void Notificator_Click(object sender, EventArgs e)
        {
            if (bMovingEnable == false)
            {
                this.Close();
            }
        }

        private void listBoxNotification_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The list is owner-drawn, so each item is painted here in black with the list's font.
            e.Graphics.DrawString(listBoxNotification.Items[e.Index].ToString(), e.Font, System.Drawing.Brushes.Black, e.Bounds, StringFormat.GenericDefault);
        }
    }
}
