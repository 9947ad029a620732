/*
 * Renders the auto-enrolment assessment outcome report for one employee. Its detail lines come in
 * through the options' dynamic parameters, not from a database query. The constructor reads those
 * lines and registers them as the object data source, and the SQL list supplies only the company
 * header. The publish file name is built from the first detail line's name, employee code and
 * selected period.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ConvertedItems;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using System.IO;
namespace ReportEngine.Product.ReportClasses.Summary
{
    public class AEAssessmentOutcome : AbstractSummary
    {
        /// <summary>
        /// Set from the "EmployeeNo" dynamic parameter, with 0 passed as the default; it stays 0
        /// when no dynamic parameters are supplied.
        /// </summary>
        private int _employeeNo = 0;
        /// <summary>
        /// Starts as an empty instance so the field is set even when no dynamic parameters are
        /// supplied; otherwise the constructor replaces it with the supplied object.
        /// </summary>
        private AEAssessmentOutcomeData _AeAssessData = new AEAssessmentOutcomeData();

        /// <summary>
        /// AEAssessmentOutcome Constructor.
        /// </summary>
        /// <param name="preRequisites"></param>
        /// <param name="options"></param>
        /// <param name="operatorId"></param>
        public AEAssessmentOutcome(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // Without dynamic parameters no object data source is registered, so the report has no
            // detail rows to bind.
            if (options.DynamicParameters != null)
            {
                _employeeNo = options.DynamicParameters.GetParamValueInteger("EmployeeNo", 0);
                _AeAssessData  = options.DynamicParameters.GetParamValueObject<AEAssessmentOutcomeData>("AEAssessData");
                // Must run after _AeAssessData is assigned, because the data source is given the
                // detail line list held at this moment.
                AddObjectDataSources();
            }
        }

        public override string PublishFileNameCustomisation
        {
            get
            {
                return GetOpenSpaceName;
            }
        }

        public override string PublishFilePrefix
        {
            get
            {
                // The empty prefix replaces the summary base's tax-year-and-period prefix, because
                // the customised name built in GetOpenSpaceName already carries the tax year and
                // period.
                return "";
            }
        }

        /// <summary>
        /// Get The OpenSpace Part of The Publish File Name.
        /// </summary>
        public string GetOpenSpaceName
        {
            get
            {
                // Only the first detail line is read, so at least one line must be present or the
                // index lookup throws.
                StringBuilder sb = new StringBuilder();
                sb.Append(_AeAssessData.AEAssessOutcomeDetailLines[0].Surname.ToString() + " ");
                sb.Append(_AeAssessData.AEAssessOutcomeDetailLines[0].Forename.ToString());
                sb.Append(" (");
                sb.Append(_AeAssessData.AEAssessOutcomeDetailLines[0].EmployeeCode.ToString().Trim());
                sb.Append(") - Tax Year " + Options.TaxYear);
                int weeklyMonthly = _AeAssessData.AEAssessOutcomeDetailLines[0].PeriodSelected;
                // PeriodSelected needs at least seven digits. The digit at index 4 picks the
                // period kind: for 1234005 it is 0, giving " Week ", and for 1234112 it is 1,
                // giving " Month ". With fewer digits Substring throws.
                if (weeklyMonthly.ToString().Substring(4, 1) == "0")
                {
                    sb.Append(" Week ");
                }
                else
                {
                    sb.Append(" Month ");
                }
                // Takes the two digits after the period-kind digit and drops leading zeros:
                // 1234005 gives "5" and 1234112 gives "12", so the name reads "Week 5" or "Month
                // 12".
                sb.Append(_AeAssessData.AEAssessOutcomeDetailLines[0].PeriodSelected.ToString().Substring(5, 2).TrimStart(new char[] { '0' }));
                sb.Append(" " + this.EarnieReportDescription);
                return sb.ToString();
            }
        }

        public override string ReportDescription
        {
            get
            {
                return "AE Assessment Outcome";
            }
        }

        public override int ReportId
        {
            get { return 821; }
        }

        /// <summary>
        /// Passes the base report's week and month period values and the options' tax year to the
        /// report parameters named WeekNo, MonthNo and TaxYear.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                ReportParameter paramWeek = new ReportParameter("WeekNo", this.WeekPeriodNo);
                ReportParameter paramMonth = new ReportParameter("MonthNo", this.MonthPeriodNo);
                ReportParameter paramTaxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
                report.SetParameters(new ReportParameter[] { paramWeek, paramMonth, paramTaxYear });
            }
            catch { }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> statements = new List<SQLStatement>();
                // Only the company header comes from SQL, under "HeaderDataSet"; the detail rows
                // come from the object data source instead.
                statements.Add(new SQLStatement(DBType.COMPANY, "HeaderDataSet", CompanySQL));
                return statements;
            }
        }

        public void AddObjectDataSources()
        {
            // The name "AEAssessmentDataSet" must match the dataset in the report definition; rows
            // are bound directly from the in-memory detail lines.
            ObjectReportDataSource = new ReportDataSource("AEAssessmentDataSet", _AeAssessData.AEAssessOutcomeDetailLines);
        }

    }
}
