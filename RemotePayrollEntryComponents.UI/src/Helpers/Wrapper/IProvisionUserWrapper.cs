/*
 * Dispatch interface through which COM clients call ProvisionUserWrapper.Initialise. When omitted,
 * testMode and ignoreCertificateErrors default to false.
 */
using RemoteEntryWebModels;
using System;
using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true)]
    [Guid("EBB684D3-A7F0-407F-9B82-01D11CE2A382")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProvisionUserWrapper
    {
        void Initialise(string configurationFilesLocation, string pid, string productCode, string licenceKey, int companyRefNo, string payeRef, string companyName, bool testMode = false, bool ignoreCertificateErrors = false);
    }
}
