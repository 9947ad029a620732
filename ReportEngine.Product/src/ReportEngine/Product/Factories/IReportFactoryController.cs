/*
 * Contract for building an IReport, with or without a page number, alongside a settable
 * ReportTableEntry.
 */
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Product.Factories
{
    public interface IReportFactoryController
    {
        IReport MakeReport();
        IReport MakeReport(int PageNumber);
        ReportTableEntry ReportEntry { get; set; }
    }
}
