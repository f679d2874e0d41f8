/*
 * Entry point: enables visual styles and runs FormPrincipal as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace FileUP2._5
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormPrincipal());
        }
    }
}
