/*
 * Appends timestamped lines to a UTF-8 log file, choosing the file from Vars.pslpath and retrying
 * next to the executable when that write fails.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace BRANDdirektLT
{
	public class LogBL
	{
		public static void WriteLog(String msg)
		{
			string path = string.Empty;
			// While Vars.pslpath is still empty, lines go to the access-check log beside the
			// executable.
			if (Vars.pslpath == string.Empty)
			{
				path = Application.StartupPath + "\\Installlog_AccessChk.txt";
			}
			else
            {
				path = Vars.pslpath + "\\InstallLog.txt";
			}
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Append))
				{
					using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
					{
						writer.WriteLine(Environment.NewLine + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " " + msg);
					}
				}
			}
			catch (Exception)
			{
				// Any failure on the first path leads to one retry on the startup-folder log; an
				// error here is not caught and reaches the caller.
				path = Application.StartupPath + "\\Installlog_AccessChk.txt";
				using (FileStream stream = new FileStream(path, FileMode.Append))
				{
					using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
					{
						writer.WriteLine(Environment.NewLine + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " " + msg);
					}
				}
			}
		}
	}
}
