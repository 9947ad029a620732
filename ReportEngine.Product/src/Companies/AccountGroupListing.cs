/*
 * Defines report 601, which reads a company header dataset and a second dataset from the DBASE
 * source. The second query lists active employees who have a standard cost split, with each
 * split's cost centre name and description, sorted by cost centre name and then employee number.
 */
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class AccountGroupListing : AbstractCompany
    {

        public AccountGroupListing(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population
        
        public override string ReportDescription => "Account Group Listing";
        public override ReportType Type => ReportType.MontlyAccounting;

        public override int ReportId => 601;

        /// <summary>
        /// A new list is built on every read. Both statements go to DBType.DBASE, while the other
        /// reports in this folder read from REPO or LOCAL.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //Select which of the reports statements are relevant for the required report as they are not always included
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.DBASE, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.DBASE, "AccountGroupDataSet", AccountGroupSQL)            
                };
            }
        }

        #endregion

        
        #region SQLStatements


        /// <summary>
        /// The Is Not Null test on CostCentreID discards the rows that the first LEFT JOIN keeps
        /// for employees with no split, so only employees with a split appear. An employee with two
        /// splits gives two rows, one under each cost centre. KeepSQLForAdvancedReport is the
        /// constant 1 on every row.
        /// </summary>
        public virtual string AccountGroupSQL => "SELECT Employees.EmployeeNo, Employees.ActiveStatus, EmployeeStdCostSplits.CostCentreID, CostCentres.CostCentreName, CostCentres.CostCentreDescription, 1 AS KeepSQLForAdvancedReport, CostCentres.MyKey FROM (Employees LEFT JOIN EmployeeStdCostSplits ON Employees.EmployeeNo = EmployeeStdCostSplits.EmpNo) LEFT JOIN CostCentres ON EmployeeStdCostSplits.CostCentreID = CostCentres.MyKey WHERE (((Employees.ActiveStatus)=1) AND ((EmployeeStdCostSplits.CostCentreID) Is Not Null)) ORDER BY CostCentres.CostCentreName, Employees.EmployeeNo;";
        #endregion
    }
}
