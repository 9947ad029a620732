/*
 * COM-visible, IUnknown-based contract for a destination bank account, letting unmanaged callers
 * read and set its name, account number, sort code and type.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("035FF171-92D0-45B9-A256-9CB010E2D2B8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrDestinationAccount
	{
		string Name { get; set; }
		string AccountNumber { get; set; }
		string SortCode { get; set; }
		string Type { get; set; }
	}
}
