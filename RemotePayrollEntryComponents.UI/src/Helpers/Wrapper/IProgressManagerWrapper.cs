/*
 * COM dispatch interface for a window that provisions users per pay frequency. Initialise takes
 * the configuration location and the licensing and company identifiers. Pay frequencies are added
 * one at a time with their availability and email address. The window is shown alone or attached
 * to a parent handle, and Dirty and RemotePayrollId are read back by the host.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using RemoteEntryWebModels;

    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch  )]
    [Guid("d15995a8-cbd4-4643-b469-181192121915")]
    public interface IProgressManagerWrapper
    {
        /// <summary>
        /// testMode and ignoreCertificateErrors default to false, so callers may omit them.
        /// </summary>
        [DispId(1)]
        void Initialise(string configurationFilesLocation, string pid, string productCode, string licenceKey, int companyRefNo, string payeRef, string companyName, bool testMode = false, bool ignoreCertificateErrors = false);
        [DispId(2)]
        void ShowProvisionUsersAttached(Boolean model, Int32 winhan);
        [DispId(3)]
        void ShowProvisionUsers(Boolean model);
        [DispId(4)]
        void Dispose();
        [DispId(5)]
        void AddPayFrequency(PayFrequency payFrequency, bool available, string emailAddress);
        [DispId(6)]
        bool Dirty { get; }
        [DispId(7)]
        string RemotePayrollId { get; }

        #region Form Display
        [DispId(9)]
        int Height { get; set; }
        [DispId(10)]
        int Width { get; set; }
        [DispId(11)]
        int Left { get; set; }
        [DispId(12)]
        int Top { get; set; }
        [DispId(13)]
        string Title { get; set; }
        [DispId(14)]
        void SetMaxSize(int maxWidth, int maxHeight);
        [DispId(15)]
        void SetMinSize(int maxWidth, int maxHeight);
        #endregion
    }
}
