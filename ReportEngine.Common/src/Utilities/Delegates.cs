/*
 * Declares delegate signatures, nested in a COM-visible class, for reporting each employee's email
 * result, email status text, a report viewer ready for export, and percentage progress.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Utilities
{
    [Guid("E2E8986C-BD76-49C8-9F99-811C0227E121")]

    [ComVisible(true)]
    [ProgId("ReportEngineCommon.Delegates")]
    public class Delegates
    {
        public delegate void EmailResultHandler(EmployeeEmailDetails employee, bool success, string message);

        public delegate void EmailUpdateHandler(string message);

        public delegate void ExportReportHandler(ReportViewer viewer);

        /// <summary>
        /// Along with the percent, the handler receives the report, output destination and export
        /// format it applies to.
        /// </summary>
        public delegate void PercentCompleteHandler(int percent, IReport report, Output_Destination destination, Output_FileType exportFormat);
    }
}
