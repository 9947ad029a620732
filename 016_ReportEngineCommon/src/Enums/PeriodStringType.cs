namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumeration controls the production of period strings
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    public enum PeriodStringType
    {
        /// <summary>
        /// Chooses how a period string is produced; the values are explicit, so keep each one
        /// fixed.
        /// </summary>
        EmployeePayments_PayrunPeriodNo = 0,
        PeriodNo = 1,
        PayrunPeriodNo = 2,
        PeriodNumber = 3,
        EmployeeAdjustments_PeriodNo = 4,
        PeriodNo2 = 5,
    }
}
