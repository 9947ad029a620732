/*
 * Produces report 843, a BACS payment schedule listing built from an object the caller passes in
 * rather than from company tables. The constructor takes a BACSPaymentSchedules object from the
 * options' dynamic parameters. PerformPreProcessing passes that object to
 * DatabaseAdmin.CreateBACSPaymentScheduleReportData after CreateREPODatabase succeeds, and the
 * LOCAL query then reads BACSPaymentScheduleReportData back in ID order. PopulateReportParameters
 * reads the title, file counts and schedule count from the same object, so the object must be in
 * place before either step runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class BACSReportSchedule : AbstractCompany
    {
        /// <summary>
        /// Starts as an empty instance, so PopulateReportParameters still has an object to read
        /// when the options carry no dynamic parameters.
        /// </summary>
        private BACSPaymentSchedules _BACSPaymentSchedules = new BACSPaymentSchedules();

        public BACSReportSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // The default instance is replaced only when dynamic parameters exist. Otherwise the
            // empty schedule is kept.
            if (options.DynamicParameters != null)
            {
                _BACSPaymentSchedules = options.DynamicParameters.GetParamValueObject<BACSPaymentSchedules>("BACSPaymentSchedules");
            }
        }

        #region Population

        public override string ReportDescription => "BACS Report Schedule";
        public override int ReportId => 843;       
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //Select which of the reports statements are relevant for the required report as they are not always included
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.LOCAL, "BACSReportScheduleDataSet", BACSReportScheduleSQL)
                  
                };
            }
        }

        #endregion

        #region SQLSTATEMENTS
        public virtual string BACSReportScheduleSQL =>
            "SELECT CompanyNo, CompanyName, BACSType, LastBACSDay, DateSent, SignOff, PayDay FROM BACSPaymentScheduleReportData ORDER BY ID";
        #endregion

        /// <summary>
        /// Returns true even when CreateREPODatabase returns false, in which case no data is
        /// written. It returns false only when an exception is caught. In that case the error is
        /// shown in a message box and progress is set to 68.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var pHelper = new DatabaseAdmin(Options);

            try
            {
              
                // The schedule rows are written only after the database has been created, because
                // the LOCAL query depends on them. Progress is then set to 63.
                if (CreateREPODatabase())
                {
                    pHelper.CreateBACSPaymentScheduleReportData(_BACSPaymentSchedules);
                    ReportPercentageCompleted(63);
                }

                return true;
            }
            catch (Exception E)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + E.Message,
                    "Print Report Error", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
            }

            // Reached only through the catch block, because the try block always returns.
            ReportPercentageCompleted(68);
            return false;
        }
        
        /// <summary>
        /// The title joins TaxYear and Month with one space between them. The three counts are sent
        /// as their ToString text.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var parameterReportedTitle = new ReportParameter("ReportTitle", _BACSPaymentSchedules.TaxYear + " " + _BACSPaymentSchedules.Month);
            var parameterFilesRequired = new ReportParameter("FilesRequired", _BACSPaymentSchedules.FilesRequired.ToString());
            var parameterFilesOutstanding = new ReportParameter("FilesOutstanding", _BACSPaymentSchedules.FilesOutstanding.ToString());
            var parameterPaymentSchedules = new ReportParameter("PaymentSchedules", _BACSPaymentSchedules.PaymentSchedules.ToString());

            // Each call sets one parameter, so the four calls together supply all four values the
            // report needs.
            report.SetParameters(parameterReportedTitle);
            report.SetParameters(parameterFilesRequired);
            report.SetParameters(parameterFilesOutstanding);
            report.SetParameters(parameterPaymentSchedules);
        }
    }
}
