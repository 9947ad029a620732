/*
 * Builds the Salary Summary report for employees with a current salary above zero, together with
 * their department and cost-centre names. SqlStatements pairs the company query with the salary
 * query, which SqlWhere filters and GetSortOrder orders. PopulateReportParameters passes the
 * chosen sort order to the report so its layout can match the row order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class SalarySummary : AbstractOther
    {
        public SalarySummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override string ReportDescription => "Salary Summary";

        public override ReportType Type => ReportType.Summary;

        public override int ReportId => 712;

        /// <summary>
        /// Each statement names the database it runs against and the report dataset it fills. The
        /// salary query sets overrideSelectFields, while the company header query does not.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {                    
                    new SQLStatement(DBType.Access, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Access, "EmpSummaryDataSet", SalarySummarySQL, overrideSelectFields: true)
                };
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The builder is passed into each helper, so each condition can be joined
                // according to what the builder already holds.
                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));

                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.PayrollBasic || Options.PayrollProduct == ReportEngine.Common.Enums.Product.PayrollManagerBasic)
                    sb.Append(GetAdditionalSelectionSQL(sb));

                // Adds " AND " only when an earlier condition exists, so the filter never starts
                // with a dangling operator.
                sb.Append(sb.Length > 0 ? " AND " : "");
                // The salary condition is appended for every product, so employees with a zero or
                // negative current salary never appear.
                sb.Append(" (Employees.CurrentSalary > 0) ");

                sb.Append(GetAdditionalSelectionSQL(sb));

                // The whole filter is wrapped in parentheses so it combines as one unit with any
                // other conditions placed around it.
                if (!string.IsNullOrEmpty(sb.ToString()))
                    return "(" + sb.ToString() + ")";

                return "";
            }
        }

        protected string SalarySummarySQL
        {
            get
            {
                // Both LEFT JOINs use Employees.DepartmentNo, so employees with no matching cost
                // centre or department are kept and show null names. The nested parentheses follow
                // the way Access requires multiple joins to be grouped.
                return " SELECT Employees.EmployeeCode, Employees.CurrentSalary, Employees.CurrentPayFrequency, " +
                    "Employees.Surname, Employees.Forename1, Employees.Forename2, " +
                    " Employees.DepartmentNo, CompanyDepartments.DepartmentName, " +
                    "Employees.EmployeeNo, Employees.NINo, Employees.FinishDate, " +
                    "Employees.CurrentTaxCode, Employees.Week1, " +
                    " Employees.CurrentNIRate, Employees.BankSortCode, " +
                    "Employees.ActiveStatus, Employees.DOB, Employees.PhoneNo, " +
                    "Employees.HolidayAllowance, Employees.HolidayLeft, " +
                    " Employees.HolidayPeriod, Employees.HolidayAccrued, " +
                    "Employees.StartDate, CostCentres.CostCentreName " +
                    " FROM (Employees LEFT JOIN CostCentres ON Employees.DepartmentNo = CostCentres.MyKey) " +
                    "LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID "; 
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // The order is sent as its numeric value turned into text, which GetSortOrder also
            // casts to SortOrder.
            var order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new ReportParameter[] { order });
        }

        /// <summary>
        /// Because the data tables add inner joins you need to alias the orderby field otherwise the RDL will remove the fieldname and Access will cause the
        /// error - A field name appears more than once in the object
        /// </summary>
        /// <returns></returns>
        public override string GetSortOrder()
        {
            // Name and number orders both sort by EmployeeCode. The department and cost-centre
            // orders sort by those names first. Any value not listed falls back to department name
            // and then code.
            switch ((SortOrder)Options.Order)
            {
                case SortOrder.BY_EMPLOYEE_NAME:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_NO:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_SURNAME:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.BY_DEPT:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.BY_DEPT_AND_EMPLOYEE_SURNAME:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.BY_COSTCENTRE:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.BY_COSTCENTRE_AND_EMPLOYEE_SURNAME:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }            
        }
    }
}
