/*
 * Values shared by Program, Regfun and LogBL for one run: the add-on's folder, the install mode
 * and whether the operating system is 64-bit.
 */
using System;

namespace BRANDdirektLT
{
	public enum InstallMode
	{
		Install
	}

	public static class Vars
	{
		public static string pslpath = string.Empty;
		public static InstallMode IsRepairMode;
		public static bool Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
	}
}
