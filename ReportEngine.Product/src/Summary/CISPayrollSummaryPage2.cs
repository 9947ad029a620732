/*
 * Builds a summary report from two datasets: company header fields read from the Company table,
 * and a summary dataset from CISSummarySQL. PerformPreProcessing runs the base preparation first.
 * For the two cost-centre sort orders it then adds costing data, and finally it creates the
 * pay-deductions tables. SqlWhere narrows the inherited filter to payment rows with a positive
 * employee number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Extensions;
using Microsoft.Reporting.WinForms;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CISPayrollSummaryPage2 : AbstractSummary
    {
        public CISPayrollSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
		{
		}

        public override string ReportDescription
        {
            get
            {
                return "Payroll Summary (CIS Only)";
            }
        }

        public override int ReportId
        {
            get
            {
                return 111;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Each value is sent as text through ToString, so enum options reach the layout as
            // their member names rather than as numbers.
            ReportParameter detailLevelParam = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter orderParam = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekNoParam = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter monthNoParam = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            ReportParameter includeLeavers = new ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());

            report.SetParameters(new[] { detailLevelParam, orderParam, weekNoParam, monthNoParam, includeLeavers });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The header query has no filter of its own. The summary statement is built from
                // CISSummarySQL and carries the extra true flag.
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Company, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Custom, "SummaryDataSet", CISSummarySQL, true)
                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear FROM Company ";
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();

                // The inherited filter comes first. " AND " is added only when it is non-blank, so
                // a blank base filter yields just " (EmployeePayments.EmployeeNo > 0) ". A base
                // filter of "(X)" yields "(X) AND  (EmployeePayments.EmployeeNo > 0) ".
                sqlWhere.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                sqlWhere.Append(" (EmployeePayments.EmployeeNo > 0) ");

                return sqlWhere.ToString();
            }
        }

        public override bool PerformPreProcessing()
        {
            // DatabaseAdmin is created before the base step runs. Everything after that step is
            // skipped if the base step returns false.
            DatabaseAdmin da = new DatabaseAdmin(this.Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    ReportPercentageCompleted(60);
                    string strPeriodNoLt = "";
                    // Costing data is built only for Cost2_EmpNo and Cost2_Surname. The
                    // consolidation is taken as of the date GetLastPayrollDate returns.
                    if (Options.Order == SortOrder.Cost2_EmpNo || Options.Order == SortOrder.Cost2_Surname)
                    {
                        CreateCostingDatabase();
                        DateTime lastPayrollDate = da.GetLastPayrollDate();
                        da.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                    }
                    ReportPercentageCompleted(65);
                    // The period string is taken again before the second table build, so both
                    // calls receive the same PeriodNoLessThanEqual text.
                    strPeriodNoLt = GetPeriodString(PeriodStringType.PeriodNoLessThanEqual);
                    da.CreateREPOPayDedsTable(Options, strPeriodNoLt);
                    strPeriodNoLt = GetPeriodString(PeriodStringType.PeriodNoLessThanEqual);
                    da.CreateEmpPayDedsDatabase(Options, PreRequisites, this, strPeriodNoLt);
                    ReportPercentageCompleted(70);
                    return true;
                }
                catch (Exception ex)
                {
                    base.ShowPreprocessingErrorMessage(ex);
                }
            }

            // Progress is reset to 57 both when the base step fails and after a caught exception.
            ReportPercentageCompleted(57);
            return false;
		}
    }
}
