/*
 * Starts the desktop app by showing a topmost Welcome window without blocking, then runs frmMain,
 * whose closing ends the message loop.
 */
using System;
using System.Windows.Forms;

namespace PelroZo
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new Welcome() { TopMost = true }.Show();
            // Handles pending messages so Welcome can paint before frmMain is constructed.
            Application.DoEvents();
            Application.Run(new frmMain());
        }
    }
}
