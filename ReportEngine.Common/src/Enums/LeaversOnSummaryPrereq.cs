using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine if Leavers are on summary pages. (this is wrongly named).
    /// </summary>
    [Guid("EB9A76A3-BAB1-3FAA-8B59-CBBB1B8EADEC")]
    [ComVisible(true)]
    public enum LeaversOnSummaryPrereq
    {
        /// <summary>
        /// Yes.
        /// </summary>
        Y = 0,
        /// <summary>
        /// No.
        /// </summary>
        N = 1,
        /// <summary>
        /// Both Leavers and Current employees.
        /// </summary>
        L = 2,
        Exclude = N,
        ExcludeLeavers = N,
        Leavers = L,
        LeaversInclude = Y,
        No = N,
        None = 3,
        Zero = 4,
    }
}
