/*
 * COM login contract: the host sets Username and Password and then calls ShowLoginDialog, which
 * returns the dialog's result.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces
{
	/// <summary>
	/// COM contract of MEPWLoginUI.
	/// </summary>
	[ComVisible(true)]
	[Guid("3C8D73FE-4C41-443C-9B53-CB3D619552DA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMEPWLoginUI
	{
		string Username { get; set; }
		string Password { get; set; }

		DialogResult ShowLoginDialog(object vb6Caller = null);
	}
}
