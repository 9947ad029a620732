/*
 * Rebuilds reporting tables in the REPO database and prepares employee payment rows in the company
 * database. Five report methods share one pattern: they open the REPO connection, empty the target
 * table, begin a transaction, fill a DataSet from that empty table to get its columns, add one
 * DataRow per detail line, let an OleDbCommandBuilder generate the inserts when the adapter
 * updates, then commit. Any exception rolls back, is logged and is rethrown. CreateREPODatabase
 * copies a blank database file into place. CreateREPOEmpPayFromREPOCostConsolidation folds
 * CostConsolidation rows into per-employee, per-department, per-period totals, using GetPayMethod
 * and GetWeeklyPaid for lookups in the company database. The remaining methods run payment SQL
 * against the company database and stamp selected payments with strings from GetRandom.
 */
namespace ReportEngine.Common.Database
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using System.Reflection;
    using ReportEngine.Common.ConvertedItems;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Logging;
    using ReportEngine.Common.Utilities;
    using System.Threading;

    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Replaces the whole AutoEnrolReport table with one row per detail line of autoEnrolData.
        /// If the connection cannot be opened, the method returns without doing anything and
        /// without raising an error.
        /// </summary>
        public void CreateAutoEnrolReportData(AutoEnrolData autoEnrolData)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet autoEnrolDataSet = null;
            string sql;
            string tblName = "AutoEnrolReport";

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    // The delete runs on the bare connection before the transaction begins, so a
                    // later rollback only undoes the inserts and leaves the table empty rather
                    // than restoring its old rows.
                    sql = "DELETE * FROM " + tblName;
                    DataAccess.Update(dbConnection, sql, null, null);

                    dbTransaction = dbConnection.BeginTransaction();

                    // The table was emptied just above, so this fill brings back no rows. It gives
                    // the DataTable the table's columns, which NewRow needs, and binds the adapter
                    // to the transaction so its generated inserts run inside it.
                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref autoEnrolDataSet, "SELECT * FROM " + tblName, tblName, dbTransaction, true);

                    // Rows are only added to the in-memory DataTable here; nothing reaches the
                    // database until the adapter's Update call below. An empty
                    // AutoEnrolDetailLines collection leaves the table empty.
                    foreach (AutoEnrolDetailLine AEDetailData in autoEnrolData.AutoEnrolDetailLines)
                    {
                        DataRow newdatarow = autoEnrolDataSet.Tables[tblName].NewRow();
                        newdatarow["EmployeeNo"] = AEDetailData.EmployeeNo;
                        newdatarow["EmployeeCode"] = AEDetailData.EmployeeCode;
                        newdatarow["Forename"] = AEDetailData.Forename;
                        newdatarow["Forename2"] = AEDetailData.Forename2;
                        newdatarow["Surname"] = AEDetailData.Surname;
                        newdatarow["AdjustmentType"] = AEDetailData.AdjustmentType;
                        // Both dates go through ValidDateForAE before they are stored, rather than
                        // being copied straight from the detail line like the other fields.
                        newdatarow["AutoEnrolDate"] = this.ValidDateForAE(AEDetailData.AutoEnrolDate);
                        newdatarow["DeferralDate"] = this.ValidDateForAE(AEDetailData.DeferralDate);
                        newdatarow["WorkerStatus"] = AEDetailData.WorkerStatus;
                        newdatarow["PriorWorkerStatus"] = AEDetailData.PriorWorkerStatus;
                        autoEnrolDataSet.Tables[tblName].Rows.Add(newdatarow);
                    }

                    // The builder is never read again, but creating it attaches it to the adapter,
                    // and the adapter then uses it to generate an INSERT for each added row during
                    // Update.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                    dataAdaptor.AcceptChangesDuringUpdate = true;
                    // Every row added above is in the Added state, so Update sends one insert per
                    // detail line. AcceptChangesDuringUpdate marks each row Unchanged once it has
                    // been written.
                    dataAdaptor.Update(autoEnrolDataSet, tblName);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // The transaction is null when the failure happens before BeginTransaction, for
                // example in the open or in the delete, and then there is nothing to roll back.
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                // The error is logged with the declaring class and method names, and then the same
                // exception is rethrown so the caller still sees the failure.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                dbTransaction = null;

                // Everything is released whether or not the write succeeded. The reader is never
                // opened in this method but is closed along with the rest.
                DataAccess.CloseDataSet(ref autoEnrolDataSet);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Replaces the ValidationErrors table with one row per pension validation error line,
        /// following the same delete, fill, add, update and commit sequence as
        /// CreateAutoEnrolReportData.
        /// </summary>
        public void CreatePensionValidationErrorReportData(PensionValidationErrData pensionValidationErr)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet pensionValidationDataSet = null;
            string sql;
            string tblName = "ValidationErrors";

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    sql = "DELETE * FROM " + tblName;
                    DataAccess.Update(dbConnection, sql, null, null);

                    dbTransaction = dbConnection.BeginTransaction();

                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref pensionValidationDataSet, "SELECT * FROM " + tblName, tblName, dbTransaction, true);

                    foreach (PensionValidationErrDetailLine pensionValidationErrData in pensionValidationErr.PensionValidationErrDetailLines)
                    {
                        DataRow newdatarow = pensionValidationDataSet.Tables[tblName].NewRow();
                        // The detail line's EmployeeCode is stored in the table's Code column.
                        newdatarow["Code"] = pensionValidationErrData.EmployeeCode;
                        newdatarow["Name"] = pensionValidationErrData.Name;
                        newdatarow["NiNumber"] = pensionValidationErrData.NiNumber;
                        newdatarow["Error"] = pensionValidationErrData.Error;
                        pensionValidationDataSet.Tables[tblName].Rows.Add(newdatarow);
                    }

                    OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                    dataAdaptor.AcceptChangesDuringUpdate = true;
                    dataAdaptor.Update(pensionValidationDataSet, tblName);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                dbTransaction = null;

                DataAccess.CloseDataSet(ref pensionValidationDataSet);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Replaces the YearEndDiscrepancies table with one row per employee line. Each row holds
        /// totals summed over tax periods (the TPs columns) next to the year-to-date figures, in
        /// the same delete, fill, add, update and commit sequence as the other report methods.
        /// </summary>
        public void CreateYearEndDiscrepanaciesReportData(YearEndDiscrepanciesData yedReportData)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet yedreportdataset = null;

            string sql;
            string tblName = "YearEndDiscrepancies";

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    sql = "DELETE * FROM " + tblName;
                    DataAccess.Update(dbConnection, sql, null, null);

                    dbTransaction = dbConnection.BeginTransaction();

                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref yedreportdataset, "SELECT * FROM " + tblName, tblName, dbTransaction, true);

                    foreach (YearEndDiscrepancyDetailLine yedreportdatarow in yedReportData.YearEndDiscrepancyDetailLines)
                    {
                        DataRow newdatarow = yedreportdataset.Tables[tblName].NewRow();
                        newdatarow["EmployeeNo"] = yedreportdatarow.EmployeeNo;
                        newdatarow["TotalEarnings1aTPs"] = yedreportdatarow.TotalEarnings1aTPs;
                        newdatarow["TotalEarnings1bTPs"] = yedreportdatarow.TotalEarnings1bTPs;
                        newdatarow["TotalEarnings1cTPs"] = yedreportdatarow.TotalEarnings1cTPs;
                        newdatarow["TotalEarnings1dTPs"] = yedreportdatarow.TotalEarnings1dTPs;
                        newdatarow["TotalEEsNITPs"] = yedreportdatarow.TotalEEsNITPs;
                        newdatarow["TotalERsNITPs"] = yedreportdatarow.TotalERsNITPs;
                        newdatarow["TotalNICRebateTPs"] = yedreportdatarow.TotalNICRebateTPs;
                        newdatarow["TotalTaxPaidTPs"] = yedreportdatarow.TotalTaxPaidTPs;
                        newdatarow["TotalGrossTaxableTPs"] = yedreportdatarow.TotalGrossTaxableTPs;
                        newdatarow["TotalStudentLoansTPs"] = yedreportdatarow.TotalStudentLoansTPs;
                        newdatarow["TotalTaxCreditsTPs"] = yedreportdatarow.TotalTaxCreditsTPs;
                        newdatarow["Earnings1aYTD"] = yedreportdatarow.Earnings1aYTD;
                        newdatarow["Earnings1bYTD"] = yedreportdatarow.Earnings1bYTD;
                        newdatarow["Earnings1cYTD"] = yedreportdatarow.Earnings1cYTD;
                        newdatarow["Earnings1dYTD"] = yedreportdatarow.Earnings1dYTD;
                        newdatarow["EEsNIYTD"] = yedreportdatarow.EEsNIYTD;
                        newdatarow["ERsNIYTD"] = yedreportdatarow.ERsNIYTD;
                        newdatarow["NICRebateYTD"] = yedreportdatarow.NICRebateYTD;
                        newdatarow["TotalTaxPaidYTD"] = yedreportdatarow.TotalTaxPaidYTD; ;
                        newdatarow["TotalGrossTaxableYTD"] = yedreportdatarow.TotalGrossTaxableYTD;
                        newdatarow["TotalStudentLoansYTD"] = yedreportdatarow.TotalStudentLoansYTD;
                        newdatarow["TotalTaxCreditsYTD"] = yedreportdatarow.TotalTaxCreditsYTD;
                        newdatarow["NIRate"] = yedreportdatarow.NIRate;
                        newdatarow["SCONNo"] = yedreportdatarow.SCONNo;
                        // An empty NINO is stored as a single space; every other value, including
                        // one made only of spaces, is copied unchanged.
                        newdatarow["NINO"] = yedreportdatarow.NINO == "" ? " " : yedreportdatarow.NINO;
                        yedreportdataset.Tables[tblName].Rows.Add(newdatarow);
                    }

                    OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                    dataAdaptor.AcceptChangesDuringUpdate = true;
                    dataAdaptor.Update(yedreportdataset, tblName);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                dbTransaction = null;

                DataAccess.CloseDataSet(ref yedreportdataset);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }
        /// <summary>
        /// Replaces the NIAdjPrint table with one row per NI adjustment line: thirteen numbered
        /// columns, a title and the employee and employer adjustment values.
        /// </summary>
        public void CreateNiAdjReportData(NiAdjReportData niadjreportdata)
        {               
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet niAdjDataSet = null;
            string sql;
            string tblName = "NIAdjPrint";

            try
            {                
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    //Delete all from table
                    sql = "DELETE * FROM " + tblName;
                    DataAccess.Update(dbConnection, sql, null, null);

                    dbTransaction = dbConnection.BeginTransaction();

                    // The table was just emptied, so the fill only supplies the column layout and
                    // binds the adapter to the transaction.
                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref niAdjDataSet, "SELECT * FROM " + tblName, tblName, dbTransaction, true);

                    foreach (NiAdjDetailLine niadjdatarow in niadjreportdata.NiAdjDetailLines)
                    {
                        // Add each row to the temp table
                            DataRow newdatarow = niAdjDataSet.Tables[tblName].NewRow();
                            newdatarow["Col1"] = niadjdatarow.Col1;
                            newdatarow["Col2"] = niadjdatarow.Col2;
                            newdatarow["Col3"] = niadjdatarow.Col3;
                            newdatarow["Col4"] = niadjdatarow.Col4;
                            newdatarow["Col5"] = niadjdatarow.Col5;
                            newdatarow["Col6"] = niadjdatarow.Col6;
                            newdatarow["Col7"] = niadjdatarow.Col7;
                            newdatarow["Col8"] = niadjdatarow.Col8;
                            newdatarow["Col9"] = niadjdatarow.Col9;
                            newdatarow["Col10"] = niadjdatarow.Col10;
                            newdatarow["Col11"] = niadjdatarow.Col11;
                            newdatarow["Col12"] = niadjdatarow.Col12;
                            newdatarow["Col13"] = niadjdatarow.Col13;
                            newdatarow["Title"] = niadjdatarow.Title;
                            newdatarow["AdjEes"] = niadjdatarow.AdjEes; 
                            newdatarow["AdjErs"] = niadjdatarow.AdjErs; 
                            niAdjDataSet.Tables[tblName].Rows.Add(newdatarow);
                    }


                    // Attaching the builder lets Update generate the INSERT for each added row;
                    // without it the adapter would have no insert command for the new rows.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                    dataAdaptor.AcceptChangesDuringUpdate = true;
                    dataAdaptor.Update(niAdjDataSet, tblName);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                
                dbTransaction = null;

                DataAccess.CloseDataSet(ref niAdjDataSet);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Rebuilds two linked tables: ViewAccountsHeads receives exactly one header row of six
        /// titles, and ViewAccounts receives one row per detail line. Both writes share one
        /// transaction, so a failure in either one rolls back both.
        /// </summary>
        public void CreateViewAccountsReportData(ViewAccountsLinkData viewAccountsReportData)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet viewAccountsLinkDataSet = null;
            string sql;
            string tblName = "ViewAccountsHeads";
            string tblNameDetail = "ViewAccounts";

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    //Delete all from table
                    sql = "DELETE * FROM " + tblNameDetail;
                    // The detail table is emptied before the header table. Both deletes run
                    // outside the transaction, so a rollback leaves both tables empty.
                    DataAccess.Update(dbConnection, sql, null, null);

                    sql = "DELETE * FROM " + tblName;
                    DataAccess.Update(dbConnection, sql, null, null);

                    dbTransaction = dbConnection.BeginTransaction();
                    
                    // Only the detail table is loaded into the DataSet; the header row is written
                    // directly with SQL and never goes through the adapter.
                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref viewAccountsLinkDataSet, "SELECT * FROM " + tblNameDetail, tblNameDetail, dbTransaction, true);

                    #region Insert Classic Data
                    // Each title is passed through EscapeSqlText before it is placed between
                    // single quotes, so a title such as O'Neil becomes 'O''Neil' in the statement.
                    // A null title turns into empty text when concatenated.
                    sql = "Insert Into " + tblName + " ( Title1, Title2, Title3, Title4, Title5, Title6 )" +
                        " Values ( " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title1) + "'" + ", " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title2) + "'" + ", " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title3) + "'" + ", " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title4) + " '" + ", " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title5) + " '" + ", " +
                        "'" + EscapeSqlText(viewAccountsReportData.Title6) + " '" +
                        " ) ";

                    // The header insert is given the transaction, so it commits or rolls back
                    // together with the detail rows.
                    DataAccess.Insert(dbConnection, sql, "", "", dbTransaction);
                    #endregion                    

                    #region Insert Detail Data
                    // Add each row to the temp table
                    foreach (ViewAccountDetailLine viewAccountsRow in viewAccountsReportData.ViewAccountsLinkDetails)
                    {
                        DataRow newdatarow = viewAccountsLinkDataSet.Tables[tblNameDetail].NewRow();
                        newdatarow["Column1"] = viewAccountsRow.Column1;
                        newdatarow["Column2"] = viewAccountsRow.Column2;
                        newdatarow["Column3"] = viewAccountsRow.Column3;
                        newdatarow["Column4"] = viewAccountsRow.Column4;
                        newdatarow["Column5"] = viewAccountsRow.Column5;
                        newdatarow["Credit"] = viewAccountsRow.Credit;
                        newdatarow["Debit"] = viewAccountsRow.Debit;
                        
                        viewAccountsLinkDataSet.Tables[tblNameDetail].Rows.Add(newdatarow);
                    }
                    #endregion


                    OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                    dataAdaptor.AcceptChangesDuringUpdate = true;
                    // Only tblNameDetail is updated here; the header row was already written
                    // inside the transaction.
                    dataAdaptor.Update(viewAccountsLinkDataSet, tblNameDetail);

                    // A single commit writes both the header row and the detail rows together.
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {                
                dbTransaction = null;

                DataAccess.CloseDataSet(ref viewAccountsLinkDataSet);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Prepares text for use inside a single-quoted Jet SQL literal by doubling every single
        /// quote. A null value is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies the blank template database rempty32.mdb from RemptyDBLocation over
        /// RepoDBLocation, returning true as soon as one copy succeeds.
        /// </summary>
        public bool CreateREPODatabase()
        {
            // Sometimes this fails with a locked file.  So give it a few shots.
            for (int attemptCount = 0; attemptCount <= 3; attemptCount++)
            {
                // attemptCount runs from 0 to 3, so the copy is tried at most four times before
                // the method gives up.
                if (REPOEditor.CopyFile(RemptyDBLocation + @"\rempty32.mdb", RepoDBLocation))
                {
                    return true;
                }

                // The failure is logged as a warning, not an error, because another attempt may
                // still follow.
                Exception ex = new Exception("Failed to copy REPO database, attempt " + attemptCount);

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, ex, 
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                // The half-second pause comes after every failure, including the fourth, so a
                // complete failure takes about two seconds before false is returned.
                Thread.Sleep(500);
            }

            return false;
        }

        /// <summary>
        /// Rebuilds EmployeePayments in the REPO database by summing CostConsolidation amounts per
        /// employee, department and pay period. The delete, the lookups and the final write all run
        /// in one transaction.
        /// </summary>
        public void CreateREPOEmpPayFromREPOCostConsolidation(DateTime payrollDate)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dataAdaptor = null;
            OleDbTransaction dbTransaction = null;
            DataSet empPayDataSet = null;
            string sql;

            try
            {
                // Both conditions open the same REPO connection; the block runs only when both
                // return true.
                if (DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData) &&
                    DataAccess.OpenConnection(ref dbConnection, this.RepoDBLocation, DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();

                    // Unlike the report methods, this delete runs inside the transaction, so a
                    // rollback restores the previous EmployeePayments rows.
                    DataAccess.Update(dbConnection, "DELETE * FROM EmployeePayments", dbTransaction);

                    // The select lists every column that the loop below reads or writes, so the
                    // adapter's generated insert covers all of them. The table was just emptied,
                    // so no rows come back.
                    sql = "SELECT EmployeeNo, DepartmentNo, PayrunPeriodNo, WeeklyPay, payrollDate, SalaryPaidTP, GrossTaxableTP, " +
                        "BeforeTaxAdditionsTP, AfterTaxAdditionsTP, SSPPaidTP, SMPPaidTP, TaxPaidTP, EmployeeNITP, EmployerNITP," +
                        "ActualPayTP, HolidayTakenTP, TaxCreditTP, StudentLoanTP, TotalHoursPayTP, TotalHoursTP, BeforeTaxDeductionsTP" +
                        ", AfterTaxDeductionsTP, PayMethod" +
                        " FROM EmployeePayments";

                    DataAccess.FillDataSet(dbConnection, ref dataAdaptor, ref empPayDataSet, sql, "EmployeePayments", dbTransaction, true);
                    // The three-column key is what allows Rows.Find to locate an existing total
                    // row. Without it Find throws, because the table would have no primary key.
                    empPayDataSet.Tables["EmployeePayments"].PrimaryKey = new DataColumn[] 
                            {
                                empPayDataSet.Tables["EmployeePayments"].Columns["EmployeeNo"],
                                empPayDataSet.Tables["EmployeePayments"].Columns["DepartmentNo"],
                                empPayDataSet.Tables["EmployeePayments"].Columns["PayrunPeriodNo"],                                
                            };

                    // Each CostConsolidation row holds one element amount for one employee, cost
                    // centre and period. Several rows can share a key and are summed into the same
                    // EmployeePayments row.
                    sql = "SELECT cc.EmpCode, cc.Costcentre, cc.PeriodNumber, cc.Element, cc.Amount, cc.HoursWorked FROM CostConsolidation cc ";

                    // If the reader cannot be opened, nothing is written and the transaction is
                    // never committed.
                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql, false, dbTransaction))
                    {
                        while (dbReader.Read())
                        {                            
                            // The amount is read once and then added to or subtracted from the
                            // columns that match the row's element.
                            decimal amount = DataAccess.ReadDBDecimal(dbReader["Amount"], 0); ;

                            // See if we have this employee in our employee payments table.
                            DataRow empPayRow = empPayDataSet.Tables["EmployeePayments"].Rows.Find(new object[]                            
                            {
                                DataAccess.ReadDBInteger(dbReader["EmpCode"], 0),
                                DataAccess.ReadDBInteger(dbReader["CostCentre"], 0),
                                DataAccess.ReadDBInteger(dbReader["PeriodNumber"], 0)
                            });

                            // If not add him.
                            if (empPayRow == null)
                            {
                                // A new total row is created the first time a key appears. It is
                                // added even when its element matches no case below, so every key
                                // in CostConsolidation produces a row.
                                empPayRow = empPayDataSet.Tables["EmployeePayments"].NewRow();
                                empPayRow["EmployeeNo"] = DataAccess.ReadDBInteger(dbReader["EmpCode"], 0);
                                empPayRow["DepartmentNo"] = DataAccess.ReadDBInteger(dbReader["Costcentre"], 0);
                                empPayRow["PayrunPeriodNo"] = DataAccess.ReadDBInteger(dbReader["PeriodNumber"], 0);
                                // Every new row gets the caller's payrollDate, whatever the period
                                // number is.
                                empPayRow["PayrollDate"] = payrollDate;
                                // PayMethod is looked up in the company database through the REPO
                                // connection and its transaction; see GetPayMethod.
                                empPayRow["PayMethod"] = GetPayMethod(dbConnection, dbTransaction, DataAccess.ReadDBInteger(dbReader["EmpCode"], 0), DataAccess.ReadDBInteger(dbReader["PeriodNumber"], 0));
                                // GetWeeklyPaid opens its own connection to the company database
                                // for each new row rather than using this connection.
                                empPayRow["WeeklyPay"] = GetWeeklyPaid(DataAccess.ReadDBInteger(dbReader["EmpCode"], 0), DataAccess.ReadDBInteger(dbReader["PeriodNumber"], 0));
                                empPayDataSet.Tables["EmployeePayments"].Rows.Add(empPayRow);
                            }

                            // The element text is converted to a CostConsolidationElement. A value
                            // that matches no case leaves the row's totals unchanged.
                            switch (Tools.GetEnumValue<CostConsolidationElement>(DataAccess.ReadDBString(dbReader["Element"], "", true)))
                            {
                                // Pay-type elements add to their own column and to GrossTaxableTP.
                                // For example, for one key, SalaryPaid 500 followed by
                                // HolidayTaken 100 gives SalaryPaidTP 500, HolidayTakenTP 100,
                                // GrossTaxableTP 600 and BeforeTaxAdditionsTP 100.
                                case CostConsolidationElement.SalaryPaid:
                                    empPayRow["SalaryPaidTP"] = DataAccess.ReadDBDecimal(empPayRow["SalaryPaidTP"], 0) + amount;
                                    empPayRow["GrossTaxableTP"] = DataAccess.ReadDBDecimal(empPayRow["GrossTaxableTP"], 0) + amount;
                                    break;
                                case CostConsolidationElement.SSPPaid:
                                    empPayRow["SSPPaidTP"] = DataAccess.ReadDBDecimal(empPayRow["SSPPaidTP"], 0) + amount;
                                    empPayRow["GrossTaxableTP"] = DataAccess.ReadDBDecimal(empPayRow["GrossTaxableTP"], 0) + amount;
                                    break;
                                case CostConsolidationElement.SMPPaid:
                                    empPayRow["SMPPaidTP"] = DataAccess.ReadDBDecimal(empPayRow["SMPPaidTP"], 0) + amount;
                                    empPayRow["GrossTaxableTP"] = DataAccess.ReadDBDecimal(empPayRow["GrossTaxableTP"], 0) + amount;
                                    empPayRow["BeforeTaxAdditionsTP"] = DataAccess.ReadDBDecimal(empPayRow["BeforeTaxAdditionsTP"], 0) + amount;
                                    break;
                                case CostConsolidationElement.TaxPaid:
                                    // Tax, NI and actual-pay amounts are subtracted rather than
                                    // added. A TaxPaid amount of -120 therefore raises TaxPaidTP
                                    // by 120.
                                    empPayRow["TaxPaidTP"] = DataAccess.ReadDBDecimal(empPayRow["TaxPaidTP"], 0) - amount;
                                    break;
                                case CostConsolidationElement.EmployeeNITP:
                                    empPayRow["EmployeeNITP"] = DataAccess.ReadDBDecimal(empPayRow["EmployeeNITP"], 0) - amount;
                                    break;
                                case CostConsolidationElement.EmployerNITP:
                                    empPayRow["EmployerNITP"] = DataAccess.ReadDBDecimal(empPayRow["EmployerNITP"], 0) - amount;
                                    break;
                                case CostConsolidationElement.ActualPay:
                                    empPayRow["ActualPayTP"] = DataAccess.ReadDBDecimal(empPayRow["ActualPayTP"], 0) - amount;
                                    break;
                                case CostConsolidationElement.HolidayTaken:
                                    empPayRow["HolidayTakenTP"] = DataAccess.ReadDBDecimal(empPayRow["HolidayTakenTP"], 0) + amount;
                                    empPayRow["GrossTaxableTP"] = DataAccess.ReadDBDecimal(empPayRow["GrossTaxableTP"], 0) + amount;
                                    empPayRow["BeforeTaxAdditionsTP"] = DataAccess.ReadDBDecimal(empPayRow["BeforeTaxAdditionsTP"], 0) + amount;
                                    break;
                                // The tax credit goes into two columns: it is subtracted into
                                // both TaxCreditTP and AfterTaxAdditionsTP. An amount of -30
                                // gives +30 in each.
                                case CostConsolidationElement.TaxCredit:
                                    empPayRow["TaxCreditTP"] = DataAccess.ReadDBDecimal(empPayRow["TaxCreditTP"], 0) - amount;
                                    empPayRow["AfterTaxAdditionsTP"] = DataAccess.ReadDBDecimal(empPayRow["AfterTaxAdditionsTP"], 0) - amount;
                                    break;
                                // A student loan amount is subtracted into both StudentLoanTP and
                                // AfterTaxDeductionsTP.
                                case CostConsolidationElement.StudentLoan:
                                    empPayRow["StudentLoanTP"] = DataAccess.ReadDBDecimal(empPayRow["StudentLoanTP"], 0) - amount;
                                    empPayRow["AfterTaxDeductionsTP"] = DataAccess.ReadDBDecimal(empPayRow["AfterTaxDeductionsTP"], 0) - amount;
                                    break;
                                // Hours elements add the amount to TotalHoursPayTP and
                                // GrossTaxableTP, and add the row's HoursWorked, not its amount,
                                // to TotalHoursTP.
                                case CostConsolidationElement.H:
                                    empPayRow["TotalHoursPayTP"] = DataAccess.ReadDBDecimal(empPayRow["TotalHoursPayTP"], 0) + amount;
                                    empPayRow["TotalHoursTP"] = DataAccess.ReadDBDecimal(empPayRow["TotalHoursTP"], 0) + DataAccess.ReadDBDecimal(dbReader["HoursWorked"], 0);
                                    empPayRow["GrossTaxableTP"] = DataAccess.ReadDBDecimal(empPayRow["GrossTaxableTP"], 0) + amount;
                                    break;
                                case CostConsolidationElement.P:
                                    // The element text without its first character is passed on
                                    // together with the amount, and
                                    // PopulateCompanyAdjustmentFiedsForRow updates the row through
                                    // the ref parameter.
                                    PopulateCompanyAdjustmentFiedsForRow(ref empPayRow, DataAccess.ReadDBString(dbReader["Element"], "", true).Substring(1), amount);
                                    break;
                            }                           
                        }

                        // Creating the builder lets the adapter generate inserts for the rows
                        // added while reading. The update and the commit happen only after the
                        // reader has gone through every row.
                        OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdaptor);
                        dataAdaptor.AcceptChangesDuringUpdate = true;
                        dataAdaptor.Update(empPayDataSet, "EmployeePayments");

                        // The commit sits inside the reader branch, so it is reached only when the
                        // CostConsolidation read was opened.
                        dbTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                dbTransaction = null;

                DataAccess.CloseDataSet(ref empPayDataSet);
                DataAccess.CloseAdapter(ref dataAdaptor);
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Reads the PayMethod of one employee and period from the company database's
        /// EmployeePayments table. The Jet IN clause lets it query that database through the REPO
        /// connection and its transaction. It returns 0 when the connection is not open; exceptions
        /// are logged and rethrown.
        /// </summary>
        private int GetPayMethod(OleDbConnection dbConnection, OleDbTransaction dbTransaction, int EmployeeNo, int PeriodNumber)
        {
            string sql;

            // Get the PayMethod
            sql = "Select TOP 1 PayMethod FROM EmployeePayments IN '" +    CompanyDBLocation + "' " +
                " WHERE EmployeeNo = " + EmployeeNo + " AND PayrunPeriodNo = " + PeriodNumber;

            int returnValue = 0;

            try
            {
                if (DataAccess.ConnectionIsOpen(dbConnection))
                {
                    // SelectId is given the transaction because a command on a connection with an
                    // open transaction must be enlisted in it.
                    returnValue = DataAccess.SelectId(dbConnection, sql, dbTransaction);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
        }

        /// <summary>
        /// Reads the WeeklyPay flag of one employee and period from the company database, opening
        /// and closing a separate connection for each call. It returns false when the connection
        /// cannot be opened.
        /// </summary>
        private bool GetWeeklyPaid(int EmployeeNo, int PeriodNumber)
        {
            OleDbConnection dbConnection = null;

            string sql;

            // Get the WeeklyPay flag
            sql = "Select TOP 1 WeeklyPay FROM EmployeePayments IN '" + CompanyDBLocation + "' " +
                " WHERE EmployeeNo = " + EmployeeNo + " AND PayrunPeriodNo = " + PeriodNumber;

            bool returnValue = false;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    // The false argument is passed to SelectBool as the fallback value for the
                    // read.
                    returnValue = DataAccess.SelectBool(dbConnection, sql, false);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                // The connection is closed whether the read succeeded or threw.
                DataAccess.CloseConnection(ref dbConnection);
                dbConnection = null;
            }
        }

        /// <summary>
        /// Runs the statement built by BuildEmployeePaymentsSQL against the company database inside
        /// a transaction. It commits and returns true only when at least one row was affected. When
        /// no row is affected, or the connection cannot be opened, it returns false and commits
        /// nothing.
        /// </summary>
        public bool CreateREPOEmployeePaymentsTable(string periodString, string employeeSelectionString = "")
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;

            string sql = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();

                    // periodString and employeeSelectionString are handed on unchanged; an empty
                    // employeeSelectionString is the default.
                    sql = this.BuildEmployeePaymentsSQL(periodString, employeeSelectionString);

                    // The commit depends on the affected-row count, so a statement that matches no
                    // rows leaves the transaction uncommitted when the connection is closed.
                    if (DataAccess.Update(dbConnection, sql, dbTransaction) > 0)
                    {
                        dbTransaction.Commit();

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // This rollback runs on any exception, including one raised before the transaction
                // exists.
                dbTransaction.Rollback();

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);

                dbTransaction = null;
                sql = null;
            }
        }

        /// <summary>
        /// Gives each matching payment row a new random string. It runs with no transaction, so
        /// every UPDATE stands on its own and the rows updated before a failure stay changed.
        /// </summary>
        public void UpdatePaymentsForRTI(string periodString)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            string sql = null;
            string update = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, this.CompanyDBLocation, DBType.MainData))
                {
                    // periodString is inserted as raw SQL between the other conditions, so the
                    // caller must supply a complete boolean expression. Only rows with PayMethod
                    // '4', more than zero tax periods, and an active employee whose lastpayrun
                    // differs from lastpaid are selected.
                    sql = "SELECT EmployeeNo, PayrunPeriodNo, WeeklyPay FROM employeepayments WHERE (EmployeePayments.PayMethod='4') AND " +
                        periodString + " AND EmployeePayments.taxperiods > 0 AND employeepayments.EmployeeNo IN (SELECT employees.EmployeeNo FROM employees WHERE Employees.ActiveStatus = 1 AND employees.lastpayrun <> employees.lastpaid) ";

                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql, false))
                    {
                        while (dbReader.Read())
                        {
                            // Each update targets one row by employee, period and WeeklyPay flag.
                            // The bool is formatted into the SQL as True or False, and the random
                            // value is placed between double quotes.
                            update = "UPDATE EmployeePayments Set RandomString = \"" + this.GetRandom() + "\" WHERE EmployeeNo = " +
                                DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0) + " AND PayrunPeriodNo = " +
                                DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"], 0) + " AND WeeklyPay = " +
                                DataAccess.ReadDBBool(dbReader["WeeklyPay"], false);

                            // The update runs on the same connection while the reader is still
                            // open on it.
                            DataAccess.Update(dbConnection, update);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);

                sql = null;
                update = null;
            }
        }

        /// <summary>
        /// Builds a four-character string: a slash followed by three characters drawn from the
        /// shared static randomGenerator.
        /// </summary>
        protected string GetRandom()
        {
            string returnString = "/";

            int letterIndex;

            for (int i = 1; i <= 3; i++)
            {
                // Next(1, Length) returns a value from 1 to Length - 1, and the Substring below
                // subtracts 1. A draw of 1 therefore picks '-', and a draw of 4 picks '0'.
                letterIndex = DatabaseAdmin.randomGenerator.Next(1, "-./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length);
                // Each draw appends one character, so three draws after the leading slash give a
                // result such as "/A3-".
                returnString += "-./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(letterIndex - 1, 1);
            }

            return returnString;
        }
    }
}
