/*
 * Starts the main window only if no other process with the same process name runs from the same
 * executable file; otherwise it shows an error box and exits before any UI is set up.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace NORDATRO
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Only processes with the same name are candidates, and a match also needs the
            // identical executable path, so a copy running from another folder is not treated as a
            // duplicate.
            Process[] pss = Process.GetProcessesByName(currentProcess.ProcessName);

            foreach (Process ps in pss)
            {
                if(ps.Id != currentProcess.Id)
                {
                    // The module of another user's or session's process cannot be read: it is
                    // not this copy.
                    string fileName;
                    try { fileName = ps.MainModule.FileName; }
                    catch (System.ComponentModel.Win32Exception) { continue; }

                    // string.Compare without options is case-sensitive, so the same path written
                    // in different letter case counts as a different program.
                    if(string.Compare(fileName, currentProcess.MainModule.FileName) == 0)
                    {
                        string msg = Properties.Resources.msg013;
                        string title = Properties.Resources.msg000;
                        System.Windows.Forms.MessageBox.Show(msg, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                        // Returning before Application.Run ends this instance and leaves the
                        // running copy untouched.
                        return;
                    }
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new formMain());
        }
    }
}
