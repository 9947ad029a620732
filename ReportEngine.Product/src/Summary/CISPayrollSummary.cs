/*
 * Runs the single-page CIS payroll summary. PerformPreProcessing first lets the base class
 * prepare, then calls the DatabaseAdmin steps that build the pay and deduction data. SqlStatements
 * runs the inherited CISSummarySQL alongside a company query. SqlWhere limits rows to positive
 * employee numbers, and PopulateReportParameters passes the detail level, sort order, week and
 * month numbers and leaver setting to the report as strings.
 */
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CISPayrollSummary : AbstractSummary
    {
        public override int ReportId { get { return 99; } }

        public CISPayrollSummary( ReportPrerequisites preRequisites, ReportOptions options, int operatorId )
            : base( preRequisites, options, operatorId )
        {
            
        }

        public override string ReportDescription
        {
            get { return "Payroll Summary (CIS Only) (Single Page)"; }
        }

        /// <summary>
        /// Order is sent through the enum's ToString, so the report receives the option's name,
        /// such as "CostCentreAscending", rather than a number.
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
        /// Appends the employee-number test to the inherited filter, joining with AND only when
        /// that filter is non-blank.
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
        /// Returns true only when base pre-processing succeeds and every step below completes. If
        /// the base returns false, or a step throws and the error message is shown, progress is
        /// reported as 57 and false is returned. The DatabaseAdmin is created from Options before
        /// the base runs, even when the base then fails.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var db = new DatabaseAdmin(Options);

            if ( base.PerformPreProcessing() )
            {
                try
                {
                    ReportPercentageCompleted( 60 );

                    string NoTable = "";

                    // Only the two cost-centre orders create the costing database and then run the
                    // consolidation for the last payroll date; every other order goes straight to
                    // 65%.
                    if ( ( Options.Order == SortOrder.CostCentreAscending ) || ( Options.Order == SortOrder.CostCentreDescending ) )
                    {
                        CreateCostingDatabase();

                        var lastPayrollDate = db.GetLastPayrollDate();

                        db.CreateREPOEmpPayFromREPOCostConsolidation( lastPayrollDate );
                    }

                    ReportPercentageCompleted( 65 );

                    // Both table steps receive the summary-type period string;
                    // CreateEmpPayDedsDatabase also receives the prerequisites and this report
                    // instance.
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
