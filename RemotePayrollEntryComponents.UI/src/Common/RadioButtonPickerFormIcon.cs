/*
 * Icon choices for the radio button picker form: none or question.
 */
namespace RemotePayrollEntryComponents.UI.Common
{
    public enum RadioButtonPickerFormIcon
    {
        None,
        Question
    }
}
