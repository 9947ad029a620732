using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// To determine which of company/department/employee totals is required.
    /// </summary>
    [Guid("8A564853-1116-3243-8270-FF444E2AF83B")]
    [ComVisible(true)]
    public enum DeptCompanyTotalsPrereq
    {
        /// <summary>
        /// Employer.
        /// </summary>
        Company = 0,
        /// <summary>
        /// Department.
        /// </summary>
        Department = 1,
        /// <summary>
        /// Employee.
        /// </summary>
        Employee = 2,
        /// <summary>
        /// All payments.
        /// </summary>
        AllPayments = 3
    }
}
