/*
 * Produces the cash analysis by account groups summary. Its parameters, datasets, sort clauses and
 * preprocessing match the plain cash analysis report; only its title and report identifier differ.
 * The company query over OLE DB feeds the header, and the inherited cash analysis query over ODBC
 * feeds the body. Department and activity orders build costing data before the queries run.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using SQLStatement = ReportEngine.Common.Utilities.SQLStatement;


namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CashAnalysisByAccountGroups : AbstractSummary
    {
        /// <summary>
        /// Passes everything to the base summary; the class adds no state of its own.
        /// </summary>
        public CashAnalysisByAccountGroups(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #region AbstractReportOverrides

        public override string ReportDescription
        {
            get
            {
                return "Cash Analysis By Account Groups";
            }
        }
        public override int ReportId
        {
            get
            {
                return 100;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Period numbers come from the base WeekPeriodNo and MonthPeriodNo values, and the
            // order is sent as the enum member's name.
            var weekParameter = new ReportParameter("WeekNo", WeekPeriodNo);
            var monthParameter = new ReportParameter("MonthNo", MonthPeriodNo);
            var orderParameter = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new[] { weekParameter, monthParameter, orderParameter });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Only the second statement, run over ODBC, passes true as the third argument.
                return new List<SQLStatement>{new SQLStatement(DBType.Oledb,"CompanyDataSet", CompanySQL),
                                               new SQLStatement(DBType.Odbc,"CashAnalysisDataSet", CashAnalysisSQL, true)
                };
            }
        }
        public override string CompanySQL
        {
            get
            {
                // The company query is replaced by one that fetches just the name and preferences
                // string.
                return @"SELECT Name, PreferencesString FROM Company";
            }
        }
        public override String GetSortOrder()
        {
            switch (Options.Order)
            {
                // Alphabetical orders sort by employee code in the chosen direction, with
                // periods in sequence.
                case SortOrder.AlphabeticalDesc:
                    // Only the employee code is descending; the payrun period that ends every
                    // clause stays ascending.
                    return " Order By Employees.EmployeeCode DESC, EmployeePayments.PayrunPeriodNo";
                case SortOrder.AlphabeticalAsc:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.SurnameFirstname:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.DepartmentLabelAsc:
                case SortOrder.DepartmentCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                case SortOrder.ActivityLabelAsc:
                // Activity orders group on department name and then sort by surname and first
                // forename.
                case SortOrder.ActivityCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                // Unlisted orders, DepartmentName among them, get the
                // department-name-then-employee-code clause.
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }
        }

        public override bool PerformPreProcessing()
        {
            // The DatabaseAdmin is created before the base step and is used only inside the
            // success branch.
            var databaseAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                //If we have chosen "By Department" or "By Activity" we'll need to create a new table
                try
                {
                    if (Options.Order == SortOrder.DepartmentCode || Options.Order == SortOrder.DepartmentName
                        || Options.Order == SortOrder.DepartmentLabelAsc
                        || Options.Order == SortOrder.ActivityCode || Options.Order == SortOrder.ActivityLabelAsc)
                    {
                        // Any of the five department or activity orders causes the costing data to
                        // be created first. The payment table is then built from its consolidation
                        // for the last payroll date.
                        CreateCostingDatabase();
                        DateTime payDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(payDate);
                    }

                    base.ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors from the costing step are shown, and false is returned without
                    // reporting progress.
                    base.ShowPreprocessingErrorMessage(ex);
                    return false;
                }
            }

            // Reached only when the base preprocessing failed; progress is still reported as 75
            // percent.
            base.ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
