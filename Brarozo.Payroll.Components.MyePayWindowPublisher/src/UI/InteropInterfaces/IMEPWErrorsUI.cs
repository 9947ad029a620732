/*
 * Declares a COM contract for an errors form. AddError takes five parameters matching IMEPWError's
 * five properties, and OnFixError is raised with a FixErrorHandler carrying an IMEPWError.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces {
	[ComVisible(true), Guid("D68C4C02-0455-4504-8FD3-BC80D59D22F4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMEPWErrorsUI {
		// Events
		event FixErrorHandler OnFixError;
		// Methods
		void ShowErrorsForm(object vb6Caller = null);
		void CloseErrorsForm();
		void ClearErrors();
		void AddError(int id, string sourceType, int sourceId, string description, string message);
	}
}
