/*
 * Copies employee adjustment figures from the company database into the report (REPO) database
 * through OleDb. PopulateEmployeeAdjustmentValues reads payment records chosen by
 * GetPaymentRecordsSQL and adds each record's ValueToDate into a per-group YTD column of
 * AdjGroups, keyed by employee and period. It then writes the table back through an adapter set up
 * by GetYTDUpdateCommands, all inside one transaction. CreateEmpPayDedsDatabase reads
 * EmployeeAdjustments rows and spreads them across the EmpPayDeds tables in blocks of 100
 * adjustment numbers, loading each table through GetEmpPayDedsRow and flushing it through
 * UpdateDataSet whenever the block changes. The other public methods clear, copy or seed REPO
 * tables through REPOEditor or a direct insert. Most SQL comes from EngineResourceManager strings
 * filled by string.Format, and each method with a catch logs the exception and rethrows it.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses;
using System.Reflection;

#endregion


namespace ReportEngine.Common.Database
{
    /// <summary>
    /// Class to handle the database for the MSReports application
    /// </summary>
    public partial class DatabaseAdmin
    {
        #region Private Methods

        /// <summary>
        /// Method to populate the payment values (for use when payment values are not available).
        /// </summary>
        private void PopulateEmployeeAdjustmentValues(ReportOptions options, bool GetCoCostAdjustments)
        {
            #region Declarations

            // database objects
            OleDbConnection dbConnection = null;

            // Second connection, to the company database, used only for the reader; dbConnection
            // stays on the REPO database and carries the transaction and every write.
            OleDbConnection dbConnectionAdjusts = null;
            OleDbDataReader dbReaderAdjust = null;
            // The same adapter fills AdjGroups and, once GetYTDUpdateCommands has given it
            // commands, writes the changed rows back.
            OleDbDataAdapter dbAdapter = null;
            OleDbTransaction dbTransaction = null;
            DataSet AdjustSet = null;

            string SQL = "";
            #endregion

            try
            {
                // If the REPO connection cannot be opened, the method returns without reading or
                // writing anything.
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    // The transaction is started before the fill, so the fill, the direct inserts
                    // and the adapter update all run in it; OleDb requires every command on a
                    // connection with a pending local transaction to carry that transaction.
                    dbTransaction = dbConnection.BeginTransaction();

                    SQL = EngineResourceManager.Instance.GetString("DBAdmin_PopulateEmployeeAdjustmentValues_Select");
                    DataAccess.FillDataSet(dbConnection, ref dbAdapter, ref AdjustSet, SQL, "AdjGroups", dbTransaction);

                    // The two-column key lets Rows.Find look up an (EmployeeNo, PeriodNo) pair;
                    // setting it throws if the loaded rows already contain a duplicate pair.
                    AdjustSet.Tables["AdjGroups"].PrimaryKey = new DataColumn[2] { AdjustSet.Tables["AdjGroups"].Columns["EmployeeNo"], AdjustSet.Tables["AdjGroups"].Columns["PeriodNo"] };

                    if (DataAccess.OpenConnection(ref dbConnectionAdjusts, CompanyDBLocation, DBType.MainData))
                    {
                        // Which query runs depends on the flag; in the non-co-cost mode
                        // GetPaymentRecordsSQL can also reset options.WeekNo or options.MonthNo to
                        // 0 as a side effect.
                        SQL = GetPaymentRecordsSQL(options, GetCoCostAdjustments);

                        // If the reader cannot be opened, the loop, the update and the commit are
                        // all skipped.
                        if (DataAccess.OpenReader(dbConnectionAdjusts, ref dbReaderAdjust, SQL))
                        {
                            while (dbReaderAdjust.Read())
                            {
                                int employeeNo = DataAccess.ReadDBInteger(dbReaderAdjust["EmployeeNo"], 0);
                                int adjustmentNo = DataAccess.ReadDBInteger(dbReaderAdjust["AdjustmentNo"], 0);
                                int periodNo = DataAccess.ReadDBInteger(dbReaderAdjust["PeriodNo"], 0);
                                // The integer is read with a default of 0, turned into a string
                                // and parsed into ReportGroup, so a missing value takes the same
                                // path as group 0.
                                ReportGroup group = Tools.GetEnumValue<ReportGroup>(DataAccess.ReadDBInteger(dbReaderAdjust["ReportGroup"], 0).ToString());
                                AdjustmentPayDedSubClassification adjustmentType = Tools.GetEnumValue<AdjustmentPayDedSubClassification>(DataAccess.ReadDBInteger(dbReaderAdjust["Type"], 0).ToString());

                                // Records whose group is 0 or below are skipped; a positive group
                                // n is added into column GroupnYTD, and the adapter commands bind
                                // Group1YTD to Group17YTD.
                                if ((int)group > 0)
                                {
                                    // The exact employee and period row is tried first, before the
                                    // year-end fallback below.
                                    DataRow dataRow = AdjustSet.Tables["AdjGroups"].Rows.Find(new object[2] { employeeNo, periodNo });

                                    // now get the appropriate adjustments, using the original adjustment data to populate the AdjustmentGroup table (adjustment data for 
                                    // each employee to the weeks/month Number by grouping)
                                    // work out adjusted period number

                                    int yearEndPeriod = options.TaxYear * 1000 + 999;

                                    // first check for a special end of year record
                                    if (dataRow == null)
                                    {
                                        // The fallback key puts 999 after the tax year in
                                        // thousands: a TaxYear of 7 gives period 7999.
                                        dataRow = AdjustSet.Tables["AdjGroups"].Rows.Find(new object[2] { employeeNo, yearEndPeriod });
                                    }

                                    if (dataRow == null)
                                    {
                                        // A record with no row for its own period or the year-end
                                        // period gets a new row keyed to the year-end period, not
                                        // its own period, so later unmatched records for that
                                        // employee add into this same row.
                                        dataRow = AdjustSet.Tables["AdjGroups"].NewRow();
                                        dataRow["EmployeeNo"] = employeeNo;
                                        dataRow["PeriodNo"] = yearEndPeriod;
                                        AdjustSet.Tables["AdjGroups"].Rows.Add(dataRow);

                                        if (GetCoCostAdjustments)
                                        {
                                            // then this has been added, and so we need to set the default payment values to zero (as we'll be using them in the next function
                                            string sql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GetPaymentRecordsSQL_InsertWithCoCostAdjusments"), employeeNo, yearEndPeriod);
                                            // The direct insert runs on the REPO connection inside
                                            // the same transaction; when the flag is false, only
                                            // the DataTable row is added, and the adapter's
                                            // InsertCommand writes it during Update.
                                            OleDbCommand insertCommand = new OleDbCommand(sql, dbConnection, dbTransaction);
                                            insertCommand.ExecuteNonQuery();
                                        }
                                    }

                                    //Update the relevant group pay/ded YTD value
                                    string ytdGroup = "Group" + ((int)group).ToString() + "YTD";
                                    // Deductions lower the running group total and every other
                                    // type raises it, with empty cells read as 0: a total of 100
                                    // becomes 140 after an addition of 40, then 115 after a
                                    // deduction of 25.
                                    if (adjustmentType == AdjustmentPayDedSubClassification.Deduction)
                                        dataRow[ytdGroup] = DataAccess.ReadDBDecimal(dataRow[ytdGroup], 0.00M) - DataAccess.ReadDBDecimal(dbReaderAdjust["ValueToDate"], 0.00M);
                                    else
                                        dataRow[ytdGroup] = DataAccess.ReadDBDecimal(dataRow[ytdGroup], 0.00M) + DataAccess.ReadDBDecimal(dbReaderAdjust["ValueToDate"], 0.00M);
                                }
                            }

                            // so we have a row for each employee/period no (ie employeeNo/wk no combo)

                            // time for an update

                            GetYTDUpdateCommands(ref dbAdapter, dbConnection, ref dbTransaction);
                            // After each row is written successfully, its changes are accepted, so
                            // its RowState returns to Unchanged.
                            dbAdapter.AcceptChangesDuringUpdate = true;
                            // Rows in the Added state go through InsertCommand and Modified rows
                            // through UpdateCommand; rows the loop never touched are not sent.
                            dbAdapter.Update(AdjustSet, "AdjGroups");

                            // The commit is reached only when both connections and the reader
                            // opened; on any exception the catch below rolls back instead.
                            dbTransaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ok attempt a rollback
                if (dbTransaction != null)
                    dbTransaction.Rollback();

                // The error is logged with this class's name and this method's name, then rethrown
                // unchanged for the caller.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name));

                throw;
            }
            finally
            {
                // Every resource is released whether or not the work succeeded; the connections
                // are closed last, after the reader and adapter that use them.
                dbTransaction = null;
                DataAccess.CloseDataSet(ref AdjustSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseReader(ref dbReaderAdjust);
                DataAccess.CloseConnection(ref dbConnection);
                DataAccess.CloseConnection(ref dbConnectionAdjusts);
            }
        }


        /// <summary>
        /// Method to set up update commands for the AdjGroups table of the REPORT database
        /// </summary>
        /// <param name="dbAdapter"></param>
        /// <param name="dbConnection"></param>
        /// <param name="dbTransaction"></param>
        private void GetYTDUpdateCommands(ref OleDbDataAdapter dbAdapter, OleDbConnection dbConnection, ref OleDbTransaction dbTransaction)
        {
            // set update commands for the employee Additional pays table
            string sql = EngineResourceManager.Instance.GetString("DBAdmin_GetYTDUpdateCommands_Insert");
            // OleDb binds parameters by position, not by name, so the order below must match the
            // order of the ? placeholders in the insert resource string: the two keys first, then
            // groups 1 to 17.
            dbAdapter.InsertCommand = new OleDbCommand(sql, dbConnection, dbTransaction);

            // The last argument is the source column, so on Update each parameter takes its value
            // from that column of the row being written.
            dbAdapter.InsertCommand.Parameters.Add("@EmployeeNo", OleDbType.BigInt, 10, "EmployeeNo");
            dbAdapter.InsertCommand.Parameters.Add("@PeriodNo", OleDbType.BigInt, 10, "PeriodNo");
            dbAdapter.InsertCommand.Parameters.Add("@Group1YTD", OleDbType.Currency, 15, "Group1YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group2YTD", OleDbType.Currency, 15, "Group2YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group3YTD", OleDbType.Currency, 15, "Group3YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group4YTD", OleDbType.Currency, 15, "Group4YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group5YTD", OleDbType.Currency, 15, "Group5YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group6YTD", OleDbType.Currency, 15, "Group6YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group7YTD", OleDbType.Currency, 15, "Group7YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group8YTD", OleDbType.Currency, 15, "Group8YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group9YTD", OleDbType.Currency, 15, "Group9YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group10YTD", OleDbType.Currency, 15, "Group10YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group11YTD", OleDbType.Currency, 15, "Group11YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group12YTD", OleDbType.Currency, 15, "Group12YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group13YTD", OleDbType.Currency, 15, "Group13YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group14YTD", OleDbType.Currency, 15, "Group14YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group15YTD", OleDbType.Currency, 15, "Group15YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group16YTD", OleDbType.Currency, 15, "Group16YTD");
            dbAdapter.InsertCommand.Parameters.Add("@Group17YTD", OleDbType.Currency, 15, "Group17YTD");

            sql = EngineResourceManager.Instance.GetString("DBAdmin_GetYTDUpdateCommands_Update");
            // For the update, the 17 group values come first and the two keys last, matching a SET
            // list followed by a WHERE on EmployeeNo and PeriodNo.
            dbAdapter.UpdateCommand = new OleDbCommand(sql, dbConnection, dbTransaction);

            dbAdapter.UpdateCommand.Parameters.Add("@Group1YTD", OleDbType.Currency, 15, "Group1YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group2YTD", OleDbType.Currency, 15, "Group2YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group3YTD", OleDbType.Currency, 15, "Group3YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group4YTD", OleDbType.Currency, 15, "Group4YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group5YTD", OleDbType.Currency, 15, "Group5YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group6YTD", OleDbType.Currency, 15, "Group6YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group7YTD", OleDbType.Currency, 15, "Group7YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group8YTD", OleDbType.Currency, 15, "Group8YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group9YTD", OleDbType.Currency, 15, "Group9YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group10YTD", OleDbType.Currency, 15, "Group10YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group11YTD", OleDbType.Currency, 15, "Group11YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group12YTD", OleDbType.Currency, 15, "Group12YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group13YTD", OleDbType.Currency, 15, "Group13YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group14YTD", OleDbType.Currency, 15, "Group14YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group15YTD", OleDbType.Currency, 15, "Group15YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group16YTD", OleDbType.Currency, 15, "Group16YTD");
            dbAdapter.UpdateCommand.Parameters.Add("@Group17YTD", OleDbType.Currency, 15, "Group17YTD");
            // The keys are bound last because, under positional binding, they fill the final
            // placeholders of the update statement.
            dbAdapter.UpdateCommand.Parameters.Add("@EmployeeNo", OleDbType.BigInt, 10, "EmployeeNo");
            dbAdapter.UpdateCommand.Parameters.Add("@PeriodNo", OleDbType.BigInt, 15, "PeriodNo");
        }

        /// <summary>
        /// Method to set up update commands for the AdjGroups table of the REPORT database
        /// </summary>
        /// <param name="dbAdapter"></param>
        /// <param name="dbConnection"></param>
        /// <param name="dbTransaction"></param>
        private void GetTPUpdateCommands(ref OleDbDataAdapter dbAdapter, OleDbConnection dbConnection, ref OleDbTransaction dbTransaction)
        {
            // set update commands for the employee Additional pays table
            string sql = EngineResourceManager.Instance.GetString("DBAdmin_GetTPUpdateCommands_Insert");
            // Same layout as GetYTDUpdateCommands, but it binds the GroupnTP columns; the order
            // again has to match the placeholders in the TP resource strings.
            dbAdapter.InsertCommand = new OleDbCommand(sql, dbConnection, dbTransaction);

            dbAdapter.InsertCommand.Parameters.Add("@EmployeeNo", OleDbType.BigInt, 10, "EmployeeNo");
            dbAdapter.InsertCommand.Parameters.Add("@PeriodNo", OleDbType.BigInt, 10, "PeriodNo");
            dbAdapter.InsertCommand.Parameters.Add("@Group1TP", OleDbType.Currency, 15, "Group1TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group2TP", OleDbType.Currency, 15, "Group2TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group3TP", OleDbType.Currency, 15, "Group3TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group4TP", OleDbType.Currency, 15, "Group4TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group5TP", OleDbType.Currency, 15, "Group5TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group6TP", OleDbType.Currency, 15, "Group6TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group7TP", OleDbType.Currency, 15, "Group7TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group8TP", OleDbType.Currency, 15, "Group8TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group9TP", OleDbType.Currency, 15, "Group9TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group10TP", OleDbType.Currency, 15, "Group10TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group11TP", OleDbType.Currency, 15, "Group11TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group12TP", OleDbType.Currency, 15, "Group12TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group13TP", OleDbType.Currency, 15, "Group13TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group14TP", OleDbType.Currency, 15, "Group14TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group15TP", OleDbType.Currency, 15, "Group15TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group16TP", OleDbType.Currency, 15, "Group16TP");
            dbAdapter.InsertCommand.Parameters.Add("@Group17TP", OleDbType.Currency, 15, "Group17TP");

            sql = EngineResourceManager.Instance.GetString("DBAdmin_GetTPUpdateCommands_Update");
            dbAdapter.UpdateCommand = new OleDbCommand(sql, dbConnection, dbTransaction);

            dbAdapter.UpdateCommand.Parameters.Add("@Group1TP", OleDbType.Currency, 15, "Group1TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group2TP", OleDbType.Currency, 15, "Group2TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group3TP", OleDbType.Currency, 15, "Group3TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group4TP", OleDbType.Currency, 15, "Group4TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group5TP", OleDbType.Currency, 15, "Group5TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group6TP", OleDbType.Currency, 15, "Group6TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group7TP", OleDbType.Currency, 15, "Group7TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group8TP", OleDbType.Currency, 15, "Group8TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group9TP", OleDbType.Currency, 15, "Group9TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group10TP", OleDbType.Currency, 15, "Group10TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group11TP", OleDbType.Currency, 15, "Group11TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group12TP", OleDbType.Currency, 15, "Group12TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group13TP", OleDbType.Currency, 15, "Group13TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group14TP", OleDbType.Currency, 15, "Group14TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group15TP", OleDbType.Currency, 15, "Group15TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group16TP", OleDbType.Currency, 15, "Group16TP");
            dbAdapter.UpdateCommand.Parameters.Add("@Group17TP", OleDbType.Currency, 15, "Group17TP");
            // The key parameters close the list, matching the WHERE placeholders that follow the
            // 17 TP values.
            dbAdapter.UpdateCommand.Parameters.Add("@EmployeeNo", OleDbType.BigInt, 10, "EmployeeNo");
            dbAdapter.UpdateCommand.Parameters.Add("@PeriodNo", OleDbType.BigInt, 10, "PeriodNo");
        }

        /// <summary>
        /// Method to get the SQL for getting the relevant group sql information
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        private string GetPaymentRecordsSQL(ReportOptions options, bool GetCoCostsAdjustments)
        {
            // Two query shapes: a week and month range taken from the history options, or a whole
            // thousand-block range for co-cost adjustments.
            if (!GetCoCostsAdjustments)
            {
                int weekTo = 0, monthTo = 0;
                // The week range runs from WeekNo to HistoryWeekTo when a history end is set:
                // WeekNo 5 with HistoryWeekTo 9 gives 5 to 9, and with HistoryWeekTo 0 gives 5 to
                // 5.
                if (options.WeekNo > 0)
                {
                    if (options.HistoryWeekTo > 0)
                        weekTo = options.HistoryWeekTo;
                    else
                        weekTo = options.WeekNo;
                }
                else
                {
                    // A zero or negative WeekNo is written back to the caller's options as 0, so
                    // later code that reads options sees the cleared value.
                    options.WeekNo = 0;
                    weekTo = 0;
                }

                if (options.MonthNo > 0)
                {
                    if (options.HistoryMonthTo > 0)
                        monthTo = options.HistoryMonthTo;
                    else
                        monthTo = options.MonthNo;
                }
                else
                {
                    // The month side follows the same rule, and a non-positive MonthNo is also
                    // stored back into the options as 0.
                    options.MonthNo = 0;
                    monthTo = 0;
                }
          
                // The four values fill placeholders {0} to {3} in this order: week from, week to,
                // month from, month to.
                return string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GetPaymentRecordsSQL_SelectWithoutCoCostAdjusments"), options.WeekNo, weekTo, options.MonthNo, monthTo);
            }
            else
            {
                int period = 0;
                int OriginalCoCostsToPeriod = 0;

                const int ENDLINKVALUEMONTH = 1000;
                const int ENDLINKVALUEWEEK = 1000;
                // A non-zero MonthNo wins; the week number is used only when the month is 0.
                if (options.MonthNo != 0)
                {
                    // Integer division drops the last three digits: MonthNo 7003 gives period 7000
                    // and an upper bound of 7999, the same form as the year-end key built in
                    // PopulateEmployeeAdjustmentValues.
                    period = (options.MonthNo / ENDLINKVALUEMONTH) * ENDLINKVALUEMONTH;
                    OriginalCoCostsToPeriod = period + ENDLINKVALUEMONTH - 1;
                }
                else
                {
                    period = (options.WeekNo / ENDLINKVALUEWEEK) * ENDLINKVALUEWEEK;
                    OriginalCoCostsToPeriod = period + ENDLINKVALUEWEEK - 1;
                }
                // Argument order: block start, block end, then the raw WeekNo and MonthNo.
                return string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GetPaymentRecordsSQL_SelectWithCoCostAdjusments"), period, OriginalCoCostsToPeriod, options.WeekNo, options.MonthNo);
            }
        }

        /// <summary>
        /// method to set all Group YTD values in a row to their absolute values.
        /// </summary>
        /// <param name="row"></param>
        private void SetYTDsPositive(DataRow row)
        {
            // Only groups 1 to 13 are rewritten; columns Group14YTD to Group17YTD keep their
            // stored values.
            for (int i = 1; i <= 13; i++)
            {
                row["Group" + i + "YTD"] = Math.Abs(DataAccess.ReadDBDecimal(row["Group" + i + "YTD"], 0));
            }
        }



        /// <summary>
        /// method to get all Group TP values in a row and set nulls to Zero.
        /// </summary>
        /// <param name="row"></param>
        private void SetTPNullsToZero(DataRow row)
        {
            for (int i = 1; i <= 13; i++)
            {
                // Each TP value is read back with a default of 0 and stored again, which replaces
                // empty cells in groups 1 to 13; groups 14 to 17 are not touched.
                row["Group" + i + "TP"] = DataAccess.ReadDBDecimal(row["Group" + i + "TP"], 0);
            }
        }

        #endregion

        /// <summary>
        /// The table is cleared only when ResetData is set; otherwise the copy for periodString is
        /// added to the rows already there.
        /// </summary>
        public void CreateREPOEmployeeHoursPaidTable(ReportOptions options, string periodString)
        {
            if (options.ResetData)
                REPOEditor.ClearREPOTable("EmployeeHoursPaid", "");
            REPOEditor.CopyTableToRepo("EmployeeHoursPaid", periodString);
        }

        public void CreateREPOEmployeeAdditionsTable(ReportOptions options)
        {
            if (options.ResetData)
                REPOEditor.ClearREPOTable("EmployeeAdditions", "");

            // The resource filter is filled with the single value 0, and EmployeeAdjustments rows
            // are copied into EmployeeAdditions using it.
            string AdjustmentNos = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOEmployeeAdditionsTable_Insert"), 0); 

            REPOEditor.CopyREPOToREPOTable("EmployeeAdjustments", "EmployeeAdditions", AdjustmentNos);
        }

        public void CreateREPOEmployeeDeductions(ReportOptions options)
        {
            if (options.ResetData)
                REPOEditor.ClearREPOTable("EmployeeDeductions", "");

            // Same copy as for additions, but the filter is filled with the three values 1, 2 and
            // 3 and the target is EmployeeDeductions.
            string AdjustmentNos = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOEmployeeDeductions_Insert"), 1, 2, 3);
                        
            REPOEditor.CopyREPOToREPOTable("EmployeeAdjustments", "EmployeeDeductions", AdjustmentNos);
        }
       
        /// <summary>
        /// Method to populate the EmployeePayAndDeds table for the MSReports database
        /// </summary>
        /// <param name="options"></param>
        /// <param name="whereClause"></param>
        /// <param name="preReq"></param>
        public void CreateEmpPayDedsDatabase(ReportOptions options, ReportPrerequisites preReq, IReport report, string whereClause = "")
        {
            #region Declarations

            // database objects
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbDataAdapter dbAdapter = null;
            OleDbTransaction dbTransaction = null;

            // datasets
            DataSet empPayDedsSet = null;

            // data rows
            DataRow dataRow = null;

            // other declarations
            int adjRowNo = 1;
            int empPayDedsRowNo = 0;
            #endregion

            // Without the prerequisite flag, the method returns before clearing or reading
            // anything.
            if (!preReq.PopulatePaymentDeduction)
                return;

            if (options.ResetData)
            {
                // clear all the pay/ded tables in one operation
                var tablesToClear = new Dictionary<string, string>();
                // Ten tables are cleared, EmpPayDeds1 to EmpPayDeds10, which at 100 adjustments
                // per table covers adjustment numbers 1 to 1000.
                for (int tableNo = 1; tableNo <= 10; tableNo++)
                {
                    tablesToClear.Add($"EmpPayDeds{tableNo}", "");
                }
                REPOEditor.ClearREPOTables(tablesToClear);
                tablesToClear = null;
            }

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
                {
                    // The Jet IN clause reads the company database's table over the REPO
                    // connection; the location is placed inside single quotes, so it must not
                    // contain a quote character.
                    string sql = "SELECT EmployeeNo, PeriodNo, AdjustmentNo, CalculatedValue, ValueToDate FROM EmployeeAdjustments IN '" + CompanyDBLocation + "'";

                    if (!string.IsNullOrWhiteSpace(whereClause))
                    {
                        // A caller-supplied where clause is added as raw SQL, and the week and
                        // month options are then ignored.
                        sql = sql + " WHERE " + whereClause;
                    }
                    else
                    {
                        //If weeknumber and history week to is populated this means that data between these two period numbers should me loaded together (Mostly Via VE)
                        // we need to added where statements to that effect before the query is concatenated
                        if (options.WeekNo != 0)
                        {
                            if (options.HistoryWeekTo != 0)
                            {
                                // WeekNo 5 with HistoryWeekTo 8 produces " (periodNo >= 5 And
                                // periodNo <= 8) "; with HistoryWeekTo 0, only period 5 is
                                // matched.
                                whereClause = (" (periodNo >= " + options.WeekNo + " And periodNo <= " + options.HistoryWeekTo + ") ");
                            }
                            else
                            {
                                whereClause = (" (periodNo = " + options.WeekNo + ")");
                            }
                        }

                        // Week and month conditions are joined with OR, so a row matching either
                        // range is read.
                        if (!string.IsNullOrWhiteSpace(whereClause) && options.MonthNo != 0)
                            whereClause += " OR ";

                        if (options.MonthNo != 0)
                        {
                            if (options.HistoryMonthTo != 0)
                            {
                                whereClause += (" (periodNo >= " + options.MonthNo + " And periodNo <= " + options.HistoryMonthTo + ") ");
                            }
                            else
                            {
                                whereClause += (" (periodNo = " + options.MonthNo + ")");
                            }
                        }

                        // When WeekNo and MonthNo are both 0, no WHERE is added and every
                        // EmployeeAdjustments row is read.
                        if (!string.IsNullOrWhiteSpace(whereClause))
                            sql = sql + " WHERE " + whereClause;
                    }

                    // Rows come grouped by employee and period with adjustment numbers ascending;
                    // within one employee and period, the table number therefore only rises.
                    sql += " ORDER BY EmployeeNo, PeriodNo, AdjustmentNo ";

                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql))
                    {
                        // The transaction is started after the reader opens, and is handed to
                        // every fill and update that follows.
                        dbTransaction = dbConnection.BeginTransaction();

                        int empNo = 0;
                        int periodNo = 0;
                        bool refreshData = true;

                        while (dbReader.Read())
                        {
                            int adjustment = DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0);

                            // work out the AdjRowNo
                            if (DataAccess.ReadDBDecimal(adjustment, 0) % 100 == 0)
                                adjRowNo = adjustment / 100;
                            else
                                adjRowNo = (adjustment / 100) + 1;

                            // Adjustments map to tables in blocks of 100 by rounding up: 100 goes
                            // to table 1, 101 to table 2 and 250 to table 3. A change of table
                            // flushes the loaded one and loads the next.
                            if (adjRowNo != empPayDedsRowNo)
                            {
                                if (dataRow != null)
                                {
                                    // if the Next Emp Pay Ded Table to populate is different to the old one, update and replace
                                    UpdateDataSet(dbTransaction, dbAdapter, empPayDedsSet, "EmpPayDeds", empPayDedsRowNo);
                                    // A new transaction is started after the flush so the fill of
                                    // the next table has one to join; UpdateDataSet receives the
                                    // old transaction object.
                                    dbTransaction = dbConnection.BeginTransaction();
                                }

                                // With refresh set to true, a new DataSet and adapter are loaded
                                // for the new table, replacing the caller's references through
                                // ref.
                                dataRow = GetEmpPayDedsRow(ref dbConnection, ref dbReader, ref dbTransaction, ref dbAdapter, ref empPayDedsSet, adjRowNo, true);
                                // The table number now loaded is remembered, so later rows in the
                                // same block reuse it.
                                empPayDedsRowNo = adjRowNo;
                            }
                            else
                            {
                                // we'll need to refresh the data if the employee no. and period no. have changed
                                if (dataRow == null)
                                    refreshData = true;
                                else
                                    refreshData = DataAccess.ReadDBInteger(dataRow["EmployeeNo"], 0) != empNo && DataAccess.ReadDBInteger(dataRow["PeriodNo"], 0) != periodNo;

                                // Refreshing here calls GetEmpPayDedsRow with false, which reuses
                                // the table already loaded and only finds or adds the row for the
                                // reader's current employee and period.
                                if (refreshData)
                                    dataRow = GetEmpPayDedsRow(ref dbConnection, ref dbReader, ref dbTransaction, ref dbAdapter, ref empPayDedsSet, adjRowNo, false);
                            }

                            // The column base name uses the adjustment number padded to three
                            // digits: adjustment 7 writes EmployeeAdjustment007TP and
                            // EmployeeAdjustment007YTD.
                            string fieldname = "EmployeeAdjustment" + adjustment.ToString("000");

                            // For Multi reports a value is stored only when the row's period lies
                            // in [WeekNo, HistoryWeekTo] or [MonthNo, HistoryMonthTo]; with a
                            // history end of 0, that range can only match periods from its start
                            // up to 0.
                            if (report.Type == ReportType.Multi)
                            {
                                //Ensure that only the Appropriate Values are Added for the correct payment periods
                                if ((DataAccess.ReadDBInteger(dataRow["PeriodNo"], 0) >= options.WeekNo && DataAccess.ReadDBInteger(dataRow["PeriodNo"], 0) <= options.HistoryWeekTo) || (DataAccess.ReadDBInteger(dataRow["PeriodNo"], 0) >= options.MonthNo && DataAccess.ReadDBInteger(dataRow["PeriodNo"], 0) <= options.HistoryMonthTo))
                                {
                                    // TP takes the reader's CalculatedValue and YTD takes its
                                    // ValueToDate, each with 0 when empty.
                                    dataRow[fieldname + "TP"] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0.00M);
                                    dataRow[fieldname + "YTD"] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0.00M);
                                }
                            }
                            else
                            {
                                dataRow[fieldname + "TP"] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0.00M);
                                dataRow[fieldname + "YTD"] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0.00M);
                            }

                        }
                        // After the last reader row, the table still loaded is flushed using the
                        // last table number computed.
                        UpdateDataSet(dbTransaction, dbAdapter, empPayDedsSet, "EmpPayDeds", adjRowNo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rollback applies to whichever transaction is current, which after a table switch
                // is the one begun at the switch.
                if (dbTransaction != null)
                    dbTransaction.Rollback();

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name));

                throw;
            }
            finally
            {
                // The reader is closed before the connection it runs on.
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseDataSet(ref empPayDedsSet);
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref dbConnection);

                dbTransaction = null;
                dataRow = null;
            }
        }


        /// <summary>
        /// Method to retrieve an Employee pay and deduction row for a dataset
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="dbReader"></param>
        /// <param name="dbTransaction"></param>
        /// <param name="dbAdapter"></param>
        /// <param name="empPayDedsSet"></param>
        /// <param name="tableNo"></param>
        /// <param name="refreshData"></param>
        /// <returns></returns>
        private DataRow GetEmpPayDedsRow(ref OleDbConnection dbConnection, ref OleDbDataReader dbReader, ref OleDbTransaction dbTransaction, ref OleDbDataAdapter dbAdapter, ref DataSet empPayDedsSet, int tableNo, bool refreshData = true)
        {
            string sql = null;
            string tableName = null;
            DataRow dataRow = null;

            try
            {
                // The table number picks the physical table: 3 reads and writes EmpPayDeds3.
                tableName = "EmpPayDeds" + tableNo;
                if (refreshData)
                {
                    // A refresh replaces the caller's DataSet through ref, and the fill replaces
                    // the adapter the same way, so later updates target this table.
                    empPayDedsSet = new DataSet();
                    sql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GetEmpPayDedsRow_Select"), tableName);
                    DataAccess.FillDataSet(dbConnection, ref dbAdapter, ref empPayDedsSet, sql, tableName, dbTransaction, true);
                    // The (EmployeeNo, PeriodNo) key makes the Find below work; without a refresh,
                    // the key set at the last load is reused.
                    empPayDedsSet.Tables[tableName].PrimaryKey = new DataColumn[2] { empPayDedsSet.Tables[tableName].Columns["EmployeeNo"], empPayDedsSet.Tables[tableName].Columns["PeriodNo"] };
                }

                // The key is taken from the reader's current row, not from the row returned last
                // time.
                dataRow = empPayDedsSet.Tables[tableName].Rows.Find(new object[2] { DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0), DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0) });

                if (dataRow == null)
                {
                    // A pair not yet in the table gets a new row with only its keys set, so the
                    // adapter inserts it on the next update.
                    dataRow = empPayDedsSet.Tables[tableName].NewRow();

                    dataRow["EmployeeNo"] = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
                    dataRow["PeriodNo"] = DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0);

                    empPayDedsSet.Tables[tableName].Rows.Add(dataRow);
                }
            }
            finally
            {
                // No catch here: a failed fill or Find propagates to the caller, whose catch rolls
                // back and logs.
                sql = null;
                tableName = null;
            }

            // The returned row belongs to empPayDedsSet, so values written into it are sent by the
            // next update of that set.
            return dataRow;
        }

        //prepopulate the REPO with the active employees' details
        public void CreateREPORTIMissingData()
        {
            OleDbConnection dbConnection = null;
            OleDbCommand command = null;
            string insertCommand = null;
            string selectCommand = null;
            try
            {
                // The connection goes to the company database; the REPO database is reached
                // through the IN clause of the insert.
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
                {
                    // PeriodDates in the REPO database is cleared before the insert, whether or
                    // not the insert succeeds.
                    REPOEditor.ClearREPOTable("PeriodDates", "");

                    // Only employees whose ActiveStatus is 1, 2 or 3 are selected.
                    selectCommand = " SELECT EmployeeNo, EmployeeCode, Surname, Forename1, NINo, DOB, Address1, Address2, Address5 FROM Employees " +
                            " WHERE (Employees.ActiveStatus in (1,2,3)) ";
                    // A single INSERT ... SELECT statement copies the selected rows straight into
                    // the REPO Employees table; the REPO location is quoted the same way as the
                    // company location elsewhere.
                    insertCommand = "INSERT INTO Employees(EmployeeNo, EmployeeCode, Surname, Forename1, NINo, DOB, Address1, Address2, Address5) IN '" + RepoDBLocation + "' " + selectCommand;

                    command = new OleDbCommand(insertCommand, dbConnection);

                    // The prepared command is passed in with empty strings and null for the other
                    // arguments; no transaction is used, so whatever the insert writes is not
                    // rolled back on failure.
                    DataAccess.Insert(dbConnection, "", "", "", null, command);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the class and method names and then rethrown.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name));

                throw;
            }
            finally
            {
                command = null;
                DataAccess.CloseConnection(ref dbConnection);
                insertCommand = null;
                selectCommand = null;
            }
        }

    }
}
