using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used in email payslips to identify selection option on PublishReportForm
    /// </summary>
    [Guid("661C8BE3-61FF-3DAE-A0DD-E264944B66CC")]
    [ComVisible(true)]
    public enum EmailFilterOption
    {
        /// <summary>
        /// All employees
        /// </summary>
        All_Employees = 0,

        /// <summary>
        /// Employees with email
        /// </summary>
        Employees_With_Email = 1,

        /// <summary>
        /// Employees without email. Used to create PDF versions since they cannot be emailed.
        /// </summary>
        Employees_Without_Email = 2,
        Both = 3,
        Either = 4,
        No = 5,
        OnlyWithEmailAddress = 6,
        OnlyWithNoEmailAddress = 7,
        Published = 8,
        UnPublished = 9,
        Yes = 10,
    }
}
