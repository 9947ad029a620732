/*
 * Builds the per-employee payslip tables in the repository database: a rates table with slots for
 * hours, rate, factor and rounded amount, and paired adjustments and additions/deductions tables.
 * Each table is keyed by employee, or by employee and period for multi-period reports.
 * CreateRatesForPayslip and CreateAdjustmentsAndPayDedsForPayslip each open a connection, load
 * their target tables into a DataSet, fill numbered slot columns from readers, write back through
 * command builders and commit one transaction. In the adjustments path, the first
 * EmployeeAdjustments row seen for a key creates that key's table rows, resets the ref additions
 * and deductions counters to 1 and pulls statutory values through CreatePayslipDatabase. A final
 * pass adds rows with those statutory values for keys the adjustments pass never created, and rate
 * and adjustment slots stop at 20.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System.Data;
using System.Collections.Generic;

namespace ReportEngine.Common.Database
{
	public partial class DatabaseAdmin
	{
		/// <summary>
		/// Fills statutory values into a newly created pair of payslip rows from the employee's
		/// EmployeePayments record for the period. The ref counters carry slot positions between
		/// calls: PopulateStatutoryPayments receives additionsCount by ref. The NI, postgraduate
		/// loan, student loan and tax credit helpers get additionsCount by value and
		/// deductionsCount by ref, so only deductionsCount changes they make reach the caller. If
		/// no payments row matches, the rows keep only their key columns.
		/// </summary>
		private void CreatePayslipDatabase(OleDbConnection dbConnection, DataRow adjRow, DataRow addDedsRow, OleDbTransaction dbTransaction, ref int additionsCount, ref int deductionsCount, int empNo, int periodNo, bool taxableNonTaxable)
		{
			OleDbDataAdapter dbAdapter = null;
			DataSet empPaymentsDataSet = null;

			try
			{
				// The connection and transaction belong to the caller, so the finally block below
				// closes only the DataSet and adapter created here.
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					DataRow empPaymentsRow = GetEmployeePaymentsRow(dbTransaction, empNo, periodNo, dbConnection, ref dbAdapter,
																			ref empPaymentsDataSet);
					if (empPaymentsRow != null)
					{
						PopulateStatutoryPayments(adjRow, addDedsRow, ref additionsCount, empPaymentsRow);

						#region NI Adjustment Values
						PopulateNIAdjustmentValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
												   DataAccess.ReadDBDecimal(empPaymentsRow["NIAdjEmployee"], 0));
						#endregion
						#region PGL
						PopulatePostgraduateLoanValues(adjRow, addDedsRow, additionsCount, ref deductionsCount, 
							DataAccess.ReadDBDecimal(empPaymentsRow["PGLThisPeriod"], 0),
													   DataAccess.ReadDBDecimal(empPaymentsRow["NIAdjEmployee"], 0), 
													taxableNonTaxable);
						#endregion
						#region Student Loan
						PopulateStudentLoanValues(adjRow, addDedsRow, additionsCount, ref deductionsCount, 
							DataAccess.ReadDBDecimal(empPaymentsRow["StudentLoanTP"], 0), 
							DataAccess.ReadDBDecimal(empPaymentsRow["SLThisPeriod"], 0), 
							DataAccess.ReadDBDecimal(empPaymentsRow["PGLThisPeriod"], 0), 
							DataAccess.ReadDBDecimal(empPaymentsRow["NIAdjEmployee"], 0), 
							taxableNonTaxable);
						#endregion
						#region Tax Credit
						PopulateTaxCreditValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
													DataAccess.ReadDBDecimal(empPaymentsRow["TaxCreditTP"], 0), 
													taxableNonTaxable);
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and rethrown so that the caller's catch can roll back its transaction.
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseDataSet(ref empPaymentsDataSet);
				DataAccess.CloseAdapter(ref dbAdapter);
			}
		}

		/// <summary>
		/// Loads the EmployeePayments rows selected by a resource-held query for this employee and
		/// period, then picks out the single row that matches a three-part key.
		/// </summary>
		private static DataRow GetEmployeePaymentsRow(OleDbTransaction dbTransaction, int empNo, int periodNo, OleDbConnection dbConnection,
										ref OleDbDataAdapter dbAdapter, ref DataSet empPaymentsDataSet)
		{
			// The SQL text comes from the resource manager, with the employee number and period
			// number formatted into placeholders 0 and 1.
			string empPaymentsSql = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_GEtEmployeePaymentsRow_Select"), empNo, periodNo);
			DataAccess.FillDataSet(dbConnection, ref dbAdapter, ref empPaymentsDataSet, empPaymentsSql, "EmployeePayments", dbTransaction, true);
			// A primary key must be set on the filled table before Rows.Find can be used, because
			// Find throws on a table without one. When nothing matches, Find returns null, and the
			// caller checks for that.
			empPaymentsDataSet.Tables["EmployeePayments"].PrimaryKey = new DataColumn[]
				{ empPaymentsDataSet.Tables["EmployeePayments"].Columns["EmployeeNo"],
				  empPaymentsDataSet.Tables["EmployeePayments"].Columns["WeeklyPay"],
				  empPaymentsDataSet.Tables["EmployeePayments"].Columns["PayrunPeriodNo"]
				};
			// The WeeklyPay part of the key is derived from the period number and is true when the
			// last three digits are below 100. For example, period 2052 gives 52 and true, while
			// period 2105 gives 105 and false.
			DataRow empPaymentsRow = empPaymentsDataSet.Tables["EmployeePayments"].Rows.Find(new object[]
							{ empNo, periodNo % 1000 < 100, periodNo } );
			return empPaymentsRow;
		}

		/// <summary>
		/// Rebuilds RatesForPayslip, or MultiRatesForPayslip for multi-period reports, with up to
		/// 20 rate slots per row taken from the hours-paid query. Each slot holds a narrative name,
		/// hours, rate, factor, and an amount equal to hours times rate times factor rounded to two
		/// places.
		/// </summary>
		private void CreateRatesForPayslip(ReportPrerequisites preRequisites, bool multiPeriodReport = false)
		{
			OleDbConnection dbConnection = null;
			OleDbTransaction dbTransaction = null;
			OleDbDataReader dbReader = null;
			OleDbDataAdapter dbAdapter = null;
			DataSet dataSet = null;
			string selectSQL = "";
			string field = "";

			// Narratives are loaded from the company database before the transaction starts. The
			// out value field comes back as FactorNo or RateNo; it names the reader column used as
			// the dictionary key and is also substituted into the hours query.
			Dictionary<int, string> narrativeList = GetNarrativeList(preRequisites, out field);

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					// All changes to the rates table are made inside this transaction, which is
					// committed only after Update succeeds.
					dbTransaction = dbConnection.BeginTransaction();

					string dataTableName;
					if (multiPeriodReport)
						dataTableName = "MultiRatesForPayslip";
					else
						dataTableName = "RatesForPayslip";

					selectSQL = "SELECT * FROM " + dataTableName;

					DataAccess.FillDataSet(dbConnection, ref dbAdapter, ref dataSet, selectSQL, dataTableName, dbTransaction, true);

					// The in-memory key matches the report type, so Rows.Find below can locate an
					// existing row per employee, or per employee and period.
					if (multiPeriodReport)
						dataSet.Tables[dataTableName].PrimaryKey = new DataColumn[] { dataSet.Tables[dataTableName].Columns["EmployeeNo"], dataSet.Tables[dataTableName].Columns["PeriodNo"] };
					else
						dataSet.Tables[dataTableName].PrimaryKey = new DataColumn[] { dataSet.Tables[dataTableName].Columns["EmployeeNo"] };

					selectSQL = string.Format(EngineResourceManager.Instance.GetString("DBAdmin_CreateRatesForPayslip_SelectEmployeeHoursPaid"), field);

					if (DataAccess.OpenReader(dbConnection, ref dbReader, selectSQL, false, dbTransaction))
					{
						// ratesCount is the next free slot in the current row and survives from
						// one reader row to the next; empNo is set only when a new row is created.
						int empNo = 0;
						int ratesCount = 0;

						while (dbReader.Read())
						{
							DataRow row;
							if (multiPeriodReport)
								row = dataSet.Tables[dataTableName].Rows.Find(new object[] { DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0), DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0) });
							else
								row = dataSet.Tables[dataTableName].Rows.Find(new object[] { DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0) });

							// A reader row whose key has no table row yet starts a new row and
							// resets the slot counter to 1. Reader rows for an existing key keep
							// filling slots from wherever the counter stands.
							if (row == null)
							{
								row = dataSet.Tables[dataTableName].NewRow();
								empNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
								row["EmployeeNo"] = empNo;
								if (multiPeriodReport)
									row["PeriodNo"] = DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0);
								ratesCount = 1;
								dataSet.Tables[dataTableName].Rows.Add(row);
							}

							// Only slots 1 to 20 are filled; once the counter passes 20, later
							// reader rows for the same row are ignored.
							if (ratesCount <= 20)
							{
								// A reader row takes a slot only when both hours and factor are
								// non-zero, so zero lines leave no gap in the slot numbering.
								if (DataAccess.ReadDBDecimal(dbReader["HoursWorked"], 0) != 0 && DataAccess.ReadDBDecimal(dbReader["FactorValue"], 0) != 0)
								{
									// A positive narrative number is looked up in the dictionary,
									// and a number that is absent throws KeyNotFoundException,
									// which rolls the whole transaction back. A zero or negative
									// number gets a single space as its name.
									if (DataAccess.ReadDBDecimal(dbReader[field], 0) > 0)
									{
										row["RatesRateName" + ratesCount] = narrativeList[DataAccess.ReadDBInteger(dbReader[field], 0)];
									}
									else
									{
										row["RatesRateName" + ratesCount] = " ";
									}

									row["RatesHours" + ratesCount] = DataAccess.ReadDBDecimal(dbReader["HoursWorked"], 0);
									row["RatesRate" + ratesCount] = DataAccess.ReadDBDecimal(dbReader["RatePaid"], 0);
									row["RatesFactor" + ratesCount] = DataAccess.ReadDBDecimal(dbReader["FactorValue"], 0);

									// Worked example: 1 hour at rate 0.25 with factor 0.5 gives
									// 0.125. AwayFromZero rounds this to 0.13, where the default
									// banker's rounding would give 0.12.
									decimal calculatedValue = DataAccess.ReadDBDecimal(dbReader["HoursWorked"], 0) * DataAccess.ReadDBDecimal(dbReader["RatePaid"], 0) * DataAccess.ReadDBDecimal(dbReader["FactorValue"], 0);

									row["RatesAmount" + ratesCount] = Math.Round(calculatedValue, 2, MidpointRounding.AwayFromZero);

									ratesCount++;
								}

							}
						}

						// Constructing the builder attaches it to the adapter, so Update can
						// generate insert and update commands for new and changed rows.
						new OleDbCommandBuilder(dbAdapter);
						dbAdapter.AcceptChangesDuringUpdate = true;
						// AcceptChangesDuringUpdate marks each row unchanged as it is written.
						dbAdapter.Update(dataSet, dataTableName);
						dbTransaction.Commit();
					}

				}
			}
			catch (Exception ex)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				selectSQL = null;
				dbTransaction = null;

				DataAccess.CloseDataSet(ref dataSet);
				DataAccess.CloseAdapter(ref dbAdapter);
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
			}
		}

		/// <summary>
		/// Reads the factor or rate list from the company database and maps each factor or rate
		/// number to its narrative text. The text is fetched with a separate query per row, using
		/// that row's NarrativeNo.
		/// </summary>
		private Dictionary<int, string> GetNarrativeList(ReportPrerequisites preRequisites, out string field)
		{
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;
			Dictionary<int, string> list = new Dictionary<int, string>();
			field = "";
			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
				{
					// Any Narrative value other than Factor or Rate opens no reader, which leaves
					// field empty and the returned dictionary empty.
					switch (preRequisites.Narrative)
					{
						case NarrativePrereq.Factor:
							DataAccess.OpenReader(dbConnection, ref dbReader, EngineResourceManager.Instance.GetString("DbAdmin_GetNarrativeList_SelectFactors"), false);
							field = "FactorNo";
							break;
						case NarrativePrereq.Rate:
							DataAccess.OpenReader(dbConnection, ref dbReader, EngineResourceManager.Instance.GetString("DbAdmin_GetNarrativeList_SelectRates"), false);
							field = "RateNo";
							break;
					}

					if (dbReader != null)
					{
						while (dbReader.Read())
						{
							int narrativeNum = DataAccess.ReadDBInteger(dbReader["NarrativeNo"], 0);
							int rateNum = DataAccess.ReadDBInteger(dbReader[field], 0);
							string narrative = DataAccess.SelectString(dbConnection, string.Format(EngineResourceManager.Instance.GetString("DbAdmin_GetNarrativeList_SelectNarrative"), narrativeNum), "");

							// Add throws on a repeated factor or rate number, and the catch below
							// then replaces the whole result with an empty dictionary.
							list.Add(rateNum, narrative);
						}
					}
				}


				return list;
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				// Errors are logged and not rethrown, so the caller gets a dictionary rather than
				// an exception; field keeps whatever value it had reached before the failure.
				return new Dictionary<int, string>();
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
			}
		}


		/// <summary>
		/// Rebuilds the adjustments table and the additions/deductions table, using the
		/// Multi-prefixed tables for multi-period reports. Both tables are updated in one
		/// transaction and committed together, and a failure rolls both back. Company adjustment
		/// definitions are loaded first, outside the transaction, and handed down for
		/// per-adjustment lookups.
		/// </summary>
		private void CreateAdjustmentsAndPayDedsForPayslip(ReportPrerequisites preRequisites, bool multiPeriodReport = false)
		{
			OleDbConnection dbConnection = null;
			OleDbTransaction dbTransaction = null;
			OleDbDataAdapter dbAdapter = null;
			OleDbCommand payslipUpdateCommand = null;
			OleDbCommand payslipInsertCommand = null;
			OleDbCommand payDedsUpdateCommand = null;
			OleDbCommand payDedsInsertCommand = null;
			DataSet dataSet = null;
			// This DataSet may be null, and every later use checks for that before reading
			// CompanyAdjustments.
			DataSet companyAdjustmentsDataSet = GetCompanyAdjustmentsDB();

			string dataTableAdj;
			string dataTableAddDeds;

			if (multiPeriodReport)
			{
				dataTableAdj = "MultiAdjustmentsForPayslip";
				dataTableAddDeds = "MultiAddsDedsForPayslip";
			}
			else
			{
				dataTableAdj = "AdjustmentsForPayslip";
				dataTableAddDeds = "AddsDedsForPayslip";
			}

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData, ""))
				{
					dbTransaction = dbConnection.BeginTransaction();

					Int32 additionsCount = 0;
					Int32 deductionsCount = 0;

					List<string> primaryKeyList;
					if (multiPeriodReport)
						primaryKeyList = new List<string>() { "EmployeeNo", "PeriodNo" };
					else
						primaryKeyList = new List<string>() { "EmployeeNo" };

					// The same adapter is populated twice, so the builder commands for the
					// adjustments table are captured here, right after the first load. The
					// commands for the additions/deductions table are captured after the second
					// load.
					DataAccess.PopulateDataSetTable(dbConnection, dbTransaction, ref dbAdapter, ref dataSet, dataTableAdj, primaryKeyList);
					payslipUpdateCommand = new OleDbCommandBuilder(dbAdapter).GetUpdateCommand();
					payslipInsertCommand = new OleDbCommandBuilder(dbAdapter).GetInsertCommand();

					DataAccess.PopulateDataSetTable(dbConnection, dbTransaction, ref dbAdapter, ref dataSet, dataTableAddDeds, primaryKeyList);

					PopulateAdjustmentsAndPayDeds(preRequisites, dbConnection, dbTransaction, dataSet, companyAdjustmentsDataSet, ref additionsCount, ref deductionsCount, multiPeriodReport);
					payDedsUpdateCommand = new OleDbCommandBuilder(dbAdapter).GetUpdateCommand();
					payDedsInsertCommand = new OleDbCommandBuilder(dbAdapter).GetInsertCommand();

					dbAdapter.AcceptChangesDuringUpdate = true;

					// The adapter is switched between the two captured command pairs so that each
					// Update writes to its own table.
					dbAdapter.UpdateCommand = payslipUpdateCommand;
					dbAdapter.InsertCommand = payslipInsertCommand;
					dbAdapter.Update(dataSet, dataTableAdj);
					dbAdapter.UpdateCommand = payDedsUpdateCommand;
					dbAdapter.InsertCommand = payDedsInsertCommand;
					dbAdapter.Update(dataSet, dataTableAddDeds);

					// Committed only after both Updates have succeeded.
					dbTransaction.Commit();
				}
			}
			catch (Exception ex)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbTransaction = null;

				DataAccess.CloseDataSet(ref dataSet);
				DataAccess.CloseAdapter(ref dbAdapter);
				DataAccess.CloseConnection(ref dbConnection);
				payslipUpdateCommand = null;
				payDedsUpdateCommand = null;
			}
		}

		/// <summary>
		/// Walks EmployeeAdjustments and fills the two in-memory tables, looking up the existing
		/// table rows for each reader row's key. Rows with a non-zero CalculatedValue take the
		/// with-values path, which fills an adjustment slot; zero-value rows take the
		/// without-values path. employeeNo and periodNo live outside the loop and are passed by ref
		/// so the handlers can record the key of any row they create.
		/// </summary>
		private void PopulateAdjustmentsAndPayDeds(ReportPrerequisites preRequisites, OleDbConnection dbConnection, OleDbTransaction dbTransaction, DataSet dataSet,
												DataSet companyDataSet, ref Int32 additionsCount, ref Int32 deductionsCount, bool multiPeriodReport = false)
		{
			OleDbDataReader dbReader = null;
			string selectSQL = null;
			string dataTableAdj;
			string dataTableAddDeds;

			if (multiPeriodReport)
			{
				dataTableAdj = "MultiAdjustmentsForPayslip";
				dataTableAddDeds = "MultiAddsDedsForPayslip";
			}
			else
			{
				dataTableAdj = "AdjustmentsForPayslip";
				dataTableAddDeds = "AddsDedsForPayslip";
			}

			try
			{
				// The ORDER BY keeps each key's rows together, so the counters that are reset when
				// a key's rows are created go on counting across that key's remaining adjustments.
				selectSQL = "SELECT AdjustmentNo, CalculatedValue, ValueToDate, EmployeeNo, PeriodNo, Type, IsPensionRefund FROM EmployeeAdjustments ";

				if (multiPeriodReport)
					selectSQL += " ORDER BY EmployeeNo, PeriodNo, AdjustmentNo ";
				else
					selectSQL += " ORDER BY EmployeeNo, AdjustmentNo ";


				if (DataAccess.OpenReader(dbConnection, ref dbReader, selectSQL, false, dbTransaction))
				{
					Int32 employeeNo = 0;
					Int32 periodNo = 0;

					while (dbReader.Read())
					{
						List<string> primaryKeyList;
						if (multiPeriodReport)
							primaryKeyList = new List<string>() { "EmployeeNo", "PeriodNo" };
						else
							primaryKeyList = new List<string>() { "EmployeeNo" };

						// The handlers treat a null adjRow as a key that has no rows yet, and they
						// create both rows together.
						DataRow adjRow = DataAccess.GetDataTableRow(dataSet, dbReader, dataTableAdj, primaryKeyList);
						DataRow addDedsRow = DataAccess.GetDataTableRow(dataSet, dbReader, dataTableAddDeds, primaryKeyList);

						if (DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0) != 0)
						{
							PopulateAdjustmentsAndPayDedsWithValues(dbConnection, preRequisites, dbTransaction, dbReader, dataSet, ref adjRow, ref addDedsRow,
										companyDataSet, ref additionsCount, ref deductionsCount, ref employeeNo, ref periodNo, multiPeriodReport);
						}
						else
						{
							PopulateAdjustmentsAndPayDedsWithoutValues(dbConnection, preRequisites, dbTransaction, dbReader, dataSet, ref adjRow, ref addDedsRow,
										companyDataSet, ref additionsCount, ref deductionsCount, ref employeeNo, ref periodNo, multiPeriodReport);
						}
					}
				}

				// Statutory values are populated separately so that every record receives them,
				// not only those that have adjustments.

				PopulateAdjustmentsAndPayDedsWithNoPayDeds(dbConnection, preRequisites, dbTransaction, dbReader, dataSet,
												ref additionsCount, ref deductionsCount, preRequisites.Populate == PopulatePrereq.T, multiPeriodReport);

			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				selectSQL = null;
			}
		}

		/// <summary>
		/// Adds payslip rows for each key returned by a resource-held query that has no adjustments
		/// row yet. The new rows are filled with statutory payment, NI, postgraduate loan, student
		/// loan and tax credit values read directly from that query's columns. Keys that already
		/// have a row are skipped, because CreatePayslipDatabase filled them when they were
		/// created.
		/// </summary>
		private void PopulateAdjustmentsAndPayDedsWithNoPayDeds(OleDbConnection dbConnection, ReportPrerequisites preRequisites, OleDbTransaction dbTransaction,
							OleDbDataReader dbReader, DataSet dataset, ref Int32 additionsCount, ref Int32 deductionsCount, bool taxableNonTaxable, bool multiPeriodReport = false)
		{
			string dataTableAdj;
			string dataTableAddDeds;

			if (multiPeriodReport)
			{
				dataTableAdj = "MultiAdjustmentsForPayslip";
				dataTableAddDeds = "MultiAddsDedsForPayslip";
			}
			else
			{
				dataTableAdj = "AdjustmentsForPayslip";
				dataTableAddDeds = "AddsDedsForPayslip";
			}

			string selectSql = EngineResourceManager.Instance.GetString("DBAdmin_PopulateAdjustmentsAndPayDedsWithNoPayDeds_Select");

			if (DataAccess.OpenReader(dbConnection, ref dbReader, selectSql, false, dbTransaction))
			{
				Int32 employeeNo = 0;
				Int32 periodNo = 0;

				while (dbReader.Read())
				{
					List<string> primaryKeyList;
					// In multi-period mode the key is looked up through PayrunPeriodNo, while the
					// new rows store the period in their PeriodNo column.
					if (multiPeriodReport)
						primaryKeyList = new List<string>() { "EmployeeNo", "PayrunPeriodNo" };
					else
						primaryKeyList = new List<string>() { "EmployeeNo" };

					DataRow adjRow = DataAccess.GetDataTableRow(dataset, dbReader, dataTableAdj, primaryKeyList);
					DataRow addDedsRow = DataAccess.GetDataTableRow(dataset, dbReader, dataTableAddDeds, primaryKeyList);

					if (adjRow == null)
					{
						// The counters restart at 1 for each new key, so its slots begin at the
						// first column.
						additionsCount = 1;
						deductionsCount = 1;
						adjRow = dataset.Tables[dataTableAdj].NewRow();
						addDedsRow = dataset.Tables[dataTableAddDeds].NewRow();
						employeeNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
						periodNo = DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"], 0);

						adjRow["EmployeeNo"] = employeeNo;
						addDedsRow["EmployeeNo"] = employeeNo;
						if (multiPeriodReport)
						{
							adjRow["PeriodNo"] = periodNo;
							addDedsRow["PeriodNo"] = periodNo;
						}

						dataset.Tables[dataTableAdj].Rows.Add(adjRow);
						dataset.Tables[dataTableAddDeds].Rows.Add(addDedsRow);

						// Uses the same call order and counter handling as CreatePayslipDatabase,
						// but is fed from this reader row instead of an EmployeePayments lookup.
						PopulateStatutoryPayments(adjRow, addDedsRow, ref additionsCount, dbReader);
						#region NI adjustment values
						PopulateNIAdjustmentValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
													DataAccess.ReadDBDecimal(dbReader["NIAdjEmployee"], 0));
						#endregion

						#region PGL
						PopulatePostgraduateLoanValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
													   DataAccess.ReadDBDecimal(dbReader["PGLThisPeriod"], 0),
													   DataAccess.ReadDBDecimal(dbReader["NIAdjEmployee"], 0), taxableNonTaxable);
						#endregion

						#region Student Loan
						PopulateStudentLoanValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
							DataAccess.ReadDBDecimal(dbReader["StudentLoanTP"], 0),
							DataAccess.ReadDBDecimal(dbReader["SLThisPeriod"], 0),
							DataAccess.ReadDBDecimal(dbReader["PGLThisPeriod"], 0),
							DataAccess.ReadDBDecimal(dbReader["NIAdjEmployee"], 0), taxableNonTaxable);
						#endregion

						#region Tax Credit
						PopulateTaxCreditValues(adjRow, addDedsRow, additionsCount, ref deductionsCount,
													DataAccess.ReadDBDecimal(dbReader["TaxCreditTP"], 0), taxableNonTaxable);
						#endregion
					}
				}
			}
		}

		/// <summary>
		/// Handles an adjustment whose CalculatedValue is zero. It acts only when the key has no
		/// rows yet and the adjustment number equals ExtraToDate or ExtraToDate2. In that case it
		/// creates both rows, fills statutory values and applies the two extra to-date settings; a
		/// zero-value adjustment for a key that already has rows is not used at all.
		/// </summary>
		private void PopulateAdjustmentsAndPayDedsWithoutValues(OleDbConnection dbConnection, ReportPrerequisites preRequisites, OleDbTransaction dbTransaction,
								OleDbDataReader dbReader, DataSet dataset, ref DataRow adjRow, ref DataRow addDedsRow, DataSet companyDataSet,
								ref Int32 additionsCount, ref Int32 deductionsCount, ref Int32 empNo, ref Int32 periodNo, bool multiPeriodReport = false)
		{
			string dataTableAdj;
			string dataTableAddDeds;

			if (multiPeriodReport)
			{
				dataTableAdj = "MultiAdjustmentsForPayslip";
				dataTableAddDeds = "MultiAddsDedsForPayslip";
			}
			else
			{
				dataTableAdj = "AdjustmentsForPayslip";
				dataTableAddDeds = "AddsDedsForPayslip";
			}
			if (adjRow == null)
			{
				if (DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0) == DataAccess.ReadDBInteger(preRequisites.ExtraToDate, 0)
					|| DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0) == DataAccess.ReadDBInteger(preRequisites.ExtraToDate2, 0))
				{
					additionsCount = 1;
					deductionsCount = 1;
					adjRow = dataset.Tables[dataTableAdj].NewRow();
					addDedsRow = dataset.Tables[dataTableAddDeds].NewRow();
					empNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
					periodNo = DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0);

					adjRow["EmployeeNo"] = empNo;
					addDedsRow["EmployeeNo"] = empNo;
					if (multiPeriodReport)
					{
						adjRow["PeriodNo"] = periodNo;
						addDedsRow["PeriodNo"] = periodNo;
					}

					dataset.Tables[dataTableAdj].Rows.Add(adjRow);
					dataset.Tables[dataTableAddDeds].Rows.Add(addDedsRow);
				}
				// Nothing more is done when adjRow stays null because the number did not match.
				if (adjRow == null)
					return;
				// Called only for the rows just created, with the key captured above and
				// taxable/non-taxable mode taken from whether Populate is T.
				CreatePayslipDatabase(dbConnection, adjRow, addDedsRow, dbTransaction, ref additionsCount, ref deductionsCount, empNo, periodNo, preRequisites.Populate == PopulatePrereq.T);
				if (companyDataSet != null)
				{
					DataRow companyRow = companyDataSet.Tables["CompanyAdjustments"].Rows.Find(new object[] { DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0) });

					if (companyRow != null)
					{
						ShowExtraToDate(preRequisites.ExtraToDate, 1, dbReader, adjRow, companyRow);
						ShowExtraToDate(preRequisites.ExtraToDate2, 2, dbReader, adjRow, companyRow);
					}
				}
			}
		}

		/// <summary>
		/// Handles an adjustment with a non-zero CalculatedValue. If the key has no rows yet, both
		/// rows are created, the counters are reset to 1 and statutory values are filled first.
		/// Then, when the adjustment number is found in CompanyAdjustments, the method fills an
		/// adjustment slot and an addition or deduction entry.
		/// </summary>
		private void PopulateAdjustmentsAndPayDedsWithValues(OleDbConnection dbConnection, ReportPrerequisites preRequisites, OleDbTransaction dbTransaction,
						OleDbDataReader dbReader, DataSet dataset, ref DataRow adjRow, ref DataRow addDedsRow, DataSet companyAdjustmentsDataSet,
						ref Int32 additionsCount, ref Int32 deductionsCount, ref Int32 empNo, ref Int32 periodNo, bool multiPeriodReport = false)
		{
			string dataTableAdj;
			string dataTableAddDeds;

			if (multiPeriodReport)
			{
				dataTableAdj = "MultiAdjustmentsForPayslip";
				dataTableAddDeds = "MultiAddsDedsForPayslip";
			}
			else
			{
				dataTableAdj = "AdjustmentsForPayslip";
				dataTableAddDeds = "AddsDedsForPayslip";
			}

			if (adjRow == null)
			{
				additionsCount = 1;
				deductionsCount = 1;
				adjRow = dataset.Tables[dataTableAdj].NewRow();
				addDedsRow = dataset.Tables[dataTableAddDeds].NewRow();
				empNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"], 0);
				periodNo = DataAccess.ReadDBInteger(dbReader["PeriodNo"], 0);

				adjRow["EmployeeNo"] = empNo;
				addDedsRow["EmployeeNo"] = empNo;
				if (multiPeriodReport)
				{
					adjRow["PeriodNo"] = periodNo;
					addDedsRow["PeriodNo"] = periodNo;
				}

				dataset.Tables[dataTableAdj].Rows.Add(adjRow);
				dataset.Tables[dataTableAddDeds].Rows.Add(addDedsRow);

				CreatePayslipDatabase(dbConnection, adjRow, addDedsRow, dbTransaction, ref additionsCount, ref deductionsCount, empNo, periodNo, preRequisites.Populate == PopulatePrereq.T);
			}

			if (companyAdjustmentsDataSet != null)
			{
				DataRow companyRow = companyAdjustmentsDataSet.Tables["CompanyAdjustments"].Rows.Find(
									new object[] { DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0) });
				if (companyRow != null)
				{
					#region Adjustments
					// The adjustment slot is the next combined position. A new row with both
					// counters at 1 uses slot 1; with additionsCount 3 and deductionsCount 2 it
					// uses slot 4.
					Int32 totalCount = additionsCount + deductionsCount - 1;

					PopulateAdjustments(preRequisites, dbReader, adjRow, companyRow, totalCount);

					#endregion

					#region Additions and deductions
					// Runs after the slot index has been taken, so any counter change made here
					// affects the next adjustment, not this one.
					PopulateAdditionsAndDeductions(preRequisites, dbReader, ref additionsCount, ref deductionsCount, addDedsRow, companyRow);
					#endregion


				}
			}
		}

		/// <summary>
		/// Chooses whether the adjustment goes through PopulateAddDedsRow with deductionsCount and
		/// flag true, or with additionsCount and flag false. In non-T mode, Earnie and Basics send
		/// type 0 to the additionsCount branch and any other type to the deductionsCount branch,
		/// and a pension refund swaps the two. In T mode the company category decides.
		/// </summary>
		private void PopulateAdditionsAndDeductions(ReportPrerequisites preRequisites, OleDbDataReader dbReader, ref Int32 additionsCount,
								ref Int32 deductionsCount, DataRow addDedsRow, DataRow companyRow)
		{
			bool isAddition = false;
			bool taxableNonTaxable = preRequisites.Populate == PopulatePrereq.T;

			// Other products decide by Type and ShowAsAddition instead of IsPensionRefund.
			if (PayrollProduct == Product.Earnie || PayrollProduct == Product.Basics)
			{
				bool tempIsAddition = (DataAccess.ReadDBInteger(dbReader["type"], 0) == 0);
				if (DataAccess.ReadDBBool(dbReader["IsPensionRefund"], false))
					tempIsAddition = !tempIsAddition;

				// isAddition is false whenever the mode is T, which leaves the category test below
				// to decide. In non-T mode, type 1 without a refund gives tempIsAddition false and
				// therefore isAddition true, while type 1 with a refund gives isAddition false.
				isAddition = !taxableNonTaxable && !tempIsAddition;
			}
			else
				isAddition = !taxableNonTaxable
							&& DataAccess.ReadDBInteger(dbReader["Type"], 0) != 0
							&& !DataAccess.ReadDBBool(dbReader["ShowAsAddition"], false);

			// In T mode, the Pension, Regular, Variance, BIK and SalarySacrifice categories take
			// the additionsCount branch, and every other category takes the deductionsCount
			// branch.
			if (isAddition || (taxableNonTaxable && DataAccess.ReadDBInteger(companyRow["Category"], 0) != (int)CompanyAdjustments.Category.Pension
							&& DataAccess.ReadDBInteger(companyRow["Category"], 0) != (int)CompanyAdjustments.Category.Regular
							&& DataAccess.ReadDBInteger(companyRow["Category"], 0) != (int)CompanyAdjustments.Category.Variance
							&& DataAccess.ReadDBInteger(companyRow["Category"], 0) != (int)CompanyAdjustments.Category.BIK
							&& DataAccess.ReadDBInteger(companyRow["Category"], 0) != (int)CompanyAdjustments.Category.SalarySacrifice))
			{
				PopulateAddDedsRow(preRequisites, dbReader, ref deductionsCount, addDedsRow, companyRow, true);
			}
			else
			{
				PopulateAddDedsRow(preRequisites, dbReader, ref additionsCount, addDedsRow, companyRow, false);
			}
		}

		/// <summary>
		/// Writes one adjustment slot when totalCount is at most 20, and applies both extra to-date
		/// settings afterwards even when the slot limit is exceeded.
		/// </summary>
		private void PopulateAdjustments(ReportPrerequisites preRequisites, OleDbDataReader dbReader, DataRow adjRow, DataRow companyRow, Int32 totalCount)
		{
			if (totalCount <= 20)
			{
				bool pensionHide = false;
				bool pensionHideAll = false;

				// A positive FormulaNumber lets HiddenFormula set the two pension hiding flags; a
				// zero or negative number leaves both flags false.
				Int32 formulaNumber = DataAccess.ReadDBInteger(companyRow["FormulaNumber"], 0);
				if (formulaNumber > 0)
				{
					HiddenFormula(formulaNumber, out pensionHide, out pensionHideAll);
				}

				// Hidden, Overtime and BIK categories, and pension formulas flagged to hide, are
				// written only when the prerequisites ask for payslip items and neither
				// HideFromPayslip nor pensionHideAll is set. When written, they also get a contra
				// value.
				if (DataAccess.ReadDBInteger(companyRow["Category"], 0) == (int)CompanyAdjustments.Category.Hidden
					|| DataAccess.ReadDBInteger(companyRow["Category"], 0) == (int)CompanyAdjustments.Category.Overtime
					|| DataAccess.ReadDBInteger(companyRow["Category"], 0) == (int)CompanyAdjustments.Category.BIK
					|| pensionHide)
				{
					if (preRequisites.DisplayPayslipItems && !DataAccess.ReadDBBool(companyRow["HideFromPayslip"], false) && !pensionHideAll)
					{
						adjRow["AddsDedsName" + totalCount] = DataAccess.ReadDBString(companyRow["Description"], "", true);
						adjRow["AddsDedsAmount" + totalCount] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
						adjRow["AddsDedsToDate" + totalCount] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
						// The contra is the negated amount, so a calculated 50.00 writes -50.00.
						adjRow["AddsDedsContra" + totalCount] = (-DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0));
					}
				}
				else
				{
					// Every other category is written whenever the slot is in range, without a
					// contra.
					adjRow["AddsDedsName" + totalCount] = DataAccess.ReadDBString(companyRow["Description"], "", true);
					adjRow["AddsDedsAmount" + totalCount] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
					adjRow["AddsDedsToDate" + totalCount] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
				}
			}

			ShowExtraToDate(preRequisites.ExtraToDate, 1, dbReader, adjRow, companyRow);
			ShowExtraToDate(preRequisites.ExtraToDate2, 2, dbReader, adjRow, companyRow);
		}
	}
}
