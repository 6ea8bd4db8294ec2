/*
 * Holds a set of string values, each an auto-property with public get and set, so any field can be
 * assigned in any order; the class has no logic of its own.
 */
using System;

namespace BRANDdirektLT
{
	/// <summary>
	/// Marked serializable so the runtime can serialize whole instances.
	/// </summary>
	[Serializable]
	public class IxdeRoRegistry
	{
		public string Address
		{
			set;
			get;
		}
        public string Black
        {
            set;
            get;
        }
		public string CADProgram
		{
			set;
			get;
		}
		public string CompanyName
		{
			set;
			get;
		}
		public string DaysLeft
		{
			set;
			get;
		}
		public string Email
		{
			set;
			get;
		}
		public string Install
		{
			set;
			get;
		}
		public string Password
		{
			set;
			get;
		}
		public string Phone
		{
			set;
			get;
		}
		public string Registered
		{
			set;
			get;
		}
		public string SerialKey
		{
			set;
			get;
		}
		public string Use
		{
			set;
			get;
		}
		public string UserName
		{
			set;
			get;
		}
		public string WindowsUserName
		{
			set;
			get;
		}
	}
}
