/*
 * Starts the application: loads configuration, calls AppRunner.Run, sets up Windows Forms
 * rendering, then runs MainForm on the STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Forms
{
    static class Program
    {
        /// <summary>
        /// 程序入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Evmenex.DMC.IDE.Core.IDEContext.LoadConfig();
            AppRunner.Run();
            Application.EnableVisualStyles();
            // Windows Forms requires this call before any window is created, so it must stay ahead
            // of constructing MainForm.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
