/*
 * Supplies the queries for a banking report that lists employee bank payments; SqlStatements packs
 * four of them into named data sets, and an export query and two fixed keys are exposed beside
 * them. Every query text is rebuilt each time it is read, so setting _CompanyBankNo before
 * SqlStatements is read decides which company bank row CompanyBanksSQL returns. Subclasses must
 * provide the description and CreateBACSExport. Extra pages are built through ReportFactory.Make,
 * so they go through the same name lookup as the main report.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    /// <summary>
    /// Reports derived from this are always of type Banking. When such a report is found for a
    /// different requested type, ReportNameFactory.SelectReport sets TypeNotValid on it.
    /// </summary>
    public abstract class AbstractBACS : AbstractReport
    {
        #region Constructor

        public AbstractBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        #endregion

        /// <summary>
        /// Returns a new list on each read. Each entry names the data set its query fills: three
        /// use the MS_Access database type, and the schedule query uses SQL_Access with joins
        /// enabled. Overriding CompanySQL, EmpBanksSQL or CompanyBanksSQL changes the matching
        /// entry here.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                        {
                            new SQLStatement(DBType.MS_Access, "MainDataSet", CompanySQL),
                            new SQLStatement(DBType.SQL_Access, "BACSScheduleDataSet", BACSScheduleSQL, joins: true),
                            new SQLStatement(DBType.MS_Access, "EmpBanksDataSet", EmpBanksSQL),
                            new SQLStatement(DBType.MS_Access, "CompBanksDataSet", CompanyBanksSQL),
                        };
            }
        }


        public override ReportType Type
        {
            get { return ReportType.Banking; }
        }


        /// <summary>
        /// Company bank row picked by CompanyBanksSQL. It defaults to 1 and is read each time that
        /// property is, so a change takes effect on the next SqlStatements read. As an int it is
        /// written into the SQL as digits: 2 gives WHERE CompanyBanks.CompanyBankNo = 2.
        /// </summary>
        public int _CompanyBankNo = 1;
        /// <summary>
        /// The inner join to Banks means a company bank whose sort code has no Banks row returns
        /// nothing, leaving CompBanksDataSet empty.
        /// </summary>
        public virtual string CompanyBanksSQL
        {
            get
            {
                return
                " SELECT CompanyBanks.AccountName, CompanyBanks.AccountNo, CompanyBanks.BankSortCode, CompanyBanks.CompanyBankNo, Banks.Name, " +
                "CompanyBanks.BACSNo, CompanyBanks.BACSRef,CompanyBanks.BankSpare1 " +
                " FROM (Banks INNER JOIN CompanyBanks ON Banks.SortCode = CompanyBanks.BankSortCode) " +
                " WHERE CompanyBanks.CompanyBankNo = " + _CompanyBankNo;
            }
        }
        /// <summary>
        /// Reads every Banks row with no filter, so sort codes can be matched to bank names and
        /// branches.
        /// </summary>
        public virtual string EmpBanksSQL
        {
            get
            {
                return "SELECT SortCode, Name, Branch FROM Banks";
            }
        }

        public virtual string CompanySQL
        {
            get
            {
                return "SELECT  Name, IROSID, TaxDistrictNo, TaxDistrictName, TaxEmployerRef, CompanyNo, PreferencesString, " +
                               "ReportOptionsString FROM Company";
            }
        }

        /// <summary>
        /// The nested joins are evaluated from the inside out. Every EmployeePayments row is kept
        /// even with no Employees row or department. Every EmployeeBanks row of the paid employee
        /// is joined on, with its adjustment matched through AttachedToDeductionNo. An employee
        /// paid into two accounts gives two rows. A payment with no bank row gives one row with
        /// null bank columns. A bank row with no attached deduction gives a null CalculatedValue.
        /// </summary>
        public string BACSScheduleSQL 
        {
            get 
            {
                return " SELECT EmployeePayments.EmployeeNo, EmployeePayments.ActualPayTP, " +
                       "Employees.ActiveStatus, Employees.CurrentPayMethod, EmployeeBanks.BankNo,  " +
                       "EmployeeBanks.SortCode, EmployeeBanks.AccountName, EmployeeBanks.AccountNo, " +
                       "EmployeeBanks.BACSRef, EmployeeAdjustments.CalculatedValue,  CompanyDepartments.DepartmentID, " +
                       "CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.RandomString, " +
                       "EmployeeBanks.AttachedToDeductionNo, EmployeeBanks.BankSpare1, EmployeeBanks.BankSpare2 " +
                       " FROM ((Employees RIGHT OUTER JOIN " +
                       " (EmployeePayments LEFT OUTER JOIN " +
                       " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                       "ON  Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " +
                       " (EmployeeAdjustments RIGHT OUTER JOIN " +
                       " EmployeeBanks ON EmployeeAdjustments.EmployeeNo = EmployeeBanks.EmployeeNo AND " +
                       " EmployeeAdjustments.AdjustmentNo = EmployeeBanks.AttachedToDeductionNo) " +
                       "ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo) ";

            }
        }

        /// <summary>
        /// Unlike the schedule query, the inner joins drop any payment with no Employees row, no
        /// EmployeeBanks row, or no CompanyBanks row for the bank's FromCompanyBankNo; only the
        /// adjustment stays optional. Company bank columns are aliased with a C prefix so they can
        /// sit beside the employee bank columns of the same name. This query is not part of
        /// SqlStatements.
        /// </summary>
        public string BACSExportSQL
        {
            get
            {
                return "SELECT EmployeePayments.EmployeeNo, EmployeePayments.RandomString, " +
                                  "EmployeePayments.PayRunPeriodNo, EmployeePayments.PayrollDate, " +
                                  "CompanyBanks.CompanyBankNo, CompanyBanks.AccountName as CompanyName, " +
                                  "CompanyBanks.BankSpare1 as CBankSpare1, " +
                                  "CompanyBanks.BankSpare2 as CBankSpare2, " +
                                  "CompanyBanks.AccountNo AS CAccountNo, " +
                                  "CompanyBanks.BankSortCode As CSortCode, " +
                                  "CompanyBanks.BacsRef as CBacsRef, " +
                                  "CompanyBanks.BacsNo as CBacsNo, " +
                                  "EmployeeAdjustments.CalculatedValue, EmployeeBanks.BankNo, EmployeeBanks.SortCode, " +
                                  "EmployeeBanks.AccountName, EmployeeBanks.AccountNo, EmployeeBanks.BACSRef, " +
                                  "EmployeeBanks.BankSpare1, EmployeeBanks.BACSNo, Employees.ActiveStatus, " +
                                  "Employees.CurrentPayMethod, Employees.BankReference, EmployeePayments.ActualPayTP, " +
                                  "Employees.Surname, Employees.Forename1, Employees.EmployeeNo AS EmpEmpno, " +
                                  "Employees.EmployeeCode, Employees.BankSortCode " +
                                  "FROM ((((EmployeePayments INNER JOIN " +
                                  "Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                                  "LEFT OUTER JOIN " +
                                  "CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) " +
                                  "INNER JOIN " +
                                  "EmployeeBanks ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo) " +
                                  "INNER JOIN " +
                                  "CompanyBanks ON EmployeeBanks.FromCompanyBankNo = CompanyBanks.CompanyBankNo) " +
                                  "LEFT JOIN " +
                                  "EmployeeAdjustments ON (EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo) AND (EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo) " ;

            }
        }
        
        public string ObvezoKey
        {
            get
            {
                return "803";
            }
        }

        public string PegasusKey
        {
            get
            {
                return "204";
            }
        }


        /// <summary>
        /// Builds the extra page through the same factory path as the main report, so the
        /// class-name lookup, bespoke search and type check all apply to it.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        public abstract override string ReportDescription { get; }

        public abstract bool CreateBACSExport(string reportName = null);

    }
}
