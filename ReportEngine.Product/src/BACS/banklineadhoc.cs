/*
 * Writes a comma-delimited payment file for the ad hoc screen from the rows of
 * BACSExportSQLWithOrder. CreateBACSExport opens a database connection and reader, creates the
 * file named by ExportFileName under the folder from ExportController.GetBACSLocation, and turns
 * each paid row into a credit record. A header record comes before the first credit and again
 * whenever the company account differs from the previous paid row's. Rows for one company account
 * must therefore be adjacent to share a header. Reader and connection are closed on every exit,
 * and errors are logged and rethrown.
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
	public class banklineadhoc : AbstractBACSSchedule
	{
		public banklineadhoc(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public banklineadhoc(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		/// <summary>
		/// Gets the Report Id for this report.
		/// </summary>
		/// <value>The report id.</value>
		public override int ReportId
		{
			// This override returns a fixed id, whatever reportId was passed to the constructor;
			// Banklineadhoc2016 returns the same value.
			get { return 776; }
		}
		#region Overrides
		protected override string ExportFileName
		{
			get
			{
				// The name is "\BACS", then the bank number when it is not 1, then the company id
				// zero-padded to at least three digits, then ".TXT"; e.g. bank 2 and company 45
				// give "\BACS2045.TXT", while bank 1 and company 7 give "\BACS007.TXT".
				string Path = "\\BACS";

				if (_CompanyBankNo != 1)
				{
					Path = Path + _CompanyBankNo;
				}

				Path = Path + (this.Options.CompanyID > 999 ? this.Options.CompanyID.ToString("0000") : this.Options.CompanyID.ToString("000")) + ".TXT";

				return Path;
			}
		}

		/// <summary>
		/// Create BACS Export of ADHoc Screen
		/// </summary>
		/// <returns></returns>
		public override bool CreateBACSExport(string reportName = null)
		{
			// Returns false without touching the file when the connection or reader can't be
			// opened. Otherwise FileMode.Create replaces any earlier file and true is returned,
			// even if no row is paid and the file is left empty.
			OleDbConnection conn = null;
			OleDbDataReader reader = null;
			string sql = BACSExportSQLWithOrder;
			ExportController control = new ExportController();

			string filename = control.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + this.ExportFileName.ToUpper();

			StringBuilder line = new StringBuilder();
			string sortCode = "";
			string csortCode = "";
			string cvalue = "";
			string accountno = "";
			string accountName = "";
			// Company account of the last header written; it starts empty so the first paid row
			// normally writes one.
			string previousCAccountNo = "";
			string caccountNo = "";
			string bacsRef = "";
			string cbacsSpare1 = "";
			string cbacsSpare2 = "";
			string reference18 = "";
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
										// Expects "dd-dd-dd" and keeps characters 0-1, 3-4 and
										// 6-7, so "12-34-56" becomes "123456"; padding to eight
										// first stops Substring from throwing on a short or empty
										// value.
										sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);										
										accountno = DataAccess.ReadDBString(reader["Accountno"]);
										// Zero-pads on the left, so "1234" becomes "00001234"
										// before GetRight is applied with length 8.
										accountno = control.GetRight(accountno.PadLeft(8, '0'), 8);

										// This it the Body Records
										accountName = DataAccess.ReadDBString(reader["AccountName"]);
										bacsRef = control.GetLeft(DataAccess.ReadDBString(reader["BACSRef"]), 18);
										reference18 = control.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"]), 25);												

										// Company Sort Code 
										csortCode = control.GetLeft((DataAccess.ReadDBString(reader["CSortCode"]).PadRight(8, ' ')), 8);
										csortCode = csortCode.Substring(0, 2) + csortCode.Substring(3, 2) + csortCode.Substring(6, 2);										
										caccountNo = control.GetRight(DataAccess.ReadDBString(reader["CAccountNo"]).PadLeft(8, '0'), 8);
										cbacsSpare1 = control.GetLeft(DataAccess.ReadDBString(reader["CBankSpare1"]),18); // Normally 09 for Credit Records
										cbacsSpare2 = control.GetLeft(DataAccess.ReadDBString(reader["CBankSpare2"]),18); // Normally Name of Company
										
										// Bank 1 rows use ActualPayTP as stored; other banks use
										// CalculatedValue with the sign flipped, so -150.5 is
										// written as "150.50". The "0.00" format follows the
										// current culture's decimal separator.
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

											line.Clear();
											// Fields are placed by position: each run of commas
											// skips empty columns, so changing any count shifts
											// every later field. Record "08" carries spare value
											// 1, the company sort code joined to the account, the
											// bank date as ddMMyyyy and spare value 2.
											line.Append(new string(',', 3) + "08" + new string(',', 2));
											line.Append(cbacsSpare1);
											line.Append(new string(',', 7));
											line.Append(csortCode + caccountNo);
											line.Append(new string(',', 6));
											line.Append(this.Options.BankDate.ToString("ddMMyyyy").ToUpper());
											line.Append(new string(',', 18));
											line.Append(cbacsSpare2);
											line.Append(new string(',', 43));
											file.WriteLine(line.ToString());
										}

										// Credit Records
										line.Clear();
										// Record "09" carries BankSpare1, "GBP", the amount, the
										// employee sort code, account number, account name and
										// reference, each at a fixed comma position like the
										// header.
										line.Append(new string(',', 3) + "09" + new string(',', 4));
										line.Append(reference18);
										line.Append(new string(',', 8));
										line.Append("GBP");
										line.Append(new string(',', 1));
										line.Append(cvalue);
										line.Append(new string(',', 8));
										line.Append(sortCode);
										line.Append(new string(',', 6));
										line.Append(accountno);
										line.Append(new string(',', 2));									
										// Written without quotes, so any comma inside the name
										// is written as a space to keep every later field in place.
										line.Append(accountName.Replace(",", " "));
										line.Append(new string(',', 4));
										line.Append(bacsRef);
										line.Append(new string(',', 43));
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
				// Runs on every exit, including failed opens and rethrown errors.
				ReportPercentageCompleted(110);
				control = null;
			}
		}
		#endregion	
	}

}
