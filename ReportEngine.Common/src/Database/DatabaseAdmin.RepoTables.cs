/*
 * Builds and refreshes the Report Engine (repo) database tables that reports read, mostly from
 * data in the company database. Each method either runs SQL text, taken from EngineResourceManager
 * resource strings or built inline, or hands copying and clearing to REPOEditor. Methods that open
 * their own connection log any exception through Logger and rethrow it unchanged. They close their
 * reader and connection in finally, and roll back a transaction when one was begun. Callers must
 * respect some ordering: CreateREPOPaymentTable clears, fills and then updates EmployeePayments,
 * and CreateAdjustmentGroupsTable copies CompanyAdjustments before it totals adjustment values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System.Reflection;
using System.Data.Odbc;


namespace ReportEngine.Common.Database
{
	public partial class DatabaseAdmin
	{
		/// <summary>
		/// Runs the single update statement stored under the
		/// DBAdmin_UpdateREPOEmployeePaymentsTable_Update resource key against the repo database,
		/// inside one transaction. If OpenConnection returns false, nothing runs and no error is
		/// raised.
		/// </summary>
		public void UpdateREPOEmployeePaymentsTable()
		{
			OleDbConnection dbConnection = null;
			OleDbTransaction transaction = null;
			string sqlCommand = null;

			try
			{
				// Opens the Report engine connection
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					// The transaction is begun before the update so that a failing update can be
					// rolled back in the catch block.
					transaction = dbConnection.BeginTransaction();

					sqlCommand = EngineResourceManager.Instance.GetString("DBAdmin_UpdateREPOEmployeePaymentsTable_Update");
					DataAccess.Update(dbConnection, sqlCommand, transaction);

					// Commit is reached only when DataAccess.Update returned without throwing.
					transaction.Commit();
				}
			}
			catch (Exception ex)
			{
				// If OpenConnection throws before BeginTransaction, transaction is still null, so
				// Rollback is only called when a transaction exists.
				if (transaction != null)
				{
					transaction.Rollback();
				}
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				// A bare throw keeps the original stack trace for the caller.
				// CreateREPOPaymentTable calls this method and logs the same exception a second
				// time.
				throw;
			}
			finally
			{
				// The connection is closed on every path, whether the transaction was committed,
				// rolled back or never begun.
				DataAccess.CloseConnection(ref dbConnection);
				sqlCommand = null;
				transaction = null;
			}
		}

		/// <summary>
		/// Returns INSERT statement text and does not execute it. periodString and
		/// employeeSelectionString are raw SQL conditions pasted in verbatim, and whitespace-only
		/// values count as absent. Example: "PeriodNo = 3" and "EmployeeNo = 7" give the select
		/// plus " WHERE PeriodNo = 3 AND EmployeeNo = 7 AND  EmployeePayments.taxperiods &gt; 0".
		/// The double space comes from the literal's leading space.
		/// </summary>
		public string BuildEmployeePaymentsSQL(string periodString, string employeeSelectionString = "")
		{
			string sqlSelectCommand = EngineResourceManager.Instance.GetString("DBAdmin_BuildEmployeePaymentsSQL_Select");

			// The taxperiods filter is always added, after the period and employee selection when
			// either is given, so rows with zero tax periods are never included.
			if (!string.IsNullOrWhiteSpace(periodString) || !string.IsNullOrWhiteSpace(employeeSelectionString))
			{
				string whereClause = "";

				if (!string.IsNullOrWhiteSpace(periodString))
				{
					whereClause += periodString;
				}

				if (!string.IsNullOrWhiteSpace(employeeSelectionString))
				{
					// AND is added only when a period condition already precedes it. An employee
					// condition on its own therefore starts the clause directly.
					whereClause += (!string.IsNullOrWhiteSpace(whereClause)) ? " AND " : "";
					whereClause += employeeSelectionString;
				}

				// By this point whereClause always holds at least one non-blank condition, so this
				// AND is always added.
				whereClause += (!string.IsNullOrWhiteSpace(whereClause)) ? " AND " : "";
				whereClause += " EmployeePayments.taxperiods > 0";

				sqlSelectCommand += " WHERE " + whereClause;
			}
			else
			{
				// With neither filter given, the clause holds only the taxperiods test.
				sqlSelectCommand += " WHERE EmployeePayments.taxperiods > 0";
			}

			// The resource text's format items receive RepoDBLocation first and the finished
			// select text second.
			string sqlInsertCommand = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_BuildEmployeePaymentsSQL_Insert"),
				RepoDBLocation, sqlSelectCommand);

			return sqlInsertCommand;
		}

		/// <summary>
		/// Looks up the category and type of one company adjustment in the company database and
		/// adds amount into the matching TP totals of row. OpenConnection is evaluated before
		/// int.TryParse, so a non-numeric adjustmentNo still opens and closes a connection, changes
		/// nothing and raises no error. Example: a before-tax category, Type 0, amount 50,
		/// BeforeTaxAdditionsTP 20 and GrossTaxableTP 1000 give 70 and 1050.
		/// </summary>
		public void PopulateCompanyAdjustmentFiedsForRow(ref DataRow row, string adjustmentNo, decimal amount)
		{
			// Create an OleDbConnection object
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;
			int adjustmentNumber;

			try
			{
				// Opens the Report engine connection
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, "") && int.TryParse(adjustmentNo, out adjustmentNumber))
				{
					// Create command class
					string sqlCommand = "SELECT Category, Type FROM CompanyAdjustments WHERE AdjustmentNo = " + adjustmentNumber;

					if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlCommand))
					{
						// If several CompanyAdjustments rows share the AdjustmentNo, the amount is
						// applied once for each of them.
						while (dbReader.Read())
						{
							// The stored integer is cast straight to the enum. A category that
							// matches no case below leaves the row unchanged.
							AdjustmentCategoriesForEmployeePayments adjustmentCategory = (AdjustmentCategoriesForEmployeePayments)DataAccess.ReadDBInteger(dbReader["Category"]);

							switch (adjustmentCategory)
							{
								case AdjustmentCategoriesForEmployeePayments.ApplyBeforeTaxAndNICalc:
								case AdjustmentCategoriesForEmployeePayments.ApplyBeforeTaxCalcOnly:
								case AdjustmentCategoriesForEmployeePayments.TeachersPensionEE:
									// A Type of 0 is booked as an addition. Any other Type value
									// goes to the deductions column, and the amount is subtracted
									// there.
									if (DataAccess.ReadDBInteger(dbReader["Type"]) == 0)
									{
										row["BeforeTaxAdditionsTP"] = DataAccess.ReadDBDecimal(row["BeforeTaxAdditionsTP"]) + amount;

									}
									else
									{
										row["BeforeTaxDeductionsTP"] = DataAccess.ReadDBDecimal(row["BeforeTaxDeductionsTP"]) - amount;
									}
									// Amounts that are before tax are added to GrossTaxable
									row["GrossTaxableTP"] = DataAccess.ReadDBDecimal(row["GrossTaxableTP"]) + amount;
									break;

								// After-tax categories change only the after-tax columns and leave
								// GrossTaxableTP as it was.
								case AdjustmentCategoriesForEmployeePayments.ApplyAfterTaxAndNICalc:
								case AdjustmentCategoriesForEmployeePayments.CommunityChargeAOEEnglandWales:
									if (DataAccess.ReadDBInteger(dbReader["Type"]) == 0)
									{
										row["AfterTaxAdditionsTP"] = DataAccess.ReadDBDecimal(row["AfterTaxAdditionsTP"]) + amount;

									}
									else
									{
										row["AfterTaxDeductionsTP"] = DataAccess.ReadDBDecimal(row["AfterTaxDeductionsTP"]) - amount;
									}
									break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
			}
		}

		/// <summary>
		/// Copies the listed EmployeePayments columns into QRWCosting through
		/// REPOEditor.CopyREPOToREPOTable. A blank periodString copies every row. QRWCosting is not
		/// cleared here; CreateREPODummyCostingTable clears it when ResetData is set.
		/// </summary>
		public void CreateQRWCostingTable(string periodString)
		{
			// Create sql command
			string sqlCommand = "INSERT INTO QRWCosting " +
				"SELECT EmployeeNo, PayrunPeriodNo, DepartmentNo," +
					"SalaryPaidTP, SSPPaidTP, SMPPaidTP, TaxPaidTP, EmployeeNITP, EmployerNITP, ActualPayTP, GrossTaxableTP," +
					"BeforeTaxAdditionsTP, AfterTaxAdditionsTP " +
				"FROM EmployeePayments " +
				(!string.IsNullOrWhiteSpace(periodString) ? "WHERE " + periodString : "");

			// Build temp query and copy
			REPOEditor.CopyREPOToREPOTable("EmployeePayments", "QRWCosting", sqlCommand);
		}

		/// <summary>
		/// Clears EmployeeNIEarnings, gets the paid employee numbers from the company database, and
		/// builds a PeriodNIEarnings list for each employee for taxYear. It adds one dataset row
		/// per earnings entry, then writes all rows with a single adapter Update inside one
		/// transaction. letterNo counts NILetter changes in each employee's sequence, so letters A,
		/// A, M, A give 1, 1, 2, 3.
		/// </summary>
		public void CreateREPOEmployeeNIEarningsTable(string periodString, int taxYear, string employeeSelectionString = "")
		{
			// Empty the adjustment audit table                
			REPOEditor.ClearREPOTable("EmployeeNIEarnings", "");

			// Now load current paid employee numbers from selection string			
			List<int> paidEmployeeNos = Tools.GetPaidEmployeeNumbers(CompanyDBLocation, periodString, employeeSelectionString);

			OleDbTransaction transaction = null;
			OleDbDataAdapter dataAdapter = null;
			OleDbConnection dbConnection = null;
			DataSet NIEarningsData = null;
			// The starting value of 1 is never used, because the loop resets the counter to 0 for
			// each employee before its first row.
			int letterNo = 1;

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					transaction = dbConnection.BeginTransaction();

					// Loads the table inside the transaction so that the adapter has a schema and
					// a select command for the later Update.
					DataAccess.FillDataSet(dbConnection, ref dataAdapter, ref NIEarningsData, "SELECT * FROM EmployeeNIEarnings", "EmployeeNIEarnings", transaction);
					
					paidEmployeeNos.ForEach(paidEmployee =>
					{
						PeriodNIEarnings niEarnings = new PeriodNIEarnings(CompanyDBLocation, paidEmployee, taxYear);
						letterNo = 0;

						string lastNILetter = "";

						niEarnings.ForEach(earnings =>
						{
							// lastNILetter starts empty, so the first entry normally raises
							// letterNo to 1. An entry whose NILetter is itself empty would stay at
							// 0.
							if (earnings.NILetter != lastNILetter)
							{
								lastNILetter = earnings.NILetter;
								letterNo++;
							}

							// Rows are only added in memory here. Nothing reaches the database
							// until dataAdapter.Update runs.
							InsertNIEarningsIntoDataSet(dbConnection, ref NIEarningsData, earnings, letterNo);

							return;
						});
					});

					// OleDbCommandBuilder attaches to the adapter and generates its insert, update
					// and delete commands from the select command. It must exist before Update
					// even though cb is not referenced again.
					OleDbCommandBuilder cb = new OleDbCommandBuilder(dataAdapter);

					// With AcceptChangesDuringUpdate set, each row is marked unchanged once it has
					// been written.
					dataAdapter.AcceptChangesDuringUpdate = true;

					// Every Added row is sent as an INSERT, and the commit follows only if all of
					// them succeed.
					dataAdapter.Update(NIEarningsData, "EmployeeNIEarnings");
					transaction.Commit();
				}
			}
			catch (Exception ex)
			{
				// The error may come before the transaction was started, so Rollback is only
				// called when a transaction exists.
				if (transaction != null)
				{
					transaction.Rollback();
				}
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				transaction = null;
				DataAccess.CloseConnection(ref dbConnection);
				dataAdapter = null;
				NIEarningsData = null;
			}
		}

		/// <summary>
		/// Adds one row, built from niEarnings with the given letterNo, to the EmployeeNIEarnings
		/// table of dsData. That table must already exist in the dataset with these columns, or the
		/// lookup or assignment fails. The row gets Added state and is written later by the
		/// caller's adapter Update.
		/// </summary>
		public void InsertNIEarningsIntoDataSet(OleDbConnection dbConnection, ref DataSet dsData, NIEarnings niEarnings,
		int letterNo)
		{
			DataRow dataRow = dsData.Tables["EmployeeNIEarnings"].NewRow();
			dataRow["EmployeeNo"] = niEarnings.EmployeeNumber;
			dataRow["PeriodNo"] = niEarnings.PeriodNo;
			dataRow["LetterNo"] = letterNo;
			dataRow["NILetter"] = niEarnings.NILetter;
			dataRow["GrossNIAble"] = niEarnings.GrossNIable;
			dataRow["Earnings1a"] = niEarnings.NIEarnings1A;
			dataRow["Earnings1b"] = niEarnings.NIEarnings1B;
			dataRow["Earnings1c"] = niEarnings.NIEarnings1C;
			dataRow["Earnings1d"] = niEarnings.NIEarnings1D;
			dataRow["Earnings1e"] = niEarnings.NIEarnings1E;
			dataRow["EmployeesNI"] = niEarnings.EmployeeNI;
			dataRow["EmployersNI"] = niEarnings.EmployersNI;

			dsData.Tables["EmployeeNIEarnings"].Rows.Add(dataRow);
		}

		/// <summary>
		/// Writes one NI earnings row straight away through a parameterised command, optionally
		/// joining the caller's transaction.
		/// </summary>
		public void InsertNIEarningsForEmployee(OleDbConnection dbConnection, NIEarnings niEarnings,
		int letterNo, OleDbTransaction dbTransaction = null)
		{
			// insert the record
			string sqlCommand = "INSERT INTO EmployeeNIEarnings (EmployeeNo, PeriodNo, LetterNo, NILetter, GrossNIAble, " +
			"Earnings1a, Earnings1b, Earnings1c, Earnings1d, Earnings1e, EmployeesNI, EmployersNI) " +
			" VALUES ( @EmployeeNo, @PeriodNo, @LetterNo, @NILetter, @GrossNIAble, @Earnings1a, @Earnings1b, @Earnings1c, @Earnings1d, @Earnings1e, @EmployeesNI, @EmployersNI)";

			// OleDb binds parameters by position, not by name. The AddWithValue calls below must
			// keep the same order as the VALUES list; reordering either one would shift values
			// into the wrong columns.
			OleDbCommand cmd = new OleDbCommand(sqlCommand, dbConnection, dbTransaction);

			// add the parameters
			cmd.Parameters.AddWithValue("EmployeeNo", niEarnings.EmployeeNumber);
			cmd.Parameters.AddWithValue("PeriodNo", niEarnings.PeriodNo);
			cmd.Parameters.AddWithValue("LetterNo", letterNo);
			cmd.Parameters.AddWithValue("NILetter", niEarnings.NILetter);
			cmd.Parameters.AddWithValue("GrossNIAble", niEarnings.GrossNIable);
			cmd.Parameters.AddWithValue("Earnings1a", niEarnings.NIEarnings1A);
			cmd.Parameters.AddWithValue("Earnings1b", niEarnings.NIEarnings1B);
			cmd.Parameters.AddWithValue("Earnings1c", niEarnings.NIEarnings1C);
			cmd.Parameters.AddWithValue("Earnings1d", niEarnings.NIEarnings1D);
			cmd.Parameters.AddWithValue("Earnings1e", niEarnings.NIEarnings1E);
			cmd.Parameters.AddWithValue("EmployeesNI", niEarnings.EmployeeNI);
			cmd.Parameters.AddWithValue("EmployersNI", niEarnings.EmployersNI);

			// The prepared command is passed to DataAccess.Update together with dbTransaction.
			DataAccess.Update(dbConnection, "",	dbTransaction, cmd);
		}

		/// <summary>
		/// Saves an Access query, qBaseCosting, over CostConsolidation. A leading 'P' or 'H' on
		/// Element is stripped into StrippedElement and flagged as Adjustment or Factor. Example:
		/// "H123" gives StrippedElement "123", Factor True and Adjustment False. "X9" stays "X9"
		/// with both flags False.
		/// </summary>
		public void CreateBaseCostingQuery()
		{
			// Create the CostConsolidation query on the Report Engine database
			string sqlCommand =
				"SELECT EmpCode,PeriodNumber,CostCentre,Nominal," +
				"IIf(Left$([Element],1)='P' OR Left$([Element],1)='H',Right$([Element],Len([Element])-1),[Element]) AS StrippedElement," +
				"Amount,AmountPosted,ProcessFlag,AnalysisID,IIf(Left$([Element],1)='H',True,False) AS Factor,IIf(Left$([Element],1)='P',True,False) AS Adjustment,HoursWorked " +
				"FROM CostConsolidation";

			REPOEditor.CreateREPOQuery("qBaseCosting", sqlCommand);
		}

		/// <summary>
		/// Clears before copying. Swapping the two calls would empty the freshly copied
		/// CompanyDepartments table.
		/// </summary>
		public void CreateREPOCompanyDepartments()
		{
			try
			{
				// Copy CompanyDepartments into repodata
				REPOEditor.ClearREPOTable("CompanyDepartments");
				REPOEditor.CopyTableToRepo("CompanyDepartments");
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
		}

		public void CreateREPOEmployees()
		{
			try
			{
				// Copy Employees into repodata
				REPOEditor.ClearREPOTable("Employees");
				REPOEditor.CopyTableToRepo("Employees");
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
		}

		/// <summary>
		/// Unlike the neighbouring Employees copy, Employees2 is copied without clearing the repo
		/// table first.
		/// </summary>
		public void CreateREPOEmployees2()
		{
			try
			{
				REPOEditor.CopyTableToRepo("Employees2");
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
		}

		/// <summary>
		/// Drops the repo EmployeeExtraData table entirely, rather than just its rows, and then
		/// recreates it.
		/// </summary>
		public void CreateREPOEmployeeExtraData()
		{
			string sqlCommand = null;

			try
			{
				// Copy EmployeeExtraData into RepoData
				REPOEditor.DeleteREPOTable("EmployeeExtraData");

				// SELECT ... INTO ... IN 'path' is Access SQL. It creates the table inside the
				// repo database file while reading EmployeeExtraData from the source connection.
				sqlCommand = "SELECT * INTO EmployeeExtraData IN '" + RepoDBLocation + "' FROM EmployeeExtraData ";

				Dictionary<string, string> parameters = new Dictionary<string, string>();

				// SELECT INTO creates a table without keys, so the key column is named separately
				// through this parameter entry.
				parameters.Add("PrimaryKey", "EmployeeNo");

				REPOEditor.CopyTableToRepo("EmployeeExtraData", sqlCommand, parameters);

			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
		}			

		/// <summary>
		/// Reads the company's extra-field definitions using a resource select formatted with
		/// CompanyDBLocation, then inserts one repo row. That row sets each column Extra&lt;n&gt;
		/// to the caption of field n. Rows with TypeCode of 0 or less are skipped. If no definition
		/// qualifies, the insert still runs with empty field and value lists.
		/// </summary>
		public void CreateREPOCompanyExtraFields()
		{
			// Create an OleDbConnection object
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;

			string sqlCommand = null;
			string sqlCommandFields = null;
			string sqlCommandValues = null;

			Dictionary<string, string> rowValues = null;

			try
			{
				// Opens the Report engine connection
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					// Create command class
					sqlCommand = String.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateRepoCompanyExtraFields_Select"), CompanyDBLocation);

					if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlCommand))
					{
						rowValues = new Dictionary<string, string>();

						while (dbReader.Read())
						{
							if (DataAccess.ReadDBInteger(dbReader["TypeCode"]) > 0)
							{
								// Each tab holds five field slots. Example: TabNumber 2 and
								// FieldNumber 3 give (2 - 1) * 5 + 3 = 8, so the column is Extra8.
								int fieldNo = ((DataAccess.ReadDBInteger(dbReader["TabNumber"]) - 1) * 5) + DataAccess.ReadDBInteger(dbReader["FieldNumber"]);
								// Captions become quoted SQL literals with inner quotes doubled,
								// so O'Neil becomes 'O''Neil'. Two definitions that map to the
								// same fieldNo make Dictionary.Add throw, and that error is logged
								// and rethrown.
								rowValues.Add("Extra" + fieldNo, "\'" + DataAccess.ReadDBString(dbReader["Caption"]).Replace("\'", "\'\'") + "\'");
							}
						}

						// A Dictionary enumerates Keys and Values in matching order, so each
						// column name lines up with its caption literal.
						sqlCommandFields = string.Join(", ", rowValues.Keys);
						sqlCommandValues = string.Join(", ", rowValues.Values);

						sqlCommand = String.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateRepoCompanyExtraFields_Insert"), sqlCommandFields, sqlCommandValues);
						// The insert runs on the open connection without a transaction.
						DataAccess.Insert(dbConnection, sqlCommand);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);

				sqlCommand = null;
				sqlCommandFields = null;
				sqlCommandValues = null;
				rowValues = null;
			}
		}

		/// <summary>
		/// With resetData false, the rows are appended to whatever MainCostCentre already holds.
		/// The method has no try/catch, so errors reach the caller without being logged here.
		/// </summary>
		public void CreateREPOMainCostCentreTable(bool resetData)
		{
			string sqlCommand = null;

			// Empty the main cost centre table in the Report Engine database
			if (resetData)
			{
				REPOEditor.ClearREPOTable("MainCostCentre");
			}

			// Copy the main cost centre table into the Report Engine database
			sqlCommand = String.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateRepoMainCostCentreTable_Insert"), RepoDBLocation);

			REPOEditor.CopyTableToRepo("MainCostCentre", sqlCommand, new Dictionary<string, string>());
		}

		/// <summary>
		/// Fills FactorCosting, AdjustmentCosting and QRWCosting in the repo database. The two
		/// inline inserts add one row per Employees record and carry only the employee and
		/// department numbers.
		/// </summary>
		public void CreateREPODummyCostingTable(ReportOptions options)
		{
			string sqlCommand = null;

			try
			{
				// When ResetData is false, the tables are not cleared, and each call adds the
				// inserted rows again.
				if (options.ResetData)
				{
					REPOEditor.ClearREPOTable("FactorCosting");
					REPOEditor.ClearREPOTable("AdjustmentCosting");
					REPOEditor.ClearREPOTable("QRWCosting");
				}

				// The IN clause targets the repo file, and Employees is read from the source
				// connection that CopyTableToRepo uses.
				sqlCommand = "INSERT INTO FactorCosting (EmpCode, CostCentre) IN '" + RepoDBLocation + "' " +
					"SELECT Employees.EmployeeNo, Employees.DepartmentNo FROM Employees";

				REPOEditor.CopyTableToRepo("FactorCosting", sqlCommand, new Dictionary<string, string>());

				// Create the AdjustmentCosting table on the Report Engine database
				sqlCommand = String.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateRepoDummyCostingTable_AdjustmentCosting_Insert"), RepoDBLocation);
				REPOEditor.CopyTableToRepo("AdjustmentCosting", sqlCommand, new Dictionary<string, string>());

				// Create the QRW Costing table on the Report Engine database
				sqlCommand = "INSERT INTO QRWCosting (EmployeeNo, departmentNo) IN '" + RepoDBLocation + "' " +
					"SELECT Employees.EmployeeNo, Employees.DepartmentNo FROM Employees";

				REPOEditor.CopyTableToRepo("QRWCosting", sqlCommand, new Dictionary<string, string>());
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				sqlCommand = null;
			}
		}

		/// <summary>
		/// Writes companyReturn.AmountPaid into column AmountPaid&lt;monthNo&gt; and marks
		/// Notes&lt;monthNo&gt; with "*" when the return has non-blank notes. monthNo 4 uses
		/// AmountPaid4 and Notes4. Blank notes leave the Notes column untouched.
		/// </summary>
		private static void GetAmountPaidForMonth(DataRow row, CompanyReturn companyReturn, int monthNo)
		{
			row["AmountPaid" + monthNo] = companyReturn.AmountPaid;
			if (!string.IsNullOrWhiteSpace(companyReturn.Notes))
			{ row["Notes" + monthNo] = "*"; }
		}

		/// <summary>
		/// Rebuilds EmployeePayments through a new DatabaseAdmin built from options, not through
		/// this instance. The steps run in order: clear, create, update only when creation returned
		/// true, and finally delete rows with ActualPayTP = 0 unless preReq.AllowZeroTP is set.
		/// </summary>
		public void CreateREPOPaymentTable(ReportOptions options, ReportPrerequisites preReq, string periodString, string employeeSelectionString = "")
		{
			DatabaseAdmin dbAdmin = new DatabaseAdmin(options);

			try
			{
				dbAdmin.REPOEditor.ClearREPOTable("EmployeePayments");

				// The second argument to ClearREPOTable further down is a row condition, so only
				// zero-pay rows are removed there.
				if (dbAdmin.CreateREPOEmployeePaymentsTable(periodString, employeeSelectionString))
				{
					dbAdmin.UpdateREPOEmployeePaymentsTable();
				}

				// Clear zero TP records out if we aren't allowed to print them
				if (!preReq.AllowZeroTP)
				{ dbAdmin.REPOEditor.ClearREPOTable("EmployeePayments", "ActualPayTP = 0"); }
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbAdmin = null;
			}
		}

		/// <summary>
		/// For each employee with more than one EmployeePayments row, deletes the rows whose
		/// WeeklyPay equals the test CurrentPayFrequency = 'M'. Example: employee 12 with frequency
		/// 'M' loses rows with WeeklyPay true and keeps rows with WeeklyPay false. If all of an
		/// employee's rows share one WeeklyPay value, they are all deleted or all kept.
		/// </summary>
		public void ClearDuplicatePaymentRecords()
		{
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;
			OleDbTransaction transaction = null;

			try
			{
				// Opens the Report engine connection
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					//Create transaction
					transaction = dbConnection.BeginTransaction();

					// Create command class
					string sqlCommand = "SELECT EmployeeNo FROM EmployeePayments GROUP BY EmployeeNo " +
						"HAVING Count(*) > 1 ";

					// The reader stays open while the deletes run on the same connection and
					// transaction. The single commit covers every employee.
					if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlCommand, false, transaction))
					{
						while (dbReader.Read())
						{
							int empNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"]);
							// The employee number is concatenated as an integer, so the subquery
							// matches the Employees row with that number.
							string condition =
								" EmployeeNo = " + empNo + " AND WeeklyPay = " +
								"(SELECT IIF(CurrentPayFrequency = 'M', true, false) " +
								"FROM Employees " +
								"WHERE EmployeeNo = " + empNo +") ";

							DataAccess.Update(dbConnection, "DELETE * FROM EmployeePayments WHERE " + condition, transaction);
						}
					}

					// Commit Transaction
					transaction.Commit();
				}
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}

				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
				transaction = null;
			}
		}

		/// <summary>
		/// Copies pay and deduction adjustments into the repo EmployeeAdjustments table. The
		/// resource select is formatted with RepoDBLocation, and periodString is appended verbatim
		/// as a WHERE clause when it is not blank.
		/// </summary>
		public void CreateREPOPayDedsTable(ReportOptions options, string periodString)
		{
			string sqlCommand = null;

			try
			{
				if (options.ResetData)
				{
					REPOEditor.ClearREPOTable("EmployeeAdjustments");
				}

				sqlCommand = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateREPOPayDedsTable_Select"), RepoDBLocation);

				if (!string.IsNullOrWhiteSpace(periodString))
				{
					sqlCommand += " WHERE " + periodString;
				}

				REPOEditor.CopyTableToRepo("EmployeeAdjustments", sqlCommand, new Dictionary<string, string>());

			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				sqlCommand = null;
			}
		}

		/// <summary>
		/// Defaults GetCoCostAdjustments to false.
		/// </summary>
		public void CreateAdjustmentGroupsTable(ReportOptions options)
		{
			// by default we dont want co cost adjustments
			CreateAdjustmentGroupsTable(options, false);
		}

		/// <summary>
		/// Copies CompanyAdjustments, then totals company adjustment values, then employee
		/// adjustment values, always in this order.
		/// </summary>
		public void CreateAdjustmentGroupsTable(ReportOptions options, bool GetCoCostAdjustments)
		{
			PopulateCompanyAdjustmentTable();

			PopulateCompanyAdjustmentValues();

			PopulateEmployeeAdjustmentValues(options, GetCoCostAdjustments);
		}

		/// <summary>
		/// Clears before copying so that the repo table ends up holding only the freshly copied
		/// rows.
		/// </summary>
		public void PopulateCompanyAdjustmentTable()
		{
			// Empty the company adjustments table in the Report Engine database
			REPOEditor.ClearREPOTable("CompanyAdjustments");

			// Copy the company adjustments table into the Report Engine database
			REPOEditor.CopyTableToRepo("CompanyAdjustments");
		}

		/// <summary>
		/// Loads AdjGroups keyed on employee and period, and reads the employee adjustments. For
		/// each adjustment it finds or creates the (EmployeeNo, PeriodNo) row and adds the signed
		/// value into Group&lt;n&gt;TP. Example: employee 5, period 3, group 2 with value 40 gives
		/// Group2TP 40; a second read for the same key and group with value 10 brings it to 50.
		/// </summary>
		private void PopulateCompanyAdjustmentValues()
		{
			// Create an OleDbConnection object
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;
			OleDbDataAdapter dataAdapter = null;
			OleDbTransaction transaction = null;

			DataSet dsData = null;
			string sqlCommand = "";

			try
			{
				// Opens the Report engine connection
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					transaction = dbConnection.BeginTransaction();

					//Create the PopulateCompanyAdjustmentValues dataAdapter
					sqlCommand = EngineResourceManager.Instance.GetString("DBAdmin_PopulateCompanyAdjustmentValues_Select");

					// The primary key below is what makes Rows.Find work. Setting it throws if the
					// loaded rows repeat an (EmployeeNo, PeriodNo) pair or hold null in either
					// column.
					DataAccess.FillDataSet(dbConnection, ref dataAdapter, ref dsData, sqlCommand, "AdjGroups", transaction);
					// Add Primary keys to table
					dsData.Tables["AdjGroups"].PrimaryKey 
						= new[] { dsData.Tables["AdjGroups"].Columns["EmployeeNo"], dsData.Tables["AdjGroups"].Columns["PeriodNo"]};

					sqlCommand = EngineResourceManager.Instance.GetString("DBAdmin_PopulateCompanyAdjustmentValues_SelectEmployeeAdjustments");

					if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlCommand, false, transaction))
					{
						while (dbReader.Read())
						{
							DataRow rowUpdate = dsData.Tables["AdjGroups"].Rows.Find(new object[] { 
								DataAccess.ReadDBInteger(dbReader["EmployeeNo"]),
								DataAccess.ReadDBInteger(dbReader["PeriodNo"])});

							// An unseen employee and period pair gets a new row, which is inserted
							// by the later Update.
							if (rowUpdate == null)
							{
								rowUpdate = dsData.Tables["AdjGroups"].NewRow();
								rowUpdate["EmployeeNo"] = DataAccess.ReadDBInteger(dbReader["EmployeeNo"]);
								rowUpdate["PeriodNo"] = DataAccess.ReadDBInteger(dbReader["PeriodNo"]);

								// Update the Adjustment table
								dsData.Tables["AdjGroups"].Rows.Add(rowUpdate);
							}

							// A report group of 0 adds no amount, but the row is still created and
							// its nulls are still set.
							ReportGroup reportGroup = Tools.GetEnumValue<ReportGroup>(DataAccess.ReadDBInteger(dbReader["ReportGroup"]).ToString());

							if (reportGroup != 0)
							{
								// The column name comes from the group number, so group 7 uses
								// Group7TP. A group with no matching column throws, and the whole
								// transaction rolls back.
								rowUpdate["Group" + ((int)reportGroup).ToString() + "TP"] = DataAccess.ReadDBDecimal(rowUpdate["Group" + ((int)reportGroup).ToString() + "TP"]) + ReportGroupValue(dbReader, reportGroup);
							}

							// Applied after every reader row, so rows created here end with zeros
							// rather than nulls.
							SetTPNullsToZero(rowUpdate);
						}

						// The adapter's update commands are set up only after all rows have
						// changed and before Update writes them.
						GetTPUpdateCommands(ref dataAdapter, dbConnection, ref transaction);
						dataAdapter.AcceptChangesDuringUpdate = true;
						dataAdapter.Update(dsData, "AdjGroups");

						// Commit the transaction to apply the changes
						transaction.Commit();

					}
				}
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				transaction = null;
				DataAccess.CloseDataSet(ref dsData);
				DataAccess.CloseAdapter(ref dataAdapter);
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
			}
		}

		/// <summary>
		/// Returns CalculatedValue negated when the group is TeachersER and Type maps to the enum's
		/// zero value, or when the group is PenEmployer or ERStakeholder and Type is Deduction.
		/// Example: PenEmployer, Deduction, 25 gives -25.
		/// </summary>
		private decimal ReportGroupValue(OleDbDataReader dbReader, ReportGroup reportGroup)
		{
			AdjustmentPayDedSubClassification payDed = Tools.GetEnumValue<AdjustmentPayDedSubClassification>(DataAccess.ReadDBInteger(dbReader["Type"]).ToString());

			// Deductions from employers contributions need to be negative
			if (reportGroup == ReportGroup.TeachersER && payDed == 0)
			{ return -DataAccess.ReadDBDecimal(dbReader["CalculatedValue"]); }
			else if (reportGroup == ReportGroup.PenEmployer || (reportGroup == ReportGroup.ERStakeholder))
			{
				if (payDed == AdjustmentPayDedSubClassification.Deduction)
				{ return -DataAccess.ReadDBDecimal(dbReader["CalculatedValue"]); }
			}

			// Every other combination returns the stored value unchanged.
			return DataAccess.ReadDBDecimal(dbReader["CalculatedValue"]);
		}
	}
}
