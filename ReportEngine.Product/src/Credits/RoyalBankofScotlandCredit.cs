/*
 * Prints the Royal Bank of Scotland Scotpay credit listing, sorted by surname, first forename,
 * employee number and bank number. Pre-processing copies Banks into the repository and rebuilds
 * employee banks. For cost-centre or department ordering, it then rebuilds employee payments from
 * the costing data. It builds the pay deductions table for the weekly period last. The WHERE
 * clause picks active employees paid by method '2' from the selected company bank.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using System.Windows.Forms;

namespace ReportEngine.Product.ReportClasses.Credits
{
    public class RoyalBankofScotlandCredit : AbstractCredits
    {
        #region Construtors

        public RoyalBankofScotlandCredit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override string ReportDescription
        {
            get { return "Royal Bank of Scotland Scotpay"; }
        }

        public override int ReportId
        {
            get { return 305; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>{new SQLStatement(DBType.Company, "HeaderDataSet", CompanySql)
                                             ,new SQLStatement(DBType.Repo, "EmployeePaymentsDataSet", RBSCreditsSQL, true)};
            }
        }

        public override string SqlWhere
        {
            get
            {
                string whereClause = base.SqlWhere;

                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    whereClause += " AND ";
                }

                // Positive pay or a negative attached adjustment qualifies. Pay method '2' is
                // required both on the employee's current method and on the payment. With WeekNo
                // 12 and MonthNo 3, the last line reads LastPaid <> 12 AND LastPaid <> 3, while
                // LastPayRun need only differ from LastPaid.
                whereClause += "(EmployeePayments.ActualPayTP > 0 OR EmployeeAdjustments.CalculatedValue < 0) ";
                whereClause += "AND Employees.CurrentPayMethod = '2' ";
                whereClause += "AND Employees.ActiveStatus = " + 1 + " ";
                whereClause += "AND EmployeePayments.PayMethod = '2' ";
                whereClause += "AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo + " ";
                whereClause += "AND Employees.LastPayRun <> Employees.LastPaid AND Employees.LastPaid <> " + Options.WeekNo + " AND Employees.LastPaid <> " + Options.MonthNo + " ";
                return whereClause;
            }
        }

        #endregion

        #region Methods

        public override string GetSortOrder()
        {
            return " Order By Employees.Surname, Employees.Forename1, Employees.Employeeno, EmployeeBanks.BankNo ";
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
            report.SetParameters(new ReportParameter[] { bankDate });
        }

        /// <summary>
        /// Returns false if base pre-processing fails or any step throws, and progress ends at 75%
        /// on every path.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin administrator = new DatabaseAdmin(this.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    administrator.REPOEditor.CopyTableToRepo("Banks", "");
                    administrator.CreateREPOEmployeeBanks();
                    ReportPercentageCompleted(63);


                    // The weekly period string, not the combined one, is what the pay deductions
                    // build receives.
                    string period = GetPeriodString(PeriodStringType.Weekly);

                    // Only these two orderings build the costing database and rebuild employee
                    // payments from its consolidation up to the last payroll date; other orderings
                    // skip both steps.
                    if (Options.Order == ReportEngine.Common.Enums.SortOrder.CostCentre || Options.Order == ReportEngine.Common.Enums.SortOrder.Departments)
                    {
                        CreateCostingDatabase();
                        DateTime ends = administrator.GetLastPayrollDate();
                        administrator.CreateREPOEmpPayFromREPOCostConsolidation(ends);
                    }

                    administrator.CreateREPOPayDedsTable(Options, period);
                    ReportPercentageCompleted(75);

                    return true;
                }
                catch (Exception exception)
                {
                    // The error is shown to the user and swallowed, so the caller only sees the
                    // false result.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + exception.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);                
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }

        #endregion
    }
}
