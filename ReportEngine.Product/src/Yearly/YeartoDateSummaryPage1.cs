/*
 * Defines page two of the year-to-date summary report as an AbstractYearly subclass that supplies
 * only fixed settings and queries. SqlStatements pairs a header query on the payroll database with
 * a year-to-date query on the reporting database, using the inherited CompanySQL and YearToDateSQL
 * texts. GetSortOrder turns the chosen SortOrder option into an ORDER BY fragment.
 */
using System.Collections.Generic;

using ReportEngine.Common.Utilities;
using ReportEngine.Product.YearEnds;


namespace ReportEngine.Product.ReportClasses.Yearly
{
    public class YeartoDateSummaryPage1 : AbstractYearly
    {
        public YeartoDateSummaryPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Year to Date Summary Page1"; }
        }

        public override int ReportId
        {
            get { return 131; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(Common.Enums.DBType.AdvancedPayroll, "HeaderDataSet", this.CompanySQL),
                               new SQLStatement(Common.Enums.DBType.AdvancedReporting, "YTDDataSet", this.YearToDateSQL, true)
                           };
            }
        }

        public override string GetSortOrder()
        {
            switch (this.Options.Order)
            {
                case Common.Enums.SortOrder.ByCode:
                    return " Order By Employees.EmployeeCode";
                case Common.Enums.SortOrder.ByName:
                    return " Order By Employees.Surname,Employees.Forename1";
                case Common.Enums.SortOrder.ByDept:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case Common.Enums.SortOrder.ByDeptName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case Common.Enums.SortOrder.ByCostCentre:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case Common.Enums.SortOrder.ByCostCentreAndName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }
    }
}
