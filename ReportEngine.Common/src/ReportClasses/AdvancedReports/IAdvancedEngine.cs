using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.ReportClasses.AdvancedReports
{
    /// <summary>
    /// Interface for producing an RDLC version of a Report using the the IROS parameters
    /// </summary>
    public interface IAdvancedEngine
    {
        /// <summary>
        /// Called from ReportEngine.WIN.ReportController to produce instance of RDLReportSPA
        /// </summary>
        IReport PrepareReport(DynamicParameters earnieReportParameters, int employeeToPublish = 0, string employeeEmailCondition = "ALL");

        /// <summary>
        /// Called from ReportEngine.WIN.ReportController to print report.
        /// </summary>
        void PrintReport();

        /// <summary>
        /// Called from ReportEngine.WIN.ReportController to export report.
        /// </summary>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="exportDestination">The export destination.</param>
        /// <param name="fileLocation">The file location.</param>
        void ExportReport(ExportFormats exportFormat, ExportDestinations exportDestination, string fileLocation);
    }
}
