/*
 * COM dispatch interface for the user provisioning window. It covers initialisation with
 * configuration, licensing and company details, per pay frequency entries, free-standing or
 * attached display, window geometry, and two write-only colour settings. Dirty and RemotePayrollId
 * pass results back to the host. Its members and DispIds match the progress manager wrapper up to
 * 15, but it has its own GUID, so COM treats the two as distinct interfaces.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using RemoteEntryWebModels;

    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch  )]
    [Guid("6deda6c8-d9de-49dc-a4f4-a5083eb80aaa")]
    public interface IProvisionUserWrapper
    {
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
        /// <summary>
        /// Write-only: the colour arrives as a string whose format the implementation decides.
        /// </summary>
        [DispId(16)]
        string SetButtonDisabledColour { set; }
        [DispId(17)]
        string SetControlBackgroundColour { set; }


        #endregion
    }
}
