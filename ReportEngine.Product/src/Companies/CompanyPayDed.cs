/*
 * Defines report 761 with two REPO datasets: the company header from the base CompanySQL and the
 * pay/deduction item list from the base CompanyAdjustmentsSQL. It declares no queries, parameters
 * or preprocessing of its own.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class CompanyPayDed : AbstractCompany
    {
        public CompanyPayDed(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population

        public override string ReportDescription =>"Company Pay-Ded";
        public override ReportType Type => ReportType.MontlyAccounting;
        public override int ReportId => 761;       


        /// <summary>
        /// A new two-item list is built each time the property is read.
        /// </summary>
        public override List<SQLStatement> SqlStatements => new List<SQLStatement>
            {
                new SQLStatement(DBType.REPO, "HeaderDataSet", CompanySQL),
                new SQLStatement(DBType.REPO, "CompanyAdjustmentsDataSet", CompanyAdjustmentsSQL)
               
            };

    }
        #endregion 
}
