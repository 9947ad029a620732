using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine if Monthly payments are required.
    /// </summary>
    [Guid("24DD436A-EC9B-3D0B-BB98-D8D1A917C712")]
    [ComVisible(true)]
    public enum MonthlySummaryPrereq
    {
        /// <summary>
        /// Monthly payments required.
        /// </summary>
        M = 0,
        /// <summary>
        /// Monthly payments not required.
        /// </summary>
        P = 1,
        Employees = 2,
        NoIncludeHistory = 3,
    }
}
