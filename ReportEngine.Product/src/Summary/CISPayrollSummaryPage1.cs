/*
 * Backs the "Payroll Summary (CIS Only)" report with the same data flow as the single-page
 * summary: base pre-processing, then DatabaseAdmin steps that prepare the pay and deduction data,
 * then the inherited CISSummarySQL and a company query as its two datasets. Only ReportId and
 * ReportDescription differ from that class.
 */
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CISPayrollSummaryPage1 : AbstractSummary
    {
        public override int ReportId { get { return 111; } }

        public CISPayrollSummaryPage1( ReportPrerequisites preRequisites, ReportOptions options, int operatorId )
            : base( preRequisites, options, operatorId )
        {
            
        }

        public override string ReportDescription
        {
            get { return "Payroll Summary (CIS Only)"; }
        }

        /// <summary>
        /// All five values come from Options or PreRequisites and are sent as strings; the
        /// DeptCoTotals setting goes under the name DetailLevel and LeaversOnSummary under
        /// IncludeLeavers.
        /// </summary>
        public override void PopulateReportParameters( Microsoft.Reporting.WinForms.LocalReport report )
        {
            var pDetailLevel = new Microsoft.Reporting.WinForms.ReportParameter( "DetailLevel", PreRequisites.DeptCoTotals.ToString() );
            var pOrder = new Microsoft.Reporting.WinForms.ReportParameter( "Order", Options.Order.ToString() );
            var pWeekNo = new Microsoft.Reporting.WinForms.ReportParameter( "WeekNo", Options.WeekNo.ToString() );
            var pMonthNo = new Microsoft.Reporting.WinForms.ReportParameter( "MonthNo", Options.MonthNo.ToString() );
            var pLeavers = new Microsoft.Reporting.WinForms.ReportParameter( "IncludeLeavers", PreRequisites.LeaversOnSummary.ToString() );

            report.SetParameters( new Microsoft.Reporting.WinForms.ReportParameter[] { pDetailLevel, pOrder, pWeekNo, pMonthNo, pLeavers } );
        }

        /// <summary>
        /// The company statement uses this class's CompanySQL override, and the summary statement
        /// fills SummaryDataSet.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement( DBType.uSQL, "CompanyDataSet", CompanySQL ),
                    new SQLStatement( DBType.mySQL, "SummaryDataSet", CISSummarySQL , true)
                };
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear " +
                         "FROM Company "; }
        }

        /// <summary>
        /// Example: an inherited filter of "" leaves only " (EmployeePayments.EmployeeNo &gt; 0) ";
        /// any non-blank filter is followed by AND and then the test.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                sb.Append( base.SqlWhere );

                if ( !string.IsNullOrWhiteSpace( sb.ToString() ) )
                {
                    sb.Append( " AND " );
                }

                sb.Append( " (EmployeePayments.EmployeeNo > 0) " );

                return sb.ToString();
            }
        }

        /// <summary>
        /// On success, progress goes 60, 65, 70 and true is returned. A false base result or a
        /// caught exception ends at 57 with false; the exception is reported through
        /// ShowPreprocessingErrorMessage rather than rethrown.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var db = new DatabaseAdmin( Options );

            if ( base.PerformPreProcessing() )
            {
                try
                {
                    ReportPercentageCompleted( 60 );

                    string NoTable = "";

                    // Only the cost-centre orders create the costing database and run the
                    // consolidation for the last payroll date, and they do so before the pay and
                    // deduction tables are built.
                    if ( ( Options.Order == SortOrder.CostCentreAscending ) || ( Options.Order == SortOrder.CostCentreDescending ) )
                    {
                        CreateCostingDatabase();

                        var lastPayrollDate = db.GetLastPayrollDate();

                        db.CreateREPOEmpPayFromREPOCostConsolidation( lastPayrollDate );
                    }

                    ReportPercentageCompleted( 65 );

                    // Both DatabaseAdmin calls take the summary period string, read from
                    // GetPeriodString just before each call.
                    NoTable = GetPeriodString( PeriodStringType.Summary );

                    db.CreateREPOPayDedsTable( Options, NoTable );

                    NoTable = GetPeriodString( PeriodStringType.Summary );

                    db.CreateEmpPayDedsDatabase( Options, PreRequisites, this, NoTable );

                    ReportPercentageCompleted( 70 );

                    return true;
                }
                catch ( System.Exception ex )
                {
                    ShowPreprocessingErrorMessage( ex );
                }
            }

            ReportPercentageCompleted( 57 );

            return false;
        }
    }
}
