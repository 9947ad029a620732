/*
 * COM-visible contract for an audit form. Callers can set the week, month and year, add payments,
 * and show the form, which returns a DialogResult.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.ModulrPublisher.Models;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("B1742D88-565C-4381-A770-92EC8306C72D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrAuditUI
	{
		int Week { get; set; }
		int Month { get; set; }
		int Year { get; set; }

		string Provider { get; }

		/// <summary>
		/// Exposes the implementing object as its concrete class type.
		/// </summary>
		ModulrAuditUI This { get; }

		DialogResult ShowAuditForm(object vb6Caller = null);

		Payment AddPayment();
	}
}
