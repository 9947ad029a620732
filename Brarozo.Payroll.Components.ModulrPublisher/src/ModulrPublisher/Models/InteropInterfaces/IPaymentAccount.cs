/*
 * COM-visible, IUnknown-based contract for a payment source account, with a display name and an
 * account identifier string.
 */
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("F29CCA7A-90E1-410E-AF94-5470F466B761")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPaymentAccount
	{
		string AccountName { get; set; }
		string SourceAccount { get; set; }
	}
}
