/*
 * Starts autorun.exe from this program's own folder and passes it the command-line arguments
 * rejoined into one string. Before that, unless the arguments ask for uninstall or help, it starts
 * btfix.exe in a hidden window. Neither child process is waited on.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Setup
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
            // Each argument is followed by a space, so args {"/s", "C:\My Dir\"} give: /s "C:\My
            // Dir\\" with a trailing space.
            string strargs = "";
            if (args.Length >= 1)
            {
                foreach (string s in args)
                {
                    // An argument with spaces or quotes is quoted, and its backslashes before a quote
                    // or at its end doubled, so it reaches autorun.exe whole.
                    strargs += (s.IndexOfAny(new[] { ' ', '\t', '"' }) >= 0 ? "\"" + Regex.Replace(s, @"(\\*)(\\$|"")", @"$1$1\$2") + "\"" : s) + " ";
                }
            }
            // The match is made on the joined string, so an argument that merely contains "help"
            // or "?" also skips btfix.exe.
            if (!strargs.ToLower().Contains("uninstall") && !strargs.Contains("?") && !strargs.ToLower().Contains("help"))
            {
                RunBtFix();
            }
            RunBtInstall(strargs);
        }
        /// <summary>
        /// Both helper executables are looked for in the folder this program was started from.
        /// </summary>
        static string path = Application.StartupPath;
        static void RunBtFix()
        {
            System.Diagnostics.Process p;
            System.Diagnostics.ProcessStartInfo psi;

            p = new System.Diagnostics.Process();
            psi = new System.Diagnostics.ProcessStartInfo();

            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            psi.FileName = $"{path}\\btfix.exe";

            p.StartInfo = psi;

            // If btfix.exe cannot be started, Start throws, and since nothing catches it,
            // autorun.exe never runs.
            p.Start();
            // Close frees only the process handle, so btfix.exe may still be running when
            // autorun.exe starts.
            p.Close();
        }
        static void RunBtInstall(string args)
        {
            System.Diagnostics.Process p;
            System.Diagnostics.ProcessStartInfo psi;

            p = new System.Diagnostics.Process();
            psi = new System.Diagnostics.ProcessStartInfo();

            psi.FileName = $"{path}\\autorun.exe";
            psi.Arguments = args;

            p.StartInfo = psi;

            p.Start();
            p.Close();
        }
    }
}
