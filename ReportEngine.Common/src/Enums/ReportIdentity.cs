namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Ids of the RTI reports that the product's ReportIdentification does not list; they follow on from its highest id.
    /// </summary>
    public enum ReportIdentity
    {
        RTIEYUConfirm = 921,
        RTIEYUSummary = 922,
        RTIEYUValues = 923,
        RTIFPSAudit = 924
    }
}
