/*
 * Declares a COM contract for personal details as ints, strings and one DateTime. Gender and
 * MaritalStatus are carried as ints rather than text.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces {
	[ComVisible(true), Guid("35A9B476-7622-47C8-9ACC-F6049E8A1C5C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUserDetails {
		// Properties
		int PayrollID { get; set; }
		string Initials { get; set; }
		string Title { get; set; }
		int Gender { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		DateTime DoB { get; set; }
		int MaritalStatus { get; set; }
		int NbrChildren { get; set; }
		string Nationality { get; set; }
		string SecretKey { get; set; }
	}
}
