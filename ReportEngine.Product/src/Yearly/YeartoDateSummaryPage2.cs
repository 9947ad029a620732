using System.Collections.Generic;

using ReportEngine.Common.Utilities;
using ReportEngine.Product.YearEnds;


namespace ReportEngine.Product.ReportClasses.Yearly
{
    public class YeartoDateSummaryPage2 : AbstractYearly
    {
        public YeartoDateSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Year to Date Summary Page2"; }
        }

        public override int ReportId
        {
            // Page one returns this same id, 131.
            get { return 131; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // A new list is built on every read of the property, and only the year-to-date
                // statement gets the extra true argument.
                return new List<SQLStatement>
                           {
                               new SQLStatement(Common.Enums.DBType.AdvancedPayroll, "HeaderDataSet", this.CompanySQL),
                               new SQLStatement(Common.Enums.DBType.AdvancedReporting, "YTDDataSet", this.YearToDateSQL, true)
                           };

            }
        }

        /// <summary>
        /// Each fragment begins with a space so it can follow other SQL text directly; within a
        /// grouping, rows are ordered by code or by surname then first forename.
        /// </summary>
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
                // Any order not listed gets the same clause as ByDept, so department then employee
                // code is the fallback.
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }
    }
}
