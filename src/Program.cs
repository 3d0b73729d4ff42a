/*
 * Starts the Windows Forms application: Main enables visual styles, makes GDI-based TextRenderer
 * the default text rendering, then runs LanriRexForm until it closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace LanriRex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new LanriRexForm());
        }

        /// <summary>
        /// Returns true when any running process's name equals name ignoring case, for example
        /// "notepad" and "NOTEPAD".
        /// </summary>
        private static bool IsProcessOpen(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.ToUpper() == name.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
