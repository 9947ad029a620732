/*
 * COM-visible contract for the publish dialog. Callers supply credentials, add payments and source
 * accounts, and can load an alternate configuration by id. They then show the dialog, modally by
 * default, and can read back the errors and the loaded configuration file name.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Newtonsoft.Json.Linq;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("4841C4B8-F02A-4C11-A00A-1631056E87EB")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModulrPublishUI 
	{
		ModulrPublishUI This { get; }

		string Username { get; set; }
		string Password { get; set; }
		string[] Errors { get; }
		bool HasError { get; }
		string LoadedConfigFile { get; }
		string DefaultConfigFilename { get; }

		DialogResult ShowPublishDialog(object vb6Caller = null, bool nonModal = false);

		bool LoadAlternateConfiguration(string alternateConfigurationId);

		Payment AddPayment();

		PaymentAccount AddPaymentAccount();
	}
}
