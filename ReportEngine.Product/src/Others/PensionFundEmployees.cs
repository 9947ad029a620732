/*
 * Reports the employees recorded in a pension fund over a date range. PerformPreProcessing first
 * runs the base step, then fills in missing start and end dates. It then has DatabaseAdmin build
 * the PensionFundEmployees data for the chosen fund and range. The main dataset reads the
 * PensionFundEmployees table over ODBC, joined to Employees and departments, and SqlWhere
 * restricts the rows to active employees. The dates settled during pre-processing are the ones
 * PopulateReportParameters sends, provided it runs afterwards.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Others
{
    using Product = ReportEngine.Common.Enums.Product;
    public class PensionFundEmployees : AbstractOther
    {
        public PensionFundEmployees(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get { return "Pension Fund Employees"; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get { return 773; }
        }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // Order, StartDate and EndDate are sent as their default ToString text; for the dates
            // this follows the current culture's format.
            ReportParameter detailLevel =
                new ReportParameter("DetailLevel", base.PreRequisites.DeptCoTotals.ToString());

            ReportParameter order =
                new ReportParameter("Order", base.Options.Order.ToString());

            ReportParameter startDate =
                new ReportParameter("StartDate", base.Options.StartDate.ToString());

            ReportParameter endDate =
                new ReportParameter("EndDate", base.Options.EndDate.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, order, startDate, endDate });
        }

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { 
                    new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.sqlODBC, "PensionFundEmployeesDataSet", PensionFundEmployeesSQL, true)
                };
            }
        }

        #region SQL
        /// <summary>
        /// The department is joined on PensionFundEmployees.Department rather than on the employee
        /// record. The left join keeps rows with no matching department.
        /// </summary>
        private string PensionFundEmployeesSQL
        {
            get
            {
                return
                    " SELECT " +
                        "Employees.Surname, " +
                        "Employees.Forename1, " +
                        "PensionFundEmployees.FundName, " +
                        "PensionFundEmployees.Department, " +
                        "PensionFundEmployees.EmployeeNo, " +
                        "PensionFundEmployees.AEDate, " +
                        "PensionFundEmployees.OIDate, " +
                        "PensionFundEmployees.OODate, " +
                        "PensionFundEmployees.JoinDate, " +
                        "CompanyDepartments.DepartmentName " +
                    " FROM " +
                    "((Employees INNER JOIN " +
                        "PensionFundEmployees ON Employees.EmployeeNo = PensionFundEmployees.EmployeeNo) LEFT OUTER JOIN " +
                        "CompanyDepartments ON PensionFundEmployees.Department = CompanyDepartments.DepartmentID) ";
            }
        }
        #endregion

        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        public override string SqlWhere
        {
            get
            {
                // The active-employee test is appended in both branches below, so inactive
                // employees are always excluded.
                string active = " (Employees.ActiveStatus = 1) ";

                // With no bespoke clause, the filter is built from the access level helper, the
                // employee selection helper and, for Openings and Wages only, the additional
                // selection helper. Each helper receives the builder as built so far. If all of
                // them return empty text, the result is just " (Employees.ActiveStatus = 1) ".
                if (string.IsNullOrWhiteSpace(base.Options.BespokeWhereClause))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(GetAccessLevelSQL(sb));
                    sb.Append(GetEmployeeSelectionSQL(sb));

                    if (base.Options.PayrollProduct == Product.Openings ||
                        base.Options.PayrollProduct == Product.Wages)
                    {
                        sb.Append(GetAdditionalSelectionSQL(sb));
                    }

                    // AND is added only after non-blank text, so an empty selection does not start
                    // the clause with AND.
                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }

                    sb.Append(active);

                    return sb.ToString();
                }
                else
                {
                    // A bespoke clause replaces all generated selection text, and only the active
                    // test is appended after it.
                    return base.Options.BespokeWhereClause + " AND ( + " + active + ")";
                }
            }
        }

        /// <summary>
        /// Code variants sort by EmployeeCode; the name variants and any unlisted order sort by
        /// surname, first forename, then code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (base.Options.Order)
            {
                case SortOrder.Code:
                case SortOrder.CodeWithinCompany:
                case SortOrder.CodeWithinDepartment:
                case SortOrder.CodeWithinPositionReportsTo:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.Name:
                case SortOrder.NameWithinCompany:
                case SortOrder.NameWithinDepartment:
                case SortOrder.NameWithinPositionReportsTo:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                default:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin adminTools = new DatabaseAdmin(base.Options);

            // If the base pre-processing returns false, nothing else runs, and the method reports
            // 75 percent and returns false.
            if (base.PerformPreProcessing())
            {
                try
                {

                    // Dates on or before the cutoff in this comparison are treated as unset. The
                    // start date is replaced with the fixed start below, and the end date with the
                    // current time. These writes change base.Options itself, so anything reading
                    // the options later sees the replaced dates.
                    if (base.Options.StartDate <= new DateTime(1899, 12, 30))
                    {
                        base.Options.StartDate = new DateTime(2012, 01, 01); //Start of auto-enrolment pension duties. This should not be needed if the dashboard is used in previous years
                    }

                    if (base.Options.EndDate <= new DateTime(1899, 12, 30))
                    {
                        base.Options.EndDate = DateTime.Now;
                    }

                    // Any exception from this call is caught below and shown in a message box. The
                    // method then falls through to report 75 percent and return false.
                    adminTools.CreatePensionFundEmployeesDatabase(base.Options.FundNo, base.Options.StartDate, base.Options.EndDate);
                    base.ReportPercentageCompleted(70);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            base.ReportPercentageCompleted(75);
            return false;
        }

    }
}
