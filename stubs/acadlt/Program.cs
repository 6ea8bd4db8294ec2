/*
 * Stand-in for the CAD program acadlt.exe, which is a host and is not rebuilt here. It takes
 * "/b <script>" as the launcher passes it and appends to acadlt.log in its working directory a
 * line naming the script, then each line of the script as it would run it, or a line saying that
 * the script was not found.
 */
using System;
using System.IO;

namespace acadlt
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			int index = Array.IndexOf(args, "/b");
			string script = index >= 0 && index + 1 < args.Length ? args[index + 1] : string.Empty;
			using (StreamWriter log = File.AppendText("acadlt.log"))
			{
				if (!File.Exists(script))
				{
					log.WriteLine("script not found: " + script);
					return;
				}
				log.WriteLine("script: " + script);
				foreach (string command in File.ReadAllLines(script))
				{
					log.WriteLine("run: " + command);
				}
			}
		}
	}
}
