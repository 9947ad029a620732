/*
 * Produces a per-employee pension summary. PerformPreProcessing deletes and rebuilds the report
 * database, then fills department, employee, payment and pension summary tables for the selected
 * pay-run period. SqlStatements then reads the pension summary from that database, with a filter
 * that drops all-zero rows and an order chosen from Options.Order. PopulateReportParameters passes
 * the detail level, week and month numbers, and tax year to the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionSummaryByEmployee : AbstractSummary
    {
        #region Report Creation Functions
        public PensionSummaryByEmployee(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        public override string ReportDescription
        {
            get { return "Pension Summary By Employee"; }
        }

        public override int ReportId
        {
            get { return 118; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter WeekNo = new ReportParameter("WeekNo", WeekPeriodNo);
            ReportParameter MonthNo = new ReportParameter("MonthNo", MonthPeriodNo);
            ReportParameter TaxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            report.SetParameters(new ReportParameter[] { DetailLevel, WeekNo, MonthNo, TaxYear });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {

                List<SQLStatement> SQLStatements = new List<SQLStatement>();
                SQLStatements.Add(new SQLStatement(DBType.Main, "CompanyDataSet", CompanySQL));
                SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "PensionSummaryDataSet", PensionSummaryBySQL, true));

                return SQLStatements;
            }
        }


        /// <summary>
        /// Override the SqlWhere and use this to add any further conditions needed.
        /// </summary>
        public override string SqlWhere
        {
            // Adds " AND " only when the base filter returned text, then appends the non-zero
            // test. A row with AdjTP 0 and AdjYTD 15 is kept; a row with both at 0 is dropped.
            get
            {
                string Where = base.SqlWhere;
                if (!String.IsNullOrWhiteSpace(Where))
                {
                    Where += " AND ";
                }

                //Do not show $0.00 pension summary records for this report.
                Where += " (PensionSummary.AdjTP <> 0 OR PensionSummary.AdjYTD <> 0) ";

                return Where;
            }

        }

        /// <summary>
        /// The name-based orders, including Pension, sort by surname and first forename, with
        /// employee code breaking ties between equal names. Payroll-number-style orders, and any
        /// value not listed, sort by employee code alone.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (this.Options.Order)
            {
                case SortOrder.Surname:
                case SortOrder.Lineman:
                case SortOrder.Extended4:
                case SortOrder.Pension:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";


                case SortOrder.PayrollNumber:
                case SortOrder.Default:
                case SortOrder.Department:
                case SortOrder.Extended3:
                    return " Order By Employees.EmployeeCode";
            }
            return " Order By Employees.EmployeeCode";
        }

        #endregion

        #region Report Building

        /// <summary>
        /// Does not call base.PerformPreProcessing; it rebuilds everything itself. The additional
        /// selection SQL is built first and passed to the payment table step. The old report
        /// database is deleted and recreated before any table is created. Departments and employees
        /// are built before payments, and payments and the pension summary use the same Payrun
        /// period string. LoadReportPages runs only after all these tables exist. Any exception is
        /// shown and returns false, leaving whatever steps already completed in place.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            try
            {
                string sAdditionalSQL;
                StringBuilder sAdditionalString = new StringBuilder();
                sAdditionalString.Append(GetAdditionalSelectionSQL(sAdditionalString));
                sAdditionalSQL = sAdditionalString.ToString();
                DatabaseAdmin dadmin = new DatabaseAdmin(Options);

                dadmin.REPOEditor.DeleteReportDabase(Options);

                CreateReportDatabase(true, false);

                dadmin.CreateREPOCompanyDepartments();
                dadmin.CreateREPOEmployees();
                ReportPercentageCompleted(65);

                string sPeriodString = this.GetPeriodString(PeriodStringType.Payrun);

                dadmin.CreateREPOPaymentTable(this.Options, this.PreRequisites, sPeriodString, sAdditionalSQL);

                dadmin.CreatePensionSummaryDatabase(sPeriodString, 0);

                LoadReportPages();

                ReportPercentageCompleted(75);
                return true;
            }
            catch (Exception ex)
            {
                ShowPreprocessingErrorMessage(ex);
                return false;
            }
        }
        #endregion
    }
}
