/*
 * Defines report 605, which pairs cost centre names with the employee numbers assigned to them
 * through standard cost splits. It also returns the company number and name from REPO.
 */
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class CostCentreListing : AbstractCompany
    {
        public CostCentreListing(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population
        public override string ReportDescription => "Cost Centre Listing";        
        public override ReportType Type => ReportType.MontlyAccounting;
        public override int ReportId => 605;      
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {  
                    new SQLStatement(DBType.REPO, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.REPO, "CostListingDataSet", CostCentreSQL)                  
                };
            }
        }

        #endregion

        #region SQLStatements

        /// <summary>
        /// Overrides the base query to return only CompanyNo and Name, for every row in Company.
        /// </summary>
        public override string CompanySQL => "SELECT CompanyNo, Name FROM Company";
        
        /// <summary>
        /// The RIGHT OUTER JOIN keeps every cost split. The Archived = False filter then drops
        /// splits whose cost centre is archived, and also those with no matching cost centre, where
        /// Archived is null. There is no ORDER BY. The property is private, so subclasses cannot
        /// replace it.
        /// </summary>
        private string CostCentreSQL => " SELECT CostCentres.CostCentreName, EmployeeStdCostSplits.EmpNo "
                                        +
                                        " FROM (CostCentres RIGHT OUTER JOIN EmployeeStdCostSplits ON CostCentres.MyKey = EmployeeStdCostSplits.CostCentreID) "
                                        + " WHERE (CostCentres.Archived = False) ";
        #endregion
    
    }
}
