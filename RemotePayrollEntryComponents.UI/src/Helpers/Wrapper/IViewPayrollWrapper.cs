namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface for viewing payroll; DispIds must stay fixed for existing callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8125a51e-37b7-4c52-bd2c-0039432baf62")]
    public interface IViewPayrollWrapper
    {
        [DispId(1)]
        void Initialise(string openfilename, string amendfilename, bool editingEnabled, string encryptionKey);

        /// <summary>
        /// Shows the view payroll screen
        /// </summary>
        /// <param name="model">Screen is shown modally if set to true</param>
        [DispId(2)]
        void ShowViewPayroll(bool model);

        /// <summary>
        /// Shows the view payroll screen and attach to a parent window handle
        /// </summary>
        /// <param name="model">Screen is shown modally if set to true</param>
        /// <param name="winhan">Parent window handle</param>
        [DispId(3)]
        void ShowViewPayrollAttached(bool model, int winhan);

        /// <summary>
        /// Releases the form; call when the host is done with it.
        /// </summary>
        [DispId(4)]
        void Dispose();

        /// <summary>
        /// Sets the minimum size for the wrapper window
        /// </summary>
        /// <param name="minWidth"></param>
        /// <param name="minHeight"></param>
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

        /// <summary>
        /// Sets the maximum size for the wrapper window
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        [DispId(11)]
        void SetMaxSize(int maxWidth, int maxHeight);


        /// <summary>
        /// Adds a note to the named tab page on the amend employees screen.
        /// </summary>
        [DispId(12)]
        void AddTabPageNoteForAmendEmployees(string tabPageName, string note);

    }
}
