using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
    /// <summary>
    /// Numbered from 1, so the default enum value 0 matches no member and shows that no level was
    /// chosen.
    /// </summary>
    public enum ReportDetailLevel
    {
        [Description("Company")]
        Company = 1,
        /// <summary>
        /// Summary report grouped by department
        /// </summary>
        [Description("Department")]
        Department = 2,
        /// <summary>
        /// shows payroll records grouped by employee
        /// </summary>
        [Description("Employee")]
        Employee = 3,
        /// <summary>
        /// Summary report for employees in a list with a result for each payment
        /// </summary>
        [Description("All Payments")]
        AllPayments = 4
    }
}
