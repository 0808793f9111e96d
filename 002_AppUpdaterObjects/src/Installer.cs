/*
 * Starts a separate updater executable with a hidden window. The command line carries the
 * application name, install file, application exe and the current process id as quoted -a, -i, -x
 * and -p switches. Afterwards it can end the current process at once.
 */
using System.Diagnostics;

namespace AppUpdaterObjects
{
	public class Installer
	{
		public Installer(string installFile, string appExeName, string updaterExeName, string applicationName)
		{
			InstallFile = installFile;
			AppExeFile = appExeName;
			UpdaterExeFile = updaterExeName;
			AppName = applicationName;
		}
		public string InstallFile { get; private set; }
		public string AppExeFile { get; private set; }
		public string UpdaterExeFile { get; private set; }
		public string AppName { get; private set; }
		public void Start(bool killCurrentApp)
		{
			string arguments = string.Format("-a \"{0}\" -i \"{1}\" -x \"{2}\" -p \"{3}\"", AppName, InstallFile, AppExeFile, Process.GetCurrentProcess().Id);

			ProcessStartInfo startInfo = new ProcessStartInfo(UpdaterExeFile, arguments);
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			Process.Start(startInfo);

			if (killCurrentApp)
			{
				// Runs right after Process.Start returns, without waiting for the updater.
				Process.GetCurrentProcess().Kill();
			}
		}
	}
}
