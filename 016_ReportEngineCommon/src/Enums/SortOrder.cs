using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Sort options to be used with an Employee Payslip reports.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    [Guid("3728BBE5-0028-3F2B-8D93-17F78A02C898")]
    [ComVisible(true)]
    public enum SortOrder
    {
        /// <summary>
        /// No sorting at all.
        /// </summary>
        None = 0,
        /// <summary>
        /// Sort by employee code.
        /// </summary>
        Code = 1,
        /// <summary>
        /// Sort by employee name.
        /// </summary>
        Name = 2,
        /// <summary>
        /// Sort by department and code.
        /// </summary>
        Dept_Code = 3,
        /// <summary>
        /// Sort by department and name.
        /// </summary>
        Dept_Name = 4,
        /// <summary>
        /// Sort by account group and employee name.
        /// </summary>
        AccountGrp_Name = 5,
        /// <summary>
        /// Sort by account group and employee code
        /// </summary>
        AccountGrp_Code = 6,
        /// <summary>
        /// Sort by account fund and employee code
        /// </summary>
        Fund_Code = 7,
        /// <summary>
        /// Sort by account fund and employee name
        /// </summary>
        Fund_Name = 8,
        /// <summary>
        /// Sort by Quick report Column if that option set
        /// </summary>
        QuickReport_Column = 9
    }
}
