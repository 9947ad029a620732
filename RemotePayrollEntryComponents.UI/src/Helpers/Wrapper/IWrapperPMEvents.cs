/*
 * Notifications to the COM host: form closure, close button clicks, and saves of provisioned or
 * unprovisioned frequencies, each carrying an email address, the PayFrequency and a payroll email
 * address.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using RemoteEntryWebModels;

    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("1F2FCD96-07C4-4458-A293-E2E9F9926E57")]
    public interface IWrapperPMEvents
    {
        [DispId(1)]
        void FormClosedEvent();
        [DispId(2)]
        void CloseButtonClickedEvent();
        [DispId(3)]
        void ProvisionedFrequencySavedEvent(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);
        [DispId(4)]
        void UnProvisionedFrequencySavedEvent(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);
    }
}
