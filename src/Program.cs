using System;
using System.Linq;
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
            string strargs = "";
            if (args.Length >= 1)
            {
                foreach (string s in args)
                {
                    // Each argument gets a trailing space and no quoting, so an argument with
                    // spaces reaches autorun.exe split into several.
                    strargs += s + " ";
                }
            }
            // The match is a substring test on the joined line, so any argument merely containing
            // "uninstall", "help" or "?" in any case skips the patch tool.
            if (!strargs.ToLower().Contains("uninstall") && !strargs.Contains("?") && !strargs.ToLower().Contains("help"))
            {
                RunBtFix();
            }
            RunBtInstall(strargs);
        }
        /// <summary>
        /// Both tools are looked up beside this executable, not in the working directory.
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

            // Close releases the handle without waiting, so btfix.exe may still be running when
            // the installer starts.
            p.Start();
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
