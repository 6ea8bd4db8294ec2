/*
 * Reads the CAD folder and version fields from a '$'-separated configuration file, runs the add-on
 * install through Regfun, and then launches acadlt.exe with a startup script. The script is chosen
 * by a per-user registry flag. The first run uses startup.scr and sets the flag, so later runs
 * write and use a script that skips menu loading.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;

namespace BRANDdirektLT
{	
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				ProcessStartInfo PInfo = new ProcessStartInfo();
				string currProd = string.Empty;
				string currProdver = string.Empty;
				string currShortVer = string.Empty;
				// If this file is missing, the alert window is shown and the process exits
				// before anything else runs.
				var configFile = new FileInfo(Application.StartupPath + "\\IxdeRoBRAND.in");
				if (!configFile.Exists)
				{
					ShowAlert();
					Environment.Exit(0);
				}
				using (StreamReader reader = new StreamReader(Application.StartupPath + "\\IxdeRoBRAND.in"))
				{
					string line;
					// Each line overwrites the fields, so only the last line counts. For
					// example, "D:\LT$20$2010" gives D:\LT\acadlt.exe, currShortVer 20 and
					// currProdver 2010. A line with fewer than three fields throws, and the
					// error is shown before exit.
					while ((line = reader.ReadLine()) != null)
					{
						try
						{
							PInfo.FileName = line.Trim().Split('$')[0] + "\\acadlt.exe";
							currProd = line.Trim().Split('$')[0];
							currProdver = line.Trim().Split('$')[2];
							currShortVer = line.Trim().Split('$')[1];
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message + " " + ex.StackTrace);
							Environment.Exit(0);
						}
					}
				}
				TextWriter tw = new StreamWriter(Application.StartupPath + "\\QuaroLioValidate");
				tw.Close();

				// This is set before Regfun runs, so LogBL writes to InstallLog.txt in the
				// startup folder.
				Vars.pslpath = Application.StartupPath;

				var objRegfun = new Regfun();
				Vars.IsRepairMode = InstallMode.Install;
				objRegfun.doInstall(currProd, currProdver);
				string menuLoaded = ReadValue(Registry.CurrentUser, "Software\\QuaroLio\\Settings\\3.22.13", "MenuLoaded");
				// A missing key, or any value other than "true", counts as a first run.
				if (menuLoaded == null || menuLoaded != "true")
				{
					if (Vars.Is64BitOperatingSystem)
						PInfo.Arguments = " /b \"" + Application.StartupPath + "\\startup.scr\"";
					else
						PInfo.Arguments = " /b \"" + Application.StartupPath + "\\startup.scr\"";
					WriteValue(Registry.CurrentUser, "Software\\QuaroLio\\Settings\\3.22.13", "MenuLoaded", "true");
				}
				else
				{
					TextWriter tw2 = new StreamWriter(Application.StartupPath + "\\startupnomnuload.scr");
					tw2.WriteLine("ai_startapp");
					tw2.WriteLine("brandui.exe");
					tw2.WriteLine("menubar 1");
					tw2.WriteLine("-insert HDBrandLine 0,0 1 1 0");
					tw2.Close();
					if (Vars.Is64BitOperatingSystem)
						PInfo.Arguments = " /b \"" + Application.StartupPath + "\\startupnomnuload.scr\"";
					else
						PInfo.Arguments = " /b \"" + Application.StartupPath + "\\startupnomnuload.scr\"";
				}
				string[] args = Environment.GetCommandLineArgs();
				// Any command-line argument hands the launch to Module1.CallMain instead of
				// Process.Start.
				if (args.Length > 1)
				{
					QuaroLio_Startup.Module1.CallMain(PInfo.FileName, PInfo.Arguments);
				}
				else
				{
					Process.Start(PInfo); // show AutoCAD in normal mode
				}
				Application.Exit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + " " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Kept out of Main, so that Main still compiles where WPF cannot be loaded.
		/// </summary>
		private static void ShowAlert()
		{
			var alert = new frmAlertWPF();
			alert.SetPrompt("IxdeRoBRAND.in was not found in " + Application.StartupPath + ".");
			alert.WindowState = System.Windows.WindowState.Normal;
			alert.ShowDialog();
		}

		/// <summary>
		/// Creates the subkey if it is absent; errors from SetValue are swallowed, so a failed
		/// write is silent.
		/// </summary>
		public static void WriteValue(RegistryKey regGroup, string subKey, string KeyName, object Value)
		{
			RegistryKey oKey = regGroup.CreateSubKey(subKey);
			if (oKey != null)
			{
				try
				{
					oKey.SetValue(KeyName, Value);
					oKey.Close();
				}
				catch { }
			}
		}

		/// <summary>
		/// Returns null when the subkey is missing. A missing value makes GetValue return null and
		/// ToString throw, and the catch also turns that into null.
		/// </summary>
		public static string ReadValue(RegistryKey regGroup, string subKey, string keyName)
		{
			RegistryKey oKey = regGroup.OpenSubKey(subKey);
			if (oKey == null)
				return null;
			try
			{
				return oKey.GetValue(keyName).ToString();
			}
			catch { return null; }
			finally { oKey.Close(); }
		}
	}
}
