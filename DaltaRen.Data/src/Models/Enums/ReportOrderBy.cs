using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
    /// <summary>
    /// Numbered from 1, so the default value 0 matches no member. The label shown comes from
    /// Description, not the member name, so map by value or Description rather than by parsing
    /// names.
    /// </summary>
    public enum ReportOrderBy
    {
        /// <summary>
        /// No Order
        /// </summary>
        [Description("None")]
        None = 1,
        /// <summary>
        /// Employee Code
        /// </summary>
        [Description("Code")]
        Code = 2,
        /// <summary>
        /// Employee Name
        /// </summary>
        [Description("Name")]
        Name = 3,
        /// <summary>
        /// Department/Employee Code
        /// </summary>
        [Description("Department/Code")]
        Dept_Code = 4,
        /// <summary>
        /// Department/Employee Name
        /// </summary>
        [Description("Department/Name")]
        Dept_Name = 5,
        /// <summary>
        /// Account Group/Employee Code
        /// </summary>
        [Description("Account Group/Code")]
        AccountGrp_Name = 6,
        /// <summary>
        /// Account Group/Employee Name
        /// </summary>
        [Description("Account Group/Name")]
        AccountGrp_Code = 7
    }
}
