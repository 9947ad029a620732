/*
 * Builds report tables from the company payroll database for one pay period, and copies narrative
 * text into wide single-row report tables. The private Create...ForCompany methods each run an
 * aggregate query over EmployeePayments, filtered on the week or month period number from the
 * options, and hand each figure to InsertRecordIntoCompanyTotals. That method writes one
 * CompanyTotals row per call, tagged with a pay-type letter ("A", "D" or "O") and a sort-order
 * band. CompanyTotalsHeadCount and CreateNarrativesDB work from the company connection but write
 * into the report database through an IN clause naming its path. CreateAdjustmentNarratives
 * spreads adjustment names over a base table and numbered overflow tables, passing the connection,
 * transaction, adapter and data set by ref to GetAdjustmentNarrativeRow and UpdateDataSet. Every
 * method releases what it opened in a finally block or before returning.
 */
using System;
using System.Data;
using System.Data.OleDb;

using System.Reflection;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Database
{
    /// <summary>
    /// Provides methods for updating report database tables with data from the main company database
    /// </summary>
    public partial class DatabaseAdmin
    {
        #region Private Methods

        /// <summary>
        /// Creates the statutory payments for company.
        /// </summary>
        /// <param name="options">The options.</param>
        private void CreateStatutoryPaymentsForCompany(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbConnection draveDorConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            string tempSQL;
            string taxDataSQL;
            string statutoryprefix;
            // Stays false if the company database cannot be opened, so the "Norm" TaxData columns
            // are used in that case.
            bool smallCompany = false;
            double fltNICompSMP = 0.0,
                   fltNICompSPP = 0.0,
                   fltNICompASPP = 0.0,
                   fltNICompSAP = 0.0;

            try
            {
                //The preference will determine if we use the small company or normal company values
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // Only the first character of PreferencesString is read; the code treats that
                    // single character as the small-company flag.
                    tempSQL = "SELECT Left(PreferencesString,1) FROM Company ";
                    string smallString = DataAccess.SelectString(companyConnection, tempSQL, "", null);

                    //'1' is a Y so set it to true
                    if (smallString == "1")
                    {
                        smallCompany = true;
                    }
                    else //a '0' is an N (or any other value is presumed to be an N) so set it to false
                    {
                        smallCompany = false;
                    }
                }

                //Set prefix according to company size
                if (smallCompany)
                {
                    // The prefix is appended to each TaxData column name, so "Small" reads
                    // NICompSMPSmall and "Norm" reads NICompSMPNorm. Each is aliased back to the
                    // plain name, so the reader below uses the same field names for either company
                    // size.
                    statutoryprefix = "Small";
                }
                else
                {
                    statutoryprefix = "Norm";
                }

                //Get the NIComp percentages from the taxdata table, using either the Small Co values or the 
                //Regular Co values based on the preferences
                taxDataSQL = "SELECT TOP 1 NICompSMP" + statutoryprefix + " as NICompSMP, NICompSPP" + statutoryprefix + " as NICompSPP, NICompASPP" + statutoryprefix + " as NICompASPP, NICompSAP" + statutoryprefix + " as NICompSAP FROM TaxData ";
                // The tax year is concatenated straight into the SQL. TOP 1 limits the result to
                // one row of rates. If no row matches the year, all four rates stay 0.0 and every
                // compensation value rounds to zero.
                taxDataSQL = taxDataSQL + " WHERE TaxData.TaxYear = " + options.TaxYear;


                //Get the Statuatory payments for the entire company
                tempSQL = "SELECT SUM(GrossTaxableTP) AS GrossTaxable, SUM (SalaryPaidTP) AS SalaryPaid, SUM(SSPPaidTP) AS SSPPaid, SUM(SMPPaidTP) AS SMPPaid, SUM(SAPPaidTP) AS SAPPaid, SUM(SPPPaidTP) As SPPPaid, SUM(ASPPPaidTP) AS ASPPPaid, SUM(NetPayTP) AS NetPay, SUM(HolidayValueTP) AS HolidayPay, SUM(TotalHoursPayTP) AS TotalHoursPay FROM EmployeePayments WHERE EmployeePayments.PayrunPeriodNo = "
                      + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo;

                //Read the NIComp percentages from the dravedor taxdata table
                if (DataAccess.OpenConnection(ref draveDorConnection, ObvezoSysDBLocation, DBType.DraveDor, ""))
                {
                    // The NIComp rates come from the DraveDor database at ObvezoSysDBLocation, not
                    // from the company database. The payment totals are read only if this
                    // connection and reader open, so a failure here writes no statutory rows at
                    // all.
                    if (DataAccess.OpenReader(draveDorConnection, ref dbReader, taxDataSQL))
                    {
                        while (dbReader.Read())
                        {
                            // Rates are percentages; they are divided by 100 below. With TOP 1
                            // this loop runs at most once.
                            fltNICompSMP = DataAccess.ReadDBDouble(dbReader["NICompSMP"], 0.0);
                            fltNICompSPP = DataAccess.ReadDBDouble(dbReader["NICompSPP"], 0.0);
                            fltNICompASPP = DataAccess.ReadDBDouble(dbReader["NICompASPP"], 0.0);
                            fltNICompSAP = DataAccess.ReadDBDouble(dbReader["NICompSAP"], 0.0);
                        }

                        // dbReader is reused for the payments query below, so it must be closed
                        // before it is passed to OpenReader again.
                        DataAccess.CloseReader(ref dbReader);
                        DataAccess.CloseConnection(ref draveDorConnection);

                        if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                        {
                            // The payments query sums every EmployeePayments row whose
                            // PayrunPeriodNo equals either the week number or the month number, so
                            // weekly and monthly payees in the run are totalled together. SUM
                            // without GROUP BY returns a single row.
                            if (DataAccess.OpenReader(companyConnection, ref dbReader, tempSQL))
                            {
                                while (dbReader.Read())
                                {
                                    double SMP, SPP, ASPP, SAP, dblNICSMP, dblNICSPP, dblNICASPP, dblNICSAP;
                                    SMP = DataAccess.ReadDBDouble(dbReader["SMPPaid"], 0.0);
                                    // Compensation is computed on the positive paid amount, then
                                    // negated. For example, SMP 1000.00 at rate 3 gives 30.00 +
                                    // 0.0049 = 30.0049, which rounds to 30.00 and is stored as
                                    // -30.00. The +0.0049 pushes any third decimal upward: 12.341
                                    // becomes 12.3459 and rounds to 12.35.
                                    dblNICSMP = Math.Round(((SMP * (fltNICompSMP / 100)) + 0.0049), 2) * -1;
                                    // The paid amount is negated only after its compensation has
                                    // been derived, so both values end up negative in
                                    // CompanyTotals.
                                    SMP = SMP * -1;
                                    SPP = DataAccess.ReadDBDouble(dbReader["SPPPaid"], 0.0);
                                    dblNICSPP = Math.Round(((SPP * (fltNICompSPP / 100)) + 0.0049), 2) * -1;
                                    SPP = SPP * -1;
                                    ASPP = DataAccess.ReadDBDouble(dbReader["ASPPPaid"], 0.0);
                                    dblNICASPP = Math.Round(((ASPP * (fltNICompASPP / 100)) + 0.0049), 2) * -1;
                                    ASPP = ASPP * -1;
                                    SAP = DataAccess.ReadDBDouble(dbReader["SAPPaid"], 0.0);
                                    dblNICSAP = Math.Round(((SAP * (fltNICompSAP / 100)) + 0.0049), 2) * -1;
                                    SAP = SAP * -1;

                                    // Small companies get a recovered row and a compensation row
                                    // for each payment type. Recovered rows take the even sort
                                    // orders 300 to 306 and compensation rows the odd ones 301 to
                                    // 307, so each compensation line sorts directly after its
                                    // recovered line.
                                    if (smallCompany)
                                    {
                                        //Add records for each of the statutory payment types
                                        InsertRecordIntoCompanyTotals("O", "SMP Recovered", SMP, 300);
                                        InsertRecordIntoCompanyTotals("O", "SPP Recovered", SPP, 302);
                                        InsertRecordIntoCompanyTotals("O", "ShPP Recovered", ASPP, 304);
                                        InsertRecordIntoCompanyTotals("O", "SAP Recovered", SAP, 306);
                                        InsertRecordIntoCompanyTotals("O", "SMP Compensation", dblNICSMP, 301);
                                        InsertRecordIntoCompanyTotals("O", "SPP Compensation", dblNICSPP, 303);
                                        InsertRecordIntoCompanyTotals("O", "ShPP Compensation", dblNICASPP, 305);
                                        InsertRecordIntoCompanyTotals("O", "SAP Compensation", dblNICSAP, 307);
                                    }
                                    else
                                    {
                                        //Add records for each of the statutory payment types
                                        InsertRecordIntoCompanyTotals("O", "SMP Recovered", SMP * 0.92, 300);
                                        // Other companies get only the recovered rows, each at 92%
                                        // of the negated paid amount. For example, SMP paid 500.00
                                        // becomes -500.00 * 0.92 = -460.00. This product is passed
                                        // on unrounded, unlike compensation.
                                        InsertRecordIntoCompanyTotals("O", "SPP Recovered", SPP * 0.92, 302);
                                        InsertRecordIntoCompanyTotals("O", "ShPP Recovered", ASPP * 0.92, 304);
                                        InsertRecordIntoCompanyTotals("O", "SAP Recovered", SAP * 0.92, 306);
                                    }
                                }

                                DataAccess.CloseReader(ref dbReader);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                // The error is logged with the declaring type and method name. The bare throw
                // rethrows with the original stack trace, so the caller still sees the failure.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                // These calls run on both the success path and the rethrow path. Each handle,
                // including the draveDor connection, is released whichever branch was reached.
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);
                DataAccess.CloseConnection(ref draveDorConnection);

                dbTransaction = null;
            }
        }

        /// <summary>
        /// Creates the deductions for company.
        /// </summary>
        /// <param name="options">The options.</param>
        private void CreateDeductionsForCompany(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            int intSortOrder = 0;

            try
            {
                //Get the tax, NI and student loan deductions for the entire company
                string tempSQL = "SELECT SUM(TaxPaidTP) AS TaxPaid, (SUM(EmployerNITP) - (SUM(NIRebateTP) + SUM(NIAdjEmployer))) AS EmployerNI, SUM(EmployeeNITP) AS EmployeeNI, (SUM(NIRebateEETP)+ SUM(NIAdjEmployee)) AS EmployeeNIRebate, SUM(StudentLoanTP) AS StudentLoan FROM EmployeePayments WHERE EmployeePayments.PayrunPeriodNo = "
                                  + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo;

                // The query nets employer NI: SUM(EmployerNITP) minus the sum of rebate and
                // employer adjustments, so 1200 - (50 + 10) gives 1140. The employee rebate column
                // adds the employee rebate and adjustment sums together.
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    if (DataAccess.OpenReader(companyConnection, ref dbReader, tempSQL))
                    {
                        // The aggregate query returns one row, so all five lines written share
                        // sort order 1. The increment only changes the value if further rows were
                        // read.
                        intSortOrder = 1;
                        while (dbReader.Read())
                        {
                            // Deduction values are stored as summed, without negation, under pay
                            // type "D".
                            InsertRecordIntoCompanyTotals("D", "Tax", DataAccess.ReadDBDouble(dbReader["TaxPaid"], 0.0), intSortOrder);
                            InsertRecordIntoCompanyTotals("D", "Employees NI", DataAccess.ReadDBDouble(dbReader["EmployeeNI"], 0.0), intSortOrder);
                            InsertRecordIntoCompanyTotals("D", "Employees NI Rebate/Adjustment", DataAccess.ReadDBDouble(dbReader["EmployeeNIRebate"], 0.0), intSortOrder);
                            InsertRecordIntoCompanyTotals("D", "Student Loan", DataAccess.ReadDBDouble(dbReader["StudentLoan"], 0.0), intSortOrder);
                            //Employer acts in a similar way to additions (though a different category) so is not entered as a negative value
                            InsertRecordIntoCompanyTotals("O", "Employer's NI", DataAccess.ReadDBDouble(dbReader["EmployerNI"], 0.0), intSortOrder);

                            intSortOrder = intSortOrder + 1;
                        }

                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);

                dbTransaction = null;
            }
        }

        /// <summary>
        /// Creates the company additions for company.
        /// </summary>
        /// <param name="options">The options.</param>
        private void CreateCompanyAdditionsForCompany(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            int intSortOrder = 0;

            try
            {
                //Get the additions (not part of taxable income) on an adjustment by adjustment basis for anyone who is 
                //to be paid this period
                string tempSQL = "SELECT CompanyAdjustments.Description, (Sum(EmployeeAdjustments.CalculatedValue)) AS DeductionValue FROM (EmployeePayments INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)) INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo WHERE (((CompanyAdjustments.Type)<>1) AND ((CompanyAdjustments.Category)<>4 And (CompanyAdjustments.Category)<>6 And (CompanyAdjustments.Category)<>7 And (CompanyAdjustments.Category)<>13) AND ((EmployeePayments.PayrunPeriodNo)=" + options.WeekNo + " Or (EmployeePayments.PayrunPeriodNo)=" + options.MonthNo + ")) GROUP BY CompanyAdjustments.Description, CompanyAdjustments.AdjustmentNo;";

                // Employee adjustments are joined to payments on both employee and period, then to
                // CompanyAdjustments. Rows with Type 1 and categories 4, 6, 7 and 13 are dropped.
                // Grouping includes AdjustmentNo, so two adjustments with the same description
                // stay separate rows.
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    if (DataAccess.OpenReader(companyConnection, ref dbReader, tempSQL))
                    {
                        // Addition rows are numbered upward from 100 in the order the reader
                        // returns them. The query has no ORDER BY.
                        intSortOrder = 100;
                        while (dbReader.Read())
                        {
                            // Additions keep the sign of the summed CalculatedValue and are
                            // written under pay type "A".
                            InsertRecordIntoCompanyTotals("A", DataAccess.ReadDBString(dbReader["Description"]), DataAccess.ReadDBDouble(dbReader["DeductionValue"], 0.0), intSortOrder);

                            intSortOrder = intSortOrder + 1;
                        }

                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);

                dbTransaction = null;
            }
        }

        /// <summary>
        /// Creates the company deductions for company.
        /// </summary>
        /// <param name="options">The options.</param>
        private void CreateCompanyDeductionsForCompany(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            int intSortOrder = 0;

            try
            {
                //Get the deductions (not part of taxable income) on an adjustment by adjustment basis for anyone who is 
                //to be paid this period

                string tempSQL = "SELECT CompanyAdjustments.Description, (0 - SUM(EmployeeAdjustments.CalculatedValue)) AS DeductionValue FROM (EmployeePayments INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)) INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo WHERE  CompanyAdjustments.Type <> 0 AND (CompanyAdjustments.Category <> 4 AND CompanyAdjustments.Category <> 6  AND CompanyAdjustments.Category <> 7  AND CompanyAdjustments.Category <> 13)AND (EmployeePayments.PayrunPeriodNo = " + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo + ") GROUP BY CompanyAdjustments.AdjustmentNo, CompanyAdjustments.Description";

                // This query mirrors the additions query but keeps Type <> 0 and negates each sum
                // through 0 - SUM, so adjustments totalling 75.50 are stored as -75.50. A Type
                // value other than 0 or 1 passes both this filter and the additions filter.
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    if (DataAccess.OpenReader(companyConnection, ref dbReader, tempSQL))
                    {
                        // This also starts at 100, like additions; the pay type "D" versus "A"
                        // keeps the two sets apart in CompanyTotals.
                        intSortOrder = 100;
                        while (dbReader.Read())
                        {
                            // Description comes from CompanyAdjustments, and the value is already
                            // negated by the query.
                            InsertRecordIntoCompanyTotals("D", DataAccess.ReadDBString(dbReader["Description"]), DataAccess.ReadDBDouble(dbReader["DeductionValue"], 0.0), intSortOrder);

                            intSortOrder = intSortOrder + 1;
                        }

                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);

                dbTransaction = null;
            }
        }

        /// <summary>
        /// Creates the pension deductions for company.
        /// </summary>
        /// <param name="options">The options.</param>
        private void CreatePensionDeductionsForCompany(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            int intSortOrder = 0;

            try
            {
                //Get the deductions (Contributions - not part of taxable income) on an adjustment by adjustment basis for anyone who is 
                //to be paid this period

                string tempSQL = "SELECT CompanyAdjustments.Description, (0 - SUM(EmployeeAdjustments.CalculatedValue)) AS DeductionValue FROM (EmployeePayments INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)) INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo WHERE  CompanyAdjustments.Type <> 0 AND CompanyAdjustments.Category = 4 AND (CompanyAdjustments.Classification <> 0 AND CompanyAdjustments.SubClassification <> 6) AND (EmployeePayments.PayrunPeriodNo = " + options.WeekNo + " OR EmployeePayments.PayrunPeriodNo = " + options.MonthNo + ") GROUP BY CompanyAdjustments.AdjustmentNo, CompanyAdjustments.Description";

                // Only category 4, the category excluded by the two queries above, is selected
                // here. It also requires Type <> 0, Classification <> 0 and SubClassification <>
                // 6. Values are negated the same way as company deductions.
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    if (DataAccess.OpenReader(companyConnection, ref dbReader, tempSQL))
                    {
                        // Pension rows take the 200 band. They share pay type "O" with employer NI
                        // at 1 and the statutory rows in the 300s.
                        intSortOrder = 200;
                        while (dbReader.Read())
                        {
                            // Written under "O" rather than "D", even though the value is
                            // negative.
                            InsertRecordIntoCompanyTotals("O", DataAccess.ReadDBString(dbReader["Description"]), DataAccess.ReadDBDouble(dbReader["DeductionValue"], 0.0), intSortOrder);

                            intSortOrder = intSortOrder + 1;
                        }

                        DataAccess.CloseReader(ref dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);

                dbTransaction = null;
            }
        }

        /// <summary>
        /// Inserts the record into company totals.
        /// </summary>
        /// <param name="payType">Type of the pay.</param>
        /// <param name="Description">The description.</param>
        /// <param name="value">The value.</param>
        /// <param name="SortOrder">The sort order.</param>
        private void InsertRecordIntoCompanyTotals(string payType, string Description, double value, int SortOrder)
        {
            string sqlStr;
            OleDbConnection repoConnection = null;
            OleDbCommand dbCommand;

            // A fresh report-database connection is opened and closed for each row, and no
            // transaction is used. Rows already written stay if a later call fails. If the
            // connection cannot be opened, nothing is written and no error is raised.
            if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData, ""))
            {
                //Construct the SQL statement
                sqlStr = "INSERT INTO CompanyTotals (PayType, Description, ValueTP, SortOrder ) VALUES (?, ?, ?, ?)";

                // The ? placeholders are positional in OleDb. Parameters bind by the order they
                // are added, not by name, so the AddWithValue calls must follow the column list.
                dbCommand = new OleDbCommand(sqlStr, repoConnection);
                // A null pay type or description is stored as an empty string rather than DBNull.
                dbCommand.Parameters.AddWithValue("PayType", payType ?? string.Empty);
                dbCommand.Parameters.AddWithValue("Description", Description ?? string.Empty);
                dbCommand.Parameters.AddWithValue("ValueTP", value);
                dbCommand.Parameters.AddWithValue("SortOrder", SortOrder);

                DataAccess.Insert(repoConnection, "", "", "", null, dbCommand);
                dbCommand.Dispose();
                DataAccess.CloseConnection(ref repoConnection);
            }
        }

        /// <summary>
        /// Gets the sum company totals.
        /// </summary>
        /// <param name="payType">Type of the pay.</param>
        private double GetSumCompanyTotals(string payType)
        {
            string sqlStr;
            OleDbConnection repoConnection = null;
            double dblOutValue = 0.0;

            // Returns the sum of ValueTP for one pay type. For example, "D" rows of -100 and -50
            // give -150. It returns -1 when the sum comes back null, as it does when no row
            // matches, and 0.0 when the connection cannot be opened.
            if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData, ""))
            {
                //Carry out a summation
                sqlStr = "SELECT SUM(ValueTP) As SumValue FROM CompanyTotals where payType = ?";

                OleDbCommand dbCommand = new OleDbCommand(sqlStr, repoConnection);
                dbCommand.Parameters.AddWithValue("PayType", payType ?? string.Empty);
                object record = dbCommand.ExecuteScalar();
                // SUM over zero rows yields DBNull, which maps to -1 here instead of 0.
                dblOutValue = (record == null || record == DBNull.Value) ? -1d : DataAccess.ReadDBDouble(record);
                dbCommand.Dispose();
                DataAccess.CloseConnection(ref repoConnection);
            }
            return dblOutValue;
        }

        /// <summary>
        /// Writes the head count of the employees paid this period to the company totals.
        /// </summary>
        /// <param name="options">The options.</param>
        public void CompanyTotalsHeadCount(ReportOptions options)
        {
            OleDbConnection masterConnection = null;
            OleDbCommand dbCommand;
            string sqlString = null;

            try
            {
                // The company connection is used for both statements. The IN clause names the
                // report database file as the target of the DELETE and INSERT, so no separate
                // report connection is opened.
                if (DataAccess.OpenConnection(ref masterConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // The table is emptied first so it holds only the count for this run.
                    sqlString = "DELETE FROM CompanyTotalsHeadCount IN '" + RepoDBLocation + "'";
                    DataAccess.Update(masterConnection, sqlString);
                    // COUNT(EmployeeNo) counts payment rows with a non-null EmployeeNo in either
                    // period number, not distinct employees. The period numbers are concatenated
                    // into the SQL.
                    dbCommand = new OleDbCommand("Insert Into CompanyTotalsHeadCount IN '" + RepoDBLocation + "' Select count(EmployeeNo) As HeadCount FROM EmployeePayments WHERE (((EmployeePayments.PayrunPeriodNo)=" + options.WeekNo + " Or (EmployeePayments.PayrunPeriodNo)=" + options.MonthNo + "))", masterConnection);
                    DataAccess.Insert(masterConnection, "", "", "", null, dbCommand);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref masterConnection);
                sqlString = null;
                dbCommand = null;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the rate narratives.
        /// </summary>
        public void CreateRateNarratives()
        {
            string sqlString;

            // The select comes from the resource manager and must return a Narrative column;
            // CreateNarrativesDB places each row in its own numbered column.
            sqlString = EngineResourceManager.Instance.GetString("DBAdmin_CreateRateNarratives_Select");

            // Rate narratives fill up to 50 columns named RateNarrative1 to RateNarrative50.
            CreateNarrativesDB(sqlString, "RateNarratives", "RateNarrative", 50);
        }

        /// <summary>
        /// Creates the factor narratives.
        /// </summary>
        public void CreateFactorNarratives()
        {
            string sqlString;

            sqlString = EngineResourceManager.Instance.GetString("DBAdmin_CreateFactorNarratives_Select");

            // Factor narratives fill up to 12 columns named FactorName1 to FactorName12.
            CreateNarrativesDB(sqlString, "FactorNarratives", "FactorName", 12);
        }

        /// <summary>
        /// Creates the adjustment narratives.
        /// </summary>
        /// <param name="options">The options.</param>
        public void CreateAdjustmentNarratives(ReportOptions options)
        {
            OleDbConnection companyConnection = null;
            OleDbConnection repoConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbDataReader dbReader = null;
            DataSet dataSet = null;
            DataRow dataRow = null;
            // maxTableNumber is the highest adjustment number the current table holds. tableNumber
            // 0 means the base AdjustmentNarratives table, and n means AdjustmentNarratives plus
            // n.
            int maxTableNumber = 100;
            int tableNumber = 0;

            try
            {
                if (options.ResetData)
                {
                    //If we're resetting, we need to clear out the appropriate existing narrative
                    REPOEditor.ClearREPOTable("AdjustmentNarratives");
                    // The loop clears AdjustmentNarratives1 to AdjustmentNarratives9, so a reset
                    // covers the base table plus nine overflow tables.
                    for (int i = 1; i < 10; i++)
                    {
                        REPOEditor.ClearREPOTable("AdjustmentNarratives" + i);
                    }
                }

                // Opens the report connection, begins a transaction and loads the base table's
                // single row. These are returned through the ref arguments and later committed by
                // UpdateDataSet.
                dataRow = GetAdjustmentNarrativeRow(ref repoConnection, ref dbTransaction, ref dbAdapter, ref dataSet);

                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // The description query comes from the resource manager and must return
                    // Description and AdjustmentNo columns.
                    if (DataAccess.OpenReader(companyConnection, ref dbReader, EngineResourceManager.Instance.GetString("DBAdmin_CreateAdjustmentNarratives_SelectDesc")))
                    {
                        while (dbReader.Read())
                        {
                            string description = DataAccess.ReadDBString(dbReader["Description"]);
                            // A missing adjustment number reads as 0. That value never triggers
                            // the table advance and targets a column named AdjustmentName0.
                            int adjustmentId = DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0);

                            if (description.Length > 20)
                            {
                                // Names longer than 20 characters are cut to their first 20, so a
                                // 25-character description keeps characters 1 to 20.
                                description = description.Substring(0, 20);
                            }

                            // Each table holds 100 adjustment columns, so numbers 1 to 100 go in
                            // the base table and 101 to 200 in table 1. The current table is
                            // committed before moving to the next one. This moves forward as many
                            // tables as needed, so the rows must come in ascending AdjustmentNo
                            // order.
                            while (adjustmentId > maxTableNumber)
                            {
                                //Update table details
                                UpdateDataSet(dbTransaction, dbAdapter, dataSet, "AdjustmentNarratives", tableNumber);
                                maxTableNumber = maxTableNumber + 100;
                                // For example, adjustment 250 arriving while the base table is
                                // current runs this loop twice. The base table and table 1 are
                                // committed, and the method ends on table 2 with maxTableNumber
                                // 300.
                                tableNumber++;
                                //Need to get new data row
                                dataRow = GetAdjustmentNarrativeRow(ref repoConnection, ref dbTransaction, ref dbAdapter, ref dataSet, tableNumber);
                            }

                            //Add new narrative
                            dataRow["AdjustmentName" + adjustmentId] = description;
                        }

                        // Commits whichever table is current when the reader ends. If no
                        // descriptions were read, this still writes the base table, including a
                        // newly added empty row.
                        UpdateDataSet(dbTransaction, dbAdapter, dataSet, "AdjustmentNarratives", tableNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    // Only the current table's transaction is rolled back. Tables already
                    // committed by UpdateDataSet inside the loop keep their changes.
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref dataSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref repoConnection);
                DataAccess.CloseConnection(ref companyConnection);

                dbTransaction = null;
                dataRow = null;
            }
        }

        /// <summary>
        /// Gets the adj narratives update.
        /// </summary>
        /// <param name="dbAdapter">The db adapter.</param>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="dbTransaction">The db transaction.</param>
        /// <param name="description">The description.</param>
        /// <param name="count">The count.</param>
        private void GetAdjNarrativesUpdate(ref OleDbDataAdapter dbAdapter, OleDbConnection dbConnection, ref OleDbTransaction dbTransaction, string description, int count)
        {
            // Builds single-column insert and update commands for AdjustmentName plus count on the
            // adapter. They are bound to the given connection and transaction. The UPDATE has no
            // WHERE clause, so it sets that column on every row of the table.
            var insertQuery = "INSERT INTO AdjustmentNarratives(AdjustmentName" + count + ") values (?) ";
            var updateQuery = "UPDATE AdjustmentNarratives Set AdjustmentName" + count + " = ?";

            dbAdapter.InsertCommand = new OleDbCommand(insertQuery, dbConnection, dbTransaction);
            // A null description is bound as an empty string.
            dbAdapter.InsertCommand.Parameters.AddWithValue("Description", description ?? string.Empty);
            dbAdapter.UpdateCommand = new OleDbCommand(updateQuery, dbConnection, dbTransaction);
            dbAdapter.UpdateCommand.Parameters.AddWithValue("Description", description ?? string.Empty);
        }

        /// <summary>
        /// Gets the adjustment narrative row.
        /// </summary>
        /// <param name="repoConnection">The repo connection.</param>
        /// <param name="dbTransaction">The db transaction.</param>
        /// <param name="dbAdapter">The db adapter.</param>
        /// <param name="adjNarrativesSet">The adj narratives set.</param>
        /// <param name="tableNo">The table no.</param>
        private DataRow GetAdjustmentNarrativeRow(ref OleDbConnection repoConnection, ref OleDbTransaction dbTransaction, ref OleDbDataAdapter dbAdapter, ref DataSet adjNarrativesSet, int tableNo = 0)
        {
            string sqlString = null;
            string tableName = null;
            DataRow dataRow = null;

            try
            {
                // The connection is opened through the caller's ref variable, so the caller owns
                // it and closes it in its own finally block.
                if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData, ""))
                {
                    // Table number 0 maps to the base name; 2 maps to AdjustmentNarratives2.
                    tableName = tableNo > 0 ? "AdjustmentNarratives" + tableNo : "AdjustmentNarratives";
                    // The resource string is a format template whose placeholder receives the
                    // table name.
                    sqlString = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GetAdjustmentNarrativeRow_Select"), tableName);

                    // The transaction starts here and stays open until UpdateDataSet commits it.
                    // The fill runs inside it, and the adapter and data set are replaced through
                    // the ref arguments.
                    dbTransaction = repoConnection.BeginTransaction();
                    DataAccess.FillDataSet(repoConnection, ref dbAdapter, ref adjNarrativesSet, sqlString, tableName, dbTransaction, true);

                    // Each narrative table is treated as holding a single row. An empty table gets
                    // a new row for the caller to fill; otherwise the first row is edited in
                    // place. If the connection cannot be opened, null is returned.
                    if (adjNarrativesSet.Tables[tableName].Rows.Count == 0)
                    {
                        dataRow = adjNarrativesSet.Tables[tableName].NewRow();
                        adjNarrativesSet.Tables[tableName].Rows.Add(dataRow);
                    }
                    else
                    {
                        dataRow = adjNarrativesSet.Tables[tableName].Rows[0];
                    }
                }
            }
            finally
            {
                sqlString = null;
                tableName = null;
            }

            return dataRow;
        }

        /// <summary>
        /// Updates the data set.
        /// </summary>
        /// <param name="dbTransaction">The db transaction.</param>
        /// <param name="dbAdapter">The db adapter.</param>
        /// <param name="dataSet">The data set.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="tableNo">The table no.</param>
        private static void UpdateDataSet(OleDbTransaction dbTransaction, OleDbDataAdapter dbAdapter, DataSet dataSet, string tableName, int tableNo = 0)
        {
            // Attaching a command builder lets the adapter generate insert and update commands
            // from its select at Update time. It must be created before Update is called.
            OleDbCommandBuilder dbCommandBuilder = new OleDbCommandBuilder(dbAdapter);
            // Uses the same naming rule as GetAdjustmentNarrativeRow, so table number 0 resolves
            // to the base table.
            tableName = tableNo > 0 ? tableName + tableNo : tableName;

            try
            {
                // Rows are marked unchanged once written, so a later Update on the same data set
                // would not write them again.
                dbAdapter.AcceptChangesDuringUpdate = true;
                dbAdapter.Update(dataSet, tableName);
                // Commits the transaction begun in GetAdjustmentNarrativeRow. Failures propagate
                // without rollback here; the caller's catch block rolls back.
                dbTransaction.Commit();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the narratives DB.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldLength">Length of the field.</param>
        public void CreateNarrativesDB(string sql, string tableName, string fieldName, int fieldLength)
        {
            OleDbConnection companyConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbDataReader dbReader = null;
            OleDbCommand dbCommand = null;

            try
            {
                if (DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // One transaction on the company connection covers the read and every write.
                    // The writes reach the report database through the IN clause, so all changes
                    // from this call commit or roll back together.
                    dbTransaction = companyConnection.BeginTransaction();

                    if (DataAccess.OpenReader(companyConnection, ref dbReader, sql, false, dbTransaction))
                    {
                        // i is the 1-based column index for each reader row: the first narrative
                        // goes to fieldName1, the second to fieldName2, and so on.
                        int i = 1;

                        while (dbReader.Read())
                        {
                            // The count is re-checked on each row, inside the transaction. When
                            // the table is empty, the first row inserts the full record; after
                            // that the count is 1, so every later row takes the update branch.
                            if (DataAccess.SelectCount(companyConnection, "Select Count(*) From " + tableName + " IN '" + RepoDBLocation + "'", dbTransaction) == 0)
                            {
                                dbCommand = new OleDbCommand("Insert Into " + tableName + " IN '" + RepoDBLocation + "' SELECT @FieldValue AS " + fieldName + i, companyConnection);
                                // Builds the rest of the column list with NULLs. For FactorName
                                // with fieldLength 12 and i = 1, the select holds the value as
                                // FactorName1 and NULL as FactorName2 to FactorName12.
                                for (int j = 1; j <= fieldLength; j++)
                                {
                                    if (j != i)
                                        dbCommand.CommandText = dbCommand.CommandText + ", NULL as " + fieldName + j;
                                }

                                // OleDb binds parameters by position, so this single value fills
                                // @FieldValue whatever its name.
                                dbCommand.Parameters.AddWithValue("FieldValue", DataAccess.ReadDBString(dbReader["Narrative"]));
                                DataAccess.Insert(companyConnection, "", "", "", dbTransaction, dbCommand);

                            }
                            else
                            {
                                // When the row already exists, blank or whitespace-only narratives
                                // are skipped, leaving that column's stored value unchanged. The
                                // insert branch above writes the value even when blank.
                                if (!string.IsNullOrWhiteSpace(DataAccess.ReadDBString(dbReader["Narrative"])))
                                {
                                    // The UPDATE has no WHERE clause, so it sets the column on
                                    // every row in the table. When the table starts empty, this
                                    // method creates it with a single row.
                                    dbCommand = new OleDbCommand("UPDATE " + tableName + " IN '" + RepoDBLocation + "' Set " + fieldName + i + " = @FieldValue" + "", companyConnection);
                                    dbCommand.Parameters.AddWithValue("FieldValue", DataAccess.ReadDBString(dbReader["Narrative"]));
                                    DataAccess.Update(companyConnection, "", dbTransaction, dbCommand);
                                }
                            }
                            i++;
                        }
                    }

                    // Commits only after every reader row is processed. An exception from any row
                    // rolls back all inserts and updates made by this call.
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                sql = null;
                dbCommand = null;
                dbTransaction = null;
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref companyConnection);
            }
        }
        #endregion
    }
}
