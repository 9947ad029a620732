/*
 * Writes the paid rows of the BACS export query to semicolon-separated text files of at most 99
 * records each, numbered through the fileNo field that ExportFileName reads. CreateBACSExport
 * opens an Access connection and reader, skips rows that EmployeePaid rejects, and reformats sort
 * code, account, name, references and amount for each remaining row. It opens a new file whenever
 * countRec is -1, which is its value at the start and after each 99th record. The reader and
 * connection are closed and progress is reported in finally on every path, and exceptions are
 * logged and then rethrown.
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
	public class CouttsBACS : AbstractBACSSchedule
	{
		#region Construction
		public CouttsBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public CouttsBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		#endregion

		#region Public Properties
		public override int ReportId
		{
			get
			{
				return 344;
			}
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Batch number shared by CreateBACSExport and ExportFileName. It is reset to 0 at the
		/// start of each export and incremented just before each file is opened, so the first file
		/// is numbered 001.
		/// </summary>
		private int fileNo;
		protected override string ExportFileName
		{
			get
			{
				// Example: fileNo 2, bank number 1 and company 45 give \bacs002.045. Bank number 3
				// gives \bacs0023.045, and company 1234 gives the extension 1234.
				string FileName = @"\bacs" + fileNo.ToString("000");

				if (_CompanyBankNo != 1)
				{
					FileName += _CompanyBankNo;
				}
				FileName += "." + (Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000"));

				return FileName;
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

			// Before any file is opened, this is replaced by a path built after fileNo has been
			// incremented.
			string LogFileName = dataController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			string SortCODE = "";
			string Accountno = "";
			string AccountName = "";
			string PayAmount = "";
			string BACSRef = "";
			string CBACSRef = "";
			string FileStamp = "";
			string FileDateStamp = "ddMMyyyyHHmmss";
			// -1 means no file is open. After a file is opened, this counts the records written to
			// that file.
			int countRec = -1;

			FileStream outFileStream = null;
			StreamWriter file = null;

			fileNo = 0;

			try
			{
				if (DataAccess.OpenConnection(ref readerConnection, Options.DBPath, DBType.Access, ""))
				{
					if (DataAccess.OpenReader(readerConnection, ref readerBACS, SQL, false, null, null))
					{
						while (readerBACS.Read())
						{
							txtStringBuilder.Clear();

							if (dataController.EmployeePaid(readerBACS, false))
							{
								SortCODE = DataAccess.ReadDBString(readerBACS["SortCode"], "", true);
								Accountno = DataAccess.ReadDBString(readerBACS["Accountno"], "", true);

								// Padding to eight keeps the substrings in range for a blank or
								// short value. 12-34-56 becomes 123456 by taking characters 0–1,
								// 3–4 and 6–7.
								SortCODE = SortCODE.PadRight(8, ' ');
								SortCODE = SortCODE.Substring(0, 2) + SortCODE.Substring(3, 2) + SortCODE.Substring(6, 2);

								// Zero-fills on the left before cutting to eight, so 1234567
								// becomes 01234567.
								Accountno = dataController.GetRight(Accountno.PadLeft(8, '0'), 8);

								// The appended space keeps a blank value non-empty before it is
								// cut to 18, which is why the reference choice below tests with
								// Trim.
								AccountName = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["AccountName"], "", false) + " ", 18);
								BACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BACSRef"], "", true) + " ", 18);

								CBACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CBacsRef"], "", true) + " ", 18);

								// Bank number 1 uses ActualPayTP. Any other bank number uses
								// CalculatedValue with its sign flipped, so -250.5 is written as
								// 250.50.
								if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
								{
									PayAmount = DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0).ToString("0.00");
								}
								else
								{
									PayAmount = (DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -1).ToString("0.00");
								}

								// A file is opened only when a paid row arrives, so no file is
								// created for an export with no paid rows.
								if (countRec == -1)
								{
									fileNo++;
									// Rebuilt per file because fileNo changes; this path uses
									// the same BACS location worked out above.
									LogFileName = dataController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName;
									// Fourteen digits of the current time plus the three-digit
									// file number, repeated at the start of every line in that
									// file.
									FileStamp = DateTime.Now.ToString(FileDateStamp) + fileNo.ToString("000");
									outFileStream = new FileStream(LogFileName, FileMode.Create);
									file = new StreamWriter(outFileStream);
									countRec = 0;
								}

								txtStringBuilder.Clear();

								// Line layout: stamp;name;sort code;account;amount;reference. The
								// reference falls back to CBacsRef when BACSRef is blank.
								txtStringBuilder.Append(FileStamp + ";");
								txtStringBuilder.Append(AccountName + ";");
								txtStringBuilder.Append(SortCODE + ";");
								txtStringBuilder.Append(Accountno + ";");
								txtStringBuilder.Append(PayAmount + ";");

								if (BACSRef.Trim() != "")
								{
									txtStringBuilder.Append(BACSRef);
								}
								else
								{
									txtStringBuilder.Append(CBACSRef);
								}

								file.WriteLine(txtStringBuilder.ToString());

								countRec++;

								// After the 99th record the counter goes back to -1. That closes
								// this file just below and makes the next paid row open file
								// fileNo + 1.
								if (countRec == 99)
								{
									countRec = -1;
								}
							}

							// Flushed after every row read, whether or not it was paid.
							if (outFileStream != null && outFileStream.CanWrite)
							{
								outFileStream.Flush();
							}
							if (countRec == -1 && file != null)
							{
								file.Close();
								outFileStream.Close();
							}
						}

						// Closes the file that is still open when the reader runs out.
						if (file != null)
						{
							file.Close();
							outFileStream.Close();
						}

					}
					else
					{
						return false;
					}

					// Returns true once all rows have been read, even if no paid row produced a
					// file.
					return true;
				}
				else
				{
					return false;
				}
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

				// Runs on success, on failure and on exception alike.
				ReportPercentageCompleted(110);

				dataController = null;
			}
		}

		#endregion
	}
}
