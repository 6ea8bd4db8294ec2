/*
 * Starts the CAD program for a launch with a command-line argument and waits until it exits, so
 * the caller gets control back only when the CAD session is over.
 */
using System.Diagnostics;

namespace QuaroLio_Startup
{
	public static class Module1
	{
		public static void CallMain(string fileName, string arguments)
		{
			using (Process process = Process.Start(fileName, arguments))
			{
				process.WaitForExit();
			}
		}
	}
}
