/*
 * Same four notifications and DispIds as IWrapperPMEvents, but under its own GUID, so a host binds
 * to each separately; the save events carry an email address, PayFrequency and payroll email
 * address.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using RemoteEntryWebModels;

    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0a4ac0fa-038e-4daa-a4ae-049e68a5be59")]
    public interface IWrapperPUEvents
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
