/*
 * Writes a comma-separated BACS file with one line for each paid employee and no header or
 * trailer. CreateBACSExport reads BACSExportSQLWithOrder through Jet and skips rows
 * ExportController does not count as paid. Each line holds the employee's sort code, account name,
 * account number, amount in pence, a reference and a fixed "99/" ending. Unlike the fixed-width
 * exports, the amount is not zero-padded, and commas in the account name are replaced so they
 * cannot add columns.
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
	/// Creates a comma separated BACS export file.
	/// </summary>
	public class busnmast32: AbstractBACSSchedule
	{
        #region Constructors

        /// <summary>
        /// Constructor for the comma separated BACS export.
        /// </summary>
        /// <param name="options">ReportOptions Object</param>
        /// <param name="preRequisites">ReportPrerequisites Object</param>
        /// <param name="operatorId">Current Operator Id.</param>
        /// <param name="reportId">ReportId.</param>
        public busnmast32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options,   operatorId, reportId)
        { }

        /// <summary>
        /// Overload without a reportId. The ReportId property still returns 329.
        /// </summary>
        public busnmast32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

        #endregion

        #region Properties

		/// <summary>
		/// Fixed identifier for this export.
		/// </summary>
		public override int ReportId
		{
			// Fixed at 329 whichever constructor was used.
			get { return 329; }
		}

		#endregion

		#region Methods


		/// <summary>
		/// Creates the BACS export.
		/// </summary>
        public override bool CreateBACSExport(string reportName = null)
		{
			// Declare variables.
			OleDbConnection rConn = null;
			// Closed in the finally block.
			OleDbDataReader rRs = null;
			// The row query and its order come from the base class.
			string rSQL = BACSExportSQLWithOrder;

			// Reused for every line and cleared at the start of each row.
			StringBuilder sBacsString = new StringBuilder();
            // Supplies the output folder, the GetLeft and GetRight field cutting, and the paid
            // test.
            ExportController expController = new ExportController();
            // The file name comes from the base ExportFileName, upper-cased. FileMode.Create below
            // replaces any existing file.
            string outFile = expController.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			// These fields are reassigned for each paid row.
			string sCompanySortCode  = "";
			string sCompAccountNo = "";
			string sAccountNo     = "";
			string sAmount        = "";
			string sAccountName   = "";
			string sEmpBACSRef    = "";
			string sCompanyBACSRef = "";


			// Any exception is logged and rethrown, after the finally block closes the data
			// objects.
			try
			{
                // If the connection cannot be opened, the method returns false without creating a
                // file.
                if (DataAccess.OpenConnection(ref rConn, this.Options.DBPath, DBType.Jet, ""))
				{
					// If the reader cannot be opened, the method returns false without creating a
					// file.
					if (DataAccess.OpenReader(rConn, ref rRs, rSQL, false))
					{
						// The file is created only after the reader is open.
						using (FileStream fs = new FileStream(outFile, FileMode.Create))
						{
							// Disposing the writer here flushes the remaining lines.
							using (StreamWriter sw = new StreamWriter(fs))
							{
								// Each row is processed in the query's order.
								while (rRs.Read())
								{
									// Cleared for every row, including rows skipped as unpaid.
									sBacsString.Clear();
									// Unpaid rows write nothing.
									if (expController.EmployeePaid(rRs, false))
									{
										// Company & Bank SortCodes need formatting with no spaces.
										// Employee SortCode
										sCompanySortCode = DataAccess.ReadDBString(rRs["SortCode"], "", true); 
										// sCompAccountNo holds the employee's Accountno column and
										// becomes the account field below.
										sCompAccountNo = DataAccess.ReadDBString(rRs["Accountno"], "", true);    
										
										// Padding to 8 keeps the substrings in range for short
										// values.
										sCompanySortCode = sCompanySortCode.PadRight(8, ' ');
										// Drops separators, so "12-34-56" becomes "123456".
										sCompanySortCode = sCompanySortCode.Substring(0, 2) + sCompanySortCode.Substring(3, 2) + sCompanySortCode.Substring(6, 2);

										// Employees Account No.
										sAccountNo = expController.GetRight(sCompAccountNo.PadLeft(8, '0'), 8);
										// Commas are replaced with spaces before GetLeft cuts the
										// name to 18 characters, so the name stays one field. It
										// is padded to 18 when written.
										sAccountName = expController.GetLeft(DataAccess.ReadDBString(rRs["AccountName"], "", true).Replace(",", " "), 18);
										// The employee reference is cut to 18 characters and
										// padded only when it is written.
										sEmpBACSRef = expController.GetLeft(DataAccess.ReadDBString(rRs["BACSRef"], "", true), 18);
										// The company reference is cut to 18 characters and padded
										// only when it is written.
										sCompanyBACSRef = expController.GetLeft(DataAccess.ReadDBString(rRs["CBacsRef"], "", true), 18);

										// Format the Amount
										if (DataAccess.ReadDBInteger(rRs["BankNo"], 0) == 1)
										{
											// Pence, truncated, with no padding. For example
											// 1234.567 becomes "123456". For bank numbers other
											// than 1, CalculatedValue is negated.
											sAmount = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["ActualPayTP"], 0) * 100));
										}
										else
										{
											// Due to newly implemented "manual" pay, which has no payrollcalendar record, need to ave the payrollcalendar record attached for
											// breakdown, but actio the amount from the paydeds, regardless of backpay deduction for manual.
											sAmount = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["CalculatedValue"], 0) * -100));
										}
										// Build the bacs File
										sBacsString.Clear();
										// Fields are written in this order: sort code, name (18),
										// account (8), amount, then the reference (18). Each is
										// followed by a comma.
										sBacsString.Append(sCompanySortCode + ",");
										// The name is padded to 18 before its comma.
										sBacsString.Append(sAccountName.PadRight(18, ' ') + ",");
										// The account number is already 8 characters.
										sBacsString.Append(sAccountNo + ",");
										// The amount is written at whatever length it has.
										sBacsString.Append(sAmount + ",");
										// Uses the employee BACSRef when it is not blank,
										// otherwise the company CBacsRef, padded to 18.
										if (sEmpBACSRef.Trim() != "")
											sBacsString.Append(sEmpBACSRef.PadRight(18, ' ') + ",");
										else
											sBacsString.Append(sCompanyBACSRef.PadRight(18, ' ') + ",");
										// Output the FileType
										sBacsString.Append("99/");
										// Each line ends with "99/" after the reference's comma.
										sw.WriteLine(sBacsString.ToString());
									}
									// The file stream is flushed after every row.
									fs.Flush();
								}
							}
						}
						// Returns true once the using blocks have closed the file, even if no row
						// was written.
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
