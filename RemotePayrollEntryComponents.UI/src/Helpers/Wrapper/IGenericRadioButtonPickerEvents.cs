/*
 * Notifications a generic radio button picker raises to its COM host: close button clicks, form
 * closure, item selection and cancelled selection, each under a fixed DispId.
 */
using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true)]
    [Guid("c192a854-7895-421a-b1ae-e0111468dc17")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGenericRadioButtonPickerEvents
    {
        [DispId(1)]
        void CloseButtonClickedEvent();
        [DispId(2)]
        void FormClosedEvent();
        [DispId(3)]
        void ItemsSelectedEvent();
        [DispId(4)]
        void SelectionCancelled();
    }
}
