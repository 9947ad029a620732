/*
 * Builds the Midland Bank Midtel credit listing from two statements. The company name goes into
 * HeaderDataSet, and a repository payments query goes into MidtelDataSet. The repository rows are
 * filtered by the base WHERE clause joined by AND to the Midtel conditions from GetSql. They are
 * sorted by the employee bank's BankSpare1 and then by employee number. The bank date is the only
 * report parameter.
 */
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Credits
{
    public class MidlandBankMidtel : AbstractCredits
    {
        #region Constructors

        public MidlandBankMidtel(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override string ReportDescription
        {
            get { return "Midland Bank Midtel"; }
        }

        public override int ReportId
        {
            get { return 302; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>{new SQLStatement(DBType.Company, "HeaderDataSet", CompanySql)
                                             ,new SQLStatement(DBType.Repo, "MidtelDataSet", MidtelSql, true)};
            }
        }

        public override string PublishFileNameCustomisation
        {
            get { return ReportDescription; }
        }

        public override string CompanySql
        {
            get { return "SELECT Name FROM Company"; }
        }

        public override string SqlWhere
        {
            get
            {
                string whereClause = base.SqlWhere;

                // AND is appended only after a non-blank base clause, so an empty base yields just
                // the Midtel conditions with no leading AND.
                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    whereClause += " AND ";
                }

                whereClause += GetSql();

                return whereClause;

            }
        }

        #region SQL

        /// <summary>
        /// Returns one parenthesised group: positive pay, pay method '2', the selected company bank
        /// and an active employee, plus a pay-run test. SQL binds AND tighter than OR, so the
        /// pay-run test passes in two cases: LastPayRun differs from LastPaid and equals the week
        /// or month number, or LastPayRun is 0. Values are concatenated straight in. With
        /// _CompanyBankNo 1, WeekNo 12 and MonthNo 3, the text reads FromCompanyBankNo = 1 and
        /// LastPayRun = 12 OR LastPayRun = 3.
        /// </summary>
        private string GetSql()
        {
            string whereClause = "";

            whereClause += " (EmployeePayments.ActualPayTP > 0 AND ";
            whereClause += " (EmployeePayments.PayMethod = '2' " +
                            " AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo +
                            " AND Employees.ActiveStatus = 1) " +
                            " AND (Employees.LastPayRun <> [Employees].[LastPaid] " +
                            " AND (Employees.LastPayRun = " + Options.WeekNo + " OR Employees.LastPayRun = " + Options.MonthNo + ") " +
                            " OR Employees.LastPayRun = 0) " +
                            " AND (EmployeePayments.PayrunPeriodNo = " + Options.WeekNo + " = false " +
                            " OR EmployeePayments.PayrunPeriodNo = " + Options.MonthNo + " = false)) ";

            return whereClause;
        }

        /// <summary>
        /// The outer RIGHT JOINs keep every row of the inner payment join, so a payment with no
        /// department or company bank still appears with nulls. CompanyBanks.BankSpare1 is aliased
        /// CoBank to keep it apart from the employee bank's BankSpare1.
        /// </summary>
        public string MidtelSql
        {
            get
            {
                return " SELECT EmployeePayments.ActualPayTP, EmployeePayments.PayMethod, EmployeePayments.EmployeeNo, EmployeeBanks.BACSRef, EmployeeBanks.BankNo, " +
                       " EmployeeBanks.BankSpare1, EmployeeBanks.FromCompanyBankNo, EmployeeBanks.AttachedToDeductionNo, EmployeeAdjustments.AdjustmentNo, " +
                       " EmployeeAdjustments.CalculatedValue, Employees.ActiveStatus, Employees.AccessLevel, Employees.LastPayRun, Employees.LastPaid, " +
                       " CompanyDepartments.DepartmentName, CompanyBanks.BankSpare1 AS CoBank " +
                       " FROM CompanyBanks RIGHT JOIN (CompanyDepartments RIGHT JOIN (((EmployeePayments " +
                       " LEFT JOIN EmployeeBanks ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo) " +
                       " LEFT JOIN EmployeeAdjustments ON (EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo) AND (EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo)) " +
                       " LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo) " +
                       " ON CompanyBanks.CompanyBankNo = EmployeeBanks.FromCompanyBankNo ";
            }
        }

        #endregion


        #endregion

        public override string GetSortOrder()
        {
            return " ORDER BY EmployeeBanks.BankSpare1,EmployeePayments.EmployeeNo ";
        }

        #region Methods

        public override void PopulateReportParameters(LocalReport report)
        {
            // Options.BankDate is passed in its default string form, and the report definition
            // must declare a parameter named BankDate.
            ReportParameter bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
            report.SetParameters(new ReportParameter[] { bankDate });
        }

        #endregion
    }
}
