using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Values to determine required level of detail; Company/Department/Employee.
    /// This is used as a reference list, not a bit flag enum.  Do not change, as the enum values used may not be the values exported.
    /// Add new options to the end of the list as reports refer to an index.
    /// </summary>
    [Guid("E24B4CFE-629A-3BFB-AF96-76C9637E22FB")]
    [ComVisible(true)]

    public enum DetailLevel
    {
        /// <summary>
        /// The Description text is what option lists show; reports refer to members by index, so
        /// keep the values fixed.
        /// </summary>
        [Description("Company")]
        Company = 0,
        /// <summary>
        /// Value 1; must match the index reports expect for department-level detail.
        /// </summary>
        [Description("Department")]
        Department = 1,
        /// <summary>
        /// Value 2; must match the index reports expect for employee-level detail.
        /// </summary>
        [Description("Employee")]
        Employee = 2,
        /// <summary>
        /// Shown as "All" though the member is named AllPayments.
        /// </summary>
        [Description("All")]
        AllPayments = 3
    }
}
