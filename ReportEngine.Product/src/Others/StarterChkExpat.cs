/*
 * Builds the expat starter checklist report from two data sets: company header fields, and
 * employee rows joined to departments and Employees2. It derives from AbstractOther, not from
 * StarterChk, so it holds its own copy of the same query text and sort mapping, and a change to
 * one class does not reach the other. BlankSQL gives same-named placeholder columns for the expat
 * blank subclass, and GetSortOrder supplies the ordering.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    internal class StarterChkExpat : AbstractOther
    {
        public StarterChkExpat(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "StarterChk Expat"; }
        }

        public override int ReportId
        {
            get { return 913; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The data set names must match the expat report definition. StarterChkExpatBlank
                // swaps the second statement for BlankSQL under the same StarterChkDataSet name.
                return new List<SQLStatement>
					       {
						       new SQLStatement(DBType.ReportEngine, "CompanyDataSet", CompanySQL),
						       new SQLStatement(DBType.ReportEngine, "StarterChkDataSet", StarterChkSQL, true)
					       };
            }
        }

        private string StarterChkSQL
        {
            get
            {
                // The SELECT stops after the join clause with a trailing space. A filter or ORDER
                // BY added later therefore follows without a separator problem.
                var sb = new StringBuilder();
                sb.Append("SELECT ");
                sb.Append("companydepartments.DepartmentID, ");
                sb.Append("companydepartments.DepartmentName, ");
                sb.Append("employees.EmployeeNo, ");
                sb.Append("employees.Surname, ");
                sb.Append("employees.Forename1, ");
                sb.Append("employees.Forename2, ");
                sb.Append("employees.NINo, ");
                sb.Append("employees.DOB, ");
                sb.Append("employees.Male, ");
                sb.Append("employees.Address1, ");
                sb.Append("employees.Address2, ");
                sb.Append("employees.Address3, ");
                sb.Append("employees.Address4, ");
                sb.Append("employees.Address5, ");
                sb.Append("employees.Country, ");
                sb.Append("employees.EmployeeCode, ");
                sb.Append("employees.P46Section, ");
                sb.Append("employees.P45PrevPAYERef, ");
                sb.Append("employees.P46ExpatSection, ");
                sb.Append("employees.EEACitizen, ");
                sb.Append("employees.EPM6ModScheme, ");
                sb.Append("employees.StartDate, ");
                sb.Append("employees.StudentLoanEngaged, ");
                sb.Append("employees.PassportNo, ");
                sb.Append("employees2.StudentLoanPlanType, ");
                sb.Append("employees2.StarterPlanType1, ");
                sb.Append("employees2.StarterPlanType2, ");
                sb.Append("employees2.StarterPlanType4, ");
                sb.Append("employees2.PGLEngaged ");
                // Employees without a department still appear, because the LEFT JOIN gives them
                // null department columns. Employees missing from Employees2 are excluded by the
                // INNER JOIN.
                sb.Append(
                    "FROM ((employees LEFT JOIN companydepartments ON employees.DepartmentNo = companydepartments.DepartmentID) ");
                sb.Append("INNER JOIN Employees2 ON employees.EmployeeNo = Employees2.EmployeeNo) ");
                return sb.ToString();
            }
        }

        public virtual string BlankSQL
        {
            get
            {
                // Each Company row becomes one row of zeros and quoted spaces under the employee
                // column aliases, which is enough for the report to lay out an unfilled form. The
                // DOB and StartDate values are eight spaces wide, and every other text column is a
                // single space.
                var sb = new StringBuilder();
                sb.Append("SELECT ");
                sb.Append("0 as DepartmentID, ");
                sb.Append(" \" \" as DepartmentName, ");
                sb.Append("0 as EmployeeNo, ");
                sb.Append(" \" \" as Surname, ");
                sb.Append(" \" \" as Forename1, ");
                sb.Append(" \" \" as Forename2, ");
                sb.Append(" \" \" as NINo, ");
                sb.Append(" \"        \" as DOB, ");
                sb.Append(" 0 as Male, ");
                sb.Append(" \" \" as Address1, ");
                sb.Append(" \" \" as Address2, ");
                sb.Append(" \" \" as Address3, ");
                sb.Append(" \" \" as Address4, ");
                sb.Append(" \" \" as Address5, ");
                sb.Append(" \" \" as Country, ");
                sb.Append("0 as EmployeeCode, ");
                sb.Append(" \" \" as P46Section, ");
                sb.Append(" \" \" as P45PrevPAYERef, ");
                sb.Append(" \" \" as P46ExpatSection, ");
                sb.Append(" 0 as EEACitizen, ");
                sb.Append(" 0 as EPM6ModScheme, ");
                sb.Append(" \"        \" as StartDate, ");
                sb.Append(" 0 as StudentLoanEngaged, ");
                sb.Append(" \" \" as PassportNo, ");
                sb.Append(" 0 as StudentLoanPlanType, ");
                sb.Append(" 0 as PGLEngaged ");
                sb.Append("FROM COMPANY");
                return sb.ToString();
            }
        }

        /// <summary>
        /// This is an unfiltered company query, so each Company row feeds the header along with the
        /// tax reference and CurrentTaxYear fields.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return
                    "SELECT Name, Address1, Address2, Address3, Address4, Address5, TaxEmployerRef, TaxDistrictNo, CompanyNo, CurrentTaxYear FROM Company";
            }
        }

        public override string GetSortOrder()
        {
            // The starter-date orders share the code or name sorts. Department orders put
            // CompanyDepartments.DepartmentName first, so employees with a null department group
            // together. Anything unlisted sorts by EmployeeNo.
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.StarterDateEmployeeCode:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.Name:
                case SortOrder.StarterDateName:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.DepartmentEmployeeCode:
                case SortOrder.DepartmentNameEmployeeNumber:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentName:
                case SortOrder.DepartmentNameEmployeeName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeNo";
            }
        }
    }
}
