/*
 * The add-on's install for the CAD program named in IxdeRoBRAND.in: writes the CAD folder, the
 * CAD version and the add-on's folder under the add-on's per-user registry key, and logs each step.
 */
using Microsoft.Win32;

namespace BRANDdirektLT
{
	public class Regfun
	{
		public void doInstall(string cadPath, string cadVersion)
		{
			LogBL.WriteLog("Install started (" + Vars.IsRepairMode + "): CAD folder " + cadPath + ", CAD version " + cadVersion);
			WriteSetting("CADPath", cadPath);
			WriteSetting("CADVersion", cadVersion);
			WriteSetting("InstallPath", Vars.pslpath);
			LogBL.WriteLog("Install finished");
		}

		private void WriteSetting(string name, string value)
		{
			Program.WriteValue(Registry.CurrentUser, "Software\\QuaroLio\\Settings\\3.22.13", name, value);
			LogBL.WriteLog("Wrote " + name + " = " + value);
		}
	}
}
