using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Delegates;

namespace ReportEngine.Common.ReportClasses.Base
{
    /// <summary>
    /// CTRL+F for IReport will get you to report class to amend/update.
    /// Used to abstract Report code in RDLC report writer.
    /// </summary>
    [Guid("4FEF79B8-4DE2-4F8F-99BB-5BB62209B504")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IReport
    {
        /// <summary>
        /// Event used to raise how far progress the report has been produced
        /// </summary>
        event PercentCompleteHandler PercentComplete;

        /// <summary>
        /// Gets or sets the viewers.
        /// </summary>
        /// <value>The viewers.</value>
        [ComVisible(false)]
        List<ReportViewer> Viewers { get; set; }

        /// <summary>
        /// Gets or sets Pages List identify the number of Pages in Report for printing.
        /// </summary>
        [ComVisible(false)]
        List<string> Pages { get; set; }

        /// <summary>
        /// Gets or sets whether to publish as PDF files.
        /// </summary>
        /// <value><c>true</c> if publish; otherwise, <c>false</c>.</value>
        bool Publish { get; set; }

        /// <summary>
        /// Gets or sets Type of PDF to create when publishing.
        /// </summary>
        PublishType PublishPDFType { get; set; }

        /// <summary>
        /// Gets or sets the Default Format to Email payslips.
        /// </summary>
        ExportFormats PublishDefaultFormat { get; set; }

        /// <summary>
        /// Gets or sets the name of the publish direcotry.  Used when publishing payslips/p60s
        /// or when generating multiple password protected files for each employee.
        /// </summary>
        /// <value>The name of the publish direcotry.</value>
        string PublishDirectory { get; set; }

        /// <summary>
        /// Gets the type of the report.
        /// </summary>
        /// <value>The type of the report.</value>
        ReportType Type { get; }

        /// <summary>
        /// Gets or sets the report options.
        /// </summary>
        /// <value>The options.</value>
        ReportOptions Options { get; set; }

        /// <summary>
        /// Gets or sets the pre-requisites.
        /// </summary>
        /// <value>The pre-requisites.</value>
        ReportPrerequisites PreRequisites { get; set; }

        /// <summary>
        /// Gets the default export destination.
        /// </summary>
        /// <value>The default export destination.</value>
        ExportDestinations DefaultExportDestination { get; }

        /// <summary>
        /// Gets the default export format.
        /// </summary>
        /// <value>The default export format.</value>
        ExportFormats DefaultExportFormat { get; }

        /// <summary>
        /// Gets or sets the page margins top CM.
        /// </summary>
        /// <value>The page margins top CM.</value>
        double PageMarginsTopCM { get; set; }

        /// <summary>
        /// Gets or sets the page margins left CM.
        /// </summary>
        /// <value>The page margins left CM.</value>
        double PageMarginsLeftCM { get; set; }

        /// <summary>
        /// Gets the report description.
        /// </summary>
        /// <value>The report description.</value>
        string ReportDescription { get; }

        /// <summary>
        /// Gets the Earnie report description.
        /// </summary>
        /// <value>The Earnie report description.</value>
        string EarnieReportDescription { get; }

        /// <summary>
        /// Produces the report.
        /// </summary>
        /// <param name="callingType">Type of the calling.</param>
        bool ProduceReport(CallingType callingType);

        /// <summary>
        /// Produces the report as an additional page. Only used for report RTI Audit Trail (960)
        /// </summary>
        /// <param name="reportName">Name of the report to attach</param>
        bool ProduceReportAsAdditionalPage(string reportName);

        /// <summary>
        /// Saves the page margins.
        /// </summary>
        void SaveMargins();
    }
}
