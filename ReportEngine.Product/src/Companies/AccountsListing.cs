/*
 * Produces the accounts listing from two datasets: a header from the inherited company query, and
 * cost consolidation lines with each amount split into debit and credit columns. It replaces
 * AbstractCompany's pre-processing with one that only loads report pages. As a result, the base
 * report check and the narrative and nominal table steps do not run, and a failure returns false
 * without a message. The Costing option reaches the report as the CostingHistory parameter.
 */
namespace ReportEngine.Product.ReportClasses.Companies
{
    #region using

    using System;
    using System.Collections.Generic;
    using ReportEngine.Common.Database;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.ReportClasses.Base;
    using ReportEngine.Common.Utilities;
    using Microsoft.Reporting.WinForms;

    #endregion

    /// <summary>
    /// The accounts listing report class.
    /// </summary>
    public class AccountsListing : AbstractCompany
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsListing"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id.
        /// </param>
        public AccountsListing(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                // A fixed title that replaces the override text returned by AbstractCompany.
                return "Accounts Listing";
            }
        }

        /// <summary>
        /// Gets Type.
        /// </summary>
        public override ReportType Type
        {
            get
            {
                // Restates the advanced type already set by AbstractCompany.
                return ReportType.Advanced;
            }
        }

        /// <summary>
        /// Gets ReportId.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 604;
            }
        }
        
        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Replaces the base class's single company dataset. The header reuses the
                // inherited CompanySQL under a different dataset name, and the second entry
                // carries the posting lines.
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.DBASE, "HeaderDataSet", this.CompanySQL), 
                                new SQLStatement(DBType.DBASE, "CostConsolidationDataSet", this.CostConsolidationSQL)
                           };
            }
        }
        #endregion

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">
        /// Report.
        /// </param>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // The parameter value is whatever Options.Costing's ToString returns.
                var p1 = new ReportParameter("CostingHistory", this.Options.Costing.ToString());
                report.SetParameters(new[] { p1 });
            }
            catch (Exception)
            {
                // Any failure while setting the parameter, such as the report not declaring
                // CostingHistory, is passed on unchanged to the caller.
                throw;
            }
        }
        #region Database SQL Building.

        /// <summary>
        /// Gets CostConsolidationSQL.
        /// </summary>
        public virtual string CostConsolidationSQL
        {
            // Each row keeps its signed amounts and also splits them: Amount -25 gives
            // AmountCredits -25 and AmountDebits 0, while Amount 40 gives AmountCredits 0 and
            // AmountDebits 40, so credits stay negative. The RIGHT JOIN to CostCentres is followed
            // by WHERE CostConsolidation.Amount <> 0. A null amount does not satisfy that test, so
            // only rows with an actual non-zero amount are returned. Employees are matched on
            // EmpCode against EmployeeNo, so EmployeeCode is null where no employee matches.
            get
            {
                // Separate Debits and Credits for the Accounts listing
                string CostConsolidationSql = " SELECT CostConsolidation.Nominal " +
                                               " ,CostConsolidation.Amount AS Amount " +
                                               " ,CostConsolidation.AmountPosted " +
                                               " ,CostConsolidation.CostCentre " +
                                               " ,CostCentres.CostCentreName " +
                                               " ,NominalList.Nominal AS NominalListing " +
                                               " ,NominalList.NominalDescription " +
                                               " ,Employees.EmployeeCode " +
                                               " ,iif(CostConsolidation.Amount < 0, CostConsolidation.Amount, 0) AS AmountCredits " +
                                               " ,iif(CostConsolidation.Amount > 0, CostConsolidation.Amount, 0) AS AmountDebits " +
                                               " ,iif(CostConsolidation.AmountPosted < 0, CostConsolidation.AmountPosted, 0) AS AmountPostedCredits " +
                                               " ,iif(CostConsolidation.AmountPosted > 0, CostConsolidation.AmountPosted, 0) AS AmountPostedDebits " +
                                               " FROM ((CostConsolidation RIGHT JOIN CostCentres ON CostConsolidation.CostCentre = CostCentres.MyKey) " +
                                               " LEFT JOIN NominalList ON CostConsolidation.Nominal = NominalList.ID) " +
                                               " LEFT JOIN Employees ON CostConsolidation.EmpCode = Employees.EmployeeNo " +
                                               " WHERE CostConsolidation.Amount <> 0 ";
                return CostConsolidationSql;
            }
        }
        #endregion

        #region Implementation.
        /// <summary>
        /// Gets SortOrder.
        /// </summary>
        /// <returns>
        /// Returns SortOrder.
        /// </returns>
        public override string GetSortOrder()
        {
            // Empty sort order, as in the base class, so no ordering is added here.
            return string.Empty;
        }
        #endregion    

        #region Variable Execution methods.
        /// <summary>
        /// Perform the pre-processing.
        /// </summary>
        /// <returns>
        /// Returns true if pre-processing was successful, otherwise returns false.
        /// </returns>
        public override bool PerformPreProcessing()
        {
            new DatabaseAdmin(this.Options);
            // Does not call the base PerformPreProcessing, so neither the base report's
            // pre-processing nor AbstractCompany's narrative and nominal table steps run for this
            // report.
            try
            {
                // If loading the pages throws, the catch returns false without showing a message
                // or updating progress.
                this.LoadReportPages();
                // Success reports 60, not the 68 that AbstractCompany's success path reports.
                this.ReportPercentageCompleted(60);
                return true;
            }
            catch (Exception)
            {
                // The exception is discarded, so the caller only learns that pre-processing
                // failed.
                return false;
            }
        }
        #endregion
    }
}
