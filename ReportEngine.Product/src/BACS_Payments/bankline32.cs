/*
 * Writes a quoted CSV payment file: one line of column names, then one debit line per paid row of
 * BACSExportSQLWithOrder. Each line holds a date, a bank reference, the company's and the
 * employee's account details, a reference, the amount and a fixed "N". CreateBACSExport opens the
 * connection and reader and creates the file named by the inherited ExportFileName, in upper case,
 * under the GetBACSLocation folder. It writes rows as it reads them. Errors are logged and
 * rethrown, and the reader and connection are closed in every case.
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

	public class bankline32: AbstractBACSSchedule
	{
		public bankline32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId)
		{
		}

		public bankline32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}
		/// <summary>
		/// Gets the Report Id for this report.
		/// </summary>
		/// <value>The report id.</value>
		public override int ReportId
		{
			// Fixed id; the reportId constructor argument doesn't change what this returns.
			get { return 325; }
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

			// ExportFileName isn't overridden here, so the inherited name is used, uppercased.
			string filename = control.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + this.ExportFileName.ToUpper();

			StringBuilder line = new StringBuilder();
			string sortCode = "";
			string csortCode = "";
			string cvalue = "";
			string accountName = "";
			string accountNo = "";
			string caccountNo = "";
			string bacsRef = "";
			string cbacsRef = "";
			string reference18 = "";
			string delim = ",";
			string quote = "\"";
			bool exportsuccess;

			// Counts paid rows only; the column-name line is written when it reaches 1, so an
			// export with no paid rows leaves an empty file with no header.
			int rowCount = 0;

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
										accountNo = DataAccess.ReadDBString(reader["Accountno"]);

										// Format Sort Code - as 6 Characters with no Space
										sortCode = sortCode.PadRight(8, ' ');
										// Sort code "12-34-56" becomes "123456" by keeping
										// characters 0-1, 3-4 and 6-7; account "1234" is
										// zero-padded to "00001234" before GetRight with length 8.
										sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);
										accountNo = control.GetRight(accountNo.PadLeft(8, '0'), 8);

										//Write Header Record
										rowCount++;

										// Header Records (format)
										if (rowCount == 1)
										{
											line.Clear();
											// Twelve column names, in the same order as the twelve
											// values written for each row below.
											line.Append("DebitDate,BankRef,DBAcNo,DBAcType,DBSC,BenName,BenAcNo,BenAcType,BenSC,BenRef,Amount,RemAdvReq");
											file.WriteLine(line.ToString());
										}

										// This it the Body Records
										accountName = DataAccess.ReadDBString(reader["AccountName"]);
										bacsRef = DataAccess.ReadDBString(reader["BACSRef"]);
										// BankSpare1 is space-padded, so "AB" becomes "AB  ",
										// before GetLeft with length 4; it fills the BankRef
										// column.
										reference18 = control.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"]).PadRight(4, ' '), 4);

										// Company Sort Code 
										csortCode = control.GetLeft((DataAccess.ReadDBString(reader["CSortCode"]).PadRight(8, ' ')), 8);
										csortCode = csortCode.Substring(0, 2) + csortCode.Substring(3, 2) + csortCode.Substring(6, 2);
										caccountNo = control.GetRight(DataAccess.ReadDBString(reader["CAccountNo"]).PadLeft(8, '0'), 8);
										// Read with no length limit; it is only written when the
										// employee's own reference is blank.
										cbacsRef = DataAccess.ReadDBString(reader["CBacsRef"]); // Normally Arrears Code																
										if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1)
										{
											cvalue = DataAccess.ReadDBDecimal(reader["ActualPayTP"]).ToString("0.00");
										}
										else
										{
											cvalue = ((DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -1)).ToString("0.00");
										}

										// DEBIT RECORDS

										line.Clear();
										// Date as dd-MMM-yy in upper case, with the month
										// abbreviation from the current culture; it is the only
										// unquoted field.
										line.Append(this.Options.BankDate.ToString("dd-MMM-yy").ToUpper() + delim); // Debit Date				
										line.Append(quote + reference18 + quote + delim);   // Bank Ref
										line.Append(quote + caccountNo + quote + delim);	// Company Account No			
										line.Append(quote + "00" + quote + delim);	// Only Allowed 00 for Debit Account Type		
										line.Append(quote + csortCode + quote + delim); // Company Sort Code					
										// The account name and both references are quoted so
										// commas inside them stay in one field, and bacsRef is
										// written at full length.
										line.Append(quote + accountName + quote + delim);		
										line.Append(quote + accountNo + quote + delim);
										line.Append(quote + "00" + quote + delim); // Only Allowed 00 for Account Type - Current Account											
										line.Append(quote + sortCode + quote + delim);										
										// A reference of only spaces counts as blank, so "   "
										// falls back to the company reference.
										if (bacsRef.Trim() != "")
										{
											line.Append(quote + bacsRef + quote + delim);
										}
										else
										{
											line.Append(quote + cbacsRef + quote + delim);
										}

										line.Append(quote + cvalue + quote + delim);
										// The last field has no trailing delimiter.
										line.Append(quote + "N" + quote);

										// Write the line to the file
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
					// A failed connection returns false before any file is created.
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
	}

	#endregion
}
