using System.Linq;
using System.ComponentModel;

namespace DaltaRen.UI
{
    /// <summary>
    /// The numeric values and description strings identify screens; renumbering or renaming them
    /// changes which screen a stored or compared value selects.
    /// </summary>
    public enum BureauControlId
    {
        /// <summary>
        /// NotSet is the default for an uninitialised field.
        /// </summary>
        [DescriptionAttribute("")]
        NotSet=0,
        [DescriptionAttribute("Dashboard")]
        Dashboard = 1,
        [DescriptionAttribute("TaskList")]
        TaskList=2,
        [DescriptionAttribute("ClientVariance")]
        ClientVariance=3,
        [DescriptionAttribute("ClientList")]
        ClientList=4,
        [DescriptionAttribute("ClientChecklist")]
        ClientCheckList=5,
        [DescriptionAttribute("ClientBatchProcessing")]
        ClientBatchProcessing=6,
        [DescriptionAttribute("ClientReportPacks")]
        ClientReportPacks=7,
        [DescriptionAttribute("ConfigureReportPacks")]
        ConfigureReportPacks=8,
        [DescriptionAttribute("ConfigureVariance")]
        ConfigureVariance=9,
        [DescriptionAttribute("ConfigureBureauStructure")]
        ConfigureBureauStructure=10,
        [DescriptionAttribute("ConfigureGroups")]
        ConfigureGroups=11,
        [DescriptionAttribute("ConfigureBatchProcessing")]
        ConfigureBatchProcessing=12,
        [DescriptionAttribute("ConfigureChecklist")]
        ConfigureChecklist=13,
        [DescriptionAttribute("ConfigureClientConfig")]
        ConfigureClientConfig=14,
        [DescriptionAttribute("ConfigureAssignClients")]
        ConfigureAssignClients=15,
        [DescriptionAttribute("SupportHub")]
        SupportHub=16,
        [DescriptionAttribute("SupportGuide")]
        SupportGuide=17,
        [DescriptionAttribute("TemporarilyReassignClients")]
        TemporarilyReassignClients=18,
        [DescriptionAttribute("ConfigureAssignChecklist")]
        ConfigureAssignChecklist=19,
        [DescriptionAttribute("ConfigureAssignReportPacks")]
        ConfigureAssignReportPacks=20,
        [DescriptionAttribute("ConfigureAssignVariance")]
        ConfigureAssignVariance=21,
        [DescriptionAttribute("ErrorsWarnings")]
        ErrorsWarnings=22,
        [DescriptionAttribute("TaskLog")]
        TaskLog=23,
        [DescriptionAttribute("ConfigAudit")]
        ConfigAudit = 24,
        [DescriptionAttribute("ClientAudit")]
        ClientAudit = 25,
        [DescriptionAttribute("ConfigureUnAssignClients")]
        ConfigureUnAssignClients=26,
        [DescriptionAttribute("HMRCMessagesLog")]
        HMRCMessagesLog=27
    }
    /// <summary>
    /// Values are ordinal from 0, so inserting a member shifts every later value.
    /// </summary>
    public enum PayFrequency
    {
        Weekly = 0,
        Two_Weekly,
        Four_Weekly,
        Monthly,
        Quarterly,
        Annually
    }
    /// <summary>
    /// Weekly is 0 and Two_Weekly 1, and Status is 0 and Tasklist 1, so appending is the only safe
    /// change.
    /// </summary>
    public enum LandingPageIndex
    {
        Status = 0,
        Tasklist
    }
    /// <summary>
    /// Members without a Description attribute have no display text of their own, so only the
    /// spaced names carry one.
    /// </summary>
    public enum ClientAuditViews
    {
        All = 0,
        Checklist,
        Variance,
        [DescriptionAttribute("Report Packs")]
        ReportPacks
    }
    public enum HMRCMessageViews
    {
        All = 0,
        Processed,
        Matched,
        Unmatched,
    }

    public enum ConfigAuditViews
    {
        All = 0,
        Groups,
        [DescriptionAttribute("Batch Process")]
        BatchProcess,
        Checklist,        
        Variance,
        [DescriptionAttribute("Report Packs")]
        ReportPacks,
        [DescriptionAttribute("Bureau Structure")]
        BureauStructure
    }
    /// <summary>
    /// The member order matches the order of the view choices; Today is 0 as the default.
    /// </summary>
    public enum TaskListViews
    {
        [DescriptionAttribute("Today's Tasks")]
        Today = 0,
        [DescriptionAttribute("Next 7 days")]
        NextWeek,
        [DescriptionAttribute("This Period")]
        ThisPeriod,
        Overdue
    }

    public enum ErrorsWarningsViews
    {
        All=0,
        Errors,
        Warnings
    }


    /// <summary>
    /// Complete shows as "Completed" through its description, so the display text differs from the
    /// name.
    /// </summary>
    public enum TaskLogViews
    {
        All = 0,
        [DescriptionAttribute("Completed")]        
        Complete,
        [DescriptionAttribute("Not Required")]
        NotRequired        
    }

    /// <summary>
    /// Each description is a mask of the same length with a single 0, one column further right for
    /// each member, so a member's position in the enum fixes its column.
    /// </summary>
    public enum AdminPermission
    {
        /// <summary>
        /// Adding or reordering members needs the masks shifted to match.
        /// </summary>
        [DescriptionAttribute("_________________________________________________________________________________________________________________________0_______")]
        BureauStructure = 0,
        [DescriptionAttribute("__________________________________________________________________________________________________________________________0______")]
        Groups,
        [DescriptionAttribute("___________________________________________________________________________________________________________________________0_____")]
        BatchProcess,
        [DescriptionAttribute("____________________________________________________________________________________________________________________________0____")]
        PayrollCheckList,
        [DescriptionAttribute("_____________________________________________________________________________________________________________________________0___")]
        Variance,
        [DescriptionAttribute("______________________________________________________________________________________________________________________________0__")]
        ReportPacks,
        [DescriptionAttribute("_______________________________________________________________________________________________________________________________0_")]
        ClientConfig
    }

    /// <summary>
    /// The explicit numbers pin each option independently of declaration order.
    /// </summary>
    public enum ReportOutputOption
    {
        [DescriptionAttribute("Printer")]Printer = 0,        
        [DescriptionAttribute("Adobe PDF")] AdobePDF = 1,      
        [DescriptionAttribute("Microsoft Excel")]MSExcel = 2,
        [DescriptionAttribute("Microsoft Word")]MSWord = 3,
        [DescriptionAttribute("Use OpenSpace")]UseOpenSpace = 4,
        [DescriptionAttribute("Use OpenPayslips")]UseOpenPayslips = 5,
        [DescriptionAttribute("Use myePayWindow")]UseMEPW = 6,
        [DescriptionAttribute("Excel Data Only")]ExcelDataOnly = 7
    }

    public enum ReportSection
    {
        Not_Set = 0,
        Payslips = 1,
        Summaries = 2,
        BankBACS = 3,
        Multi = 4,
        Miscellaneous = 5,
        AdvancedReport = 6,
        YearEnd = 7,
        Unknown = 8
    }

    /// <summary>
    /// Several flags share a value: DrawFrame and FrameChanged are both 0x0020, and
    /// DoNotChangeOwnerZOrder and DoNotReposition are both 0x0200, so converting such a value back
    /// to a name may give either member.
    /// </summary>
    public enum SetWindowPosFlags : int
    {
        /// <summary>Disables setting the window manager persistent size information for the size of the window.</summary>
        SynchronousWindowPosition = 0x4000,
        /// <summary>Prevents generation of the WM_ERASEBKGND message before the window is repositioned.</summary>
        DeferErase = 0x2000,
        /// <summary>Draws a frame (defined in the window's class description) around the window.</summary>
        DrawFrame = 0x0020,
        /// <summary>Applies new frame styles set using the SetWindowLong function. Sends a WM_NCCALCSIZE message to the window, even if the window's size is not being changed. If this flag is not specified, WM_NCCALCSIZE is sent only when the window's size is being changed.</summary>
        FrameChanged = 0x0020,
        /// <summary>Hides the window.</summary>
        HideWindow = 0x0080,
        /// <summary>Does not activate the window. If this flag is not set, the window is activated and moved to the top of either the topmost or non-topmost group (depending on the setting of the hWndInsertAfter parameter).</summary>
        DoNotActivate = 0x0010,
        /// <summary>Discards the entire contents of the client area. If this flag is not specified, the valid contents of the client area are saved and copied back into the client area after the window is sized or positioned.</summary>
        DoNotCopyBits = 0x0100,
        /// <summary>Retains the current position (ignores X and Y parameters).</summary>
        IgnoreMove = 0x0002,
        /// <summary>Does not change the owner window's position in the Z order.</summary>
        DoNotChangeOwnerZOrder = 0x0200,
        /// <summary>Does not redraw changes. If this flag is set, no repainting of any kind occurs. This applies to the client area, the nonclient area (including the title bar and scroll bars), and any part of the parent window uncovered as a result of the window being moved. When this flag is set, the application must explicitly invalidate or redraw any parts of the window and parent window that need redrawing.</summary>
        DoNotRedraw = 0x0008,
        /// <summary>Same as the SWP_NOOWNERZORDER flag.</summary>
        DoNotReposition = 0x0200,
        /// <summary>Prevents the window from receiving the WM_WINDOWPOSCHANGING message.</summary>
        DoNotSendChangingEvent = 0x0400,
        /// <summary>Retains the current size (ignores the cx and cy parameters).</summary>
        IgnoreResize = 0x0001,
        /// <summary>Retains the current Z order (ignores the hWndInsertAfter parameter).</summary>
        IgnoreZOrder = 0x0004,
        /// <summary>Displays the window.</summary>
        ShowWindow = 0x0040,
    }
}
