/*
 * Reads report settings and payroll figures from the company database and writes derived rows into
 * the report repository database. Most public methods open their own OleDb connection through
 * DataAccess, build a SQL string from their arguments, and release readers and connections in
 * finally. Failures in these methods are logged with the class and method name and then rethrown.
 * The list readers return page names, adjustment descriptions or employee numbers, and the boolean
 * checks decide whether a company bank report or anomaly check applies. The PopulateCompanyBACS
 * methods share one shape: load the company bank details, total amounts for the periods chosen by
 * BuildPeriodWhereClauseForCompanyBACS, and pass each positive total to AddToCompanyBACSTable.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        #region Get lists from Database Methods
        /// <summary>
        /// Reads up to ten page names from the Page1 to Page10 columns of the row whose Id matches
        /// reportId in the named table, using whichever database dbLocation and dbType select.
        /// Returns null when the connection cannot be opened, an empty list when no row matches,
        /// and otherwise the pages in column order. If several rows matched, their pages would be
        /// appended one row after another.
        /// </summary>
        public List<string> GetPageNames(int reportId, string table, DBType dbType, string dbLocation)
        {
            OleDbConnection conn = null;
            OleDbDataReader rdrObj = null;
            string sql = null;
            List<string> pages = null;
            
            try
            {
                // The list is created only after a successful open, which is why a failed open
                // yields null instead of an empty list.
                if (DataAccess.OpenConnection(ref conn, dbLocation, dbType))
                {
                    pages = new List<string>();
                    // table and reportId become part of the statement text, so table must name a
                    // table that holds all ten Page columns.
                    sql = "Select Page1, Page2, Page3, Page4, Page5, Page6, Page7, Page8, Page9, Page10 " +
                   "from " + table + " Where Id = " + reportId;
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        while (rdrObj.Read())
                        {
                            // Each column goes through AddPage, so blank or filtered names leave
                            // no gap: if Page2 is blank, the name in Page3 becomes the second
                            // entry.
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page1"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page2"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page3"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page4"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page5"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page6"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page7"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page8"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page9"]));
                            AddPage(pages, DataAccess.ReadDBString(rdrObj["Page10"]));
                        }
                    }
                }
                return pages;
            }
            catch (Exception ex)
            {
                // Errors are logged with the declaring class and method names found by reflection,
                // and the bare throw then rethrows them with the original stack trace intact.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
                sql = null;
                // The return value was already taken when return ran, so clearing pages here does
                // not change what the caller receives.
                pages = null;
            }   
        }

        /// <summary>
        /// Appends pageName unless it is null, empty or whitespace, or is a name for which
        /// Tools.OnlyCrystalReportPresent returns true; for example "   " is dropped.
        /// </summary>
        private void AddPage(List<string> pages, string pageName)
        {
            if (!string.IsNullOrWhiteSpace(pageName) && !Tools.OnlyCrystalReportPresent(pageName))
            {
                pages.Add(pageName);
            }
        }

        /// <summary>
        /// Builds the adjustment choices for the period in options. The fixed entry "ALL" comes
        /// first, followed by the description of each company adjustment that has employee entries
        /// in options.WeekNo or options.MonthNo and whose summed CalculatedValue and summed
        /// ValueToDate are both non-zero. Returns null when the company database cannot be opened.
        /// </summary>
        public List<string> GetAdjustmentsThisPeriod(ReportOptions options)
        {
            OleDbConnection conn = null;
            OleDbDataReader rdrObj = null;
            string sql = null;
            List<string> adjustments = null;

            try
            {
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    adjustments = new List<string>();
                    // "ALL" is added before the query runs, so it is the first item even when no
                    // adjustment qualifies.
                    AddAdjustment(adjustments, "ALL");
                    // Grouping by AdjustmentNo lists each adjustment once, however many employees
                    // carry it. An adjustment whose calculated values are 10 and -10 sums to 0, so
                    // the HAVING clause leaves it out.
                    sql = " SELECT CompanyAdjustments.Description " +
                        " FROM EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
                        " WHERE (EmployeeAdjustments.PeriodNo=" + options.WeekNo + " Or EmployeeAdjustments.PeriodNo=" + options.MonthNo + ") " +
                        " GROUP BY CompanyAdjustments.AdjustmentNo, CompanyAdjustments.Description " +
                        " HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0) AND (Sum(EmployeeAdjustments.ValueToDate)<>0) ";
                   
                    // If the reader cannot be opened, the list holds only "ALL".
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        if (rdrObj.HasRows)
                        {
                            int fieldCount = rdrObj.FieldCount;
                            while (rdrObj.Read())
                            {
                                // Only the first column, the description, is read.
                                adjustments.Add(rdrObj.GetString(0));
                            }
                        }
                    }
                }
                return adjustments;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
                sql = null;
                adjustments = null;
            }
        }

        private void AddAdjustment(List<string> adjustments, string adjustmentName)
        {
            if (!string.IsNullOrWhiteSpace(adjustmentName))
            {
                adjustments.Add(adjustmentName);
            }
        }

        #endregion
        #region Other Database Methods
        /// <summary>
        /// Loads employees that have a non-zero PAEAdjustmentType and an employeeaeinfo row for
        /// options.PeriodNo into a local DataSet through an OleDbDataAdapter, then reads the same
        /// query again through a reader. Nothing is returned and nothing is written back.
        /// </summary>
        public void CreateAutoEnrolReportsTable(ReportOptions options, object intialWS)
        {
            OleDbConnection conn = null;
            OleDbConnection conWSConnectDB2 = null;
            OleDbConnection conn2 = null;
            OleDbTransaction transaction = null;
            OleDbDataAdapter Adapter = null;
            OleDbDataReader rdrObj = null;
            DataSet ds = new DataSet();
            string sql;
            const string tableName = "AutoEnrol";
            try
            {
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    // Because the WHERE clause tests employeeaeinfo.PayrunPeriodNo, employees with
                    // no employeeaeinfo row for that period drop out even though the join is a
                    // LEFT JOIN.
                    sql = " SELECT employees.EmployeeNo,employees.EmployeeCode,employees.Forename1,employees.Forename2,employees.Surname " +
                        " ,employees.PAEAdjustmentType,employees.PAEDate,employees.PAEDeferralDate,employees.PAEWorkerStatus " +
                        " ,employeeaeinfo.PriorWorkerStatus " +
                        " FROM employees " +
                        " LEFT JOIN employeeaeinfo ON employees.EmployeeNo = employeeaeinfo.EmployeeNo " +
                        " WHERE (employees.PAEAdjustmentType <> 0 AND employeeaeinfo.PayrunPeriodNo = " + options.PeriodNo.ToString() +") ";
                    Adapter = new OleDbDataAdapter(sql, conn);
                    Adapter.TableMappings.Add(sql, tableName);
                    Adapter.TableMappings.Add(intialWS);
                    const string table2Name = " SELECT employees.EmployeeNo,employees.EmployeeCode,employees.Forename1,employees.Forename2,employees.Surname " +
                        " ,employees.PAEAdjustmentType,employees.PAEDate,employees.PAEDeferralDate,employees.PAEWorkerStatus " +
                        " ,employeeaeinfo.PriorWorkerStatus " +
                        " FROM Employees " +
                        " WHERE (DOB = 0 or ISNULL(DOB)) AND ActiveStatus = 1 ";
                    Adapter.TableMappings.Add(table2Name, tableName);
                    // Fill runs the adapter's select command and adds its result rows to ds.
                    Adapter.Fill(ds);
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        while (rdrObj.Read() == true)
                        {

                        }
                        DataAccess.CloseReader(ref rdrObj);
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref Adapter);
                DataAccess.CloseConnection(ref conWSConnectDB2);
                DataAccess.CloseConnection(ref conn);
                DataAccess.CloseConnection(ref conn2);
                transaction = null;
            }
        }

        /// <summary>
        /// Writes one PensionLeaversSummary row into the repository database for each detail line
        /// in Leavers, in list order. Nothing is written when the repository connection cannot be
        /// opened. An exception on any line stops the loop, and it is logged and rethrown.
        /// </summary>
        public void CreatePensionLeaversSummary(ConvertedItems.WPRLeaverData Leavers)
        {
            OleDbConnection conn = null;
            string sql;

            try
            {
                if (DataAccess.OpenConnection(ref conn, RepoDBLocation, DBType.MainData))
                {
                    foreach (ConvertedItems.WPRLeaverDetailLine line in Leavers.WPRLeaverDetailLines)
                    {
                        // Text values pass through EscapeSqlText before being embedded between
                        // single quotes. The leave date is written in yyyy-MM-dd form between #
                        // delimiters. For example, a date of 5 April gives #yyyy-04-05#.
                        sql = "INSERT INTO PensionLeaversSummary (Code, Name, NINumber, LeaveDate, Reason) values ('" +
                            EscapeSqlText(line.EmployeeCode) + "', '" +
                            EscapeSqlText(line.Name) + "', '" +
                            EscapeSqlText(line.EmployeeNINumber) + "', #" +
                            line.LeaverDate.ToString("yyyy-MM-dd") + "#, '" +
                            EscapeSqlText(line.LeaverReason) + "')";
                        // Each row is sent as its own Insert call on the same open connection.
                        DataAccess.Insert(conn, sql, "", "", null);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
                conn = null;
            }
        }

        /// <summary>
        /// Decides whether a company bank needs its report for a week and month pair. It counts
        /// employees with CurrentPayMethod '4' who are linked to companyBankNumber and have
        /// activity in either period. Returns false when the company database cannot be opened.
        /// </summary>
        public bool CompanyBankReportNeeded(int companyBankNumber, decimal weekNo, decimal monthNo)
        {
            bool reportNeeded = false;
            OleDbConnection conn = null;
            string sql = null;
            try
            {
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    // The first check counts employees paid from this company bank who have an
                    // EmployeePayments row for PayrunPeriodNo weekNo or monthNo. For example,
                    // weekNo 12 and monthNo 3 match rows for period 12 or period 3.
                    sql = "SELECT count(Employees.EmployeeNo) " +
                        "FROM Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo " +
                        "Where Employees.CurrentPayMethod = '4' AND Employees.CompanyBankFrom = " + companyBankNumber + " AND " +
                        "((EmployeePayments.PayrunPeriodNo = " + weekNo + " ) OR (EmployeePayments.PayrunPeriodNo = " + monthNo + " ))";
                    // SelectDecimal is given 0 as its last argument, and only a count above zero
                    // sets reportNeeded.
                    if (DataAccess.SelectDecimal(conn, sql, 0) > 0)
                    {
                        reportNeeded = true;
                    }
                    // The second query runs only when the first found nobody, so a match on the
                    // first one skips it.
                    if (!reportNeeded)
                    {
                        // The second check counts employees with an adjustment in either period
                        // whose deduction number is attached to a bank account whose
                        // FromCompanyBankNo is this company bank.
                        sql = "SELECT count(Employees.EmployeeNo) " +
                        "FROM (BankAccounts INNER JOIN EmployeeAdjustments ON BankAccounts.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo) INNER JOIN Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo " +
                        "Where Employees.CurrentPayMethod = '4' AND BankAccounts.FromCompanyBankNo = " + companyBankNumber + " AND " +
                        "((EmployeeAdjustments.PeriodNo= " + weekNo + " ) Or (EmployeeAdjustments.PeriodNo= " + monthNo + " ))";
                        if (DataAccess.SelectDecimal(conn, sql, 0) > 0)
                        {
                            reportNeeded = true;
                        }
                    }
                    return reportNeeded;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
                sql = null;
                conn = null;
            }
            // Reached only when OpenConnection returned false, because both other paths return or
            // throw inside the try.
            return false;
        }
        /// <summary>
        /// Returns true when the first character of Company.PreferencesString is "0". Returns false
        /// for any other first character or when the connection cannot be opened.
        /// </summary>
        public bool GetSmallEmployerRelief()
        {
            OleDbConnection conn = null;
            string sql = null;
            string sub = null;
            bool smallEmployerRelief = false;
            try
            {
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    sql = "SELECT Company.PreferencesString FROM Company ";
                    // If the returned text is empty, Substring(0, 1) throws
                    // ArgumentOutOfRangeException, which the catch block logs and rethrows.
                    sub = DataAccess.SelectString(conn, sql, "");
                    // Only the first character is compared, and the rest of the string is ignored
                    // here.
                    sub = sub.Substring(0, 1);
                    if (sub == "0")
                    {
                        smallEmployerRelief = true;
                    }
                    return smallEmployerRelief;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
                sql = null;
                conn = null;
            }
            return false;
        }

        /// <summary>
        /// Returns the distinct EmployeeNo values that satisfy condition, tested over Employees
        /// left-joined to department, payment, bank, cost-centre, extra-data, auto-enrolment,
        /// group, pay-source and pension-fund tables. The list is empty, not null, when the
        /// connection or reader cannot be opened or when nothing matches.
        /// </summary>
        public List<int> GetEmployeeList(string condition)
        {
            OleDbConnection conn = null;
            OleDbDataReader rdrObj = null;
            
            // DISTINCT is needed because the joins repeat each employee once per matching child
            // row: an employee with two bank accounts and three payment rows appears in six joined
            // rows but only once in the result. The nested parentheses are the form Access SQL
            // needs when chaining more than two joins.
            string sql = "SELECT DISTINCT Employees.EmployeeNo FROM ((((((((((((Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN BankAccounts ON Employees.EmployeeNo = BankAccounts.EmployeeNo) LEFT OUTER JOIN Banks ON BankAccounts.SortCode = Banks.SortCode) LEFT OUTER JOIN EmployeeStdCostSplits ON Employees.EmployeeNo = EmployeeStdCostSplits.EmpNo) LEFT OUTER JOIN CostCentres ON EmployeeStdCostSplits.CostCentreID = CostCentres.MyKey) LEFT OUTER JOIN EMPLOYEEEXTRADATA on Employees.EmployeeNo = EMPLOYEEEXTRADATA.EmployeeNo) LEFT OUTER JOIN EMPLOYEES2 on Employees.EmployeeNo = EMPLOYEES2.EmployeeNo) LEFT OUTER JOIN EMPLOYEEAEINFO on Employees.EmployeeNo = EMPLOYEEAEINFO.EmployeeNo) LEFT OUTER JOIN NESTGROUP ON Employees.nestgroup = nestgroup.ID) LEFT OUTER JOIN NESTPAYSOURCE ON Employees.NestPaySource = NestPaySource.ID) LEFT OUTER JOIN PENSIONFUNDS ON Employees.PAEFundNo = PensionFunds.FundNo) ";
            // condition is inserted after WHERE as written, so it must be a complete boolean SQL
            // expression, and it may refer to any of the joined tables. An empty condition leaves
            // nothing after WHERE.
            sql = sql + " WHERE " + condition;
            List<int> employees = new List<int>();
            try
            {
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        while (rdrObj.Read())
                        {
                            // The column is looked up as "employeeNo"; the OleDbDataReader indexer
                            // falls back to a case-insensitive name match, so it finds EmployeeNo.
                            employees.Add(DataAccess.ReadDBInteger(rdrObj["employeeNo"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
            }
            return employees;
        }
        /// <summary>
        /// Reports whether any anomaly check flag in AnomalySettings is switched on, by combining
        /// the flag columns with OR into one Configured value in SQL. Returns false when the
        /// company database cannot be opened.
        /// </summary>
        public bool CompanyAnomalySettingsConfigured()
        {
            OleDbConnection conn = null;
            bool configured = false;
            try
            {
                // A single true flag makes the whole expression true; for example, with only
                // ZeroNetPay set the method still returns true.
                string sql =
                    " SELECT (TaxRebatePaid OR NegativeNetPay OR ZeroNetPay OR EmployeeOnHold OR EmployeeNotPaidTP OR StatePensionAge OR " +
                        " StudentLoanRefundExceedsSLYTD OR NonStandardSalary OR ReceivingStatPayAndSalary OR SalaryRange OR " +
                        " HoursRange OR GrossTaxablePayRange OR GrossTaxablePayRange OR NetPayRange) AS Configured " +
                    " FROM AnomalySettings";
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    configured = DataAccess.SelectBool(conn, sql);
                    // On the success path the connection is closed inside the try, and this method
                    // has no finally block.
                    DataAccess.CloseConnection(ref conn);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            return configured;
        }
        /// <summary>
        /// Try to delete all rows from table 'CompanyBACSPayments'
        /// If no rows to delete, table remains unchanged
        /// </summary>
        public void ClearCompanyBACSPaymentsTable()
        {
            // Removal is handed to REPOEditor.ClearREPOTable for the CompanyBACSPayments table.
            // The PopulateCompanyBACS methods below only add rows, so rows from earlier calls stay
            // until this runs.
            REPOEditor.ClearREPOTable("CompanyBACSPayments", "");
        }

        /// <summary>
        /// Adds at most one CompanyBACSPayments row, paid from company bank companyBankNo to the
        /// fixed payee details written in the code. The amount is the Revenue figure from
        /// CompanyReturns for options.TaxYear and the derived tax period. Nothing is added when
        /// that amount is zero or less.
        /// </summary>
        public void PopulateCompanyBACSWithHMRC(ReportOptions options, int companyBankNo)
        {
            OleDbConnection conn = null;
            OleDbConnection connEdit = null;
            OleDbTransaction transaction = null;
            int taxPeriod = 1;
            string sql = "";
            string BankName = "";
            string BankBranch = "";
            string BankAccount = "";
            decimal amount = 0;
            string BankAccountName = "HMRC Cumbernauld";
            string reference = "";
            try
            {
                // taxPeriod keeps the last two digits of MonthNo; for example, MonthNo 203 gives 3
                // and MonthNo 12 gives 12.
                taxPeriod = options.MonthNo % 100;
                // The paying bank's name, branch and account are loaded before any connection in
                // this method is opened.
                GetCompanyBankDetails(ref BankName, ref BankBranch, ref BankAccount, companyBankNo);
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData))
                {
                    sql = "SELECT Revenue FROM CompanyReturns WHERE TaxYear = " + options.TaxYear.ToString() + " AND MonthNo = " + taxPeriod.ToString();
                    amount = DataAccess.SelectDecimal(conn, sql, 0);
                    sql = "SELECT TaxAccountNumber FROM Company";
                    // The reference is the company TaxAccountNumber followed by the period padded
                    // to two digits, so taxPeriod 3 appends "03".
                    reference = DataAccess.SelectString(conn, sql, "") + taxPeriod.ToString("00");
                    // OpenConnection is evaluated before the amount test, so the repository
                    // connection opens even when amount is not positive; finally closes it either
                    // way.
                    if (DataAccess.OpenConnection(ref connEdit, RepoDBLocation, DBType.MainData) && amount > 0)
                    {
                        // Here reference fills the argument slot that the other Populate methods
                        // use for BankRef1, and the slot they use for reference receives "".
                        AddToCompanyBACSTable(ref connEdit, BankName, BankBranch, BankAccount, "08-32-10", "12001039", BankAccountName, "", "", "", reference, amount);
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
                DataAccess.CloseConnection(ref connEdit);
                conn = null;
                transaction = null;
                sql = "";
                connEdit = null;
            }
        }
        /// <summary>
        /// Adds one CompanyBACSPayments row for each pension fund bank account with a positive net
        /// total for the selected periods, paid from company bank companyBankNo. Only funds with
        /// IncludeInBACS set are considered. Both the company and repository connections must open
        /// for any work to happen.
        /// </summary>
        public void PopulateCompanyBACSWithPensions(ReportOptions options, int companyBankNo)
        {
            OleDbConnection conn = null;
            OleDbConnection connEdit = null;
            OleDbTransaction transaction = null;
            OleDbDataReader rdrObj = null;
            string sql = "";
            int taxPeriod = 1;
            string BankName = "";
            string BankBranch = "";
            string BankAccount = "";
            string BankSortCode = "";
            string BankAccountNumber = "";
            decimal amount = 0;
            string BankRef1 = "";
            string BankAccountName = "";
            string PayeeBankName = "";
            string PayeeBankBranch = "";
            string reference = "";

            try
            {
                taxPeriod = options.MonthNo % 100;
                GetCompanyBankDetails(ref BankName, ref BankBranch, ref BankAccount, companyBankNo);
                // The && stops at the first failed open, so connEdit is not opened when conn
                // fails.
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData) && DataAccess.OpenConnection(ref connEdit, RepoDBLocation, DBType.MainData))
                {
                    string periodClause = BuildPeriodWhereClauseForCompanyBACS(options);
                    // The IIF adds CalculatedValue for adjustments of Type 0 and subtracts it for
                    // any other type. For example, a Type 0 value of 50 and another type's value
                    // of 20 for the same fund account give TotalValue 30. Joining EmployeePayments
                    // on both employee and period keeps only adjustments from periods in which the
                    // employee has a payment row. It also lets the period clause test
                    // EmployeePayments.WeeklyPay. Funds that share the same bank details, provider
                    // and references collapse into one total.
                    sql = "SELECT " +
                        "Sum (" +
                        "IIF(CompanyAdjustments.Type = 0, EmployeeAdjustments.CalculatedValue, 0 - EmployeeAdjustments.CalculatedValue)) " +
                        "AS TotalValue, PensionFunds.BankSortCode, PensionFunds.BankAccountNo, PensionFunds.BankAccountName, " +
                        "PensionFunds.IncludeInBACS, PensionFunds.ProviderID, PensionFunds.BankRef1, PensionFunds.BankName " +
                        "FROM ((CompanyAdjustments INNER JOIN PensionFunds ON CompanyAdjustments.FundNo = PensionFunds.FundNo) " +
                        "INNER JOIN EmployeeAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo) " +
                        "INNER JOIN EmployeePayments ON EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo AND " +
                        "EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo " +
                        "WHERE (" + periodClause + ") AND PensionFunds.IncludeInBACS " +
                        "GROUP BY PensionFunds.BankSortCode, PensionFunds.BankAccountNo, PensionFunds.BankAccountName, PensionFunds.IncludeInBACS, " +
                        "PensionFunds.ProviderID, PensionFunds.BankName, PensionFunds.BankRef1";
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        if (rdrObj.HasRows)
                        {
                            while (rdrObj.Read())
                            {
                                amount = DataAccess.ReadDBDecimal(rdrObj["TotalValue"]);
                                BankSortCode = DataAccess.ReadDBString(rdrObj["BankSortCode"], "00-00-00");
                                BankAccountNumber = DataAccess.ReadDBString(rdrObj["BankAccountNo"], "00000000");
                                BankAccountName = DataAccess.ReadDBString(rdrObj["BankAccountName"]);
                                PayeeBankBranch = "";
                                PayeeBankName = DataAccess.ReadDBString(rdrObj["BankName"]);
                                BankRef1 = DataAccess.ReadDBString(rdrObj["BankRef1"]);
                                // A sort code whose trimmed text is "-  -" holds no digits, so it
                                // is replaced by the all-zero placeholder.
                                if (BankSortCode.Trim() == "-  -")
                                {
                                    BankSortCode = "00-00-00";
                                }
                                // An account number that is empty or only whitespace also becomes
                                // the all-zero placeholder, so every row carries eight characters
                                // there.
                                if (string.IsNullOrWhiteSpace(BankAccountNumber))
                                {
                                    BankAccountNumber = "00000000";
                                }
                                // Zero or negative totals are skipped, so a fund whose adjustments
                                // net to 0 gets no payment row.
                                if (amount > 0)
                                {
                                    // For pension rows reference stays "", and the fund's BankRef1
                                    // goes in the slot after it.
                                    AddToCompanyBACSTable(ref connEdit, BankName, BankBranch, BankAccount, BankSortCode, BankAccountNumber, BankAccountName,
                                        PayeeBankName, PayeeBankBranch, reference, BankRef1, amount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
                DataAccess.CloseConnection(ref connEdit);
                conn = null;
                transaction = null;
                sql = "";
                connEdit = null;
            }
        }
        /// <summary>
        /// Adds CompanyBACSPayments rows for deductions linked to an agency, meaning rows where
        /// EmployeeStandardAdjustments.AgencyNo is above 0. It adds one row for each combination of
        /// agency bank account, CSARef and employee code whose total for the selected periods is
        /// positive.
        /// </summary>
        public void PopulateCompanyBACSWithAEOs(ReportOptions options, int companyBankNo)
        {
            OleDbConnection conn = null;
            OleDbConnection connEdit = null;
            OleDbTransaction transaction = null;
            OleDbDataReader rdrObj = null;
            string sql = "";
            int taxPeriod = 1;
            string BankName = "";
            string BankBranch = "";
            string BankAccount = "";
            string BankSortCode = "";
            string BankAccountNumber = "";
            decimal amount = 0;
            string BankRef1 = "";
            string BankAccountName = "";
            string PayeeBankName = "";
            string PayeeBankBranch = "";
            string reference = "";

            try
            {
                taxPeriod = options.MonthNo % 100;
                GetCompanyBankDetails(ref BankName, ref BankBranch, ref BankAccount, companyBankNo);
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData) && DataAccess.OpenConnection(ref connEdit, RepoDBLocation, DBType.MainData))
                {
                    string periodClause = BuildPeriodWhereClauseForCompanyBACS(options);
                    // Sum(0 - CalculatedValue) flips the sign, so an employee's values of -120 and
                    // -30 give Amount 150. The LEFT JOINs keep rows whose agency has no bank
                    // account, or whose sort code is not in Banks, and those columns are then
                    // null. Grouping by EmployeeCode keeps each employee's entries separate even
                    // when they share an agency account.
                    sql = @"SELECT Sum(0 - EmployeeAdjustments.CalculatedValue) AS Amount, AgencyBankAccounts.SortCode, AgencyBankAccounts.AccountName, AgencyBankAccounts.AccountNo, Banks.Branch, Banks.Name, EmployeeStandardAdjustments.CSARef, Employees.EmployeeCode FROM ((((EmployeeAdjustments INNER JOIN EmployeeStandardAdjustments ON(EmployeeStandardAdjustments.EmployeeNo = EmployeeAdjustments.EmployeeNo AND EmployeeStandardAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo)) INNER JOIN Employees on Employees.EmployeeNo = EmployeeStandardAdjustments.EmployeeNo) INNER JOIN EmployeePayments ON EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo AND EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) LEFT JOIN AgencyBankAccounts ON AgencyBankAccounts.AgencyNo = EmployeeStandardAdjustments.AgencyNo) LEFT JOIN Banks ON Banks.SortCode = AgencyBankAccounts.SortCode WHERE (" + 
                        periodClause + ") AND EmployeeStandardAdjustments.AgencyNo > 0 GROUP BY AgencyBankAccounts.SortCode, AgencyBankAccounts.AccountName, AgencyBankAccounts.AccountNo, Banks.Branch, Banks.Name, EmployeeStandardAdjustments.CSARef, Employees.EmployeeCode";
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        if (rdrObj.HasRows)
                        {
                            while (rdrObj.Read())
                            {
                                amount = DataAccess.ReadDBDecimal(rdrObj["Amount"]);
                                BankSortCode = DataAccess.ReadDBString(rdrObj["SortCode"], "00-00-00");
                                BankAccountNumber = DataAccess.ReadDBString(rdrObj["AccountNo"], "00000000");
                                BankAccountName = DataAccess.ReadDBString(rdrObj["AccountName"]);
                                PayeeBankBranch = DataAccess.ReadDBString(rdrObj["Branch"]);
                                PayeeBankName = DataAccess.ReadDBString(rdrObj["Name"]);
                                // The trimmed employee code becomes the row's reference, and
                                // CSARef goes in the BankRef1 slot.
                                reference = DataAccess.ReadDBString(rdrObj["EmployeeCode"]).Trim();
                                BankRef1 = DataAccess.ReadDBString(rdrObj["CSARef"]);
                                if (BankSortCode.Trim() == "-  -")
                                {
                                    BankSortCode = "00-00-00";
                                }
                                if (string.IsNullOrWhiteSpace(BankAccountNumber))
                                {
                                    BankAccountNumber = "00000000";
                                }
                                // As in the pension method, only a positive Amount produces a row,
                                // so entries that net to zero or flip positive are left out.
                                if (amount > 0)
                                {
                                    AddToCompanyBACSTable(ref connEdit, BankName, BankBranch, BankAccount, BankSortCode, BankAccountNumber, BankAccountName,
                                        PayeeBankName, PayeeBankBranch, reference, BankRef1, amount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
                DataAccess.CloseConnection(ref connEdit);
                conn = null;
                transaction = null;
                sql = "";
                connEdit = null;
            }
        }
        /// <summary>
        /// Adds CompanyBACSPayments rows for company adjustments marked IncludeInBacs, one for each
        /// adjustment bank account with a positive total for the selected periods. reference is
        /// passed as "", and BankSpare1 fills the BankRef1 slot.
        /// </summary>
        public void PopulateCompanyBACSWithOtherDeductions(ReportOptions options, int companyBankNo)
        {
            OleDbConnection conn = null;
            OleDbConnection connEdit = null;
            OleDbTransaction transaction = null;
            OleDbDataReader rdrObj = null;
            string sql = "";
            int taxPeriod = 1;
            string BankName = "";
            string BankBranch = "";
            string BankAccount = "";
            string BankSortCode = "";
            string BankAccountNumber = "";
            decimal amount = 0;
            string BankRef1 = "";
            string BankAccountName = "";
            string PayeeBankName = "";
            string PayeeBankBranch = "";
            string reference = "";

            try
            {
                taxPeriod = options.MonthNo % 100;
                GetCompanyBankDetails(ref BankName, ref BankBranch, ref BankAccount, companyBankNo);
                if (DataAccess.OpenConnection(ref conn, CompanyDBLocation, DBType.MainData) && DataAccess.OpenConnection(ref connEdit, RepoDBLocation, DBType.MainData))
                {
                    string periodClause = BuildPeriodWhereClauseForCompanyBACS(options);
                    // As in the agency query, the sum is negated, so values of -40 and -60 give
                    // TotalValue 100. Adjustments that share an account and bank are summed into
                    // one row. Adjustments with no AdjustmentBankAccounts row group together under
                    // null bank details.
                    sql = @"SELECT Sum(0 - EmployeeAdjustments.CalculatedValue) as TotalValue, " +
                        "Banks.Name, Banks.Branch, AdjustmentBankAccounts.AccountName, AdjustmentBankAccounts.SortCode, " +
                        "AdjustmentBankAccounts.AccountNo, AdjustmentBankAccounts.BankSpare1 " +
                        "FROM (((EmployeeAdjustments " +
                        "INNER JOIN CompanyAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo) " +
                        "INNER JOIN EmployeePayments ON EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo " +
                        "AND EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) " +
                        "LEFT JOIN AdjustmentBankAccounts ON AdjustmentBankAccounts.AdjustmentNo = EmployeeAdjustments.AdjustmentNo ) " +
                        "LEFT JOIN Banks ON Banks.SortCode = AdjustmentBankAccounts.SortCode " +
                        "WHERE (" + periodClause + ") AND CompanyAdjustments.IncludeInBacs " +
                        "GROUP BY Banks.Branch, Banks.Name, AdjustmentBankAccounts.AccountName, AdjustmentBankAccounts.SortCode, " +
                        "AdjustmentBankAccounts.AccountNo, AdjustmentBankAccounts.BankSpare1";
                    if (DataAccess.OpenReader(conn, ref rdrObj, sql))
                    {
                        if (rdrObj.HasRows)
                        {
                            while (rdrObj.Read())
                            {
                                amount = DataAccess.ReadDBDecimal(rdrObj["TotalValue"]);
                                BankSortCode = DataAccess.ReadDBString(rdrObj["SortCode"], "00-00-00");
                                BankAccountNumber = DataAccess.ReadDBString(rdrObj["AccountNo"], "00000000");
                                BankAccountName = DataAccess.ReadDBString(rdrObj["AccountName"]);
                                PayeeBankBranch = DataAccess.ReadDBString(rdrObj["Branch"]);
                                PayeeBankName = DataAccess.ReadDBString(rdrObj["Name"]);
                                BankRef1 = DataAccess.ReadDBString(rdrObj["BankSpare1"]);
                                if (BankSortCode.Trim() == "-  -")
                                {
                                    BankSortCode = "00-00-00";
                                }
                                if (string.IsNullOrWhiteSpace(BankAccountNumber))
                                {
                                    BankAccountNumber = "00000000";
                                }
                                if (amount > 0)
                                {
                                    AddToCompanyBACSTable(ref connEdit, BankName, BankBranch, BankAccount, BankSortCode, BankAccountNumber, BankAccountName,
                                        PayeeBankName, PayeeBankBranch, reference, BankRef1, amount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref rdrObj);
                DataAccess.CloseConnection(ref conn);
                DataAccess.CloseConnection(ref connEdit);
                conn = null;
                transaction = null;
                sql = "";
                connEdit = null;
            }
        }
        /// <summary>
        /// Builds the period filter shared by the three Populate queries from WeekNo with
        /// HistoryWeekTo and MonthNo with HistoryMonthTo. A non-zero HistoryWeekTo turns the week
        /// test into an inclusive range limited to weekly-paid rows, and a non-zero HistoryMonthTo
        /// does the same for months with rows that are not weekly-paid. For example, WeekNo 5,
        /// HistoryWeekTo 8, MonthNo 2 and HistoryMonthTo 0 give " (periodNo &gt;= 5 And periodNo
        /// &lt;= 8 AND EmployeePayments.WeeklyPay)  or  (periodNo = 2)".
        /// </summary>
        private string BuildPeriodWhereClauseForCompanyBACS(ReportOptions options)
        {
            string resultWeek = "";
            string resultMonth = "";
            if (options.WeekNo != 0)
            {
                // A single week period, where HistoryWeekTo is 0, is not limited by WeeklyPay,
                // unlike the range form.
                if (options.HistoryWeekTo != 0)
                {
                    resultWeek = " (periodNo >= " + options.WeekNo +
                    " And periodNo <= " + options.HistoryWeekTo + " AND EmployeePayments.WeeklyPay) ";
                }
                else
                {
                    resultWeek = " (periodNo = " + options.WeekNo + ")";
                }
            }
            if (options.MonthNo != 0)
            {
                // " or " is added only when a week part exists, so a month-only call gives just
                // the month test.
                if (!string.IsNullOrWhiteSpace(resultWeek))
                {
                    resultWeek += " or ";
                }
                if (options.HistoryMonthTo != 0)
                {
                    resultMonth = " (periodNo >= " + options.MonthNo +
                    " And periodNo <= " + options.HistoryMonthTo + " AND NOT EmployeePayments.WeeklyPay) ";
                }
                else
                {
                    resultMonth = " (periodNo = " + options.MonthNo + ")";
                }
            }
            // When WeekNo and MonthNo are both 0 the result is an empty string, so callers need at
            // least one of them set to get a usable clause.
            return resultWeek + resultMonth;
        }
        #endregion
    }
}
