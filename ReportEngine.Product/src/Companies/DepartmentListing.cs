/*
 * Defines the department listing report. It runs two queries against the company database: one for
 * the header fields from CompanySQL, and one that counts active employees for each department
 * name.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class DepartmentListing : AbstractCompany
    {
        public DepartmentListing(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options, operatorId)
        {
          
        }
       
        #region Abstract Member Overrides

        public override string ReportDescription
        {
            get { return "Department Listing"; }
        }

        public override ReportType Type
        {
            get { return ReportType.Department; }
        }

        public override int ReportId
        {
            get { return 762; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "HeaderDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "DepartmentsDataSet", DeptListingSQL),
                           };
            }
        }

        #region Overridable Member Overrides

        /// <summary>
        /// Counts employees with ActiveStatus = 1 for each department name. The inner join drops
        /// employees whose DepartmentNo matches no DepartmentID, and a department with no active
        /// staff gives no row. Departments that share a name merge into one row: two "Sales"
        /// departments with 2 and 3 active employees give one row with EmployeeCount 5. The
        /// property is virtual so a subclass can replace the query behind DepartmentsDataSet.
        /// </summary>
        public virtual string DeptListingSQL
        {
            get
            {
                return "SELECT Count(Employees.EmployeeNo) AS EmployeeCount, CompanyDepartments.DepartmentName AS Name " +
                       " FROM Employees INNER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID " +
                       " WHERE (((Employees.ActiveStatus)=1)) " +
                       " GROUP BY CompanyDepartments.DepartmentName ";
            }
        }

        #endregion

        #endregion
    }
}
