/*
 * Runs the built Program.exe under mono in a new folder, beside the built stand-in acadlt.exe, and
 * checks what the launch leaves there: the install log, the registry flag's scripts and what the
 * stand-in ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Program.Tests
{
	public class LaunchTests
	{
		/// <summary>
		/// BuildFolder is also written into IxdeRoBRAND.in as the CAD folder, so the launcher finds
		/// acadlt.exe beside Program.exe there. Trimming the trailing slash lets it match the
		/// CADPath line in the install log.
		/// </summary>
		private static readonly string BuildFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

		private static string NewLaunchFolder()
		{
			// A new GUID-named folder per test keeps each run's logs, flag file and scripts apart.
			string folder = Path.Combine(Path.GetTempPath(), "launch-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.Copy(Path.Combine(BuildFolder, "Program.exe"), Path.Combine(folder, "Program.exe"));
			File.Copy(Path.Combine(BuildFolder, "startup.scr"), Path.Combine(folder, "startup.scr"));
			// Only the last line counts: the first names no CAD program.
			File.WriteAllText(Path.Combine(folder, "IxdeRoBRAND.in"), "/nowhere$1$1\n" + BuildFolder + "$22$2018\n");
			return folder;
		}

		private static void RunLauncher(string folder, string arguments)
		{
			var info = new ProcessStartInfo("mono", "Program.exe " + arguments);
			info.UseShellExecute = false;
			info.WorkingDirectory = folder;
			info.EnvironmentVariables["HOME"] = folder;
			// Mono's IO mapping ignores case and turns backslashes into slashes, so Windows-style
			// paths such as folder + "\\startup.scr" resolve.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process launcher = Process.Start(info))
			{
				// WaitForExit(60000) returns false if the launcher still runs after 60 seconds, so
				// the test fails instead of hanging.
				Assert.True(launcher.WaitForExit(60000), "the launcher did not exit");
			}
		}

		private static string ReadCadLog(string folder, string script, int waitMilliseconds)
		{
			string path = Path.Combine(folder, "acadlt.log");
			// Polls every 200 ms until the log names the script or the budget is spent; 10000
			// gives at most 51 reads, and 0 gives exactly one.
			for (int waited = 0; ; waited += 200)
			{
				// Without waiting, the CAD program may outlive the launcher, so the log may not
				// exist yet.
				string log = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
				if (log.Contains(script) || waited >= waitMilliseconds)
					return log;
				Thread.Sleep(200);
			}
		}

		[Fact]
		public void FirstRunInstallsAndPassesStartupScrThenLaterRunsPassStartupNoMenuLoad()
		{
			string folder = NewLaunchFolder();

			RunLauncher(folder, string.Empty);
			Assert.True(File.Exists(Path.Combine(folder, "QuaroLioValidate")));
			string install = File.ReadAllText(Path.Combine(folder, "InstallLog.txt"));
			Assert.Contains("CADPath = " + BuildFolder, install);
			Assert.Contains("CADVersion = 2018", install);
			string log = ReadCadLog(folder, "startup.scr", 10000);
			Assert.Contains("script: " + folder + "\\startup.scr", log);
			Assert.Contains("run: -insert HDBrandLine 0,0 1 1 0", log);

			// The flag left by the first run makes this run write and pass startupnomnuload.scr
			// instead.
			RunLauncher(folder, string.Empty);
			Assert.Equal(4, File.ReadAllLines(Path.Combine(folder, "startupnomnuload.scr")).Length);
			Assert.Contains("script: " + folder + "\\startupnomnuload.scr", ReadCadLog(folder, "startupnomnuload.scr", 10000));
		}

		[Fact]
		public void AnArgumentMakesTheLauncherWaitForTheCadProgram()
		{
			string folder = NewLaunchFolder();

			RunLauncher(folder, "wait");
			// With an argument the launcher returns only after the CAD program exits, so one read
			// with no polling must already see the script.
			Assert.Contains("script: " + folder + "\\startup.scr", ReadCadLog(folder, "startup.scr", 0));
		}
	}
}
