/*
 * COM-visible record of one error: a reference code and id, the type and id of its source,
 * description and message text, the pay week and month, and a displayed flag.
 */
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.ModulrPublisher.Models;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("DBBEE2A2-E5E8-469B-8E8A-87364E1B0478")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrError 
	{
		string ReferenceCode { get; set; }
		int Id { get; set; }
		string SourceType { get; set; }
		int SourceId { get; set; }
		string Description { get; set; }
		string Message { get; set; }

		int Week { get; set; }
		int Month { get; set; }
		bool Displayed { get; set; }
	}
}
