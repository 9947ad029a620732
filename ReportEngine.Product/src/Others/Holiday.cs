/*
 * Defines the holiday report for active employees. It supplies the report's title, type and
 * identifier, an Order report parameter, and two queries: a company header and an employee listing
 * with department names and holiday allowance, period, accrued and left figures. The employee
 * query has no filter or ordering of its own. SqlWhere and GetSortOrder supply those as separate
 * fragments, built from the options the report was constructed with.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using SQLStatement = ReportEngine.Common.Utilities.SQLStatement;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class Holiday : AbstractOther
    {
        #region Constructors
        public Holiday(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region AbstractReportOverrides

        public override string ReportDescription
        {
            get
            {
                return "Holiday";
            }
        }
        public override ReportType Type
        {
            get
            {
                return ReportType.PandP;
            }
        }
        public override int ReportId
        {
            get
            {
                return 708;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // The parameter carries the enum member's name, so SortOrder.SurnameFirstname
                // reaches the report as the text SurnameFirstname.
                var orderParameter = new ReportParameter("Order", Options.Order.ToString());
                
                report.SetParameters(new[] { orderParameter });
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Both statements use OLE DB; only the employee statement passes true as the third
                // argument, and the header statement uses the shorter constructor.
                return new List<SQLStatement>{new SQLStatement(DBType.Oledb,"HeaderDataSet", CompanySQL),
                                               new SQLStatement(DBType.Oledb, "EmployeesDataSet", HolidaysSQL, true) };
            }
        }

        public virtual string HolidaysSQL
        {
            get
            {
                // The left outer join keeps employees whose DepartmentNo matches no
                // CompanyDepartments row; for them DepartmentName comes back null.
                return " SELECT Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.StartDate, Employees.ActiveStatus, Employees.AccessLevel,  CompanyDepartments.DepartmentName, Employees.DepartmentNo, Employees.HolidayAllowance, Employees.HolidayPeriod, Employees.HolidayAccrued, Employees.HolidayLeft " +
                       " FROM (Employees Employees LEFT OUTER JOIN  CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                // Both alphabetical choices, including AlphabeticalDesc, and both department
                // choices sort by employee code ascending, the same as the default.
                case SortOrder.AlphabeticalDesc:
                case SortOrder.AlphabeticalAsc:
                case SortOrder.DepartmentLabelAsc:
                case SortOrder.DepartmentCode:

                    return " Order By Employees.EmployeeCode";
                // Only the surname and activity choices sort by name: surname first, then first
                // forename.
                case SortOrder.SurnameFirstname:
                case SortOrder.ActivityLabelAsc:
                case SortOrder.ActivityCode:
                    return " Order By Employees.Surname,Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }
        public override string SqlWhere
        {
            get
            {
                // Each helper is given the builder as built so far, and its result is appended to
                // it.
                var strSql = new StringBuilder();
                strSql.Append(GetAccessLevelSQL(strSql));
                strSql.Append(GetEmployeeSelectionSQL(strSql));
                // The AND is added only when an access-level or selection filter came first; with
                // neither, the clause starts directly with the active-status test.
                if (!string.IsNullOrEmpty(strSql.ToString()))
                {
                    strSql.Append(" AND ");
                }
                // The active-status test is always appended, so the finished clause is never
                // empty, for example (  Employees.ActiveStatus = 1 ) when no other filter applies.
                strSql.Append(" Employees.ActiveStatus = 1 ");
                // Additional selection filters apply only for the Payroll and Professional
                // products.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Payroll || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Professional)
                {
                    strSql.Append(GetAdditionalSelectionSQL(strSql));
                }
                // The clause is returned in parentheses and without the WHERE keyword.
                if (!String.IsNullOrEmpty(strSql.ToString()))
                    return "(" + strSql.ToString() + ")";
                return "";
            }
        }
        #endregion
    }
}
