/*
 * Lists four dialog outcomes with explicit values 0 to 3, so the stored numbers stay stable.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI {
	public enum DialogAction {
		ShowDialog = 0,
		HideDialogAndOK = 1,
		HideDialogAndCancel = 2,
		HideDialog = 3,
	}
}
