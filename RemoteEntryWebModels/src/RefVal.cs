/*
 * Holds the shared enumerations for titles, timesheet statuses, pension contribution kinds, form
 * control kinds, reminders, selection rules, timesheet configuration and remote system kinds. Many
 * enums add alias members that reuse an existing value, so several names map to one stored number
 * and compare equal. Each alias carries the same Description text as its target, so a description
 * read through reflection is the same whichever name is used. ComVisible marks the enums exposed
 * to COM clients.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    public enum Title
    {
        [Description("Mr")]
        Mr,
        [Description("Dr")]
        Dr,
        [Description("Sir")]
        Sir,
        [Description("Mrs")]
        Mrs,
        [Description("Miss")]
        Miss
    }
    [ComVisible(true)]
    public enum PayrollStatus
    {
        /// <summary>
        /// Minus one keeps the no-timesheet state apart from zero, which is New; an uninitialised
        /// PayrollStatus therefore reads as New, not None.
        /// </summary>
        [Description("No timesheet received")]
        None = -1,

        [Description("New timesheet available")]
        New = 0,

        [Description("Active")]
        Active = 1,

        [Description("Submitted")]
        Submitted = 2,

        [Description("Closed")]
        Closed = 3,
        
        [Description("Next Period Entry")]
        NextPeriodEntry = 4,

        [Description("Offline Mode")]
        OfflineMode = 5,

        [Description("Access")]
        AccessTile = 6,

        [Description("Casual Added")]
        CASUALADDED = 7,

        [Description("Payroll Import")]
        PAYROLLIMPORT = 8,

        /// <summary>
        /// The members from here on are aliases only, and because they share values, turning a
        /// status number back into a name through Enum.GetName or ToString may give either the
        /// primary name or an alias, since .NET does not promise which one.
        /// </summary>
        [Description("No timesheet received")]
        NOTSPECIFIED = None,
        [Description("New timesheet available")]
        NEWPERIOD = New,
        [Description("Active")]
        Open = Active,
        [Description("Active")]
        InProgress = Active,
        [Description("Submitted")]
        Locked = Submitted,
        [Description("Submitted")]
        Processed = Submitted,
        [Description("Submitted")]
        Authorised = Submitted,
        [Description("Submitted")]
        SubmittedToPayroll = Submitted,
        [Description("Submitted")]
        ReadyForExport = Submitted,
        [Description("Closed")]
        Complete = Closed,
        [Description("Closed")]
        Finalised = Closed,
        [Description("Closed")]
        ExportedToPayroll = Closed,
        [Description("Next Period Entry")]
        NEXTPERIOD = NextPeriodEntry,
        [Description("Next Period Entry")]
        NextEntry = NextPeriodEntry,
        [Description("Next Period Entry")]
        NextPeriodEntryAvailable = NextPeriodEntry,
        [Description("Offline Mode")]
        Offline = OfflineMode,
    }

    [ComVisible(true)]
    public enum PensionContributionType
    {
        /// <summary>
        /// Unknown takes zero, so a default-initialised value reads as Unknown.
        /// </summary>
        Unknown,
        Employees,
        Employers,
        AVC
    }

    public enum TabControlType
    {
        /// <summary>
        /// Values are explicit and run from 0 to 11 without gaps, so a stored number keeps meaning
        /// the same control kind even if members are reordered.
        /// </summary>
        TextBox = 0,
        MultilineTextBox = 1,
        NumberBox = 2,
        DatePicker = 3,
        ComboBox = 4,
        ComboBoxEdit = 5,
        RadioButton = 6,
        UpDownSpinner = 7,
        CheckBox = 8,
        Grid = 9,
        Group = 10,
        ManagedComboBox = 11,
        MultiTextBox = MultilineTextBox
    }

    [ComVisible(true)]
    public enum TabCardManualDesignControl
    {
        [Description("None")]
        None,
        [Description("Costing")]
        Costing,
        [Description("Costing")]
        StandardCosting = Costing
    }

    public enum ReminderType
    {
        [Description("Reminder")]
        Reminder,
        [Description("Is Due Today")]
        IsDueToday,
        [Description("Reminder")]
        TimesheetReminder = Reminder,
        [Description("Is Due Today")]
        TimesheetDue = IsDueToday
    }

    public enum TabControlSelectionRuleType
    {
        disableControl,
        removeComboItem,
        clearAndDisableControl,
        Disable = disableControl,
        RemoveSelection = removeComboItem,
        HideAndClear = clearAndDisableControl
    }

    public enum TimesheetConfigurationType
    {
        enmStandard = 0,
        enmPayrollEntry = 1,
        enmBoth = 2,
        Standard = enmStandard,
        Availability = enmPayrollEntry
    }

    [ComVisible(true)]
    public enum RemoteSystemType
    {
        [Description("Remote Payroll Entry")]
        RPE = 0,
        /// <summary>
        /// Takes the value 1 implicitly, following RPE = 0, which leaves no gap before Payroll's
        /// explicit 2.
        /// </summary>
        [Description("HR Integration")]
        HRIntegration,
        [Description("Payroll")]
        Payroll = 2,
        [Description("HR Integration")]
        JalviFen = HRIntegration
    }
}
