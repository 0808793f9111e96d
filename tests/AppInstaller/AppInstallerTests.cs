using System.Diagnostics;
using System.IO;
using Xunit;

namespace GalsaNex.Tests.AppInstaller
{
    public class AppInstallerTests
    {
        static string Run(params string[] args)
        {
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AppInstaller.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                // A refusal waits on its message box: the run is ended and its output told.
                if (!p.WaitForExit(60000)) p.Kill();
                return output.Result + p.StandardError.ReadToEnd();
            }
        }

        [Fact]
        public void ClosesTheProgramRunsTheInstallerAndStartsTheProgramAgain()
        {
            var dir = Path.Combine(Path.GetTempPath(), "appinstaller-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The program is a copy of sleep: started without its argument again, it says so.
            var app = Path.Combine(dir, "galsaapp");
            File.Copy("/bin/sleep", app);
            var installer = Path.Combine(dir, "install.sh");
            var marker = Path.Combine(dir, "installed");
            File.WriteAllText(installer, "#!/bin/sh\necho done > " + marker + "\n");
            Process.Start("chmod", "+x " + app + " " + installer).WaitForExit();
            var running = Process.Start(new ProcessStartInfo(app, "60") { UseShellExecute = false });

            // Short-lived processes end while the installer looks through the running ones.
            var churn = Process.Start("sh", "-c \"while :; do /bin/true; done\"");
            var output = Run("-a", "Galsa", "-i", installer, "-x", app);
            churn.Kill();

            Assert.True(running.WaitForExit(5000), "the running program was not closed");
            Assert.True(File.Exists(marker), "the installer did not run: " + output);
            Assert.Contains("galsaapp: missing operand", output);

            // A .NET program under Mono (its process is mono's): a copy of the update server stand-in, which runs until closed.
            var monoApp = Path.Combine(dir, "galsamonoapp.exe");
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe"), monoApp);
            var monoRunning = Process.Start(new ProcessStartInfo("mono", "\"" + monoApp + "\" \"" + dir + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            monoRunning.StandardOutput.ReadLine();
            output = Run("-a", "Galsa", "-i", installer, "-x", monoApp);
            bool closed = monoRunning.WaitForExit(5000);
            if (!closed) monoRunning.Kill();
            Assert.True(closed, "the running .NET program was not closed: " + output);
        }

        [Fact]
        public void AFlagWithoutItsValuePrintsTheUsage()
        {
            var output = Run("-a", "Galsa", "-x");

            Assert.Contains("App Usage:", output);
            Assert.Contains("-x : Application exe to launch after install", output);
        }
    }
}
