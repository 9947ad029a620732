/*
 * Lists bank account rows with the owning employee and department. Company details come from the
 * payroll database and bank rows from the reporting database. The base filter is extended to drop
 * employees with a blank or null BankSortCode, and rows are ordered by the chosen sort option.
 */
using System.Collections.Generic;
using System.Linq;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using System.Text;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class EmployeeBankDetails : AbstractOther
    {
        public EmployeeBankDetails(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        public override string ReportDescription
        {
            get { return "Employee Bank Details"; }
        }

        public override int ReportId
        {
            get { return 705; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "CompanyDataSet", CompanySQL),
                                                new SQLStatement(DBType.Reporting, "BankDataSet", BankDetailsSQL, true),
                };
            }
        }

        /// <summary>
        /// The outer joins keep every employeebanks row, even one whose employee or department is
        /// missing. Employee and department columns on such rows are null.
        /// </summary>
        public string BankDetailsSQL
        {
            get
            {
                return " SELECT companydepartments.departmentid,companydepartments.departmentname,employeebanks.bankno,employeebanks.sortcode," +
      " employeebanks.accountname,employeebanks.bacsref,employees.employeeno,employees.employeecode,employees.surname, " +
      " employees.forename1,employees.forename2,employees.banksortcode,employeebanks.accountno " +
      " FROM ((companydepartments " +
      " RIGHT OUTER JOIN employees " +
      " ON companydepartments.departmentid = employees.departmentno) " +
     "  RIGHT OUTER JOIN employeebanks " +
     "  ON employees.employeeno = employeebanks.employeeno) " +
     " ";
            }
        }

        /// <summary>
        /// Adds " AND " only when the base filter is not blank. The unqualified BankSortCode is
        /// employees.banksortcode, not employeebanks.sortcode. Because NOT applied to a null
        /// comparison is not true, rows without a matching employee are also dropped.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
								sqlWhere.Append(" not (BankSortCode = '' or BankSortCode IS NULL) ");
								return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// Each plain order and its _Departmental variant give the same clause. The default groups
        /// by department name and then employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.EmployeeCode_Departmental:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeName:
                case SortOrder.EmployeeName_Departmental:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.CostCentreCode:
                case SortOrder.CostCentreCode_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.CostCentreName:
                case SortOrder.CostCentreName_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

    }
}
