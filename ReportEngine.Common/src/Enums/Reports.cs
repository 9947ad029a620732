namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Report ids by report name; each is the id the product's ReportIdentification gives the same report.
    /// </summary>
    public enum Reports
    {
        MultiPeriodPayrollAnalysiswithFactorBreakdown = 411,
        P30Summary = 414
    }
}
