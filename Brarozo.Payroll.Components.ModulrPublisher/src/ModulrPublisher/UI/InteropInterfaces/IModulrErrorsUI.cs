/*
 * COM-visible contract for an errors form. Callers add or clear errors, show or close the form,
 * and subscribe to OnFixError, which passes an IModulrError to a FixErrorHandler.
 */
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.ModulrPublisher.Models;
namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("E291B23E-5BA3-4455-A7F6-A2BD735FA862")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrErrorsUI
	{
		event FixErrorHandler OnFixError;

		int Week { get; set; }
		int Month { get; set; }

		ModulrErrorsUI This { get; }

		void ShowErrorsForm(object vb6Caller = null);

		void CloseErrorsForm();

		void ClearErrors();

		ModulrError AddError();
	}
}
