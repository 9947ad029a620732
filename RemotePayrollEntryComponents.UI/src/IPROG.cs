/*
 * COM dispatch interfaces for a progress display and its events, plus a colour theme enum. The
 * display takes a description, starts and ends progress, and can show OK or Cancel buttons. Its
 * events report those clicks, closure and messages.
 */
using System.Runtime.InteropServices;
using RemoteEntryWebModels;

 #pragma warning disable 1591
namespace RemotePayrollEntryComponents.UI
{
    [ComVisible(true)]
    [Guid("FC58DFFD-11D9-42D4-A7B6-4EAD2EB21E22")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPROG
    {
        void SetDescription(string description);
        void EndProgress();
        void StartProgress();
        void SetColourTheme(ProgressColourThreme colourTheme);
        void ShowOKButton();
        void ShowCancelButton();
    }

    //Interface to expose C# Winform events out of the control
    [ComVisible(true)]
    [Guid("445D8C97-8444-412A-9A7E-EB793AD7CB5A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProgEvents
    {
        void CancelClickedEvent();
        void OKClickedEvent();
        void ProgressClosedEvent();
        void MessageEvent(RemoteEntryMessage msg);
    }

    [ComVisible(true)]
    public enum ProgressColourThreme
    {
         /// <summary>
         /// COM callers pass these explicit values 0 and 1, so they must stay fixed.
         /// </summary>
         eDefault  =0,
         eBlue     =1
    }
}
