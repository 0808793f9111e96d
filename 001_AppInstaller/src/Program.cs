/*
 * Closes any running copies of an application, runs an installer and waits for it, then starts the
 * application again. Main reads flag/value pairs from the command line and then calls
 * CloseExistingApp, RunInstallProcess and RelaunchApplication in that order. Each step runs only
 * if the one before it succeeded. A close or timeout failure is shown in a message box.
 * Exceptions, including missing arguments and a nonzero installer exit code, are written to the
 * console followed by the usage text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace AppInstaller
{
    class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string usage = "App Usage:  <exe> <parameters>" +
                "\r\n\r\nParameters:" +
                "\r\n\r\n -a : Application Name" +
                "\r\n -i : install to launch and run" +
                "\r\n -x : Application exe to launch after install" +
                "\r\n -p : PID of calling application";

            try
            {
                string appFile = null, installFile = null, appName = null;

                // Arguments are read as flag/value pairs, so i advances by two; for example, "-x
                // app.exe -i setup.exe" sets appFile and then installFile. An unknown flag is
                // skipped together with the value after it.
                for (int i = 0; i < args.Length; i+=2)
                {
                    switch(args[i])
                    {
                        case "-a":
                            appName = args[i + 1];
                            break;

                        case "-i":
                            installFile = args[i + 1];
                            break;

                        case "-x":
                            appFile = args[i + 1];
                            break;

                        case "-p":
                            int appPID = Int32.Parse(args[i + 1]);
                            break;
                    }
                }

                // The -x and -i flags are required, while -a and -p may be left out. The exception
                // thrown here is caught below, which prints the usage text.
                if (appFile == null || installFile == null)
                {
                    throw new Exception("Incomplete Command-line arguments");
                }

                // The application is closed before the installer runs, and it is relaunched only
                // after the installer exits with code zero.
                if (CloseExistingApp(appFile))
                {
                    if (RunInstallProcess(installFile))
                    {
                        RelaunchApplication(appFile);
                    }
                    else
                    {
                        MessageBox.Show(
                            "Update did not complete in allotted time.  Update will exit.",
                            "Update Failed",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Could not close running applications.  Update will exit.",
                        "Update Failed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString() + "\r\n\r\n" + usage);
            }
        }


        /// <summary>
        /// Returns true once the scan finishes, even when no process matched, and false if any step
        /// of the scan throws, including a kill.
        /// </summary>
        static bool CloseExistingApp(string appExeName)
        {
            int runningPID = 0;

            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process proc in processes)
                {
                    // Under Mono a .NET program's process is named after its host (mono-sgen); its program is the
                    // first .exe of its command line. Mono reads a name when asked, so a process that ended during the
                    // scan is passed over (Windows names each from the scan).
                    string procName;
                    try
                    {
                        procName = proc.ProcessName.StartsWith("mono") ? System.IO.Path.GetFileNameWithoutExtension(System.IO.File.ReadAllText("/proc/" + proc.Id + "/cmdline")
                            .Split('\0').FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))) : proc.ProcessName;
                    }
                    catch (Exception) when (proc.HasExited) { continue; }
                    // Names are compared without their extension and ignoring case, so
                    // "C:\App\Tool.exe" matches a process named "tool". Every matching process is
                    // killed, not only the first.
                    if (System.IO.Path.GetFileNameWithoutExtension(appExeName).Equals(procName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        runningPID = proc.Id;
                        // Gives a windowed process up to 4000 ms to reach an idle message loop
                        // before it is killed.
                        proc.WaitForInputIdle(4000);
                        KillProcess(proc);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // runningPID holds the ID of the last matched process, or 0 if the exception came
                // before any match.
                Console.WriteLine("Unable to Kill Process ID " + runningPID.ToString());
                return false;
            }
        }


        /// <summary>
        /// Waits at most 120000 ms (two minutes) and returns false on timeout, leaving the
        /// installer running. A nonzero exit code is thrown as an exception, so Main reports it
        /// through its catch.
        /// </summary>
        static bool RunInstallProcess(string exeFile)
        {
            ProcessStartInfo procInfo = new ProcessStartInfo(exeFile);
            Process proc = Process.Start(procInfo);

            if (proc.WaitForExit(120000))
            {
                if (proc.ExitCode != 0)
                {
                    throw new Exception("Install Failed with exit code of " + proc.ExitCode);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        

        static void RelaunchApplication(string exeFile)
        {
            // Starts the same path that was given with -x, after the installer has finished.
            System.Diagnostics.Process.Start(exeFile);
        }


        static void KillProcess(Process proc)
        {
            proc.Kill();
        }
    }
}
