/*
 * Entry point that turns on visual styles, selects GDI text rendering for new controls, and runs
 * the main window's message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Chessticles
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
