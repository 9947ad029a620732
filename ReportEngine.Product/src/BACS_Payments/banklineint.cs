/*
 * Writes a payment file with no header line and one comma-positional record of type "01" per paid
 * row. CreateBACSExport opens the connection and reader on BACSExportSQLWithOrder and creates the
 * ExportFileName file, in upper case, under the GetBACSLocation folder. For each row that
 * EmployeePaid accepts it writes the company reference, the company sort code and account, the
 * amount and the bank date. The same record then carries the employee sort code, account and name,
 * and the pay reference. Errors are logged and rethrown, and the reader and connection are closed
 * in every case.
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
using ReportEngine.Common.Enums;


namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	#region Derived Classes

	public class banklineint : AbstractBACSSchedule
	{
		// Extra Property to Base Class
		private int _ReportId;

		public banklineint(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
			_ReportId = reportId;
		}

		public banklineint(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		/// <summary>
		/// Gets the Report Id for this report.
		/// </summary>
		/// <value>The report id.</value>
		public override int ReportId
		{
			// The id comes from Options.LibraryId, not from a fixed value or the constructor
			// argument.
			get { return this.Options.LibraryId; }
		}

		#region Overrides
		protected override string ExportFileName
		{
			get
			{
				// Same pattern as banklineadhoc: bank 2 and company 45 give "\BACS2045.TXT"; bank
				// 1 omits the number and ids are zero-padded to at least three digits.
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
		/// Create BACS Export
		/// </summary>
		/// <returns>True/False if Export has succeeded</returns>
		public override bool CreateBACSExport(string reportName = null)
		{
			OleDbConnection conn = null;
			OleDbDataReader reader = null;
			string sql = BACSExportSQLWithOrder;

			StringBuilder line = new StringBuilder();
			ExportController control = new ExportController();

			string filename = control.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + this.ExportFileName.ToUpper();
			string sortCode = "";
			string csortCode = "";
			string cvalue = "";
			string accountno = "";
			string accountName = "";
			string caccountNo = "";
			string bacsRef = "";			
			string cbacsRef = "";	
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

									// Unlike the other exports, which call EmployeePaid(reader),
									// this passes false as a second argument; rows it rejects
									// write nothing.
									if (control.EmployeePaid(reader, false))
									{
										// Get Employee Details 
										sortCode = DataAccess.ReadDBString(reader["SortCode"]);
										accountno = DataAccess.ReadDBString(reader["Accountno"]);
										sortCode = sortCode.PadRight(8, ' ');
										// Keeps characters 0-1, 3-4 and 6-7, so "12-34-56" becomes
										// "123456"; padding to eight stops Substring from throwing
										// on short or empty values.
										sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);																				
										accountno = control.GetRight(accountno.PadLeft(8, '0'), 8);																				
										// Commas become spaces because the name is written
										// unquoted and a comma would move every later field.
										accountName = DataAccess.ReadDBString(reader["AccountName"]).Replace(",", " ");
										bacsRef = control.GetLeft(DataAccess.ReadDBString(reader["BACSRef"]), 18); // Get Employee Arrears Code Until 2018.
										reference18 = control.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"]).PadRight(4, ' '), 4); // Get Employee Payroll Code
								
										// Company Sort Code 
										csortCode = control.GetLeft((DataAccess.ReadDBString(reader["CSortCode"]).PadRight(8, ' ')), 8);
										csortCode = csortCode.Substring(0, 2) + csortCode.Substring(3, 2) + csortCode.Substring(6, 2);										
										caccountNo = control.GetRight(DataAccess.ReadDBString(reader["CAccountNo"]).PadLeft(8, '0'), 8);	
										cbacsRef = control.GetLeft(DataAccess.ReadDBString(reader["CBacsRef"]), 18);	// Get Company Arrears Code																	
										// Bank 1 rows take ActualPayTP; other banks take
										// CalculatedValue negated, so -200 is written as "200.00".
										if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1)
										{
											cvalue = DataAccess.ReadDBDecimal(reader["ActualPayTP"]).ToString("0.00");
										}
										else
										{
											cvalue = ((DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -1)).ToString("0.00");
										}
									
										line.Clear();

										// Fields sit at fixed comma positions: record type "01"
										// comes first. Then follow the company reference, the
										// company sort code and account joined with no separator,
										// the amount and the ddMMyyyy bank date. Last come the
										// employee sort code, account and name, and the pay
										// reference. Changing any comma count shifts every later
										// field.
										line.Append(",,,01,,,,,");
										line.Append(cbacsRef);
										line.Append(",,,," + csortCode + caccountNo);
										line.Append(",,,," + cvalue);
										line.Append(",," + this.Options.BankDate.ToString("ddMMyyyy"));
										line.Append(",,,,,," + sortCode);
										line.Append(",,,,,," + accountno);
										line.Append(",," + accountName);
										// Insert Employee Arrears Code to Pay Reference
										if (bacsRef.Trim() != "")
										{
											line.Append(",,,," + bacsRef);
										}
										else
										{
											line.Append(",,,," + cbacsRef);
										}
										line.Append(new string(',', 43));

										// Write the line to the file
										file.WriteLine(line.ToString());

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
					// False is returned without creating a file when the connection fails to open.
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
				ReportPercentageCompleted(110);
				control = null;
			}
		}
		#endregion	 
	}

	#endregion
}
