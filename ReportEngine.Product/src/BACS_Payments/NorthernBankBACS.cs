/*
 * Report 318 for Northern Bank BACS output. It overrides no export-writing member and only fills
 * the LocalReport parameters with the bank date, week number, month number and a fixed submission
 * number.
 */
using System.Data.OleDb;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.BACS_Payments {
    public class NorthernBankBACS : AbstractBACSSchedule {

        /// <summary>
        /// Sent as the SubmissionNo parameter. Nothing in this class changes it, so every run sends
        /// 001.
        /// </summary>
        private string _submissionNum = "001";
        
        #region Constructor
        public NorthernBankBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId){
        }
        public NorthernBankBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId){
        }
        #endregion


        public override int ReportId {
            get { return 318; }
        }

        /// <summary>
        /// This report will export the report as a Northern Bank BACS file.
        /// </summary>
        public override void PopulateExportReportParameters(LocalReport report) {
            // The bank date is sent as eight digits (day, month, then four-digit year) with no
            // separators; the week and month numbers use plain ToString.
            var reportBankdateParameter = new ReportParameter("BankDate", Options.BankDate.ToString("ddMMyyyy"));
            var reportWeekNoParameter = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            var reportMonthNoParameter = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            var reportSubmissionNoParameter = new ReportParameter("SubmissionNo", _submissionNum);
            report.SetParameters(new[] { reportBankdateParameter, reportWeekNoParameter, reportMonthNoParameter, reportSubmissionNoParameter });
        }
    }
}
