/*
 * COM-visible contract for a login dialog that holds a username and password and returns a
 * DialogResult. It also offers string encrypt and decrypt helpers whose key parameter defaults to
 * null.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("B84F7BFD-E0A8-44C1-9FBE-E39D9185DEC9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrLoginUI 
	{
		ModulrLoginUI This { get; }
		string Username { get; set; }
		string Password { get; set; }

		DialogResult ShowLoginDialog(object vb6Caller = null);

		string EncryptString(string encryptedValue, string encryptionKey = null);

		string DecryptString(string encryptedValue, string encryptionKey = null);
	}
}
