/*
 * Writes the paid rows of the BACS export query as a tagged text file. The file has a header
 * carrying the payment count and total, then one $LS…$LE block per payment, then $DE.
 * CreateBACSExport reads the query twice over one Access connection: the first pass only sums
 * amounts into totalPay and counts rows into recCount, and the second pass writes the file. The
 * header is written just before the first payment block, so its totals are already known. Both
 * passes use the same EmployeePaid filter and amount rule, so the header agrees with the blocks.
 * Cleanup, progress reporting and error logging sit in finally and catch.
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
	public class hexagon32 : AbstractBACSSchedule
	{
		#region Construction
		public hexagon32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public hexagon32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		#endregion

		#region Public Properties
		public override int ReportId
		{
			get
			{
				return 334;
			}  
		}

		#endregion

		#region Protected Methods
		protected override string ExportFileName
		{
			get
			{
				string FileName = @"\BACS";
				if (_CompanyBankNo != 1)
				{
					FileName += _CompanyBankNo;
				}

				// Example: bank number 2 and company 7 give \BACS2007.TXT. Bank number 1 and
				// company 1234 give \BACS1234.TXT.
				FileName += (Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000")) + ".TXT";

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

			int countRec = 0;
			// recCount and totalPay come from the first pass. countRec counts rows in the second
			// pass and is only used to spot the first block.
			int recCount = 0;
			decimal totalPay = 0.00M;

			try
			{
				if (DataAccess.OpenConnection(ref readerConnection, Options.DBPath, DBType.Access, ""))
				{
					if (DataAccess.OpenReader(readerConnection, ref readerBACS, SQL, false, null, null))
					{
						while (readerBACS.Read())
						{
							if (dataController.EmployeePaid(readerBACS, false))
							{
								// Uses the same amount rule as the write pass. For example, a
								// CalculatedValue of -80 adds 80 to totalPay.
								if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
								{
									totalPay += DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0);
								}
								else
								{
									totalPay += DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -1;
								}
								recCount++;
							}
						}
					}

					// Reopens the same query so it is read again from the start. The return value
					// depends only on this open; if the first pass could not open, the header
					// totals stay zero.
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

										countRec++;

										SortCODE = SortCODE.PadRight(8, ' ');
										SortCODE = SortCODE.Substring(0, 2) + SortCODE.Substring(3, 2) + SortCODE.Substring(6, 2);
										// Padded with spaces and then trimmed, so unlike the
										// company account below, the employee account is not
										// zero-filled: 1234567 stays 1234567.
										Accountno = dataController.GetRight(Accountno.PadLeft(8, ' '), 8).Trim();

										// Cut to 18 here, then padded back to 18 when written into
										// S03 and S05.
										AccountName = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["AccountName"], "", true), 18);
										BACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BACSRef"], "", true), 18);

										Spare1 = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["BankSpare1"], "", true).PadRight(4, ' '), 4);

										CSortCODE = DataAccess.ReadDBString(readerBACS["CSortCode"], "", true);
										CSortCODE = dataController.GetLeft(CSortCODE.PadRight(8, ' '), 8); ;

										CSortCODE = CSortCODE.Substring(0, 2) + CSortCODE.Substring(3, 2) + CSortCODE.Substring(6, 2); ;
										// Company account is zero-filled on the left to eight
										// characters, for example 1234567 becomes 01234567.
										CAccountno = dataController.GetRight(DataAccess.ReadDBString(readerBACS["CAccountNo"], "", true).PadLeft(8, '0'), 8);

										CBACSRef = dataController.GetLeft(DataAccess.ReadDBString(readerBACS["CBacsRef"], "", true), 18);

										if (DataAccess.ReadDBInteger(readerBACS["BankNo"], 0) == 1)
										{
											PayAmount = DataAccess.ReadDBDecimal(readerBACS["ActualPayTP"], 0).ToString("0.00");
										}
										else
										{
											PayAmount = (DataAccess.ReadDBDecimal(readerBACS["CalculatedValue"], 0) * -1).ToString("0.00");
										}

										// The header is written only before the first paid row, so
										// an export with no paid rows contains only $DE.
										if (countRec == 1)
										{
											txtStringBuilder.Clear();

											// Each header part is one WriteLine, with newlines
											// embedded between its tags.
											txtStringBuilder.Append("$FN:1" + Environment.NewLine);
											// Example: two paid rows of 100.00 and 250.50 give
											// $FT:350.50, F04:2 and F05:350.50.
											txtStringBuilder.Append("$FT:" + totalPay.ToString("0.00") + Environment.NewLine);
											txtStringBuilder.Append("$DS");

											file.WriteLine(txtStringBuilder.ToString());

											//F01:0123456789 Debit center 	is the 10 digit number, last 2 digits of which correspond to the last 2 digits in the 'ORIGIN AC' in file $AC001 of Pro*Clear, all zero filled	1–10
											//F02:160927	 Processing date: date payments will be presented to the payee’s bank, format dd–mm–yy	11–16
											//F03:myfilenam 	 Name of this file: A unique name. Any letters or digits, must not contain commas, &, * or;, and cannot be all spaces	17–26
											//F04:1234		 Number of payments in this file, up to 4 digits. No leading zeroes. Must agree with actual number of payments in the file	27–30
											//F05:1234567.12 Sum of all payment amounts including decimal point, with leading spaces. Must agree with sum of the payment amounts in the payment records.	31–43

											txtStringBuilder.Clear();
											txtStringBuilder.Append("F01:" + CAccountno + Environment.NewLine);
											txtStringBuilder.Append("F02:" + Options.BankDate.ToString("ddMMyy") + Environment.NewLine);
											// The file-name field takes the first ten characters
											// of the company reference, which was already cut to
											// 18.
											txtStringBuilder.Append("F03:" + dataController.GetLeft(CBACSRef, 10) + Environment.NewLine);
											txtStringBuilder.Append("F04:" + recCount + Environment.NewLine);
											txtStringBuilder.Append("F05:" + totalPay.ToString("0.00"));

											file.WriteLine(txtStringBuilder.ToString());
										}

										//S record
										txtStringBuilder.Clear();
										// Block layout: $LS, then employee account, sort code,
										// name padded to 18, amount and reference padded to 18,
										// then $LE.
										txtStringBuilder.Append("$LS" + Environment.NewLine);
										txtStringBuilder.Append("S01:" + Accountno + Environment.NewLine);
										txtStringBuilder.Append("S02:" + SortCODE + Environment.NewLine);
										txtStringBuilder.Append("S03:" + AccountName.PadRight(18, ' ') + Environment.NewLine);
										txtStringBuilder.Append("S04:" + PayAmount + Environment.NewLine);
										// Uses the employee reference if it is not blank,
										// otherwise the company reference.
										if (BACSRef.Trim() != "")
										{
											txtStringBuilder.Append("S05:" + BACSRef.PadRight(18, ' ') + Environment.NewLine);
										}
										else
										{
											txtStringBuilder.Append("S05:" + CBACSRef.PadRight(18, ' ') + Environment.NewLine);
										}

										txtStringBuilder.Append("$LE");

										file.WriteLine(txtStringBuilder.ToString());
									}

									outFileStream.Flush();
								}
								// Written after the loop whenever the second reader opened,
								// closing the data section that $DS began.
								file.WriteLine("$DE");
							}
						}
					}
					else
					{
						return false;
					}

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
