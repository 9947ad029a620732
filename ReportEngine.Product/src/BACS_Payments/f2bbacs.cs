/*
 * Writes the paid rows of the BACS export query as one comma-separated file with quoted fields.
 * Each line pairs the company's debit account with one employee's credit account. CreateBACSExport
 * opens an Access connection and a reader, and creates the file only once the reader is open. It
 * then reformats each paid row's sort codes, accounts and amount and writes one line per payment.
 * The reader and connection are closed and progress is reported in finally, and exceptions are
 * logged and rethrown.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	public class f2bbacs : AbstractBACSSchedule
	{
		#region Construction
		public f2bbacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public f2bbacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		#endregion

		#region Public Properties
		public override int ReportId
		{
			get
			{
				return 351;
			}  
		}

		#endregion

		#region Creation

		public override bool CreateBACSExport(string reportName = null)
		{
			OleDbConnection readerConnection = null;
			OleDbDataReader readerBACS = null;

			string SQL = BACSExportSQLWithOrder;

			StringBuilder txtStringBuilder = new StringBuilder();
			ExportController dataController = new ExportController();

			// Opened later with FileMode.Create, so an existing file at this path is overwritten.
			string LogFileName = dataController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			string SortCODE = "";
			string Accountno = "";
			string AccountName = "";
			string PayAmount = "";
			string BACSRef = "";
			string CSortCODE = "";
			string CAccountno = "";
			string CBACSRef = "";
			string Spare1 = "";

			// Every field except the bank date is wrapped in double quotes, and fields are joined
			// by commas.
			string sSeperator = @",";
			string sIdentifier = "\"";
			int countRec = 0;

			try
			{
				if (DataAccess.OpenConnection(ref readerConnection, Options.DBPath, DBType.Access, ""))
				{
					if (DataAccess.OpenReader(readerConnection, ref readerBACS, SQL, false, null, null))
					{

						using (FileStream outFileStream = new FileStream(LogFileName, FileMode.Create))
						{
							using (StreamWriter file = new StreamWriter(outFileStream))
							{

								while (readerBACS.Read())
								{
									txtStringBuilder.Clear();

									if (dataController.EmployeePaid(readerBACS, true))
									{
										SortCODE = DataAccess.ReadDBString(readerBACS["SortCode"], "", true);
										Accountno = DataAccess.ReadDBString(readerBACS["Accountno"], "", true);

										countRec++;

										// 12-34-56 becomes 123456. Padding to eight first keeps
										// the substrings in range when the value is blank or
										// short.
										SortCODE = SortCODE.PadRight(8, ' ');
										SortCODE = SortCODE.Substring(0, 2) + SortCODE.Substring(3, 2) + SortCODE.Substring(6, 2);
										// Zero-filled on the left before cutting to eight, so
										// 1234567 becomes 01234567.
										Accountno = dataController.GetRight(Accountno.PadLeft(8, '0'), 8);

										// Name and reference are written at full length here, not
										// cut to 18 characters as in the fixed-width formats.
										AccountName = DataAccess.ReadDBString(readerBACS["AccountName"], "", true);
										BACSRef = DataAccess.ReadDBString(readerBACS["BACSRef"], "", true);

										// Padded to at least four before being cut to four, so a
										// blank value gives four spaces.
										Spare1 = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BankSpare1"], "", true).PadRight(4, ' '), 4);

										CSortCODE = DataAccess.ReadDBString(readerBACS["CSortCode"], "", true);
										// Padding to eight before the substrings keeps
										// Substring(6, 2) in range for a short company sort code.
										CSortCODE = dataController.GetLeft(CSortCODE.PadRight(8, ' '), 8); ;

										CSortCODE = CSortCODE.Substring(0, 2) + CSortCODE.Substring(3, 2) + CSortCODE.Substring(6, 2); ;
										CAccountno = dataController.GetRight(DataAccess.ReadDBString(readerBACS["CAccountNo"], "", true).PadLeft(8, '0'), 8);
										CBACSRef = DataAccess.ReadDBString(readerBACS["CBacsRef"], "", true);

										// Bank number 1 uses ActualPayTP. Otherwise
										// CalculatedValue is negated, so -80 is written as 80.00.
										if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
										{
											PayAmount = DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0).ToString("0.00");
										}
										else
										{
											PayAmount = (DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -1).ToString("0.00");
										}

										txtStringBuilder.Clear();

										// Field order: bank date as dd/MM/yy (unquoted), Spare1,
										// company account, "00", company sort code, employee name,
										// employee account, "00", employee sort code, reference,
										// amount, and a closing "N".
										txtStringBuilder.Append(Options.BankDate.ToString("dd/MM/yy").ToUpper() + sSeperator);
										txtStringBuilder.Append(sIdentifier + Spare1 + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + CAccountno + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + "00" + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + CSortCODE + sIdentifier + sSeperator);

										txtStringBuilder.Append(sIdentifier + AccountName + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + Accountno + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + "00" + sIdentifier + sSeperator);
										txtStringBuilder.Append(sIdentifier + SortCODE + sIdentifier + sSeperator);

										// Uses the employee reference if it is not blank,
										// otherwise the company reference.
										if (BACSRef.Trim() != "")
										{
											txtStringBuilder.Append(sIdentifier + BACSRef + sIdentifier + sSeperator);
										}
										else
										{
											txtStringBuilder.Append(sIdentifier + CBACSRef + sIdentifier + sSeperator);
										}

										txtStringBuilder.Append(sIdentifier + PayAmount + sIdentifier + sSeperator);

										// The last field has no trailing comma, so each line holds
										// twelve fields.
										txtStringBuilder.Append(sIdentifier + "N" + sIdentifier);


										file.WriteLine(txtStringBuilder.ToString());
									}
									// Flushed after every row read, whether or not it was paid.
									outFileStream.Flush();
								}
							}
						}
						// Returns true once the reader is exhausted, even if no row was paid and
						// the file is empty.
						return true;
					}

					// Reached when the reader could not be opened. No file has been created by
					// then.
					return false;
				}

				return false;
			}
			catch (Exception exception)
			{
				Logger.Instance.LogError(
					new MSReportsError(Logger.LogType.Error, exception, MethodInfo.GetCurrentMethod().DeclaringType.Name,
					                   MethodInfo.GetCurrentMethod().Name), Options);
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref readerBACS);
				DataAccess.CloseConnection(ref readerConnection);

				ReportPercentageCompleted(110);

				dataController = null;
			}
		}

		#endregion
	}
}
