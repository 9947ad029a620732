/*
 * Builds a period holiday summary from a header dataset and a holiday dataset that joins each
 * employee payment to employee, Employees2, cost centre and department details.
 * PerformPreProcessing runs the base step, then CreateREPOEmployees2 and CopyCostCentresToREPO.
 * For the cost-centre sort orders it also builds costing data as of the last payroll date.
 * GetSortOrder maps the chosen sort order to an ORDER BY clause over those joined columns.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Extensions;
using Microsoft.Reporting.WinForms;
using ReportEngine.Product.ReportClasses.Yearly;

namespace ReportEngine.Product.ReportClasses.Summary
{
    /// <summary>
    /// Summary Report for Holiday Summary
    /// </summary>
    /// <remarks></remarks>
    public class PeriodHolidayReport : AbstractSummary
    {
        #region Settings & Constructors & properties

        public PeriodHolidayReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
		{
		}

        #region Report Description & ID

        /// <summary>
        /// Gets the Report Description.
        /// </summary>
        /// <value>The report description.</value>
        /// <remarks></remarks>
        public override string ReportDescription
        {
            get
            {
                return "Period Holiday Summary";
            }
        }
        /// <summary>
        /// Declares this report as a period report rather than inheriting the base classification.
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.Period; }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        /// <value>The report id.</value>
        /// <remarks></remarks>
        public override int ReportId
        {
            get
            {
                return 113;
            }
        }
        #endregion

        #endregion

        #region Set Report Parameters

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <remarks></remarks>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                //Set Report Parameters
                ReportParameter weekNoParam = new ReportParameter("WeekNo", Options.WeekNo.ToString());
                ReportParameter monthNoParam = new ReportParameter("MonthNo", Options.MonthNo.ToString());
                ReportParameter orderParam = new ReportParameter("Order", Options.Order.ToString());

                // The three values are sent as text through ToString. Any failure is rethrown
                // unchanged by the catch below.
                report.SetParameters(new[] { weekNoParam, monthNoParam, orderParam });
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region SqlStatements

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        /// <remarks></remarks>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The header uses the inherited CompanySQL. The holiday dataset uses the
                // overridable HolidayPeriodSQL with the true flag.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Company, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Custom, "HolidayPeriodDataSet", HolidayPeriodSQL, true)
                };
            }
        }

        /// <summary>
        /// Gets the holiday period SQL.
        /// </summary>
        /// <value>The holiday period SQL.</value>
        /// <remarks></remarks>
        public virtual string HolidayPeriodSQL
        {
            get
            {
                // Every join starts from EmployeePayments as left joins, so each payment row
                // appears even when employee or lookup rows are missing. The cost-centre name is
                // matched on the payment's DepartmentNo against CostCentres.MyKey, while the
                // department name uses the employee's own DepartmentNo. The two can therefore
                // differ for the same row.
                return " SELECT EmployeePayments.PayrunPeriodNo, EmployeePayments.HolidayAccruedYTD, EmployeePayments.HolidayRateTP, EmployeePayments.HolidayEnhancedTaken, " +
                        " EmployeePayments.HolidayContractTaken, EmployeePayments.HolidayEnhancedRate, EmployeePayments.EmployeeNo, Employees.EmployeeCode, Employees.Surname, " +
                        " Employees.Forename1, Employees.Forename2, Employees.HolidayPeriod, Employees.HolidayLeft, Employees.AccessLevel, Employees2.HolidayEnhancedRemaining, " +
                        " CostCentres.CostCentreName, CompanyDepartments.DepartmentName " +
                        " FROM (((EmployeePayments LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                        " LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) " +
                        " LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ";
            }
        }

        #endregion

        #region GetSortOrder

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string GetSortOrder()
        {
            // Each clause names only columns from tables joined in HolidayPeriodSQL. The
            // department sorts use the employee's department, and the cost sorts use the payment's
            // cost centre.
            switch (Options.Order)
            {
                case SortOrder.EmpNo:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.Surname:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.Dept_EmpNo:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.Dept_Surname:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.Cost2_EmpNo:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.Cost2_Surname:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    // Any order not listed, such as SortOrder.Department, falls back to department
                    // name then employee code, the same as Dept_EmpNo.
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        #endregion

        /// <summary>
        /// Performs the pre processing required for the report.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin da = new DatabaseAdmin(this.Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // These two calls run before the optional costing step. An exception in either
                    // one skips the rest and is reported through ShowPreprocessingErrorMessage.
                    da.CreateREPOEmployees2();
                    ReportPercentageCompleted(65);
                    //Create REPO tables
                    da.CopyCostCentresToREPO();
                    ReportPercentageCompleted(70); ;
                    // The costing database and the consolidation from the last payroll date are
                    // built only for Cost2_EmpNo and Cost2_Surname.
                    if (Options.Order == SortOrder.Cost2_EmpNo || Options.Order == SortOrder.Cost2_Surname)
                    {
                        CreateCostingDatabase();
                        DateTime lastPayrollDate = da.GetLastPayrollDate();
                        da.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                    }
                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    this.ShowPreprocessingErrorMessage(ex);
                }
            }

            // Failure also leaves progress at 75, the same value reached on success.
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
