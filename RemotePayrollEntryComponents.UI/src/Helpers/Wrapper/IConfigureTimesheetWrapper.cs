namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using RemoteEntryWebModels;

    /// <summary>
    /// COM interface for configuring timesheet fields.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("273f5897-d1c0-4242-a799-ceac61f61ea6")]
    public interface IConfigureTimesheetWrapper
    {
        /// <summary>
        /// Call before showing the screen.
        /// </summary>
        [DispId(1)]
        void Initialise();

        /// <summary>
        /// Shows the configure timesheet screen
        /// </summary>
        /// <param name="model">Screen is shown modally if set to true</param>
        [DispId(2)]
        void ShowConfigureTimesheet(Boolean model);

        /// <summary>
        /// Shows the configure timesheet screen and attach to a parent window handle
        /// </summary>
        /// <param name="model">Screen is shown modally if set to true</param>
        /// <param name="winhan">Parent window handle</param>
        [DispId(3)]
        void ShowConfigureTimesheetAttached(Boolean model, Int32 winhan);

        [DispId(4)]
        void Dispose();

        /// <summary>
        /// The timesheet configuration being edited.
        /// </summary>
        [DispId(5)]
        TimesheetConfiguration TSConfig { get; set; }

        [DispId(6)]
        Boolean ShowAnalysisLevels{ get; set; }

        /// <summary>
        /// Sets the flag on the dirty control
        /// Should be set to true when the fields on the timesheet have changed
        /// </summary>
        [DispId(7)]
        Boolean IsDirty{ get; set; }

        /// <summary>
        /// When false, users cannot take fields off the timesheet.
        /// </summary>
        [DispId(8)]
        Boolean AllowRemovalOfFieldsFromTimesheet { get; set; }

        /// <summary>
        /// Sets the configuration through a method, for COM hosts that handle property set poorly.
        /// </summary>
        [DispId(9)]
        void SetTSConfig(TimesheetConfiguration tsconf);

        /// <summary>
        /// Clears the available fields before AddDefaultFields or AddAvailableField fill them
        /// again.
        /// </summary>
        [DispId(10)]
        void ResetAvailableFields();

        [DispId(11)]
        void AddDefaultFields();

        [DispId(12)]
        void AddAvailableField(TimesheetField tsField);

        [DispId(13)]
        Int32 Height { get; set; }

        [DispId(14)]
        Int32 Width { get; set; }

        [DispId(15)]
        Int32 Left { get; set; }

        [DispId(16)]
        Int32 Top { get; set; }

        [DispId(17)]
        String Title { get; set; }
        /// <summary>
        /// Sets the maximum size for the wrapper window
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        [DispId(18)]
        void SetMaxSize(int maxWidth, int maxHeight);

        /// <summary>
        /// Sets the minimum size for the wrapper window
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        [DispId(19)]
        void SetMinSize(int maxWidth, int maxHeight);

        /// <summary>
        /// Write only; takes the colour as a string from the COM host.
        /// </summary>
        [DispId(20)]
        String SetControlBackgroundColour { set; }
    }
}
