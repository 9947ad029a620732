/*
 * Pairs a name with a DataTable; both properties start as null.
 */
using System.Data;

namespace ReportEngineCommon.Utilities
{
    public class SubReport
    {
        public string SubReportName { get; set; }
        public DataTable SubReportDT { get; set; }

        public SubReport()
        { }
    }
}
