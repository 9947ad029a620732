/*
 * Defines an employee address report that reads company details and employee details from the live
 * database. Its own sort clause maps every department-ID and cost-centre order onto a code,
 * surname or department order.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class Address : AbstractOther
    {
        public Address(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Employee Address"; }
        }

        public override Int32 ReportId
        {
			get { return 704; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The employee details statement is the one passed the extra true flag; the
                // company statement fills the header dataset.
                return new List<SQLStatement>()
                {
                       new SQLStatement(Common.Enums.DBType.Live, "CompanyDataSet",  CompanySQL),
                       new SQLStatement(Common.Enums.DBType.Live, "EmployeeDataSet", EmployeeDetailsSQL,true)
                };
            }

        }

        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                // Department-ID orders sort the same as their plain counterparts, by code or by
                // surname.
                case Common.Enums.SortOrder.EmployeeCode:
                case Common.Enums.SortOrder.DepartmentIDThenEmployeeCode:
                    return " Order By Employees.EmployeeCode";
                case Common.Enums.SortOrder.Surname:
                case Common.Enums.SortOrder.DepartmentIDThenSurname:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case Common.Enums.SortOrder.DepartmentThenEmployeeCode:
                // Cost-centre orders fall back to department name, so they sort the same as the
                // department orders.
                case Common.Enums.SortOrder.CostCentreThenEmployeeCode:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case Common.Enums.SortOrder.DepartmentThenSurname:
                case Common.Enums.SortOrder.CostCentreThenSurname:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";                    
                default:
                    // Any other order sorts by the internal EmployeeNo rather than the visible
                    // employee code.
                    return " Order By Employees.EmployeeNo";
            }
        }  
    }
}
