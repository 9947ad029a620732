/*
 * Lists Pegasus 260 Giro credit transfers from the repository, with a company header dataset from
 * the company database. The payments query pulls each employee's bank details together with the
 * name, branch and sort code of both the company's bank and the employee's own bank. The filter
 * narrows the rows to active employees in the 0–9 access range, paid by method '2' from the
 * selected company bank, in the current week or month run. The bank date is the only report
 * parameter.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Credits
{
    public class Pegasus260Giro : AbstractCredits
    {

        #region Constructors

        public Pegasus260Giro(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override string ReportDescription
        {
            get { return "Pegasus 260 Giro"; }
        }

        public override int ReportId
        {
            get { return 304; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>{new SQLStatement(DBType.Company, "CompanyDataSet", CompanySql)
                                             ,new SQLStatement(DBType.Repo, "PegasusDataSet", Pegasus260GiroSQL, true)};
            }
        }

        /// <summary>
        /// Every join is a LEFT JOIN hanging off EmployeePayments, so a payment row survives a
        /// missing employee, bank, adjustment, department or cost centre with nulls. Banks is
        /// joined twice: once through the company bank's sort code, and once as Banks2 through the
        /// employee's own sort code. The aliases let both sets of bank columns coexist. The
        /// adjustment joined is the one named by the bank entry's AttachedToDeductionNo for the
        /// same employee. The property is virtual, so a derived report can supply another query.
        /// </summary>
        public virtual string Pegasus260GiroSQL
        {
            get
            {
                return " SELECT EmployeePayments.ActualPayTP" +
                            "\t,EmployeePayments.PayMethod" +
                            "\t,EmployeePayments.EmployeeNo" +
                            "\t,Employees.ActiveStatus" +
                            "\t,Employees.EmployeeCode" +
                            "  ,Employees.AccessLevel" +
                            "\t,Employees.LastPayRun" +
                            "\t,Employees.LastPaid" +
                            "\t,Employees.EmployeeNo" +
                            "\t,EmployeeBanks.AccountName" +
                            "\t,EmployeeBanks.SortCode" +
                            "  ,EmployeeBanks.AccountNo" +
                            "\t,EmployeeBanks.BACSRef" +
                            "\t,EmployeeBanks.BankNo" +
                            "\t,EmployeeBanks.FromCompanyBankNo AS EmpBanksFromCompanyBankNo" +
                            "  ,EmployeeBanks.AttachedToDeductionNo" +
                            "\t,EmployeeAdjustments.CalculatedValue" +
                            "\t,EmployeeAdjustments.AdjustmentNo" +
                            "\t,CompanyBanks.BankSortCode" +
                            "  ,CompanyBanks.CompanyBankNo" +
                            "\t,Banks.NAME AS BanksName" +
                            "\t,Banks.Branch AS BanksBranch" +
                            "\t,Banks.SortCode AS BanksSortCode" +
                            "\t,Banks2.NAME AS Banks2Name" +
                            "  ,Banks2.Branch AS Banks2Branch" +
                            "\t,Banks2.SortCode AS Banks2SortCode" +
                            "\t,CompanyDepartments.DepartmentName, CostCentres.CostCentreName" +
                            "  FROM (((((((EmployeePayments LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
                            "  ) LEFT JOIN EmployeeBanks ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo" +
                            "  ) LEFT JOIN EmployeeAdjustments ON (EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo)" +
                            "  AND (EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo)" +
                            "  ) LEFT JOIN CompanyBanks ON EmployeeBanks.FromCompanyBankNo = CompanyBanks.CompanyBankNo" +
                            "  ) LEFT JOIN Banks ON CompanyBanks.BankSortCode = Banks.SortCode" +
                            "  ) LEFT JOIN Banks AS Banks2 ON EmployeeBanks.SortCode = Banks2.SortCode)" +
                            "  LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)" +
                            "  LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(builder.ToString()))
                {
                    builder.Append(" AND ");
                }
                // The conditions are wrapped in one pair of parentheses so they join the base
                // clause as a single AND term.
                builder.Append("(");
                builder.Append("(EmployeePayments.PayMethod='2' AND Employees.ActiveStatus=1) ");
                // Rows whose AccessLevel falls outside 0 to 9 inclusive are dropped.
                builder.Append("AND (Employees.AccessLevel>=0 AND Employees.AccessLevel<=9) ");
                builder.Append("AND Employees.LastPayRun<>Employees.LastPaid ");
                // With WeekNo 12 and MonthNo 3, these lines read NOT (LastPaid=12 OR LastPaid=3)
                // AND (LastPayRun=12 OR LastPayRun=3). The last pay run must therefore be the
                // current week or month while LastPaid is neither.
                builder.Append("AND  NOT (Employees.LastPaid=" + Options.WeekNo + " OR Employees.LastPaid=" + Options.MonthNo + ") ");
                builder.Append("AND (Employees.LastPayRun=" + Options.WeekNo + " OR Employees.LastPayRun=" + Options.MonthNo + ") ");
                // Matches the employee's FromCompanyBankNo against _CompanyBankNo.
                builder.Append(" AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo);
                builder.Append(")");
                return builder.ToString();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets only BankDate, in the default string form of Options.BankDate.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
            report.SetParameters(new ReportParameter[] { bankDate });
        }

        #endregion
    }
}
