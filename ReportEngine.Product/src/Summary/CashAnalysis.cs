/*
 * Produces the cash analysis summary from a company query and the inherited cash analysis query,
 * run over OLE DB and ODBC respectively. The report receives the week and month period numbers and
 * the order name. GetSortOrder maps the order to an ORDER BY clause that always ends with the
 * payrun period. For department and activity orders, PerformPreProcessing builds costing data, and
 * a payment table from it, before the queries run.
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
    public class CashAnalysis : AbstractSummary
    {
        #region Constructors
        public CashAnalysis(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region AbstractReportOverrides

        public override string ReportDescription
        {
            get
            {
                return "Cash Analysis";
            }
        }
        public override int ReportId
        {
            get
            {
                return 101;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // The period numbers come from the base WeekPeriodNo and MonthPeriodNo, not from the
            // raw option values.
            var weekParameter = new ReportParameter("WeekNo", WeekPeriodNo);
            var monthParameter = new ReportParameter("MonthNo", MonthPeriodNo);
            var orderParameter = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new[] { weekParameter, monthParameter, orderParameter });
        }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The header dataset is named CompanyDataSet here; only the cash analysis
                // statement passes true as the third argument.
                return new List<SQLStatement> { new SQLStatement(DBType.Oledb, "CompanyDataSet", CompanySQL),
                                                new SQLStatement(DBType.Odbc, "CashAnalysisDataSet", CashAnalysisSQL, true)
                };
            }
        }
        public override string CompanySQL
        {
            get
            {
                // Overrides the base company query so that only the name and preferences string
                // are fetched.
                return @"SELECT Name, PreferencesString FROM Company";
            }
        }
        public override String GetSortOrder()
        {
            switch (Options.Order)
            {
                // Alphabetical orders sort by employee code in the chosen direction.
                case SortOrder.AlphabeticalDesc:
                    // Every clause ends with PayrunPeriodNo so that each employee's periods come
                    // out in sequence; DESC applies to the employee code alone.
                    return " Order By Employees.EmployeeCode DESC, EmployeePayments.PayrunPeriodNo";
                case SortOrder.AlphabeticalAsc:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.SurnameFirstname:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                case SortOrder.DepartmentLabelAsc:
                case SortOrder.DepartmentCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
                // Activity orders still group on department name and then sort by surname and
                // first forename within it.
                case SortOrder.ActivityLabelAsc:
                case SortOrder.ActivityCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";
                // DepartmentName has no case of its own and lands here, which gives the same
                // clause as DepartmentCode.
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }
        }

        public override bool PerformPreProcessing()
        {
            // Built from the report's options before the base step runs.
            var databaseAdmin = new DatabaseAdmin(Options);
            // If the base step fails, the method skips all work, reports 75 percent and returns
            // false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    //If we have chosen "By Department" or "By Activity" we'll need to create a new table
                    if (Options.Order == SortOrder.DepartmentCode || Options.Order == SortOrder.DepartmentName
                        || Options.Order == SortOrder.DepartmentLabelAsc
                        || Options.Order == SortOrder.ActivityCode || Options.Order == SortOrder.ActivityLabelAsc)
                    {
                        // All five department and activity orders need the costing data. It is
                        // created first, and the payment table is then built from its
                        // consolidation for the last payroll date.
                        CreateCostingDatabase();
                        DateTime payDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(payDate);
                    }

                    // Alphabetical and surname orders reach here directly, with no extra tables
                    // built.
                    base.ReportPercentageCompleted(75);
                    return true;
                }
                catch(Exception ex)
                {
                    // An exception in the costing step is shown to the user, and false is returned
                    // without the progress report.
                    base.ShowPreprocessingErrorMessage(ex);
                    return false;
                }
            }

            base.ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
