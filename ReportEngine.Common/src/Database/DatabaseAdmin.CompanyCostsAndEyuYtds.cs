/*
 * Builds report tables in a separate repository database from the company payroll database. These
 * cover department head counts, each employee's latest in-year payment, apprenticeship levy and
 * employment allowance by month, a twelve-month period list, and per-employee year-end figures
 * with NI breakdowns. Most copies are Access INSERT ... IN '<path>' statements run on a
 * company-database connection, so rows move between the two files in one SQL command.
 * CreatePeriodsTable and CreateEmpAllow instead connect to the repository and reach company data
 * through an IN clause. The public Create methods open and close their own connection, while the
 * private helpers take the caller's connection and transaction so their writes commit or roll back
 * together. Failures are logged with the class and method name and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Logging;
using System.Reflection;
using ReportEngine.Common.Enums;
using System.Data.OleDb;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Fills the repository's DepartmentListing table with one row per non-archived department
        /// and the number of its active employees (ActiveStatus = 1). If the company database can't
        /// be opened, the method returns without doing anything.
        /// </summary>
        public void CreateREPODepartmentListing()
        {
            OleDbConnection dbConnection = null;
            string insertStatement = null;
            string SQLstatment = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData, ""))
                {
                    REPOEditor.ClearREPOTable("DepartmentListing");
                    // The LEFT JOIN keeps departments that have no active employees. Count over
                    // the joined EmployeeNo counts only non-null values, so such departments get 0
                    // rather than being dropped. Example: a department with three active and two
                    // inactive staff gets 3.
                    SQLstatment = @"SELECT CompanyDepartments.DepartmentID, CompanyDepartments.DepartmentName, Count(Employees.EmployeeNo) FROM CompanyDepartments 
LEFT JOIN (SELECT EmployeeNo, DepartmentNo FROM Employees WHERE ActiveStatus = 1) AS Employees ON CompanyDepartments.DepartmentID = Employees.DepartmentNo 
WHERE CompanyDepartments.Archived = False 
GROUP BY CompanyDepartments.DepartmentID, CompanyDepartments.DepartmentName";

                    // Access INSERT ... IN writes the selected rows straight into the file named
                    // by RepoDBLocation. The three target columns take the SELECT's three columns
                    // in order.
                    insertStatement = @"INSERT INTO DepartmentListing (IDNo, Name, EmployeeCount) IN '" + this.RepoDBLocation + @"' " +
                    SQLstatment;


                    // Names IDNo as the primary key for CopyTableToRepo, which receives it
                    // together with the table name and the prepared insert.
                    Dictionary<string, string> dict = new Dictionary<string, string>() {
                            {"PrimaryKey", "IDNo"}
                        };
                    REPOEditor.CopyTableToRepo("DepartmentListing", insertStatement, dict);
                }
            }
            catch (Exception Ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);

                insertStatement = null;
                SQLstatment = null;
            }

        }

        /// <summary>
        /// Copies into CompanyCosts, for each employee, the single latest EmployeePayments row of
        /// options.TaxYear, then rebuilds AppLevy, both in one transaction. With forP60 false the
        /// row chosen is the latest one no later than the report period. With forP60 true it is the
        /// latest one of the whole year.
        /// </summary>
        public void CreateREPOCompanyCosts(ReportOptions options, bool forP60 = false)
        {
            OleDbConnection dbConnection = null;
            OleDbCommand cmdInsertRow = null;
            OleDbTransaction dbTransaction = null;
            string insertStatement = null;
            string SQLstatment = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData, ""))
                {
                    REPOEditor.ClearREPOTable("CompanyCosts");

                    dbTransaction = dbConnection.BeginTransaction();

                    // TaxCode falls back to the employee's CurrentTaxCode when the payment row
                    // holds an empty string. The year filter compares the first four characters of
                    // PayrunPeriodNo with TaxYear, so a period number such as 2023104 belongs to
                    // 2023.
                    SQLstatment = @" SELECT EP.PayrunPeriodNo	,EP.EmployeeNo	,EP.WeeklyPay	,EP.PayrollDate	,EP.DateStamp	,EP.WeeklyPayFrequency	,EP.NeedsW2MRoutine	,EP.PaidUpTo	,EP.LastPaid  
,EP.CostsProcessed	,EP.NICode	,EP.SCONNo	,EP.NIPeriods	,EP.Director	,EP.NIAdjusted	,EP.NIAdjEmployer	,EP.NIAdjEmployee	, IIF(EP.TaxCode = '', Employees.CurrentTaxCode,EP.TaxCode) AS TaxCode	,EP.Week1	,EP.TaxPeriods	,EP.TaxVersionNo  
,EP.SalaryPaidTP	,EP.GrossTaxableTP	,EP.GrossNIableTP	,EP.NIEarnings1cTP	,EP.NIEarnings1aTP	,EP.NIEarnings1bTP	,EP.NIRebateTP	,EP.FreepayTP	,EP.TaxableTP	,EP.TaxPaidTP  
,EP.EmployeeNITP	,EP.EmployerNITP	,EP.SMPPaidTP	,EP.SSPPaidTP	,EP.SSPPatternWeekNo	,EP.SMPCumulativeHighWeeks	,EP.SMPCumulativeTotalWeeks	,EP.SMPPaidWeeksTP	,EP.SMPHighWeeksTP  
,EP.NetPayTP	,EP.ActualPayTP	,EP.BeforeTaxAdditionsTP	,EP.AfterTaxAdditionsTP	,EP.BeforeTaxDeductionsTP	,EP.AfterTaxDeductionsTP	,EP.RoundingCFTP	,EP.RoundingBFTP	,EP.TotalHoursTP	,EP.TotalHoursPayTP  
,EP.OvertimeHoursTP,EP.OvertimeHoursPayTP	,EP.GrossTaxableYTD	,EP.PreviousEmploymentGrossTaxable	,EP.GrossNIableYTD	,EP.TaxPaidYTD	,EP.PreviousEmploymentTaxPaid	,EP.NIEarnings1aYTD  
,EP.EmployerNIYTD	,EP.EmployeeNIYTD	,EP.NIEarnings1bYTD	,EP.NIEarnings1cYTD	,EP.NIRebateYTD	,EP.SSPYTD	,EP.SMPYTD	,EP.NetPayYTD	,EP.SalaryYTD	,EP.TaxableEarningsYTD	,EP.FreepayYTD  
,EP.NIHolidayStoredFull	,EP.NIHolidayTotal	,EP.NIHolidayExclCM	,EP.NIHolidayPeriods	,EP.HolidayAccrued	,EP.HolidayTakenTP	,EP.HolidayTakenYTD	,EP.IrishPRSIRate	,EP.IrishNoWeeksPRSI	,EP.EmploymentStatus  
,EP.DepartmentNo	,EP.PayMethod	,EP.BeforeTaxAdditionsYTD	,EP.AfterTaxAdditionsYTD	,EP.BeforeTaxDeductionsYTD	,EP.AfterTaxDeductionsYTD	,EP.TotalHoursPayYTD	,EP.TaxNiOverride	,EP.HolidayRateTP  
,EP.HolidayValueTP	,EP.ActualPayYTD	,EP.TNOverrideStatus	,EP.LastPeriodWeeklyPaid	,EP.SSPHoldingValue	,EP.HolidayValueYTD	,EP.HolidayLeftYTD	,EP.HolidayAccruedYTD	,EP.HolidayPeriod	,EP.Counter  
,EP.NIEarnings1dTP	,EP.NIEarnings1dYTD	,EP.NIRebateEETP	,EP.NIRebateEEYTD	,EP.StudentLoanTP	,EP.StudentLoanYTD	,EP.StudentLoanEngaged	,EP.TaxCreditTP	,EP.TaxCreditYTD	,EP.TaxCreditPaidUpTo  
,EP.TaxCreditEngaged	,EP.TaxCreditIDLastUsed	,EP.TaxCreditDaysTP	,EP.IrishTaxCodeAllowance	,EP.IrishCutOffPoint	,EP.ClockinSSP	,EP.SAPPaidTP	,EP.SAPYTD	,EP.SPPPaidTP	,EP.SPPYTD  
,EP.StatutoryType	,EP.DirNormalNI	,EP.ASPPYTD	,EP.ASPPPaidTP	,EP.ReducedSAPWeeksTP	,EP.ASPPPaidDaysTP	,EP.ASPPCumulativeTotalDays	,EP.ASPPReducedWeeksTP  
,EP.ASPPReducedDaysTP	,EP.SickDaysPaidTP	,EP.RandomString	,EP.RTIField58A	,EP.RTIField58B	,EP.RTIField59	,EP.RTIField60	,EP.RTIField60A	,EP.RTIField60B	,EP.RTIField61  
,EP.RTIField62	,EP.RTIField65, EP.VATReverseChargeYTD, EP.Class1ATP, EP.Class1AYTD, EP.SPBPPaidTP, EP.SPBPYTD, EP.SLYearToDate, EP.PGLYearToDate, EP.SNCPPaidTP, EP.SNCPYTD " +
@"FROM (EmployeePayments AS EP INNER JOIN Employees ON EP.EmployeeNo = Employees.EmployeeNo ) 
LEFT OUTER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo " +
@" WHERE Left(PayrunPeriodNo, 4) = " + options.TaxYear;

                    // The correlated subquery keeps, per employee, only the row whose Counter is
                    // the highest among that employee's payments in the same year. Example:
                    // in-year rows with Counter 41, 57 and 63 leave only 63.
                    SQLstatment += " AND Counter = ( SELECT MAX(EP2.Counter) FROM EmployeePayments AS EP2 " +
                        " WHERE EP2.EmployeeNo = EP.EmployeeNo " +
                        " AND Left(PayrunPeriodNo, 4) = " + options.TaxYear + " ";
                    // For reports other than P60 the candidate rows are capped at the report
                    // period: weekly payments (WeeklyPay <> 0) at options.WeekNo and the others at
                    // options.MonthNo. Both are compared directly with PayrunPeriodNo, so they
                    // must be full period numbers of the same form.
                    if (forP60 == false)
                    {
                        SQLstatment += " AND ((EP2.WeeklyPay <> 0 AND EP2.PayrunPeriodNo <= " + options.WeekNo + ") OR (EP2.WeeklyPay = 0 AND EP2.PayrunPeriodNo <= " + options.MonthNo + ")) ";
                    }
                    SQLstatment += " )";
                    SQLstatment += " ORDER BY EP.EmployeeNo, Counter ";



                    // No column list is given, so CompanyCosts must have columns matching the
                    // SELECT list in number and order.
                    insertStatement = @" INSERT INTO CompanyCosts  IN '" + this.RepoDBLocation + @"' " +
                    SQLstatment;

                    // The command is bound to the open transaction. With OleDb, a command on a
                    // connection that has a pending local transaction must carry that transaction.
                    cmdInsertRow = new OleDbCommand(insertStatement, dbConnection, dbTransaction);

                    DataAccess.Insert(dbConnection, string.Empty, string.Empty, string.Empty, dbTransaction, cmdInsertRow);

                    // Uses the same connection and transaction, so the CompanyCosts rows and the
                    // AppLevy row are committed together or not at all.
                    CreateAppLevy(options.MonthNo, options.TaxYear, dbConnection, dbTransaction);
                    dbTransaction.Commit();
                }
            }
            catch (Exception Ex)
            {
                // dbTransaction is still null when the failure happens before BeginTransaction,
                // for example while opening or clearing.
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                dbTransaction = null;
                cmdInsertRow = null;
                DataAccess.CloseConnection(ref dbConnection);

                insertStatement = null;
                SQLstatment = null;
            }
        }


        /// <summary>
        /// Writes one AppLevy row for the report month, holding the levy paid in that month
        /// (AppLevyTP) and the total from month 1 through it (AppLevyYTD). When monthNo is zero or
        /// negative, nothing is done, not even the clear.
        /// </summary>
        private void CreateAppLevy(int monthNo, int taxYear, OleDbConnection dbConnection, OleDbTransaction dbTransaction)
        {
            string InsertSQL = "";

            try
            {
                //clear the appLevy REPO table and insert a new row with Paid to date values and YTD's

                if (monthNo > 0)
                {
                    // monthNo % 100 keeps the last two digits, so period 2023103 gives month 3.
                    int PeriodMonth = monthNo % 100;
                    double AppLevYTD = 0;
                    double AppLevPaid = 0;


                    REPOEditor.ClearREPOTable("AppLevy");

                    // Runs one query per month and adds each result to the running total.
                    // AppLevPaid is overwritten each time, so after the loop it holds the last
                    // month's figure. Example: months 1 to 3 paying 100, 120 and 90 give AppLevyTP
                    // 90 and AppLevyYTD 310.
                    for (int Ind = 1; Ind <= PeriodMonth; Ind++)
                    {
                        // Filters on the taxYear argument, not on the year part of monthNo, so the
                        // two must agree.
                        InsertSQL = "SELECT ApprenticeshipLevyPaid FROM CompanyReturns IN '" + this.CompanyDBLocation + "' WHERE TaxYear = " +
                            taxYear.ToString() + " AND MonthNo = " + Ind;

                        AppLevPaid = DataAccess.SelectDouble(dbConnection, InsertSQL, 0, dbTransaction);
                        AppLevYTD = AppLevYTD + AppLevPaid;
                    }
                    // If PeriodMonth is 0 (a monthNo ending in 00), the loop is skipped and a row
                    // with month 0 and zero amounts is written.
                    InsertSQL = "INSERT INTO AppLevy (MonthNo, AppLevyTP, AppLevyYTD) In '" + this.RepoDBLocation + "' Values (" + PeriodMonth + ", " + AppLevPaid + ", " + AppLevYTD + ")";

                    DataAccess.Insert(dbConnection, InsertSQL, string.Empty, string.Empty, dbTransaction, null);
                }
            }
            catch (Exception Ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                InsertSQL = null;
            }
        }

        /// <summary>
        /// Rebuilds the Periods table with twelve rows, months 1 to 12, each paired with TaxYear.
        /// This method connects to the repository file itself, and no transaction is passed, so the
        /// twelve inserts are not grouped.
        /// </summary>
        public void CreatePeriodsTable(int TaxYear)
        {
            OleDbConnection dbConnection = null;

            string InsertSQL = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData, ""))
                {
                    //clear the Periods REPO table and insert a row for each month
                    REPOEditor.ClearREPOTable("Periods");

                    for (int Ind = 1; Ind <= 12; Ind++)
                    {
                        //Periods table 
                        InsertSQL = "INSERT INTO Periods values(" + Ind + ", " + TaxYear + ")";

                        // VALUES without a column list requires Periods to have exactly two
                        // columns, in the order month, year.
                        DataAccess.Insert(dbConnection, InsertSQL, string.Empty, string.Empty, null, null);
                    }

                }
            }
            catch (Exception Ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                InsertSQL = null;
            }

        }

        /// <summary>
        /// Reads every CompanyReturns row of TaxYear from the company file and, in one repository
        /// transaction, writes one EmpAllow row per return with a running employment-allowance
        /// total. It also writes per-month values into EmpAllowFlat, AppLevyFlat and CompRetFlat,
        /// whose columns carry a two-digit month suffix.
        /// </summary>
        public void CreateEmpAllow(int TaxYear)
        {
            OleDbConnection conn = null;
            OleDbDataReader dbReader = null;
            OleDbTransaction dbTransaction = null;

            string SQLStatement = "";
            string InsertSQL = "";
            string UpdatePeriodStart = "";
            string UpdatePeriodPaid = "";
            string UpdatePeriodNetTax = "";

            double EmpAllowYTD = 0;

            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData, ""))
                {

                    dbTransaction = conn.BeginTransaction();

                    //Select the employer allowances from the Returns
                    SQLStatement = "SELECT (TaxYear * 1000) + 100 + MonthNo AS Period, EmploymentAllowance, NetTax, netnicomb, Revenue, ApprenticeshipLevyPaid " +
                                        ", ApprenticeshipLevyAllowance, PayBill " +
                                        "FROM CompanyReturns IN '" + this.CompanyDBLocation + "' WHERE TaxYear = " + TaxYear.ToString();

                    // Period is built as TaxYear * 1000 + 100 + MonthNo; year 2023 month 4 gives
                    // 2023104, and % 100 below recovers 4. If the reader can't be opened, nothing
                    // is written but the transaction is still committed.
                    if (DataAccess.OpenReader(conn, ref dbReader, SQLStatement, false, dbTransaction, null))
                    {
                        //Create Employer Allowance flat table read by other reports with defaulted data
                        UpdatePeriodStart = "INSERT INTO EmpAllowFlat (EmpAllow01) values (0)";

                        // A new row with the month-01 columns at zero is inserted into each flat
                        // table. The UPDATEs below have no WHERE clause, so they write to every
                        // row of these tables, including this one.
                        DataAccess.Insert(conn, UpdatePeriodStart, "", "", dbTransaction, null);

                        UpdatePeriodNetTax = "INSERT INTO AppLevyFlat (AppLevy01) values (0)";

                        DataAccess.Insert(conn, UpdatePeriodNetTax, "", "", dbTransaction, null);

                        UpdatePeriodPaid = "INSERT INTO CompRetFlat (NetTax01, NetNI01, AmtPaid01) values (0,0,0)";

                        DataAccess.Insert(conn, UpdatePeriodPaid, "", "", dbTransaction, null);


                        // EmpAllowYTD accumulates in the order the reader returns rows; the query
                        // has no ORDER BY. Example: allowances 1000, 500 and 0 give YTD values
                        // 1000, 1500 and 1500.
                        while (dbReader.Read())
                        {
                            int MonthPeriod = DataAccess.ReadDBInteger(dbReader["Period"], 0);
                            int MonthNo = DataAccess.ReadDBInteger(dbReader["Period"], 0) % 100;
                            double EmpAllow = DataAccess.ReadDBDouble(dbReader["EmploymentAllowance"], 0);
                            double NetTax = DataAccess.ReadDBDouble(dbReader["NetTax"], 0);
                            double netnicomb = DataAccess.ReadDBDouble(dbReader["netnicomb"], 0);
                            double Revenue = DataAccess.ReadDBDouble(dbReader["Revenue"], 0);
                            double AppLevyPaid = DataAccess.ReadDBDouble(dbReader["ApprenticeshipLevyPaid"], 0);
                            double AppAllowance = DataAccess.ReadDBDouble(dbReader["ApprenticeshipLevyAllowance"], 0);
                            double PayBill = DataAccess.ReadDBDouble(dbReader["PayBill"], 0);


                            EmpAllowYTD = EmpAllowYTD + EmpAllow;

                            //Insert employer allowance into table
                            InsertSQL = "INSERT INTO EmpAllow (MonthNo, EmpAllow, EmpAllowYTD) values (" + MonthPeriod + ", " + EmpAllow + ", " + EmpAllowYTD + ")";

                            DataAccess.Insert(conn, InsertSQL, "", "", dbTransaction, null);

                            //Assign the allowance to the corresponding month
                            UpdatePeriodStart = "UPDATE EmpAllowFlat Set EmpAllow" + MonthNo.ToString("00") + " = " + EmpAllow + " ";

                            DataAccess.Update(conn, UpdatePeriodStart, dbTransaction, null);

                            // MonthNo.ToString("00") pads to two digits, so month 4 sets
                            // AppLevy04, AppAllow04 and PayBill04.
                            UpdatePeriodNetTax = "UPDATE AppLevyFlat Set AppLevy" + MonthNo.ToString("00") + " = " + AppLevyPaid +
                                " , AppAllow" + MonthNo.ToString("00") + " = " + AppAllowance + " , PayBill" + MonthNo.ToString("00") + " = " + PayBill + " ";

                            DataAccess.Update(conn, UpdatePeriodNetTax, dbTransaction, null);


                            // NetNI takes the netnicomb column and AmtPaid takes the Revenue
                            // column for the same month.
                            UpdatePeriodPaid = "UPDATE CompRetFlat Set NetTax" + MonthNo.ToString("00") + " = " + NetTax +
                                ", NetNI" + MonthNo.ToString("00") + " = " + netnicomb + ", AmtPaid" + MonthNo.ToString("00") + " = " + Revenue;

                            DataAccess.Update(conn, UpdatePeriodPaid, dbTransaction, null);
                        }
                    }
                    // Reached whether or not the reader opened, so any run without an exception
                    // ends in a commit.
                    dbTransaction.Commit();
                }
            }
            catch (Exception Ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref conn);
                SQLStatement = null;
                InsertSQL = null;
                UpdatePeriodStart = null;
                UpdatePeriodPaid = null;
                UpdatePeriodNetTax = null;
                dbTransaction = null;
                conn = null;
            }

        }


        /// <summary>
        /// Builds one EYUEmployeeYTDs row for each employee whose ActiveStatus is not 4, from that
        /// employee's last payment, then fills its NI columns. All of these writes share one
        /// transaction on the company connection.
        /// </summary>
        public void CreateREPOEYUEmployeYTDs(ReportOptions Options)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData, ""))
                {
                    // The employee list is read before BeginTransaction because GetEYUEmployeeList
                    // passes no transaction, which OleDb would reject once one is pending on the
                    // connection.
                    List<int> EmployeeList = GetEYUEmployeeList(dbConnection);
                    dbTransaction = dbConnection.BeginTransaction();
                    
                    foreach(int Employee in EmployeeList)
                    {
                        int PeriodNo = 0;
                        bool WeeklyPay = false;

                        // PeriodNo and WeeklyPay stay 0 and false when the employee has no
                        // qualifying payment, and the two following steps then filter on period 0.
                        GetLastPayment(dbConnection, Employee, ref PeriodNo, ref WeeklyPay, dbTransaction);
                        // The insert must come before the NI update, which finds the row by
                        // EmployeeNo and changes nothing if that row is absent.
                        AddYTDsToREPOTable(dbConnection, dbTransaction, Employee, PeriodNo, WeeklyPay, Options);
                        UpdateREPOTableWithNIDetails(dbConnection, dbTransaction, Employee, PeriodNo);
                    }

                    dbTransaction.Commit();

                }
            }
            catch (Exception Ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
                dbConnection = null;
            }
        }

        /// <summary>
        /// Copies the employee's NI-letter records for the given period into numbered column groups
        /// of their EYUEmployeeYTDs row. Records are read in descending NILetterNo, so the
        /// highest-numbered record fills the columns prefixed 1, the next those prefixed 2, and so
        /// on. Example: records 1 (A) and 2 (M) put M into [1NILetter] and the other 1-prefixed
        /// columns, and A into the 2-prefixed ones.
        /// </summary>
        private void UpdateREPOTableWithNIDetails(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo, int periodNo)
        {
            string SQLStatement = @"SELECT EmployeeFPSNIRecords.NILetterNo, EmployeeFPSNIRecords.NILetter, EmployeeFPSNIRecords.GrossNiableYTD, 
 EmployeeFPSNIRecords.AtLEL, EmployeeFPSNIRecords.LELtoPT, EmployeeFPSNIRecords.PTtoUAC, EmployeeFPSNIRecords.UACtoUEL, 
 EmployeeFPSNIRecords.EmployerYTD, EmployeeFPSNIRecords.EmployeeYTD 
 FROM EmployeeFPSNIRecords 
 WHERE EmployeeNo = " + employeeNo + " AND PeriodNo = " + periodNo + @" 
 ORDER BY NILetterNo DESC ";

            OleDbDataReader dbReader = null;
            try
            {
                DataAccess.OpenReader(dbConnection, ref dbReader, SQLStatement, false, dbTransaction, null);

                int NIRecordNo = 0;
                while (dbReader.Read())
                {
                    NIRecordNo ++;
                    string NIRecordYTDString = NIRecordNo.ToString();
                    string NILetter = DataAccess.ReadDBString(dbReader["NILetter"],"",true);
                    string NILetterDescription = GetNILetterDescription(NILetter);
                    // Only the letter description is wrapped in single quotes. The amounts are
                    // written unquoted, as numeric literals.
                    string private_NIUpdateString = @"UPDATE EYUEmployeeYTDs IN '" + this.RepoDBLocation + @"' 
 SET [" + NIRecordYTDString + @"NILetter] = '" + NILetterDescription + @"', 
 [" + NIRecordYTDString +@"NIableGross] = " + DataAccess.ReadDBString(dbReader["GrossNiableYTD"], "", true) + @", 
 [" + NIRecordYTDString + @"Earnings1a] = " + DataAccess.ReadDBString(dbReader["AtLEL"], "", true) + @", 
 [" + NIRecordYTDString + @"Earnings1b] = " + DataAccess.ReadDBString(dbReader["LELtoPT"], "", true) + @", 
 [" + NIRecordYTDString + @"Earnings1c] = " + DataAccess.ReadDBString(dbReader["PTtoUAC"], "", true) + @", 
 [" + NIRecordYTDString + @"Earnings1d] = " + DataAccess.ReadDBString(dbReader["UACtoUEL"], "", true) + @",
 [" + NIRecordYTDString + @"Ers] = " + DataAccess.ReadDBString(dbReader["EmployerYTD"], "", true) + @",
 [" + NIRecordYTDString + @"Ees] = " + DataAccess.ReadDBString(dbReader["EmployeeYTD"], "", true) +
 @" WHERE EmployeeNo = " + employeeNo;

                    DataAccess.Update(dbConnection, private_NIUpdateString, dbTransaction, null);                
                }
            }
            catch (Exception Ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                dbReader = null;
            }
        }

        /// <summary>
        /// Turns an NI category letter into "letter - description". Any other value, including an
        /// empty string, gives an empty string. The doubled apostrophes are SQL escaping because
        /// the result is placed inside a quoted literal, so C - No Ee''s is stored as C - No Ee's.
        /// </summary>
        private static string GetNILetterDescription(string NILetter)
        {
            switch (NILetter)
            {
                case "A":
                    return NILetter + " - Normal";
                case "B":
                    return NILetter + " - Reduced";
                case "C":
                    return NILetter + " - No Ee''s";
                case "D":
                    return NILetter + " - Contr. Out";
                case "E":
                    return NILetter + " - Red. Out";
                case "F":
                    return NILetter + " - Normal Freeport";
                case "H":
                    return NILetter + " - Apprentice U25";
                case "I":
                    return NILetter + " - Reduced Freeport";
                case "J":
                    return NILetter + " - Deferral";
                case "L":
                    return NILetter + " - Deferral Freeport";
                case "M":
                    return NILetter + " - Normal U21";
                case "S":
                    return NILetter + " - No Ee''s Freeport";
                case "V":
                    return NILetter + " - Veteran";
                case "W":
                    return NILetter + " - Ee''s Only";
                case "X":
                    return NILetter + " - None";
                case "Z":
                    return NILetter + " - Deferral U21";
                case "4":
                    return NILetter + " - Class 4 NI";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Inserts the employee's EYUEmployeeYTDs row from the payment that matches periodNo and
        /// weeklyPay. It adds the flexible-drawdown and pension values that GetFlexPenYTDs sums
        /// over the year. TOP 1 limits this to one row even if several payments match, and no row
        /// is inserted if none matches.
        /// </summary>
        private void AddYTDsToREPOTable(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int employeeNo, int periodNo, bool weeklyPay, ReportOptions Options)
        {
            decimal FDTaxableYTD;
            decimal FDNonTaxableYTD;
            bool FAPR;
            bool PenDeathBen;


            GetFlexPenYTDs(dbConnection, employeeNo, Options, out FDTaxableYTD, out FDNonTaxableYTD, out FAPR, out PenDeathBen, dbTransaction);

            // Taxable gross and tax paid exclude previous-employment figures: GrossTaxableYTD
            // 30000 with PreviousEmploymentGrossTaxable 5000 gives 25000. The tax code gets W1/M1
            // appended (Access & concatenation) when Week1 is set. The C# bools print as True or
            // False, which Access SQL reads as booleans. Columns map by position, so
            // RTIField61YTD, RTIField65YTD and RTIField60YTD land in GrossPension, NetPension and
            // BenefitsTaxed.
            string InsertStatement = @"INSERT INTO EYUEmployeeYTDs(EmployeeNo, TrivialCommutation, TaxCode, TaxableGross, TaxPaid, StudentLoan, SSP, SMP, OSPP, SAP, ASPP, GrossPension, 
NetPension,  BenefitsTaxed, FlexDrawdownTaxable, FlexDrawdownNonTaxable, FAPR, PensionDeathBen) 
IN '" + this.RepoDBLocation + @"' 
" +
@"SELECT TOP 1 Employees.EmployeeNo, Employees.TrivComPmtValue, Employees.CurrentTaxCode & IIF(Employees.Week1, 'W1/M1', ''), " + 
" EmployeePayments.GrossTaxableYTD - EmployeePayments.PreviousEmploymentGrossTaxable as TaxableGross, EmployeePayments.TaxPaidYTD - EmployeePayments.PreviousEmploymentTaxPaid as TaxPaid, EmployeePayments.StudentLoanYTD, EmployeePayments.SSPYTD, EmployeePayments.SMPYTD, EmployeePayments.SPPYTD, EmployeePayments.SAPYTD, EmployeePayments.ASPPYTD, " +
@"
 RTIField61YTD, RTIField65YTD, RTIField60YTD, " + FDTaxableYTD + "," + 
FDNonTaxableYTD + "," +
 FAPR + "," + PenDeathBen + @" 
FROM Employees RIGHT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo 
 WHERE Employees.EmployeeNo = " + employeeNo + @" AND EmployeePayments.WeeklyPay = " + weeklyPay
 + @" AND EmployeePayments.PayrunPeriodNo = " + periodNo;

            try
            {
                DataAccess.Insert(dbConnection, InsertStatement, "", "", dbTransaction, null);
            }
            catch (Exception Ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Sums four RTI fields over all of the employee's payments in Options.TaxYear and returns
        /// them as out values. The outs are set to 0 and false first, so they are assigned even if
        /// no row is read.
        /// </summary>
        private void GetFlexPenYTDs(OleDbConnection dbConnection, int EmployeeNo, ReportOptions Options, 
            out decimal FDTaxableYTD, out decimal FDNonTaxableYTD, out bool FAPR, out bool PenDeathBen, OleDbTransaction dbTransaction)
        {
            OleDbDataReader dbReader = null;
            try
            {
                FDTaxableYTD = 0;
                FDNonTaxableYTD = 0;
                FAPR = false;
                PenDeathBen = false;

                // PayrunPeriodNo \ 1000 is Access integer division, so 2023104 \ 1000 gives 2023.
                // An aggregate without GROUP BY returns one row even when no payment matches, and
                // the sums are then null.
                string SQLStatement = " SELECT SUM(RTIField173) as FDTP, SUM(RTIField174) as FDNTP, SUM(RTIField168) as FAPR, SUM(RTIField171) as PDB " +
                    "FROM EmployeePayments " +
                    "WHERE EmployeeNo =" + EmployeeNo + " AND PayrunPeriodNo \\ 1000 =  " + Options.TaxYear;

                DataAccess.OpenReader(dbConnection, ref dbReader, SQLStatement, false, dbTransaction, null);

                while(dbReader.Read())
                {
                    FDTaxableYTD = DataAccess.ReadDBDecimal(dbReader["FDTP"],0);
                    FDNonTaxableYTD = DataAccess.ReadDBDecimal(dbReader["FDNTP"],0);
                    FAPR = DataAccess.ReadDBBool(dbReader["FAPR"],false);
                    PenDeathBen = DataAccess.ReadDBBool(dbReader["PDB"],false);
                }

            }
            catch (Exception Ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                dbReader = null;
            }
           
        }

        

        /// <summary>
        /// Get a list of employees who are still in the database (not deleted) uses this to evaluate an electronic P60
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        private List<int> GetEYUEmployeeList(OleDbConnection dbConnection)
        {
            // Leaves out employees with ActiveStatus 4. There is no catch here, so errors
            // propagate to CreateREPOEYUEmployeYTDs, which logs them.
            OleDbDataReader dbReader = null;
            List<int> Employees = new List<int>();
            try
            {
                string SQLStatement = @"SELECT EmployeeNo FROM Employees WHERE ActiveStatus <> 4";
                DataAccess.OpenReader(dbConnection, ref dbReader, SQLStatement, false, null, null);
                while (dbReader.Read())
                {
                    Employees.Add(DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0));
                }
                return Employees;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
            }
        }

        /// <summary>
        /// Sets periodNo and weeklyPay from the employee's payment with the highest Counter among
        /// those with TNOverrideStatus below 128. The rows are ordered by Counter, not by period
        /// number. The ref values are left as passed in when no such payment exists.
        /// </summary>
        private void GetLastPayment(OleDbConnection dbConnection, int employee, ref int periodNo, ref bool weeklyPay, OleDbTransaction dbTransaction)
        {
            OleDbDataReader dbReader = null;
            try
            {
                string SQLStatement = "SELECT TOP 1 Counter, PayrunPeriodNo, WeeklyPay FROM EmployeePayments " +
                                        "WHERE EmployeeNo = " + employee + " AND TNOverrideStatus < 128 " +
                                        "ORDER BY counter DESC ";
                DataAccess.OpenReader(dbConnection, ref dbReader, SQLStatement, false, dbTransaction, null);
                while (dbReader.Read())
                {

                    periodNo = DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"], 0);
                    weeklyPay = DataAccess.ReadDBBool(dbReader["WeeklyPay"], false);
                }
            }
            catch (Exception Ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                dbReader = null;
            }
        }



        /// <summary>
        /// Runs the employee YTD build steps in this fixed order, and only the last step receives
        /// taxYear. There is no catch here, so an exception from any step stops the steps after it.
        /// </summary>
        public void CreateREPOEmployeeYTDData(int taxYear)
        {
            CreateYTDMostRecentPeriodNo();
            CreateYTDsForEYU();
            CreateYTDGrossPenDeds();
            CreateYTDNetPenDeds();
            CreateYTDBenefitsTaxed();
            CreateYTDsForEYUShapedData();
            InsertNIYTDsIntoYTDsForEYUShapedData(taxYear);

        }
        /// <summary>
        /// Copies into YTDMostRecentPeriodNo each employee's highest PayrunPeriodNo across all of
        /// their payments, from every year. Example: an employee paid in periods 2022112 and
        /// 2023103 gets 2023103.
        /// </summary>
        private void CreateYTDMostRecentPeriodNo()
        {
            OleDbConnection dbConnection = null;
            OleDbCommand cmdInsertRow = null;
            OleDbTransaction dbTransaction = null;

            string insertStatement = null;
            string SQLstatment = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData, ""))
                {
                   
                    REPOEditor.ClearREPOTable("YTDMostRecentPeriodNo");

                    SQLstatment = "SELECT EmployeePayments.EmployeeNo, Max(EmployeePayments.PayrunPeriodNo) AS MaxOfPeriodNo "
                                    + "FROM EmployeePayments GROUP BY EmployeePayments.EmployeeNo";

                    dbTransaction = dbConnection.BeginTransaction();

                    // No column list is given, so YTDMostRecentPeriodNo must take EmployeeNo and
                    // MaxOfPeriodNo in that order.
                    insertStatement = "INSERT INTO YTDMostRecentPeriodNo IN '" + this.RepoDBLocation + "' " + SQLstatment;

                    cmdInsertRow = new OleDbCommand(insertStatement, dbConnection, dbTransaction);

                    DataAccess.Insert(dbConnection, string.Empty, string.Empty, string.Empty, dbTransaction, cmdInsertRow);

                    dbTransaction.Commit();

                }
            }
            catch (Exception Ex)
            {
                // dbTransaction is still null if opening or clearing fails before
                // BeginTransaction.
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                cmdInsertRow = null;
                dbTransaction = null;
                DataAccess.CloseConnection(ref dbConnection);

                insertStatement = null;
                SQLstatment = null;
            }
        }
    }
}
