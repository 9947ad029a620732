using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used on various report option dialogs and reports to give the user an all or some selection
    /// of employees
    /// </summary>
    [Guid("C5D9753A-A01A-3019-9B41-B27919EAE6F6")]
    [ComVisible(true)]
    public enum EmployeeSelectionType
    {
        /// <summary>
        /// User wants to run a report on all employees
        /// </summary>
        All = 0,

        /// <summary>
        /// User wants to run a report on selected employees
        /// </summary>
        Selected = 1
    }
}
