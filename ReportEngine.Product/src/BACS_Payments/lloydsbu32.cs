/*
 * Writes the paid rows of the BACS export query as one fixed-width line per payment, with no
 * header or trailer. Each line holds the employee's sort code and account, the company's sort code
 * and account, the amount in pence, and a reference and name. CreateBACSExport opens an Access
 * connection and a reader, and creates the file only after the reader opens. It reformats each
 * paid row into padded fields. The reader and connection are closed and progress is reported in
 * finally, and exceptions are logged and rethrown.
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
	public class lloydsbu32 : AbstractBACSSchedule
	{
		#region Construction
		public lloydsbu32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public lloydsbu32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		#endregion

		#region Public Properties

		public override int ReportId
		{
			get
			{
				return 335;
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

			string LogFileName = dataController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			string SortCODE = "";
			string Accountno = "";
			string AccountName = "";
			string PayAmount = "";
			string Reason = "";
			string CSortCODE = "";
			string CAccountno = "";
			string CompanyName = "";
			string BACSRef = "";
			string CBACSRef = "";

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

									if (dataController.EmployeePaid(readerBACS, false))
									{
										SortCODE = DataAccess.ReadDBString(readerBACS["SortCode"], "", true);
										Accountno = DataAccess.ReadDBString(readerBACS["Accountno"], "", true);

										// 12-34-56 becomes 123456. Padding to eight first keeps
										// the substrings in range for a short or blank value.
										SortCODE = SortCODE.PadRight(8, ' ');
										SortCODE = SortCODE.Substring(0, 2) + SortCODE.Substring(3, 2) + SortCODE.Substring(6, 2);

										CSortCODE = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CSortCode"], "", true).PadRight(8, ' '), 8);
										CSortCODE = CSortCODE.Substring(0, 2) + CSortCODE.Substring(3, 2) + CSortCODE.Substring(6, 2);

										// Both accounts are filled with spaces on the right rather
										// than zero-filled, then cut to eight characters.
										Accountno = dataController.GetRight(Accountno.PadRight(8, ' '), 8);
										CAccountno = dataController.GetRight(DataAccess.ReadDBString(readerBACS["CAccountNo"], "", true).PadRight(8, ' '), 8);

										// Name and both references are padded and cut to exactly
										// 18 characters, so the reference fields keep their width
										// even when blank.
										AccountName = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["AccountName"], "", true).PadRight(18, ' '), 18);
										CompanyName = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CompanyName"], "", true).PadRight(18, ' '), 18);

										BACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BACSRef"], "", true).PadRight(18, ' '), 18);
										CBACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CBacsRef"], "", true).PadRight(18, ' '), 18);

										// Amount in whole pence, with fractions of a penny dropped
										// and the result zero-filled to 11 characters. For
										// example, 123.456 becomes 12345 and then 00000012345. For
										// other bank numbers, CalculatedValue is multiplied by
										// -100.
										if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
										{
											PayAmount = dataController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0) * 100)).PadLeft(11, '0'), 11);
										}
										else
										{
											PayAmount = dataController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -100)).PadLeft(11, '0'), 11);
										}

										// A four-character field of spaces.
										Reason = "    ";

										// Field widths in order: 6, 8, 3, 6, 8, 4, 11, 18, 18 and
										// 18 characters, when each field takes its padded width.
										txtStringBuilder.Append(SortCODE);
										txtStringBuilder.Append(Accountno);
										txtStringBuilder.Append("099");

										txtStringBuilder.Append(CSortCODE);
										txtStringBuilder.Append(CAccountno);
										txtStringBuilder.Append(Reason);
										txtStringBuilder.Append(PayAmount);
										txtStringBuilder.Append(new String(' ', 18));

										// Uses the employee reference first, then the company
										// reference, and falls back to 18 spaces so the name stays
										// in its column.
										if (BACSRef.Trim() != "")
										{
											txtStringBuilder.Append(BACSRef);
										}
										else if (CBACSRef.Trim() != "")
										{
											txtStringBuilder.Append(CBACSRef);
										}
										else
										{
											txtStringBuilder.Append(new String(' ', 18));
										}

										// The name is uppercased only here, at the end of the
										// line.
										txtStringBuilder.Append(AccountName.ToUpper());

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
