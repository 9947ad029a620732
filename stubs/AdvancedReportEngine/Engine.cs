// Stand-in for the AdvancedReportEngine's Engine: loads an advanced layout (.rdlx, or .rdlxe decrypted
// through ARWEncryption), binds the owning report's data and parameters to a ReportViewer stand-in,
// and exports or prints its rendering.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace AdvancedReportEngine
{
    public class Engine : IAdvancedEngine
    {
        private readonly AbstractReport report;
        private readonly string layoutPath;
        private readonly Dictionary<string, string> parameters;

        public Engine(AbstractReport report, string reportName, string sqlWhere, string sortOrder, Dictionary<string, string> parameters = null)
        {
            this.report = report;
            layoutPath = reportName;
            this.parameters = parameters ?? new Dictionary<string, string>();
        }

        /// <summary>The viewer holding the prepared report.</summary>
        public ReportViewer Viewer { get; private set; }

        /// <summary>Loads the layout and binds the report's data (for one employee when given); returns the owning report.</summary>
        public IReport PrepareReport(DynamicParameters earnieReportParameters, int employeeToPublish = 0, string employeeEmailCondition = "ALL")
        {
            var layout = File.ReadAllText(layoutPath);
            if (layoutPath.EndsWith("e"))
                layout = ARWEncryption.Decrypt(layout);
            Viewer = new ReportViewer();
            Viewer.LocalReport.DisplayName = Path.GetFileNameWithoutExtension(layoutPath);
            Viewer.LocalReport.LoadReportDefinition(new MemoryStream(Encoding.UTF8.GetBytes(layout)));
            foreach (var table in report.SetDataSources(employeeToPublish))
                Viewer.LocalReport.DataSources.Add(new ReportDataSource(table.TableName, table));
            Viewer.LocalReport.SetParameters(parameters.Select(p => new ReportParameter(p.Key, p.Value)));
            return report;
        }

        public void PrintReport()
        {
            Viewer.PrintDialog(Viewer.PrinterSettings);
        }

        /// <summary>Writes the rendering in the asked format; an export to the application opens it.</summary>
        public void ExportReport(ExportFormats exportFormat, ExportDestinations exportDestination, string fileLocation)
        {
            File.WriteAllBytes(fileLocation, Viewer.LocalReport.Render(Format(exportFormat)));
            if (exportDestination == ExportDestinations.App)
                Process.Start(fileLocation);
        }

        private static string Format(ExportFormats format)
        {
            switch (format)
            {
                case ExportFormats.Excel2007: return "EXCELOPENXML";
                case ExportFormats.Excel97:
                case ExportFormats.Excel97DataOnly:
                case ExportFormats.CSV: return "EXCEL";
                case ExportFormats.Word2007: return "WORDOPENXML";
                case ExportFormats.Word97: return "WORD";
                default: return "PDF";
            }
        }
    }
}
