/*
 * Declares the late-bound COM surface of a pass phrase dialog and the notifications it can raise
 * back to the COM host. Its members cover two initialisation modes, one for setting a password and
 * one for a named file, showing the dialog alone or attached to a parent window handle, sizing and
 * placing the window, and reading back the entered password and an authentication result. COM
 * clients bind to the fixed GUIDs and DispIds, so changing them breaks existing callers.
 */
namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using RemotePayrollEntryComponents.UI;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    Guid("E0A9A71E-E1F2-4815-9500-99F35D1A993D")]
    public interface IEnterPassPhraseDialogWrapper
    {
        [DispId(1)]
        void Initialise_ForPasswordSet();
        [DispId(2)]
        void ShowEnterPassPhraseDialogBox(Boolean model);
        [DispId(3)]
        void ShowEnterPassPhraseDialogBoxAttached(Boolean model, Int32 winhan);
        [DispId(4)]
        void Dispose();
        [DispId(5)]
        void SetMinSize(int minWidth, int minHeight);
        [DispId(6)]
        Int32 Height { get; set; }
        [DispId(7)]
        Int32 Width { get; set; }
        [DispId(8)]
        Int32 Left { get; set; }
        [DispId(9)]
        Int32 Top { get; set; }
        [DispId(10)]
        String Title { get; set; }
        [DispId(11)]
        void SetMaxSize(int maxWidth, int maxHeight);

        [DispId(12)]
        String GetPassword();

        [DispId(13)]
        bool GetAuthSuccess();

        [DispId(14)]
        void Initialise_ForFile(string fileName);
    }

    [ComVisible(true)]
    [Guid("51A7566A-97F1-4D16-AE39-E64EC6FD6A52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEnterPassPhraseDialogWrapperEvents
    {
        //Interface to expose C# Winform events out of the control to VFP
        [DispId(1)]
        void CloseButtonClickedEvent();
        [DispId(2)]
        void FormClosedEvent();
        [DispId(3)]
        void PasswordValidatedEvent();
    }
}
