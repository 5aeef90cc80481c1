namespace HangoutsNotificator
{
    internal partial class Notificator
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerBlink;
        private System.Windows.Forms.ListBox listBoxNotification;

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
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.listBoxNotification = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // timerBlink
            // 
            this.timerBlink.Enabled = true;
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // listBoxNotification
            // 
            this.listBoxNotification.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxNotification.BackColor = System.Drawing.Color.Goldenrod;
            this.listBoxNotification.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxNotification.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxNotification.Enabled = false;
            this.listBoxNotification.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listBoxNotification.ForeColor = System.Drawing.Color.Black;
            this.listBoxNotification.FormattingEnabled = true;
            this.listBoxNotification.ItemHeight = 25;
            this.listBoxNotification.Location = new System.Drawing.Point(12, 12);
            this.listBoxNotification.Name = "listBoxNotification";
            this.listBoxNotification.Size = new System.Drawing.Size(411, 250);
            this.listBoxNotification.TabIndex = 0;
            this.listBoxNotification.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxNotification_DrawItem);
            this.listBoxNotification.Click += new System.EventHandler(this.listBoxNotification_Click);
            // 
            // Notificator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.ClientSize = new System.Drawing.Size(435, 283);
            this.Controls.Add(this.listBoxNotification);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Notificator";
            this.Opacity = 0.7D;
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Notificator";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.Notificator_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Notificator_FormClosed);
            this.Click += new System.EventHandler(this.Notificator_Click);
            this.Move += new System.EventHandler(this.Notificator_Move);
            this.Resize += new System.EventHandler(this.Notificator_Resize);
            this.ResumeLayout(false);
        }
    }
}
