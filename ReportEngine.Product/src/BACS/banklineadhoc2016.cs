/*
 * Writes the ad hoc payment file in a second comma-positional layout, from the same
 * BACSExportSQLWithOrder rows as banklineadhoc. CreateBACSExport opens the connection and reader
 * and creates the file under the GetBACSLocation folder. For each paid row it writes a credit
 * record, plus a header whenever the company account changes from the previous paid row. Headers
 * leave out spare value 1, credits leave out the BankSpare1 reference, and both end in 48 commas
 * instead of 43. Errors are logged and rethrown, and the reader and connection are closed in every
 * case.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using System.Text;
using Microsoft.Reporting.WinForms;
using System.Reflection;
using ReportEngine.Product.ReportClasses.BACS_Payments;
using ReportEngine.Common.Enums;



namespace ReportEngine.Product.ReportClasses.BACS
{
	public class Banklineadhoc2016 : AbstractBACSSchedule
	{
		public Banklineadhoc2016(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public Banklineadhoc2016(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		/// <summary>
		/// Gets the Report Id for this report.
		/// </summary>
		/// <value>The report id.</value>
		public override int ReportId
		{
			get { return 776; }
		}
		#region Overrides
		protected override string ExportFileName
		{
			get
			{
				// Lower-case name built like banklineadhoc's, e.g. bank 3 and company 12 give
				// "\bacs3012.txt"; the company id is zero-padded to at least three digits.
				string Path = "\\bacs";

				if (_CompanyBankNo != 1)
				{
					Path = Path + _CompanyBankNo;
				}

				Path = Path + (this.Options.CompanyID > 999 ? this.Options.CompanyID.ToString("0000") : this.Options.CompanyID.ToString("000")) + ".txt";

				return Path;
			}
		}

		/// <summary>
		/// Create BACS Export of ADHoc Screen
		/// </summary>
		/// <returns></returns>
		public override bool CreateBACSExport(string reportName = null)
		{
			OleDbConnection conn = null;
			OleDbDataReader reader = null;
			string sql = BACSExportSQLWithOrder;
			ExportController control = new ExportController();

			// The name is appended without ToUpper, so it keeps its lower case.
			string filename = control.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + this.ExportFileName;

			StringBuilder line = new StringBuilder();
			string sortCode = "";
			string csortCode = "";
			string cvalue = "";
			string accountno = "";
			string accountName = "";
			// Last company account that got a header; empty at first, so the first paid row
			// normally writes one.
			string previousCAccountNo = "";
			string caccountNo = "";
			string bacsRef = "";
			string cbacsSpare2 = "";
			bool exportsuccess;

			try
			{
				// Open the connection
				if (DataAccess.OpenConnection(ref conn, this.Options.DBPath))
				{
					// Open the reader
					if (DataAccess.OpenReader(conn, ref reader, sql, false))
					{
						using (FileStream fs = new FileStream(filename, FileMode.Create))
						{
							using (StreamWriter file = new StreamWriter(fs))
							{
								// Loop through the reader and write each record to the file
								while (reader.Read())
								{
									line.Clear();

									if (control.EmployeePaid(reader))
									{
										#region Credit Records

										// Get Employee Details 
										sortCode = DataAccess.ReadDBString(reader["SortCode"]);
										
										// Format Sort Code - as 6 Characters with no Space
										sortCode = sortCode.PadRight(8, ' ');
										// Keeps characters 0-1, 3-4 and 6-7 of a "dd-dd-dd" value,
										// so "12-34-56" becomes "123456"; the padding to eight
										// stops Substring from throwing on short values.
										sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);

										accountno = DataAccess.ReadDBString(reader["Accountno"]);
										accountno = control.GetRight(accountno.PadLeft(8, '0'), 8);

										// This it the Body Records
										accountName = DataAccess.ReadDBString(reader["AccountName"]).Replace(",", " ");
										bacsRef = control.GetLeft(DataAccess.ReadDBString(reader["BACSRef"]), 18);
										control.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"]), 25);												

										// Company Sort Code 
										csortCode = control.GetLeft((DataAccess.ReadDBString(reader["CSortCode"]).PadRight(8, ' ')), 8);
										csortCode = csortCode.Substring(0, 2) + csortCode.Substring(3, 2) + csortCode.Substring(6, 2);										
										caccountNo = control.GetRight(DataAccess.ReadDBString(reader["CAccountNo"]).PadLeft(8, '0'), 8);
										control.GetLeft(DataAccess.ReadDBString(reader["CBankSpare1"]),18); // Normally 09 for Credit Records
										cbacsSpare2 = control.GetLeft(DataAccess.ReadDBString(reader["CBankSpare2"]),18); // Normally Name of Company
										
										// Bank 1 rows take ActualPayTP; others take
										// CalculatedValue negated, so -80 is written as "80.00".
										if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1)
										{
											cvalue = DataAccess.ReadDBDecimal(reader["ActualPayTP"]).ToString("0.00");
										}
										else
										{
											cvalue = ((DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -1)).ToString("0.00");
										}

										// Header Records (format)
										if (caccountNo != previousCAccountNo)
										{
											previousCAccountNo = caccountNo;
									
											// Header Records (format)
											line.Clear();
											// The nine commas equal the two before and seven after
											// spare value 1 in banklineadhoc's header. The company
											// sort code and account, the ddMMyyyy bank date and
											// spare value 2 thus keep their columns while that
											// field is empty.
											line.Append(new string(',', 3) + "08" + new string(',', 9));
											line.Append(csortCode + caccountNo);
											line.Append(new string(',', 6));
											line.Append(this.Options.BankDate.ToString("ddMMyyyy").ToUpper());
											line.Append(new string(',', 18));
											line.Append(cbacsSpare2);
											line.Append(new string(',', 48));
											file.WriteLine(line.ToString());
										}

										// Credit Records
										line.Clear();
										// The twelve commas cover the four before and eight after
										// the BankSpare1 reference in banklineadhoc's credit
										// record, leaving that field empty and "GBP" in the same
										// column.
										line.Append(new string(',', 3) + "09" + new string(',', 12));
										line.Append("GBP");
										line.Append(new string(',', 1));
										line.Append(cvalue);
										line.Append(new string(',', 8));
										line.Append(sortCode);
										line.Append(new string(',', 6));
										line.Append(accountno);
										line.Append(new string(',', 2));									
										line.Append(accountName);
										line.Append(new string(',', 4));
										line.Append(bacsRef);
										line.Append(new string(',', 48));
										file.WriteLine(line.ToString());
										#endregion
									}

									// Flush the fs in the loop
									fs.Flush();
								}
							}
						}

						exportsuccess = true;
					}
					else
					{
						// A reader that fails to open returns false before any file is created.
						exportsuccess = false;
					}
				}
				else
				{
					exportsuccess = false;
				}

				return exportsuccess;
			}
			catch (Exception ex)
			{
				// Log the error then throw
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name), this.Options);
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref reader);
				DataAccess.CloseConnection(ref conn);
				// Runs after the reader and connection close on every exit, including rethrown
				// errors.
				ReportPercentageCompleted(110);
				control = null;
			}
		}
		#endregion
	}
}
