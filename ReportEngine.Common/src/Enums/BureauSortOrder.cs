using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Sort options for Pensions reports
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    [Guid("776767D6-F33D-3A46-BA67-1646917F7EC9")]
    [ComVisible(true)]

    public enum BureauSortOrder
    {
        /// <summary>
        /// Sort order is Surname followed by FirstForename.
        /// </summary>
        [Description("Employee Surname")]
        Surname = 0,
        /// <summary>
        /// Sort order is NINumber
        /// </summary>
        [Description("NI Number")]
        NINumber = 1,
        /// <summary>
        /// Sort order is Director Status.
        /// </summary>
        [Description("Director Status")]
        DirectorStatus = 2,
        /// <summary>
        /// Sort order is EmpCode.
        /// </summary>
        [Description("Employee Code")]
        EmpCode = 3,
        /// <summary>
        /// Sort order is ClientName.
        /// </summary>
        [Description("Client Name")]
        ClientName = 4,
        /// <summary>
        /// Sort order is PayeReferenceNo.
        /// </summary>
        [Description("PAYE Reference Number")]
        PayeReferenceNo = 5,
        /// <summary>
        /// Sort order is StagingDate.
        /// </summary>
        [Description("Staging Date")]
        StagingDate = 6
    }
}
