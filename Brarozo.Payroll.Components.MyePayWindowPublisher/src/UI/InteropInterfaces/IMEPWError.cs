/*
 * Declares a read-only COM error record and the FixErrorHandler delegate, whose single parameter
 * is one such record.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces {
	public delegate void FixErrorHandler(IMEPWError error);

	[ComVisible(true), Guid("B594A1C2-83AE-448C-9D20-F03F11284A53"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMEPWError {
		// Properties
		int Id { get; }
		string SourceType { get; }
		int SourceId { get; }
		string Description { get; }
		string Message { get; }
	}
}
