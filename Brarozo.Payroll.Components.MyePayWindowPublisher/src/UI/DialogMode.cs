/*
 * Lists three dialog modes with explicit values 0 to 2, so the stored numbers stay stable.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI {
	public enum DialogMode {
		ShowList = 0,
		ShowPrompt = 1,
		ShowMessage = 2,
	}
}
