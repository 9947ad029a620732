/*
 * A dispatch interface through which COM clients use Engine: they initialise, get a report,
 * process or export it, and destroy it. Only the seven-argument Initialise is exposed here.
 */
using System.Collections;
using System.Runtime.InteropServices;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[Guid("E2E8986C-BD76-49C8-9F99-811C0E22E909")]
public interface IEngine
{
    ArrayList OpenSpaceFileNames { get; set; }

    /// <summary>
    /// This is the overload without a page number, so reports built through this interface use the
    /// MakeReport call without one.
    /// </summary>
    void Initialise(int reportId,
        ReportType Type,
        ref ReportPrerequisites pre,
        ref ReportOptions options,
        string reportName,
        string reportFileName,
        int customReportId
    );

    IReport GetReport();

    bool ProcessReport(IReport report, object framework);

    void DestroyReport(IReport report);

    bool ExportReport(IReport report);
}
