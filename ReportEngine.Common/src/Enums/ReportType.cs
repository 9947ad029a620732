using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Acts as a reference list to identify each report in library's filename(e.g. 1001.WKL).
    /// Used when requesting a report from ReportWriter engine.
    /// Retrieves report's associated .DLL File from the IROS or REPO DB as a byte array.
    /// Writes byte array to a temp folder, then requests interface from file, creates 
    /// report statements for report from report IROS record, links or loads the report the report, 
    /// and finally prints/previews/exports report.
    /// Do not change any report identifiers without consulting development Team.
    /// IF new reports are added please update <see cref="ReportEngine.WIN.Controllers.MenuControllerUIEventsController"/>.LoadEarnieMenu
    /// </summary>
    [Guid("0329C66B-D2F1-3759-8E55-C7344E1D51CD")]
    [ComVisible(true)]
    public enum ReportType
    {
        /// <summary>
        /// These reports are accessed in MenuController under the Payslips Menu option.
        /// </summary>
        Payslip = 1,
        /// <summary>
        /// These reports are accessed in MenuController under the Summaries Menu option.
        /// </summary>
        Summary = 2,
        /// <summary>
        /// These reports are accessed in MenuController under the Summaries Menu option. The values
        /// are stored identifiers, so keep them fixed.
        /// </summary>
        Credits = 3,        
        /// <summary>
        /// This report is accessed in MenuController under the Summaries Menu option.
        /// </summary>
        Cheque = 4,
        /// <summary>
        /// These reports are accessed in MenuController under the Summaries Menu option.
        /// </summary>
        BACS = 5,
        /// <summary>
        /// These reports are accessed in MenuController under the Summaries Menu option.
        /// </summary>
        Multi = 6,
        /// <summary>
        /// These reports are accessed in MenuController under the Payroll Menu option.
        /// </summary>
        Other = 7,
        /// <summary>
        /// Company level reports. Value 10 is not used; leave that gap as it is rather than
        /// renumber.
        /// </summary>
        Company = 8,
        /// <summary>
        /// These reports are accessed in MenuController under the Pension Menu option.
        /// </summary>
        Monthly = 9,
        /// <summary>
        /// Yearly reports.
        /// </summary>
        Yearly = 11,
        /// <summary>
        /// P14 reports. Value 13 is not used.
        /// </summary>
        P14 = 12,        
        /// <summary>
        /// P45 reports.
        /// </summary>
        P45 = 14,        
        /// <summary>
        /// Quick reports.
        /// </summary>
        QuickReport = 15,       
        /// <summary>
        /// Reports produced through the Crystal report writer.
        /// </summary>
        CrystalReportWriter = 16,
        /// <summary>
        /// These reports are accessed in MenuController under the Summaries Menu option.
        /// </summary>
        Employee = 17,
        /// <summary>
        /// These reports are accessed in MenuController under the Pension Menu option.
        /// </summary>
        Pension = 18,
        /// <summary>
        /// Reports taken from the library. Value 20 is not used.
        /// </summary>
        Library = 19,
        /// <summary>
        /// Used to set report options rather than to produce a report.
        /// </summary>
        SetReportOptions = 21,
        /// <summary>
        /// Bureau reports, which go with the BureauSortOrder and BureauStatusSelection options.
        /// </summary>
        Bureau = 22,

        /// <summary>
        /// Used in MenuController code only - Report being run is an RTI report, don't prompt for doc retention other than for CIF print. 
        /// </summary>
        RTILog = 50,

        /// <summary>
        /// RTI Report Logs - deprecated.
        /// </summary>
        Log = 51,

        /// <summary>
        /// Used in MenuController code only - Report being run is 'normal'; prompt as usual for doc retention.
        /// </summary>
        Standard = 52,

        /// <summary>
        /// For Company BACS summaries, the CompBACS (.CWZ) reports in library.  Also the Employees BACS file.
        /// </summary>
        CompanyBACS = 99, 

        /// <summary>
        /// Reports to print/export/view and are flagged as 'Special' as they have a non-standard default to the PDF setting.  E.g. 'active mailshots instead of printing; open space reports saving as PDF output.
        /// </summary>
        Special = 100,
        AccountsPayablePayment = 101,
        Advanced = 102,
        Banking = BACS,
        CompanyBacs = CompanyBACS,
        ConnectedReport = 103,
        DEOSummary = 104,
        Department = 105,
        Earnie = 106,
        Employees = Employee,
        FaxCover = 107,
        FaxHeaderSheet = 108,
        Misc = Other,
        MontlyAccounting = 109,
        MultiPeriodPayDedsSummary = 110,
        MultiPeriodPayrollSummary = 111,
        MultiPeriodPayrollSummaryByDept = 112,
        MultiPeriodSSPSMPSummary = 113,
        Multiperiod = Multi,
        Overtime = 114,
        P60 = P14,
        PDF = 115,
        PandP = 116,
        Payroll = 117,
        PayrollDocuments = 118,
        Period = 119,
        ReportEngine = 120,
        SUMMARY = Summary,
        Schedule = 121,
        Stakeholder = Pension,
        Support = 122,
        Tabular = 123,
    }
}
