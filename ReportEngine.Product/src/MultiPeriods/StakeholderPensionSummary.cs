/*
 * Produces a stakeholder pension summary listing each employee's per-period pay with the period
 * and year-to-date values of adjustment groups 12 and 13. It also gives per-employee and
 * company-wide year-to-date totals for those groups. The detail dataset comes from the Payroll
 * database and is filtered by SqlWhere, which adds a non-zero group 12 or 13 test to the inherited
 * filter. The three totals datasets read the Repo database with no employee filter of their own.
 * PerformPreProcessing runs the base pre-processing and then creates the second employee table.
 * GetSortOrder always finishes with the payrun period, so each employee's periods stay in
 * sequence.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using SortOrder = ReportEngine.Common.Enums.SortOrder;




namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class StakeholderPensionSummary : AbstractMulti
    {
        public StakeholderPensionSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Stakeholder Pension Summary"; }
        }

		/// <summary>
		/// Classifies this report as ReportType.Stakeholder.
		/// </summary>
		public override ReportType Type
		{
			get
			{
				return ReportType.Stakeholder;
			}
		}
        public override int ReportId
        {
            get { return 417; }
        }

        /// <summary>
        /// Parameters are set in the order from-week, to-week, from-month, to-month, order, detail
        /// level. The catch only rethrows, so a failure from SetParameters reaches the caller
        /// unchanged.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                var weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
                var weekToNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
                var monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
                var monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
                var order = new ReportParameter("Order", Options.Order.ToString());
                var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

                report.SetParameters(new[] {
                weekFromNo,
                weekToNo,
                monthFromNo,
                monthToNo,
                order,
                detailLevel});

            }
            catch (System.Exception)
            {

                throw;
            }

          
        }


        /// <summary>
        /// Tax year followed by week and month ranges reduced to their last two digits. For
        /// example, WeekNo 0 with MonthNo 2309 and HistoryMonthTo 2312 gives the tax year followed
        /// by " Month 9-12", with no " &amp;".
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    sb.Append(" Week " + Options.WeekNo%100 + "-" + Options.HistoryWeekTo%100);
                }


                if ((Options.MonthNo > 0) && (Options.WeekNo > 0))
                {
                    sb.Append(" &");
                }
                if (Options.MonthNo > 0 )
                {
                    sb.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The header and the three totals datasets query the Repo database, while the detail
        /// dataset queries Payroll. Only the detail statement is created with the extra true
        /// argument.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Repo,"HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Repo, "PensionYTDDataSet", PensionYTDSQL),
                    new SQLStatement(DBType.Repo, "CompanyYTDEES", PensionEECompanyYTDSQL),
                    new SQLStatement(DBType.Repo, "CompanyYTDERS", PensionERCompanyYTDSQL),
                    new SQLStatement(DBType.Payroll, "StakeholderDataSet", StakeholderSQL,true)
                };
            }
        }

        public virtual string PensionYTDSQL
        {
            get
            {
                // Returns one row per employee whose PensionContribs is two sums turned into text
                // and joined by '@'. Because the WHERE keeps only report groups 12 and 13, the
                // first sum receives only group 12 values and the second only group 13. For
                // example, group 12 values 40 and 60 and a group 13 value of 50 give "100@50".
                // Employees with no group 12 or 13 adjustment get no row.
                return
                 "SELECT EmployeeNo, CStr(Sum( IIF" +
                            "   (CompanyAdjustments.ReportGroup in (1,12), (ValueToDate),0))" +
                            "   ) + '@' + CStr(Sum( IIF" +
                            "   (CompanyAdjustments.ReportGroup in (2,13), (ValueToDate),0))" +
                            "   ) as PensionContribs " +
                            "   FROM  EmployeeStandardAdjustments" +
                            "   INNER JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo=CompanyAdjustments.AdjustmentNo " +
                            "   WHERE CompanyAdjustments.ReportGroup IN (12,13)" +
                            "   GROUP BY EmployeeNo";

            }
        }


        public virtual string PensionEECompanyYTDSQL
        {
            get
            {
                // Returns a single company-wide row summing ValueToDate over every group 12
                // adjustment, with no employee or period filter. If no rows match, SQL's SUM
                // yields NULL rather than zero.
                return
                    "SELECT Sum(EmployeeStandardAdjustments.ValueToDate) as CompanyTotalEEYTD FROM  EmployeeStandardAdjustments" +
                    " INNER JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo=CompanyAdjustments.AdjustmentNo " +
                    "WHERE CompanyAdjustments.ReportGroup IN (12) ";

            }

        }

        public virtual string PensionERCompanyYTDSQL
        {
            get
            {
                // The group 13 counterpart of PensionEECompanyYTDSQL, returned as
                // CompanyTotalERYTD. It has the same absence of filtering and the same NULL result
                // when nothing matches.
                return "SELECT Sum(EmployeeStandardAdjustments.ValueToDate) as CompanyTotalERYTD FROM  EmployeeStandardAdjustments" +
                       " INNER JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo=CompanyAdjustments.AdjustmentNo " +
                       "WHERE CompanyAdjustments.ReportGroup IN (13) ";
            }
        }



        public virtual string StakeholderSQL
        {
            get
            {
                // Every join is a LEFT OUTER JOIN from EmployeePayments. A payment row therefore
                // survives without an employee, department, cost-centre or AdjGroups match, with
                // those columns NULL. Groups 12 and 13 are read unchanged, and the WHERE clause
                // comes from SqlWhere.
                return " SELECT " +
                       "EmployeePayments.GrossTaxableTP, " +
                       "EmployeePayments.WeeklyPay, " +
                       "EmployeePayments.PayrunPeriodNo, " +
                       "Employees.EmployeeCode, " +
                       "Employees.Surname, " +
                       "Employees.Forename1, " +
                       "Employees.Forename2, " +
                       "Employees.NINo, " +
                       "Employees.AccessLevel, " +
                       "EmployeePayments.GrossNIableTP, " +
                       "EmployeePayments.SCONNo, " +
                       "AdjGroups.Group12TP, " +
                       "AdjGroups.Group12YTD, " +
                       "AdjGroups.Group13TP, " +
                       "AdjGroups.Group13YTD, " +
                       "EmployeePayments.EmployeeNo, " +
                       "CostCentres.CostCentreName, " +
                       "CompanyDepartments.DepartmentName, " +
                       "EmployeePayments.DepartmentNo " +
                       "FROM           ((((EmployeePayments " +
                       "LEFT OUTER JOIN  AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND " +
                       "EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) " +
                       "LEFT OUTER JOIN  Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                       "LEFT OUTER JOIN  CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                       "LEFT OUTER JOIN  CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) " +
                       "";

            }
        }

        public override string SqlWhere
        {
            get
            {
                // The inherited filter comes first. AND is added only when that filter is
                // non-empty, so with no other selection the clause is the group test alone.
                StringBuilder selectCriteria = new StringBuilder();
                selectCriteria.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(selectCriteria.ToString()))
                {
                    selectCriteria.Append(" AND ");
                }

                // A payment with no AdjGroups row has NULL in both columns, so neither comparison
                // is true and the row is dropped. A row passes if either year-to-date value is
                // non-zero, negative values included.
                selectCriteria.Append(" (AdjGroups.Group12YTD <> 0 OR AdjGroups.Group13YTD <> 0) " );

                return selectCriteria.ToString();

            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbadmin = new DatabaseAdmin(base.Options);
            
            
            
                // Base pre-processing must succeed first; only then is the second employee table
                // created.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                   
                        dbadmin.CreateREPOEmployees2();
                        base.ReportPercentageCompleted(65);
                        base.ReportPercentageCompleted(75);

                        return true;

                    }
                    catch (System.Exception ex)
                    {

                        // The error is reported in a message box and not rethrown. The method then
                        // reports 75 percent and returns false, the same outcome as a failed base
                        // step.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                            "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                    base.ReportPercentageCompleted(75);
                    return false;
                

            }

        public override string GetSortOrder()
        {
            // Each clause ends with PayrunPeriodNo, so an employee's rows come out in period
            // order. DeptCode and DeptEmpCode produce the same clause, which is also the fallback
            // for any other value. The two cost-centre sorts order by CostCentreName, which is
            // NULL for payments with no cost-centre match.
            switch (base.Options.Order)
            {
                case SortOrder.EmployeeCode:
                    {
                        return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

                    }
                case SortOrder.DeptCode:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                    }
                case SortOrder.Surname:
                    {

                        return " Order By Employees.Surname,Employees.Forename1, EmployeePayments.PayrunPeriodNo";
                    }
                case SortOrder.DeptEmpCode:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                    }
                case SortOrder.DeptEmpName:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";
                    }
                case SortOrder.CCEmpCode:
                    {
                        return " Order By CostCentres.CostCentreName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                    }
                case SortOrder.CCSurname:
                        return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";

                    default:
                    {
                        return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                    }
            }
        }
    }
}
