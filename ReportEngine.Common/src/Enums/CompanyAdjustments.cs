namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Values of the CompanyAdjustments table's columns.
    /// </summary>
    public static class CompanyAdjustments
    {
        /// <summary>
        /// The Category column; the categories it shares with <see cref="AdjustmentCategory"/> keep their values.
        /// </summary>
        public enum Category
        {
            Pension = AdjustmentCategory.Pension,
            SalarySacrifice = AdjustmentCategory.SalarySacrifice,
            Regular = 23,
            Variance = 24,
            BIK = 25,
            Hidden = 26,
            Overtime = 27
        }
    }
}
