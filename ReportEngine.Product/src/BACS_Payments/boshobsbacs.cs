/*
 * Writes a fixed-width BACS file with a UHL1 header, one detail line for each paid employee, a
 * contra line and a UTL1 trailer. CreateBACSExport reads BACSExportSQLWithOrder through Jet. For
 * each row that ExportController reports as paid, it counts the employee, adds the pence amount to
 * a running total and writes the detail line. The contra and trailer are written after the loop
 * from that total, the count, and the company sort code and account left over from the last paid
 * row. The header is written only when a paid row exists, but the contra and trailer are always
 * written.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Data.OleDb;
using System.Reflection;

using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	/// <summary>
	/// Creates the BACS file format specifically for the BoS HoBS
	/// </summary>
	public class boshobsbacs: AbstractBACSSchedule
	{
		#region Constructors

        /// <summary>
        /// Constructor for the BoS HoBS export.
        /// </summary>
        /// <param name="options">ReportOptions Object</param>
        /// <param name="preRequisites">ReportPrerequisites Object</param>
        /// <param name="operatorId">Current Operator Id.</param>
        /// <param name="reportId">ReportId.</param>
        public boshobsbacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        { }

        /// <summary>
        /// Overload without a reportId. The ReportId property still returns 328.
        /// </summary>
        public boshobsbacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

		#endregion

		#region Properties

		/// <summary>
		/// Fixed identifier for this export.
		/// </summary>
		public override int ReportId
		{
			// Fixed at 328 whichever constructor was used.
			get { return 328; }
		}

        /// <summary>
        /// Gets the name of the export file.
        /// </summary>
        /// <value>The name of the export file.</value>
        protected override string ExportFileName
        {
            // Built as "\BACS", then the bank number when it is not 1, then the company ID, then
            // ".TXT".
            get
            {
                // The name starts with a backslash so it can be appended straight to the folder
                // path.
                string fileName = "\\BACS";

                // For example, bank 2 and company 45 give "\BACS2045.TXT", and bank 1 and company
                // 1234 give "\BACS1234.TXT".
                if (this._CompanyBankNo != 1)
                    fileName += this._CompanyBankNo;

                // Company IDs up to 999 are zero-padded to three digits, and larger ones to four.
                fileName += (this.Options.CompanyID > 999
                                      ? this.Options.CompanyID.ToString("0000")
                                      : this.Options.CompanyID.ToString("000")) + ".TXT";

                // The finished name, with its leading backslash, is returned.
                return fileName;
            }
        }

		#endregion

		#region Methods

		/// <summary>
		/// Creates the BACS export.
		/// </summary>
		public override bool CreateBACSExport(string reportName = null)
		{
			// Declare variables.
			OleDbConnection rConn             = null;
			// Closed in the finally block.
			OleDbDataReader rRs               = null;
            // The row query and its order come from the base class.
            string rSQL                       = BACSExportSQLWithOrder;
			// Reused for the header, every detail line, the contra and the trailer.
			StringBuilder bacsString          = new StringBuilder();
			// Supplies the output folder, the GetLeft and GetRight field cutting, and the paid
			// test.
			ExportController expController    = new ExportController();
			// The name is already upper case but is upper-cased again here. FileMode.Create below
			// replaces any existing file.
			string outFile                    = expController.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			// These fields are reassigned for each paid row. The last assigned values of
			// sBankSortCode and sAccountNo are reused by the contra line.
			string sCompanySortCode           = "";
			string sBankSortCode              = "";
			string sCompAccountNo             = "";
			string sAccountNo                 = "";
			string sAccountName               = "";
			string sCompanyName               = "";
			string sEmpBACSRef                = "";
			string sCompanyRef                = "";
			string sCompanyBACSRef            = "";
			// Counts only paid rows. It decides when the header is written and gives the trailer's
			// record count.
			int iEmployeeCounter              = 0;
			// Running total of the detail amounts in pence. It is repeated in the contra and twice
			// in the trailer.
			Int64 iBACSHashSortCode           = 0;

			// Any exception is logged and rethrown. The finally block still closes the reader and
			// connection.
			try
			{
				// If the connection cannot be opened, the method returns false without creating a
				// file.
				if (DataAccess.OpenConnection(ref rConn, this.Options.DBPath, DBType.Jet,""))
				{
					// If the reader cannot be opened, the method returns false without creating a
					// file.
					if (DataAccess.OpenReader(rConn, ref rRs, rSQL, false))
					{
						// The file is created only after the reader is open.
						using (FileStream fs = new FileStream(outFile, FileMode.Create))
						{
							// Disposing the writer here flushes the contra and trailer lines.
							using (StreamWriter sw = new StreamWriter(fs))
							{
								// Each row is processed in the query's order.
								while (rRs.Read())
								{
									// Cleared for every row, including rows skipped as unpaid.
									bacsString.Clear();
									// Only add employees who have a net pay greater than zero
									if (expController.EmployeePaid(rRs, false))
									{
										// Company & Bank SortCodes need formatting with no spaces.
										sCompanySortCode = DataAccess.ReadDBString(rRs["SortCode"], "", true);
										// sCompanySortCode and sCompAccountNo come from the row's
										// SortCode and Accountno columns. sBankSortCode and
										// sAccountNo come from CSortCode and CAccountNo.
										sCompAccountNo = DataAccess.ReadDBString(rRs["Accountno"], "", true);
										// Incremented before the header test, so the header is
										// written only once, just ahead of the first paid
										// employee's line.
										iEmployeeCounter++;
										// Create the HeaderRecord for the BACS File
										if (iEmployeeCounter == 1)
										{											
											// The header is "UHL1 ", then a two-digit year, then a
											// three-digit day of year. For example, day 45 of a
											// year ending in 24 gives "UHL1 24045".
											bacsString.Clear();
											// Fixed header label, including its trailing space.
											bacsString.Append("UHL1 ");
											// Two-digit year of the bank date.
											bacsString.Append(Options.BankDate.ToString("yy"));
											// Day of the year, zero-padded to three digits.
											bacsString.Append(Options.BankDate.DayOfYear.ToString("000"));
											// The header is written before this employee's detail
											// line.
											sw.WriteLine(bacsString.ToString());
										}
										// Padding to 8 keeps the substrings in range for short
										// values.
										sCompanySortCode = sCompanySortCode.PadRight(8, ' ');
										// Drops the separator characters, so "12-34-56" becomes
										// "123456".
										sCompanySortCode = sCompanySortCode.Substring(0, 2) + sCompanySortCode.Substring(3, 2) + sCompanySortCode.Substring(6, 2);
										// Company SortCode									
										sBankSortCode = expController.GetLeft(DataAccess.ReadDBString(rRs["CSortCode"], "", true).PadRight(8, ' '),8);
										// The CSortCode value gets the same separator removal.
										sBankSortCode = sBankSortCode.Substring(0, 2) + sBankSortCode.Substring(3, 2) + sBankSortCode.Substring(6, 2);

										// Company and employee account numbers.
										sAccountNo = expController.GetRight(DataAccess.ReadDBString(rRs["CAccountNo"], "", true).PadLeft(8, '0'), 8);
										// Left-padded with zeros to 8, then cut to 8 characters by
										// GetRight.
										sCompAccountNo = expController.GetRight(sCompAccountNo.PadLeft(8, '0'), 8);

										// Name and references are padded to 18 and cut to 18 by
										// GetLeft, giving fixed 18-character fields.
										sAccountName = expController.GetLeft(DataAccess.ReadDBString(rRs["AccountName"], "", true).PadRight(18, ' '), 18);
										// The employee's BACS reference is fixed at 18 characters.
										sEmpBACSRef = expController.GetLeft(DataAccess.ReadDBString(rRs["BACSRef"], "", true).PadRight(18, ' '), 18);
										// The company name is fixed at 18 characters.
										sCompanyName = expController.GetLeft(DataAccess.ReadDBString(rRs["CompanyName"], "", true).PadRight(18, ' '), 18);
										// The company BACS reference is fixed at 18 characters.
										sCompanyBACSRef = expController.GetLeft(DataAccess.ReadDBString(rRs["CBacsRef"], "", true).PadRight(18, ' '), 18);


										// Format the Amount
										if (DataAccess.ReadDBInteger(rRs["BankNo"], 0) == 1)
										{
											// Despite its name, sCompanyRef holds the amount:
											// pence, truncated, as 11 zero-padded digits. For
											// example 50.009 gives "00000005000". For bank numbers
											// other than 1, CalculatedValue is negated.
											sCompanyRef = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["ActualPayTP"], 0) * 100)).PadLeft(11, '0'), 11);
										}
										else
										{
											// Due to newly implemented "manual" pay, which has no payrollcalendar record, need to ave the payrollcalendar record attached for
											// breakdown, but actio the amount from the paydeds, regardless of backpay deduction for manual.
											sCompanyRef = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["CalculatedValue"], 0) * -100)).PadLeft(11, '0'), 11);
										}
										// Build the bacs File
										bacsString.Clear();
										// Each detail line holds SortCode (6), Accountno (8), "
										// 00" (3), CSortCode (6), CAccountNo (8), four spaces,
										// amount (11), company name (18), reference (18) and
										// account name (18). That is 100 characters when every
										// field has its nominal width.
										bacsString.Append(sCompanySortCode);
										// The 8-character Accountno field.
										bacsString.Append(sCompAccountNo);
										// Fixed three-character literal written on detail lines.
										bacsString.Append(" 00");
										// The CSortCode value with separators removed.
										bacsString.Append(sBankSortCode);
										// The 8-character CAccountNo field.
										bacsString.Append(sAccountNo);
										// Four spaces fill the same width used by the contra line.
										bacsString.Append("    ");
										// The 11-digit amount in pence.
										bacsString.Append(sCompanyRef);
										// The 18-character company name.
										bacsString.Append(sCompanyName);
										// Uses the employee BACSRef when it is not blank,
										// otherwise the company CBacsRef. There is no blank-space
										// fallback, because CBacsRef is already padded to 18.
										if (sEmpBACSRef.Trim() != "")
											bacsString.Append(sEmpBACSRef);
										else
											bacsString.Append(sCompanyBACSRef);
										// The account name is the last field on the line.
										bacsString.Append(sAccountName);

										// One detail line is written for each paid employee.
										sw.WriteLine(bacsString.ToString());
										// Adds the 11-digit amount string to the total. A value
										// above 2147483647 pence makes Convert.ToInt32 throw,
										// which sends control to the catch block.
										iBACSHashSortCode = iBACSHashSortCode + Convert.ToInt32(sCompanyRef);
									}
									// The file stream is flushed after every row.
									fs.Flush();
								}

								// Create contra record for the BACS file.
								bacsString.Clear();
								// The contra uses the CSortCode and CAccountNo values from the
								// last paid row. If no row was paid, these are empty strings and
								// the total is zero.
								bacsString.Append(sBankSortCode);
								// The CAccountNo value left from the last paid row.
								bacsString.Append(sAccountNo);
								// Fixed three-character literal written on the contra line.
								bacsString.Append(" 99");
								// The same CSortCode value fills both sort-code positions.
								bacsString.Append(sBankSortCode);
								// The same CAccountNo value fills both account positions.
								bacsString.Append(sAccountNo);
								// Four spaces keep the contra aligned with the detail lines.
								bacsString.Append("    ");
								// The total is zero-padded to 11 digits, the same width as each
								// detail amount.
								bacsString.Append(expController.GetRight(Convert.ToString(iBACSHashSortCode).PadLeft(11, '0'), 11));
								// A fixed 24-character label followed by 30 spaces makes the
								// contra 100 characters, matching the detail lines.
								bacsString.Append("BACS PAYMENT      CONTRA");
								// Thirty spaces of filler complete the 100-character line.
								bacsString.Append(new String(' ', 30));
								// The contra is written after all detail lines.
								sw.WriteLine(bacsString.ToString());

								// Create footer record for the BACS file.
								bacsString.Clear();
								// The trailer carries the total twice at 13 digits, then
								// "0000001", then the paid-employee count as 7 digits. With no
								// paid rows, the count is "0000000".
								bacsString.Append("UTL1");
								// The total repeated in a 13-digit field.
								bacsString.Append(expController.GetRight(Convert.ToString(iBACSHashSortCode).PadLeft(13, '0'), 13));
								// The same 13-digit total again.
								bacsString.Append(expController.GetRight(Convert.ToString(iBACSHashSortCode).PadLeft(13, '0'), 13));
								// Fixed seven-digit literal.
								bacsString.Append("0000001");
								// The count of paid employees, 7 digits.
								bacsString.Append(iEmployeeCounter.ToString("0000000"));
								// The trailer is the last line written.
								sw.WriteLine(bacsString.ToString());
							}
						}
						// Returns true once the using blocks have closed the file.
						return true;
					}
					// The reader failed to open.
					return false;
				}
				// The connection failed to open.
				return false;
			}
			catch (Exception exc)
			{
				// The error is logged with this class and method name, then rethrown.
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), this.Options);
				// The error goes on to the caller after logging.
				throw;
			}
			finally
			{
				// Runs on every exit path.
				DataAccess.CloseReader(ref rRs);
				// The connection is closed after the reader.
				DataAccess.CloseConnection(ref rConn);
				// Progress 110 is reported on success, on failure and after an exception.
				ReportPercentageCompleted(110);
                // Releases the reference to the controller.
                expController = null;
			}
		}
		
		#endregion
	}
}
