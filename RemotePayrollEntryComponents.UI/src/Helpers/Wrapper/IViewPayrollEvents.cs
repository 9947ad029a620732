namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM event interface raised from the view payroll form to the host.
    /// </summary>
    [ComVisible(true)]
    [Guid("9caec54d-de1e-4bf3-b6e7-66e73bc65472")]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
    public interface IViewPayrollEvents
    {

        #region PUBLIC EVENTS
        //Interface to expose C# Winform events out of the control to VFP
        
        /// <summary>
        /// Close button clicked event
        /// </summary>
        [DispId(1)]
        void CloseButtonClickedEvent();

        /// <summary>
        /// Form closed event
        /// </summary>
        [DispId(2)]
        void FormClosedEvent();

        #endregion //PUBLIC EVENTS
    }
}
