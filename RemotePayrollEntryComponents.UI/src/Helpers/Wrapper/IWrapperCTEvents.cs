/*
 * Notifications raised to the COM host by a wrapper window: save and OK clicks, form closure and
 * close button clicks, each bound by its DispId.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
    [Guid("d53e2d02-0d7c-4c3e-bc7f-8718c522e702")]
    public interface IWrapperCTEvents
    {
        [DispId(1)]
        void SaveClickedEvent();

        [DispId(2)]
        void OKClickedEvent();

        [DispId(3)]
        void FormClosedEvent();

        [DispId(4)]
        void CloseButtonClickedEvent();
    }
}
