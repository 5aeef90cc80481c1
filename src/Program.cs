/*
 * Starts the WinForms message loop with the main Hangouts window until it closes.
 */
using System;
using System.Windows.Forms;

namespace HangoutsNotificator
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Hangouts());
        }
    }
}
