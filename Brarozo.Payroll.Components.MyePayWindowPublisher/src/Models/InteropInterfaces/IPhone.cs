/*
 * Declares a two-string COM contract for a country code and a phone number, each crossing as a
 * BSTR.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces {
	[ComVisible(true), Guid("FBF2A33D-B0A3-4A10-97F3-6B8C31E363CF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPhone {
		// Properties
		string CountryCode { get; set; }
		string PhoneNumber { get; set; }
	}
}
