/*
 * Builds reporting tables in the report engine output database from the company payroll database.
 * Four methods each copy one joined or grouped query from the company database into one output
 * table with a single Access SQL INSERT ... IN 'path' SELECT statement. CreateYTDsForEYUShapedData
 * then joins those four outputs, plus YTDMostRecentPeriodNo, into YTDsForEYUShapedData with the
 * company name, and InsertNIYTDsIntoYTDsForEYUShapedData updates those shaped rows per employee,
 * so this order of calls matters. CreateREPOEmpHourRateFactor adds up hours and pay by factor and
 * by rate for each employee and period through a dataset, and CreateREPOP45Table fills the p45
 * table. The database methods log any exception with their class and method name and rethrow it.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

#endregion

namespace ReportEngine.Common.Database
{
	#region Class Definition

	/// <summary>
	/// Database Management class, which handles db integrity, D2 database creation, etc.
	/// </summary>
	public partial class DatabaseAdmin
	{

		#region Public Methods

		#region EYU Tables

		/// <summary>
		/// Creates the EYU YTDS Table.
		/// </summary>
		private void CreateYTDsForEYU()
		{
			OleDbConnection dbConnection = null;
			OleDbCommand dbCommand = null;
			OleDbTransaction dbTransaction = null;
			string dataSQL = null;
			string insertSql = null;

			try
			{
				// Only the company database is opened. The IN clause of the INSERT names the
				// output database file, so one statement reads the source tables and writes the
				// target table. If the connection does not open, nothing is cleared or inserted.
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
				{
					//Clear table
					REPOEditor.ClearREPOTable("YTDsForEYU");

					//Insert data
					dataSQL = "SELECT Employees.EmployeeNo, Employees.Forename1 + ' ' + Employees.Surname as EmployeeName, EmployeePayments.PayrunPeriodNo, " + /*2*/
					        "Employees.CurrentTaxCode, Employees.Week1, Employees.P46PenTCAmount, EmployeePayments.PreviousEmploymentGrossTaxable as PrevEmploymentGrossTaxable, " + /*5*/
					        "EmployeePayments.GrossTaxableYTD - EmployeePayments.PreviousEmploymentGrossTaxable as GrossTaxableYTD, EmployeePayments.StudentLoanYTD, EmployeePayments.PreviousEmploymentTaxPaid as PrevEmploymentTaxPaid, " + /*8*/
					        "EmployeePayments.TaxPaidYTD - EmployeePayments.PreviousEmploymentTaxPaid as TaxPaidYTD, EmployeePayments.SSPYTD, EmployeePayments.SMPYTD, EmployeePayments.SPPYTD, EmployeePayments.SAPYTD, EmployeePayments.ASPPYTD " +
					        "FROM Employees RIGHT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ORDER BY Employees.EmployeeNo ";
					// The 16 columns in this list must line up by position with the 16 in the
					// SELECT. The RIGHT JOIN keeps every EmployeePayments row, so an employee gets
					// one row per payrun period, with Employees columns null for a payment that
					// has no matching employee. The YTD figures exclude previous employment: 12000
					// gross taxable YTD with 3000 previous gross stores 9000 here, and the 3000
					// goes in PrevEmploymentGrossTaxable.
					insertSql = "INSERT INTO YTDsForEYU(EmployeeNo, EmployeeName, PayrunPeriodNo, CurrentTaxCode, Week1, P46PenTCAmount, PrevEmploymentGrossTaxable, GrossTaxableYTD, StudentLoanYTD, PrevEmploymentTaxPaid, TaxPaidYTD, SSPYTD, SMPYTD, SPPYTD, SAPYTD, ASPPYTD) " +
					            "IN '" + RepoDBLocation + "' " + dataSQL;

					//Insert in transaction
					dbTransaction = dbConnection.BeginTransaction();
					// The command is bound to the transaction, so the insert runs inside it and is
					// undone by the rollback below if it fails.
					dbCommand = new OleDbCommand(insertSql, dbConnection, dbTransaction);
					DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
					dbTransaction.Commit();
				}
			}
			catch (Exception UnhandledException)
			{
				// Rolls back the insert, logs the error with the declaring class and method names
				// found through reflection, and rethrows with throw; so the caller receives the
				// original exception and stack trace.
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbCommand = null;
				dbTransaction = null;
				// Closes the company connection whether the insert succeeded or failed.
				DataAccess.CloseConnection(ref dbConnection);
				dataSQL = null;
				insertSql = null;
			}
		}
		/// <summary>
		/// Creates the EYU YTD Gross Pen Deds Table.
		/// </summary>
		private void CreateYTDGrossPenDeds()
		{
			OleDbConnection dbConnection = null;
			OleDbCommand dbCommand = null;
			OleDbTransaction dbTransaction = null;
			string dataSQL = null;
			string insertSql = null;

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
				{
					//Clear table
					REPOEditor.ClearREPOTable("YTDGrossPenDeds");

					//Insert data
					dataSQL = "SELECT EmployeeStandardAdjustments.EmployeeNo, Sum(EmployeeStandardAdjustments.ValueToDate) AS SumOfValueToDate " +
					        "FROM EmployeeStandardAdjustments INNER JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
					        "WHERE CompanyAdjustments.SubClassification In (6,1,3) AND CompanyAdjustments.Classification=2 " +
					        "GROUP BY EmployeeStandardAdjustments.EmployeeNo";

					//Insert in transaction
					dbTransaction = dbConnection.BeginTransaction();
					// The INSERT gives no column list, so YTDGrossPenDeds must have exactly the
					// SELECT's two columns in order: EmployeeNo, then the summed ValueToDate. The
					// inner join and the WHERE keep only adjustments in the listed
					// classifications, so an employee with no such adjustment gets no row.
					insertSql = "INSERT INTO YTDGrossPenDeds IN '" + RepoDBLocation + "' " + dataSQL;
					dbCommand = new OleDbCommand(insertSql, dbConnection, dbTransaction);
					DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
					dbTransaction.Commit();
				}
			}
			catch (Exception UnhandledException)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbCommand = null;
				dbTransaction = null;
				DataAccess.CloseConnection(ref dbConnection);
				dataSQL = null;
				insertSql = null;
			}
		}
		/// <summary>
		/// Creates the EYU YTD Net Pen Deds Table.
		/// </summary>
		private void CreateYTDNetPenDeds()
		{
			OleDbConnection dbConnection = null;
			OleDbCommand dbCommand = null;
			OleDbTransaction dbTransaction = null;
			string dataSQL = null;
			string insertSql = null;

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
				{
					//Clear table
					REPOEditor.ClearREPOTable("YTDNetPenDeds");

					//Insert data
					dataSQL = "SELECT EmployeeStandardAdjustments.EmployeeNo, Sum(EmployeeStandardAdjustments.ValueToDate) AS SumOfValueToDate2 " +
					          "FROM EmployeeStandardAdjustments INNER JOIN CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
					          "WHERE CompanyAdjustments.SubClassification In (8,0,4) AND CompanyAdjustments.Classification=2 " +
					          "GROUP BY EmployeeStandardAdjustments.EmployeeNo ";

					//Insert in transaction
					dbTransaction = dbConnection.BeginTransaction();
					// Same shape as the gross table, but with a different subclassification set.
					// The sum is aliased SumOfValueToDate2, which is the name the shaped-data
					// query reads.
					insertSql = "INSERT INTO YTDNetPenDeds IN '" + RepoDBLocation + "' " + dataSQL;
					dbCommand = new OleDbCommand(insertSql, dbConnection, dbTransaction);
					DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
					dbTransaction.Commit();
				}
			}
			catch (Exception UnhandledException)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbCommand = null;
				dbTransaction = null;
				DataAccess.CloseConnection(ref dbConnection);
				dataSQL = null;
				insertSql = null;
			}
		}
		/// <summary>
		/// Creates the EYU YTD Benefits Taxed Table.
		/// </summary>
		private void CreateYTDBenefitsTaxed()
		{
			OleDbConnection dbConnection = null;
			OleDbCommand dbCommand = null;
			OleDbTransaction dbTransaction = null;
			string dataSQL = null;
			string insertSql = null;

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
				{
					//Clear table
					REPOEditor.ClearREPOTable("YTDBenefitsTaxed");

					//Insert data
					dataSQL = "SELECT EmployeeAdjustments.EmployeeNo, sum(ValueToDate) as SumOfValueToDate " +
					          "FROM EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
					          "WHERE CompanyAdjustments.Category = 7 And CompanyAdjustments.Type = 0 " +
					          "GROUP BY EmployeeAdjustments.EmployeeNo";

					//Insert in transaction
					dbTransaction = dbConnection.BeginTransaction();
					// The WHERE tests CompanyAdjustments columns, so employee adjustments with no
					// matching company adjustment have null Category and drop out despite the LEFT
					// JOIN. The result is one summed row per employee.
					insertSql = "INSERT INTO YTDBenefitsTaxed IN '" + RepoDBLocation + "' " + dataSQL;
					dbCommand = new OleDbCommand(insertSql, dbConnection, dbTransaction);
					DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
					dbTransaction.Commit();
				}
			}
			catch (Exception UnhandledException)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbCommand = null;
				DataAccess.CloseConnection(ref dbConnection);
				dataSQL = null;
				insertSql = null;
			}
		}

		/// <summary>
		/// Creates the EYU shaped YTDs Table.
		/// </summary>
		private void CreateYTDsForEYUShapedData()
		{
			OleDbConnection dbConnection = null;
			string selectSql = null;
			string companyName = null;
			OleDbConnection repoConnection = null;
			OleDbCommand dbCommand = null;
			OleDbTransaction dbTransaction = null;
			string dataSQL = null;
			string insertSql = null;

			try
			{
				if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData))
				{
					//Select Company name
					selectSql = "SELECT First(Name) FROM Company";
					// The company name is read once from the company database and passed to the
					// later insert as a parameter, because that insert runs on the output database
					// connection and cannot join to Company.
					companyName = DataAccess.SelectString(dbConnection, selectSql);

					// A second connection opens on the output database, because the shaped insert
					// reads only tables already filled there: YTDsForEYU, YTDGrossPenDeds,
					// YTDNetPenDeds, YTDBenefitsTaxed and YTDMostRecentPeriodNo. The four Create
					// methods above must have run first.
					if (DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData))
					{
						//Clear table
						REPOEditor.ClearREPOTable("YTDsForEYUShapedData");

						//Insert data
						dataSQL = "SELECT ?, YTDsForEYU.EmployeeNo, YTDsForEYU.EmployeeName," + /*2*/
						          "YTDsForEYU.PayrunPeriodNo,YTDsForEYU.CurrentTaxCode,YTDsForEYU.Week1, " + /*5*/
						          "YTDsForEYU.P46PenTCAmount,YTDsForEYU.GrossTaxableYTD, YTDsForEYU.StudentLoanYTD," + /*8*/
						          "YTDsForEYU.TaxPaidYTD,YTDsForEYU.SSPYTD, YTDsForEYU.SMPYTD,YTDsForEYU.SPPYTD,YTDsForEYU.SAPYTD,YTDsForEYU.ASPPYTD, " + /*14*/
						          "YTDGrossPenDeds.SumOfValueToDate AS SumOfGrossPenDeds, YTDNetPenDeds.SumOfValueToDate2 AS SumOfNetPenDeds," + /*16*/
						          "YTDBenefitsTaxed.SumOfValueToDate AS SumOfBenefitsTaxed, YTDsForEYU.PrevEmploymentGrossTaxable, YTDsForEYU.PrevEmploymentTaxPaid " + /*19*/
						          "FROM ((((YTDsForEYU ) INNER JOIN YTDMostRecentPeriodNo ON YTDsForEYU.EmployeeNo = YTDMostRecentPeriodNo.EmployeeNo " +
						          "AND YTDsForEYU.PayrunPeriodNo = YTDMostRecentPeriodNo.MaxOfPeriodNo) LEFT JOIN YTDGrossPenDeds ON YTDsForEYU.EmployeeNo = YTDGrossPenDeds.EmployeeNo) " +
						          "LEFT JOIN YTDNetPenDeds ON YTDsForEYU.EmployeeNo = YTDNetPenDeds.EmployeeNo) " +
						          "LEFT JOIN YTDBenefitsTaxed ON  YTDsForEYU.EmployeeNo = YTDBenefitsTaxed.EmployeeNo ";
						// The INNER JOIN keeps only the YTDsForEYU rows whose PayrunPeriodNo
						// equals that employee's MaxOfPeriodNo in YTDMostRecentPeriodNo. The LEFT
						// JOINs keep employees with no deductions or taxed benefits and leave
						// those sums null. The 20 selected columns must match this insert list by
						// position.
						insertSql = "INSERT INTO YTDsForEYUShapedData(CompanyName, EmployeeNo, EmployeeName, PayrunPeriodNo, CurrentTaxCode, Week1, P46PenTCAmount, GrossTaxableYTD, StudentLoanYTD, TaxPaidYTD, SSPYTD, SMPYTD, SPPYTD, SAPYTD, ASPPYTD, SumOfGrossPenDeds, SumOfNetPenDeds, SumOfBenefitsTaxed, PrevEmploymentGrossTaxable, PrevEmploymentTaxPaid) " +
						            dataSQL;

						//Insert in transaction
						dbTransaction = repoConnection.BeginTransaction();
						dbCommand = new OleDbCommand(insertSql, repoConnection, dbTransaction);
						// OleDb binds parameters by position, not by name, so this value fills the
						// single ? at the start of the SELECT and puts the company name in
						// CompanyName on every row. A null name is stored as an empty string.
						dbCommand.Parameters.AddWithValue("@CompanyName", companyName ?? string.Empty);
						DataAccess.Insert(repoConnection, "", "", "", dbTransaction, dbCommand);
						dbTransaction.Commit();
					}
				}
			}
			catch (Exception UnhandledException)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dbCommand = null;
				dbTransaction = null;
				DataAccess.CloseConnection(ref dbConnection);
				// Both connections are closed here whatever the outcome.
				DataAccess.CloseConnection(ref repoConnection);
				dataSQL = null;
				insertSql = null;
			}
		}

		/// <summary>
		/// Fills the NI columns of each row in YTDsForEYUShapedData, so it must run after
		/// CreateYTDsForEYUShapedData. For each EmployeeNo it builds EmployeeYTDNIDetails for
		/// taxYear from the company database location and writes the first four NI entries, sorted
		/// by key. All updates share one transaction that commits only after the last employee, so
		/// one failure rolls back every employee's NI update.
		/// </summary>
		private void InsertNIYTDsIntoYTDsForEYUShapedData(int taxYear)
		{
			OleDbConnection dbConnection = null;
			OleDbDataReader dbReader = null;
			OleDbTransaction dbTransaction = null;

			try
			{
				if(DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, DBType.MainData))
				{
					string sqlSelect = "SELECT EmployeeNo FROM YTDsForEYUShapedData ";
					DataAccess.OpenReader(dbConnection, ref dbReader, sqlSelect, false);
					// The transaction begins after the reader is open. The updates run on the same
					// connection the reader is still reading from.
					dbTransaction = dbConnection.BeginTransaction();

					while(dbReader.Read())
					{
						int EmployeeNo = DataAccess.ReadDBInteger(dbReader["EmployeeNo"]);
						EmployeeYTDNIDetails NIYTDDetails = new EmployeeYTDNIDetails(CompanyDBLocation, EmployeeNo, taxYear, true);
						// Sorting by key fixes which entry maps to which prefix: index 0 to Cur, 1
						// to Prev, 2 to Prev2 and 3 to Oldest. The list needs at least four
						// entries; with fewer, the list indexer throws and the whole transaction
						// is rolled back.
						var NIDetails = (from niDetail in NIYTDDetails.EmployeeNIDetails orderby niDetail.Key select niDetail.Value).ToList();

						InsertNiDetail(dbConnection, dbTransaction, "Cur", EmployeeNo, NIDetails[0]);
						InsertNiDetail(dbConnection, dbTransaction, "Prev", EmployeeNo, NIDetails[1]);
						InsertNiDetail(dbConnection, dbTransaction, "Prev2", EmployeeNo, NIDetails[2]);
						InsertNiDetail(dbConnection, dbTransaction, "Oldest", EmployeeNo, NIDetails[3]);
					}

					dbTransaction.Commit();
				}
			}
			catch(Exception UnhandledException)
			{
				dbTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
				DataAccess.CloseConnection(ref dbConnection);
				dbTransaction = null;
			}
		}

		/// <summary>
		/// Updates one employee's row, writing one letter and seven amounts into the columns named
		/// by the prefix. For example, Prev writes PrevNILetter, PrevNIableGross, PrevNIEarnings1a
		/// to PrevNIEarnings1d, PrevEmployeesNI and PrevEmployersNI. The amounts and employee
		/// number go into the SQL text as their string forms; only the letter is a parameter. It
		/// runs in the caller's transaction and does not commit.
		/// </summary>
		private void InsertNiDetail(OleDbConnection dbConnection, OleDbTransaction dbTransaction, string prefix, int employeeNo, YTDNILetterDetails niDetail)
		{
			string sqlUpdate = "Update YTDsForEYUShapedData Set " + 
				prefix + "NILetter = ?, " +
				prefix + "NIableGross = " + niDetail.GrossNIable + ", " +
				prefix + "NIEarnings1a = " + niDetail.NIEarnings1A + ", " +
				prefix + "NIEarnings1b = " + niDetail.NIEarnings1B + ", " +
				prefix + "NIEarnings1c = " + niDetail.NIEarnings1C + ", " +
				prefix + "NIEarnings1d = " + niDetail.NIEarnings1D + ", " +
				prefix + "EmployeesNI = " + niDetail.EmployeeNI + ", " +
				prefix + "EmployersNI = " + niDetail.EmployersNI + 
				" WHERE EmployeeNo = " + employeeNo + " ";
			OleDbCommand dbCommand = new OleDbCommand(sqlUpdate, dbConnection, dbTransaction);
			// Casting to object selects Convert.ToString(object), which turns the letter into its
			// string form and a null into an empty string. The value binds to the only ? in the
			// statement.
			dbCommand.Parameters.AddWithValue("@NILetter", Convert.ToString((object)niDetail.NILetter));
			DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
		}


		#endregion

		#region YTD Hour and Rate Factor

		/// <summary>
		/// Populates the EmpHourRateFactor table from the employee hours paid.
		/// </summary>
		public void CreateREPOEmpHourRateFactor(ReportPrerequisites prerequisites, ReportOptions options, ReportType reportType)
		{
			OleDbConnection repoConnection = null;
			OleDbTransaction repoTransaction = null;
			OleDbDataAdapter repoAdapter = null;
			DataSet repoDataSet = null;
			string repoSelectSql = null;

			OleDbConnection companyConnection = null;
			OleDbDataAdapter companyAdapter = null;
			DataSet companyDataSet = null;
			string companySelectSql = null;
			
			// Returns before opening any connection when the prerequisites do not ask for hours
			// and rates.
			if(!prerequisites.PopulateHoursRates)
				return;

			try
			{
				if(DataAccess.OpenConnection(ref repoConnection, RepoDBLocation, DBType.MainData))
				{
					repoTransaction = repoConnection.BeginTransaction();
					repoSelectSql = "SELECT * FROM EmpHourRateFactor";

					// Existing EmpHourRateFactor rows are loaded under the output transaction and
					// are added to, not replaced. Nothing here empties the table, so a source row
					// for an employee and period already stored increases that stored row's
					// totals.
					DataAccess.FillDataSet(repoConnection, ref repoAdapter, ref repoDataSet, repoSelectSql, "EmpHourRateFactor", repoTransaction, true);
					// The composite key of EmployeeNumber and PeriodNo lets Rows.Find below locate
					// one row per employee and period. Without a primary key, Find throws
					// MissingPrimaryKeyException.
					repoDataSet.Tables["EmpHourRateFactor"].PrimaryKey = new DataColumn[] { repoDataSet.Tables["EmpHourRateFactor"].Columns["EmployeeNumber"], repoDataSet.Tables["EmpHourRateFactor"].Columns["PeriodNo"] };

					if(DataAccess.OpenConnection(ref companyConnection, CompanyDBLocation, DBType.MainData))
					{
						companySelectSql = GetEmpHoursPaidSql(options, reportType);

						//now fill the dataset
						DataAccess.FillDataSet(companyConnection, ref companyAdapter, ref companyDataSet, companySelectSql, "EmpHoursPaid", null, true);
						
						//get the factor values
						Double[] companyFactors = new Double[12];
						// The 12 factors are read once and used only to seed FactorValue1 to
						// FactorValue12 on newly added rows; rows that already exist keep their
						// stored factor values.
						GetCompanyFactors(companyConnection, ref companyFactors);

						//populate the table
						foreach (DataRow sourceRow in companyDataSet.Tables["EmpHoursPaid"].Rows)
						{
							int employeeNumber = DataAccess.ReadDBInteger(sourceRow["EmployeeNo"]);
							int periodNo = DataAccess.ReadDBInteger(sourceRow["PeriodNo"]);

							// Several source rows for the same employee and period land on the
							// same target row, which is created on first sight.
							DataRow targetRow = repoDataSet.Tables["EmpHourRateFactor"].Rows.Find(new Object[] { employeeNumber, periodNo });
							if (targetRow == null)
							{
								//add the record
								targetRow = repoDataSet.Tables["EmpHourRateFactor"].NewRow();
								targetRow["EmployeeNumber"] = employeeNumber;
								targetRow["PeriodNo"] = periodNo;

								//set the factor values
								for (int iFactor = 1; iFactor <= 12; iFactor++)
									targetRow["FactorValue" + iFactor.ToString()] = companyFactors[(iFactor - 1)];

								//initialise all hours and rates for factors and rates
								SetFactorAndRateValuesToZero(ref targetRow);

								// The row is added only after it has been zeroed, so the sums
								// below always start from 0 and never from null.
								repoDataSet.Tables["EmpHourRateFactor"].Rows.Add(targetRow);
							}

							// One source row adds to both the factor totals and the rate totals
							// when both numbers are in range. A factor number over 12 or a rate
							// number over 20 skips that part.
							int factorNo = DataAccess.ReadDBInteger(sourceRow["FactorNo"]);
							int rateNo = DataAccess.ReadDBInteger(sourceRow["RateNo"]);
							decimal factorValue = DataAccess.ReadDBDecimal(sourceRow["FactorValue"]);
							decimal hoursWorked = DataAccess.ReadDBDecimal(sourceRow["HoursWorked"]);
							decimal ratePaid = DataAccess.ReadDBDecimal(sourceRow["RatePaid"]);

							//add the hours and pay for the factors 1-12
							if (factorNo <= 12)
							{
								// Example: rate 10.25 for 7.5 hours at factor 1.5 gives 115.3125,
								// which is stored as 115.31.
								decimal payForHours = GetPayForHoursWorked(ratePaid, hoursWorked, factorValue);
								
								//add to the relevant hours and pay based on factor
								targetRow["HoursAtFactor" + factorNo] = DataAccess.ReadDBDecimal(targetRow["HoursAtFactor" + factorNo]) + hoursWorked;
								// Adds to running totals, so several source rows with the same
								// employee, period and factor add up into one pair of columns.
								targetRow["PayAtFactor" + factorNo] = DataAccess.ReadDBDecimal(targetRow["PayAtFactor" + factorNo]) + payForHours;
							}

							//add the hours and pay for the rates 1-20 (STANDARD only)
							if(rateNo <= 20)
							{
								//get the different pays
								decimal payForHours = GetPayForHoursWorked(ratePaid, hoursWorked, factorValue);
								// These are declared inside the loop and reset to 0 for each
								// source row, so a rate with no EmployeeStandardRates row stores
								// zeros rather than an earlier row's values.
								decimal rateOfPay = 0, hoursToDate = 0, valueToDate = 0;
								// Queries the company database once for each source row whose rate
								// number is 20 or below.
								GetEmployeeStandardRates(companyConnection, ref rateOfPay, ref hoursToDate, ref valueToDate, employeeNumber, rateNo);

								//add to the relevant hours and pay based on rate
								targetRow["HoursAtRate" + rateNo] = DataAccess.ReadDBDecimal(targetRow["HoursAtRate" + rateNo]) + hoursWorked;
								targetRow["PayAtRate" + rateNo] = DataAccess.ReadDBDecimal(targetRow["PayAtRate" + rateNo]) + payForHours;
								// These three values are overwritten, not summed. The query
								// depends only on employee and rate number, so every period row of
								// that employee gets the same standard-rate values.
								targetRow["RateOfPayAtRate" + rateNo] = rateOfPay;
								targetRow["HoursToDateAtRate" + rateNo] = hoursToDate;
								targetRow["PayToDateAtRate" + rateNo] = valueToDate;
							}
						}
					}

					//write the updates to the REPORT ENGINE Output database
					new OleDbCommandBuilder(repoAdapter);
					// Building the command builder attaches it to repoAdapter, which then produces
					// the commands Update needs for added and changed rows. This step also runs if
					// the company connection did not open; then no rows changed and Update writes
					// nothing.
					repoAdapter.AcceptChangesDuringUpdate = true;
					repoAdapter.Update(repoDataSet, "EmpHourRateFactor");

					//Commit data
					repoTransaction.Commit();
				}
			}
			catch (Exception UnhandledException)
			{
				// Rolls back the dataset writes, logs the error and rethrows it.
				repoTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				repoDataSet = null;
				companyDataSet = null;
				repoTransaction = null;

				// Both adapters and both connections are released here on success and on failure
				// alike.
				DataAccess.CloseAdapter(ref companyAdapter);
				DataAccess.CloseAdapter(ref repoAdapter);

				DataAccess.CloseConnection(ref companyConnection);
				DataAccess.CloseConnection(ref repoConnection);

				repoSelectSql = null;
				companySelectSql = null;
			}
		}

		/// <summary>
		/// Writes 0 into 124 accumulation columns: hours and pay for each of 12 factors (24), and
		/// hours, pay, rate of pay, hours to date and pay to date for each of 20 rates (100). The
		/// names are built from a prefix and an index, so the table must have HoursAtFactor1
		/// through PayToDateAtRate20.
		/// </summary>
		private void SetFactorAndRateValuesToZero(ref DataRow targetRow)
		{
			//set the hours and pay to 0 for all factors (1 - 12)
			for (int iFactor = 1; iFactor <= 12; iFactor++)
			{
				targetRow["HoursAtFactor" + iFactor] = 0;
				targetRow["PayAtFactor" + iFactor] = 0;
			}

			//set the hours, pays, rates etc for 20 standard rates
			for (int iRate = 1; iRate <= 20; iRate++)
			{
				targetRow["HoursAtRate" + iRate] = 0;
				targetRow["PayAtRate" + iRate] = 0;
				targetRow["RateOfPayAtRate" + iRate] = 0;
				
				targetRow["HoursToDateAtRate" + iRate] = 0;
				targetRow["PayToDateAtRate" + iRate] = 0;
			}
		}

		/// <summary>
		/// Gets the company factor values.
		/// </summary>
		private void GetCompanyFactors(OleDbConnection dbConnection, ref Double[] companyFactors)
		{
			OleDbDataReader dbReader = null;

			// The query has no ORDER BY, so factors fill the slots in whatever order the reader
			// returns the rows.
			string sqlSelect = "Select FactorValue From CompanyFactors";

			try
			{
				// Fills exactly companyFactors.Length slots. With 10 rows, slots 10 and 11 are set
				// to 0, and any rows beyond the array length are not read. If the reader does not
				// open, the array keeps its existing values.
				if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlSelect, false))
				{
					//company factors should contain 12, however if an error in the YTD DB has occured we need to ensure
					//all 12 factors are contained
					for (int iFactor = 0; iFactor < companyFactors.Length; iFactor++)
					{
						if (dbReader.Read())
							companyFactors[iFactor] = DataAccess.ReadDBDouble(dbReader["FactorValue"]);
						else
							companyFactors[iFactor] = 0;
					}
					DataAccess.CloseReader(ref dbReader);
				}
			}
			catch (Exception e)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
			}
		}

		/// <summary>
		/// Pay is rate times hours times factor, rounded to 2 places with midpoints rounded away
		/// from zero. For example, 0.125 becomes 0.13, where the default banker's rounding would
		/// give 0.12.
		/// </summary>
		private decimal GetPayForHoursWorked(decimal ratePaid, decimal hoursWorked, decimal factorValue)
		{
			decimal paidForHours = ratePaid * hoursWorked * factorValue;
			paidForHours = Math.Round(paidForHours, 2, System.MidpointRounding.AwayFromZero);
			return paidForHours;
		}

		/// <summary>
		/// Reads the first EmployeeStandardRates row for the employee and rate number into the
		/// three ref values. If no row exists or the reader does not open, the values stay as the
		/// caller set them. It uses the caller's open connection and closes only its own reader.
		/// </summary>
		private void GetEmployeeStandardRates(OleDbConnection dbConnection, ref decimal ratesOfPay, ref decimal hoursToDate, ref decimal valuesToDate, int employeeNo, int rateNo)
		{
			OleDbDataReader dbReader = null;

			string sqlSelect = "SELECT EmployeeNo, Rate, HoursToDate, ValueToDate, RateNo FROM EmployeeStandardRates WHERE EmployeeNo = " + employeeNo + " AND RateNo = " + rateNo + " ORDER BY EmployeeNo, RateNo ";
			try
			{
				if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlSelect, false))
				{
					if (dbReader.Read())
					{
						ratesOfPay = DataAccess.ReadDBDecimal(dbReader["Rate"]);
						hoursToDate = DataAccess.ReadDBDecimal(dbReader["HoursToDate"]);
						valuesToDate = DataAccess.ReadDBDecimal(dbReader["ValueToDate"]);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref dbReader);
			}
		}

		/// <summary>
		/// Returns the exact SQL string used to retrieve EmpHoursPaid.
		/// </summary>
		private string GetEmpHoursPaidSql(ReportOptions options, ReportType reportType)
		{
			// Multi reports take every period in the week range WeekNo to HistoryWeekTo or in the
			// month range MonthNo to HistoryMonthTo; for example, WeekNo 5 and HistoryWeekTo 8
			// select periods 5 to 8. Other report types take only the single week period and the
			// single month period. Both ranges are tested on the same PeriodNo column.
			string sql = "SELECT EmployeeNo, PeriodNo, HoursWorked, RatePaid, RateNo, FactorValue, FactorNo FROM EmployeeHoursPaid ";

			//apply the restriction
			if (reportType == ReportType.Multi)
				sql += "WHERE (PeriodNo >= " + options.WeekNo + " AND PeriodNo <= " + options.HistoryWeekTo + ") OR (PeriodNo>= " + options.MonthNo + " AND PeriodNo <= " + options.HistoryMonthTo + ") ";
			else
				sql += "WHERE PeriodNo = " + options.WeekNo + " OR PeriodNo = " + options.MonthNo + " ";

			// The order groups rows by employee and period, but the caller finds each target row
			// by key, so its totals do not depend on this order.
			sql += "ORDER BY EmployeeNo, PeriodNo";

			return sql;
		}

		#endregion

		/// <summary>
		/// Populates the P45 table.
		/// </summary>
		public void CreateREPOP45Table(string WhereClause, string PartPayWhereClause = "")
		{
			OleDbConnection dataConnection = null;
			OleDbTransaction dataTransaction = null;

			try
			{
				// Only the company connection is opened. The p45 table is cleared before the
				// transaction begins, so a rollback does not restore the cleared rows.
				if (DataAccess.OpenConnection(ref dataConnection, CompanyDBLocation, DBType.MainData))
				{
					//Clear existing data
					REPOEditor.ClearREPOTable("p45");

					// The leaver inserts share this transaction, so a failure in either of them
					// undoes both. Automatic part-pay leavers are added only when a non-blank
					// clause is given.
					dataTransaction = dataConnection.BeginTransaction();

					//Leavers
					InsertLeavers(WhereClause, dataConnection, dataTransaction);

					//Automatic part pays start new ER
					if (!string.IsNullOrWhiteSpace(PartPayWhereClause))
						InsertAutomaticActionLeavers(PartPayWhereClause, dataConnection, dataTransaction);

					//Commit data
					dataTransaction.Commit();

					//Now form the p45's
					UpdateREPOP45Table(dataConnection);//Fill in general data
					// Both updates run after the commit, outside the transaction, on the same
					// company connection. The general data is filled first, then the pay data.
					// WhereClause, the filter already given to InsertLeavers, is passed again
					// here.
					UpdateCompanyP45Table(dataConnection, WhereClause);//Fill in pay data
				}
			}
			catch (Exception UnhandledException)
			{
				dataTransaction.Rollback();
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, UnhandledException, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				dataTransaction = null;
				// The company connection is closed whatever the outcome.
				DataAccess.CloseConnection(ref dataConnection);
			}
		}

		#endregion

	}//End DatabaseAdmin Class

	#endregion

}//End Namespace
