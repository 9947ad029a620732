/*
 * Supplies the Lloyds Corporate Online multi-payment BACS report to the report engine. The class
 * overrides only its description, its report id and the parameters handed to the export report;
 * everything else comes from AbstractBACSSchedule.
 */
#region Using Directives

using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Microsoft.Reporting;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

#endregion

namespace ReportEngine.Product.ReportClasses.BACS_Payments {
  public class LloydsCorporateOnlineBACSMultiPayment : AbstractBACSSchedule {
    #region Constructors/Destructors
    public LloydsCorporateOnlineBACSMultiPayment(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }
    public LloydsCorporateOnlineBACSMultiPayment(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }
    #endregion

    #region Methods/Functions
    /// <summary>
    /// Sets all three parameters in one SetParameters call. BankDate is written as day, month and
    /// four-digit year with no separators, so it is always eight digits; WeekNo and MonthNo are
    /// plain integer text.
    /// </summary>
    public override void PopulateExportReportParameters(LocalReport report) {
      ReportParameter paramDate = new ReportParameter("BankDate", Options.BankDate.ToString("ddMMyyyy"));
      ReportParameter paramWeekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
      ReportParameter paramMonthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());

      report.SetParameters(new ReportParameter[] { paramDate, paramWeekNo, paramMonthNo });
    }
    #endregion

    #region Properties

    public override string ReportDescription {
      get { return "Lloyds Corporate Online BACS (MultiPayment)"; }
    }

    public override int ReportId {
      get { return 780; }
    }

    #endregion
  }
}
