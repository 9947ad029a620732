/*
 * Writes the paid rows of the BACS export query as a fixed-width file with three record types: a
 * "1" header, one "2" record per payment, and a "9" trailer holding the count and pence total.
 * CreateBACSExport opens an Access connection and a reader, then writes the header when it meets
 * the first paid row. It accumulates countRec and totalPay while writing the payment records, and
 * writes the trailer after the loop. Each record is 179 characters when every field takes its
 * padded width. The reader and connection are closed and progress is reported in finally, and
 * exceptions are logged and rethrown.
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
	public class roylinev6 : AbstractBACSSchedule
	{
		#region Construction
		public roylinev6(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public roylinev6(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		#endregion

		#region Public Properties
		public override int ReportId
		{
			get
			{
				return 343;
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
			string BACSRef = "";
			string CSortCODE = "";
			string CAccountno = "";
			string CBACSRef = "";
			// Number of paid rows written and the sum of their amounts in pence, both reported in
			// the trailer.
			int countRec = 0;
			long totalPay = 0;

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
										countRec++;

										SortCODE = DataAccess.ReadDBString(readerBACS["SortCode"], "", true);
										SortCODE = SortCODE.PadRight(8, ' ');
										// 12-34-56 becomes 123456. Padding to eight first keeps
										// the substrings in range for a short value.
										SortCODE = SortCODE.Substring(0, 2) + SortCODE.Substring(3, 2) + SortCODE.Substring(6, 2);

										Accountno = DataAccess.ReadDBString(readerBACS["Accountno"], "", true);
										// The employee account is zero-filled to nine characters,
										// for example 12345678 becomes 012345678.
										Accountno = dataController.GetRight(Accountno.PadLeft(9, '0'), 9);

										AccountName = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["AccountName"], "", true).PadRight(18, ' '), 18);
										BACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BACSRef"], "", true), 18);

										// The company sort code is zero-filled on the left, unlike
										// the employee's. 12-34-56 is already eight characters and
										// becomes 123456.
										CSortCODE = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CSortCode"], "", true).PadLeft(8, '0'), 8);
										CSortCODE = CSortCODE.Substring(0, 2) + CSortCODE.Substring(3, 2) + CSortCODE.Substring(6, 2);
										CAccountno = dataController.GetRight(DataAccess.ReadDBString(readerBACS["CAccountNo"], "", true).PadLeft(8, '0'), 8);

										CBACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CBacsRef"], "", true), 18);

										if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
										{
											// Pence with fractions dropped, zero-filled to 15
											// characters. For example, 123.45 becomes
											// 000000000012345. Other bank numbers use
											// CalculatedValue times -100.
											PayAmount = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0) * 100)).PadLeft(15, '0');
										}
										else
										{
											PayAmount = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -100)).PadLeft(15, '0');
										}

										// The header is written only before the first paid row, so
										// an export with no paid rows has a trailer but no header.
										if (countRec == 1)
										{
											txtStringBuilder.Clear();

											txtStringBuilder.Append("1");
											// Record type, the export file name without its
											// leading backslash padded or cut to 12 characters, a
											// 14-digit timestamp, and 152 asterisks.
											txtStringBuilder.Append(dataController.GetLeft(ExportFileName.TrimStart('\\').ToUpper(), 12).PadRight(12, ' '));
											txtStringBuilder.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
											txtStringBuilder.Append(new String('*', 152));

											file.WriteLine(txtStringBuilder.ToString());
										}

										// Debit
										txtStringBuilder.Clear();

										// Widths in order: type 1, company account 8, company sort
										// code 6, account 9, sort code 6, name 18, reference 18,
										// amount 15, bank date 8, company reference 18, "N/", 69
										// spaces, "N".
										txtStringBuilder.Append("2");
										txtStringBuilder.Append(CAccountno);
										txtStringBuilder.Append(CSortCODE);

										txtStringBuilder.Append(Accountno);
										txtStringBuilder.Append(SortCODE);
										txtStringBuilder.Append(AccountName);

										txtStringBuilder.Append(BACSRef.PadRight(18, ' '));
										txtStringBuilder.Append(PayAmount);

										txtStringBuilder.Append(Options.BankDate.ToString("yyyyMMdd"));
										txtStringBuilder.Append(CBACSRef.PadRight(18, ' '));
										txtStringBuilder.Append("N/");
										txtStringBuilder.Append(new String(' ', 69));
										txtStringBuilder.Append("N");

										file.WriteLine(txtStringBuilder.ToString());
										// Adds the pence value parsed back from the written
										// amount, so the trailer total matches the amounts in the
										// file.
										totalPay += Convert.ToInt32(PayAmount);
									}
									outFileStream.Flush();
								}

								// Service User Trailer Record   
								txtStringBuilder.Clear();
								// Type 9, the record count zero-filled to five, and the pence
								// total zero-filled to fifteen. For example, three payments
								// totalling 123.45 give 00003 and 000000000012345.
								txtStringBuilder.Append("9");
								txtStringBuilder.Append(countRec.ToString().PadLeft(5, '0'));
								txtStringBuilder.Append(totalPay.ToString().PadLeft(15, '0'));
								txtStringBuilder.Append(new String('*', 158));

								file.WriteLine(txtStringBuilder.ToString());
							}
						}
					}
					else
					{
						return false;
					}

					// Returns true once the trailer is written. This is also the result when no
					// row was paid.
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

				ReportPercentageCompleted(110);

				dataController = null;
			}
		}

		#endregion
	}
}
