using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// For single or multiple copies of batch Payslips/Credit Advices/P45s, etc.
    /// </summary>
    [Guid("94727367-B2CA-37E6-B21C-96BFC0DA6491")]
    [ComVisible(true)]
    public enum CallingType
    {
        /// <summary>
        /// Single copy of print batches of reports
        /// </summary>
        Single = 0,
        /// <summary>
        /// Multiple copies of print batches of reports
        /// </summary>
        Multiple = 1,
        /// <summary>
        /// No prerequisites required
        /// </summary>
        None = 2,
        User = 3,
    }
}
