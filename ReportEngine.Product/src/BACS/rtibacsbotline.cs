/*
 * Prepares repository tables for a payment run and then writes a fixed-width BACS payment file,
 * with one line for each paid employee and no header, contra or trailer line. PerformPreProcessing
 * must run first. It runs the base pre-processing, copies departments, employees and bank tables
 * into the repository, calls UpdatePaymentsForRTI, and then builds the payment and pay/deduction
 * tables. CreateBACSExport then reads BACSExportSQLWithOrder through a Jet connection and writes
 * each row the ExportController accepts as paid. Progress goes out through
 * ReportPercentageCompleted: 57 to 68 while pre-processing succeeds, 70 when it fails, and 110
 * once the export finishes.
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

namespace ReportEngine.Product.ReportClasses.BACS
{
	/// <summary>
	/// Creates the BACS file format with 8 digit account numbers and strips RTI data.
	/// </summary>
	public class rtibacsbotline : ReportEngine.Product.ReportClasses.BACS_Payments.AbstractBACSSchedule
	{
        #region Constructors

        /// <summary>
        /// Constructor for RTI BosHoBs Export
        /// </summary>
        /// <param name="options">ReportOptions Object</param>
        /// <param name="preRequisites">ReportPrerequisites Object</param>
        /// <param name="operatorId">Current Operator Id.</param>
        /// <param name="reportId">ReportId.</param>
        public rtibacsbotline(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        { }

        /// <summary>
        /// Overload without a reportId. The ReportId property below returns 357 whatever value the
        /// four-argument constructor passes to the base.
        /// </summary>
        public rtibacsbotline(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

        #endregion

        #region Properties

		/// <summary>
		/// Fixed identifier for this export, returned whichever constructor was used.
		/// </summary>
		public override int ReportId
		{
			get { return 357; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Performs the pre processing operations.
		/// </summary>
		/// <returns>True when the pre processing succeeded.</returns>
		public override bool PerformPreProcessing()
		{
			// The builder is passed to GetAdditionalSelectionSQL and then given that call's return
			// value. The resulting text is the extra selection handed to CreateREPOPaymentTable
			// further down.
			System.Text.StringBuilder sAdditionalSql = new System.Text.StringBuilder();
			sAdditionalSql.Append(GetAdditionalSelectionSQL(sAdditionalSql));
			string aditionalSelections = sAdditionalSql.ToString();
            // Created before the base check, so it exists even when base pre-processing fails and
            // nothing uses it.
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(this.Options);
            // The repository steps run only when base pre-processing succeeds. Otherwise control
            // drops to the 70% report and the method returns false.
            if (this.PerformBasePreProcessing())
            {
                try
                {
                    // Departments and employees are created first. Employee banks are created only
                    // after the CompanyBanks and Banks tables have been copied into the
                    // repository.
                    databaseAdmin.CreateREPOCompanyDepartments();
                    databaseAdmin.CreateREPOEmployees();

                    // Progress is reported after each group of repository tables is built.
                    ReportPercentageCompleted(57);
                    //COPY THE CompanyBanks and banks Table to REPO

                    databaseAdmin.REPOEditor.CopyTableToRepo("CompanyBanks", "");
                    // An empty second argument is passed for both table copies.
                    databaseAdmin.REPOEditor.CopyTableToRepo("Banks", "");

                    // Called after both bank tables are in the repository.
                    databaseAdmin.CreateREPOEmployeeBanks();
                    // Progress is reported after the bank tables are ready.
                    ReportPercentageCompleted(63);

                    //STRIP RTI DATA
                    string PeriodString =  GetPeriodString(PeriodStringType.PaymentPeriod);
                    // The payment-period string drives the RTI update. That update runs before
                    // CreateREPOPaymentTable, so the payment table is built from the updated data.
                    databaseAdmin.UpdatePaymentsForRTI(PeriodString);
                    //Create Payment Table and REPOPayDeds Table                
                    databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, PeriodString, aditionalSelections);
                    // Progress is reported after the payment table is built.
                    ReportPercentageCompleted(65);
                    // PeriodString is reassigned. The pay/deduction table uses the end-of-year
                    // period, while the payment table used the payment period.
                    PeriodString = GetPeriodString(PeriodStringType.EndOfYear);
                    // Builds the pay/deduction table for the end-of-year period.
                    databaseAdmin.CreateREPOPayDedsTable(this.Options, PeriodString);
                    // Progress is reported after the pay/deduction table is built.
                    ReportPercentageCompleted(68);
                    // A successful run returns here at 68% and never reaches the 70% report.
                    return true;
                }
                catch (Exception exc)
                {
                    // Any failure is shown in a message box and swallowed. Unlike
                    // CreateBACSExport, nothing is rethrown, so the caller sees only a false
                    // result.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + exc.Message,
                        "Print Report Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
			// Reached when base pre-processing fails or an exception was caught above.
			ReportPercentageCompleted(70);
			return false;
		}

		/// <summary>
		/// Creates the BACS export.
		/// </summary>
        public override bool CreateBACSExport(string reportName = null)
		{
			// Declare variables.
			OleDbConnection rConn = null;
			// Closed in the finally block whichever way the method exits.
			OleDbDataReader rRs = null;
            // The row query and its order come from the base class.
            string rSQL       = BACSExportSQLWithOrder;

			// Reused for every row and cleared at the start of each one.
			StringBuilder bacsString   = new StringBuilder();
            // Supplies the output folder, the GetLeft and GetRight field cutting, and the paid
            // test.
            ExportController expController = new ExportController();
            // The file name from ExportFileName is upper-cased and appended to the BACS folder.
            // FileMode.Create below replaces any existing file of that name.
            string outFile = expController.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			// These fields are declared once and reassigned for each paid row.
			string compSortCode    = "";
            string empSortCode     = "";            
			string empAccountNumber = "";
			string compAccountNumber = "";
			string empAccountName = "";
            string empReference = "";
            string compReference = "";
            string paymentAmount = "";
            string secondaryReference = "";
            // Holds the 4-character field written between the company account and the amount.
            string randomString = "";


			// Any exception is logged and rethrown. The finally block still closes the reader and
			// connection.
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
							// Disposing the writer here flushes the remaining lines before the
							// method returns true.
							using (StreamWriter sw = new StreamWriter(fs))
							{
								// Each row is processed in the query's order.
								while (rRs.Read())
								{
									// Cleared for every row, including rows that are skipped as
									// unpaid.
									bacsString.Clear();
									// Only add employees who have a net pay greater than zero
									if (expController.EmployeePaid(rRs, false))
									{
                                        // Reads the employee's raw sort code from the row.
                                        empSortCode = DataAccess.ReadDBString(rRs["SortCode"], "", true);
                                        // Pad the sort code to 8 characters and strip the separators.
                                        empSortCode = empSortCode.PadRight(8, ' ');
                                        // Takes characters 0-1, 3-4 and 6-7, so a sort code like
                                        // "12-34-56" becomes "123456". Padding to 8 keeps
                                        // Substring in range for short values.
                                        empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);

                                        // Reads the employee's raw account number from the row.
                                        empAccountNumber = DataAccess.ReadDBString(rRs["Accountno"], "", true);
                                        // Left-padded with zeros, so "1234567" becomes "01234567",
                                        // then cut to 8 characters by GetRight.
                                        empAccountNumber = expController.GetRight(empAccountNumber.PadLeft(8, '0'), 8);

                                        // Padded to 18 and cut to 18 by GetLeft, giving a fixed
                                        // 18-character field.
                                        empAccountName = expController.GetLeft(DataAccess.ReadDBString(rRs["AccountName"], "", true).PadRight(18, ' '), 18);
                                        // The employee reference gets the same 18-character fixed
                                        // width as the name.
                                        empReference = expController.GetLeft(DataAccess.ReadDBString(rRs["BACSRef"], "", true).PadRight(18, ' '), 18);

                                        // Company SortCode is white space margin padded!
                                        compSortCode = expController.GetLeft(DataAccess.ReadDBString(rRs["CSortCode"], "", true).PadRight(8, ' '), 8);
                                        // Strip the separators from the sort code.
                                        compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);

                                        // Company Account No.
                                        compAccountNumber = DataAccess.ReadDBString(rRs["CAccountNo"], "", true);
                                        // Same 8-character zero-padded treatment as the employee
                                        // account.
                                        compAccountNumber = expController.GetRight(compAccountNumber.PadLeft(8, '0'), 8);

                                        // The company reference field is filled from CompanyName,
                                        // not from CBacsRef.
                                        compReference = expController.GetLeft(DataAccess.ReadDBString(rRs["CompanyName"], "", true).PadRight(18, ' '), 18);

                                        // CBacsRef serves only as the fallback when the employee's
                                        // own BACS reference is blank.
                                        secondaryReference = expController.GetLeft(DataAccess.ReadDBString(rRs["CBacsRef"], "", true).PadRight(18, ' '), 18);

                                        // Format the net payment amount.
                                        if (DataAccess.ReadDBInteger(rRs["BankNo"], 0) == 1)
                                        {
                                            // Amount is in pence, truncated rather than rounded,
                                            // as 11 zero-padded digits. For example 123.456
                                            // becomes 12345.6, which truncates to "00000012345".
                                            // For bank numbers other than 1, CalculatedValue is
                                            // negated, so a stored -250.00 gives "00000025000".
                                            paymentAmount = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["ActualPayTP"], 0) * 100)).PadLeft(11, '0'), 11);
                                        }
                                        else
                                        {
                                            // Due to newly implemented "manual" pay, which has no payrollcalendar record, need to ave the payrollcalendar record attached for
                                            // breakdown, but actio the amount from the paydeds, regardless of backpay deduction for manual.
                                            paymentAmount = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["CalculatedValue"], 0) * -100)).PadLeft(11, '0'), 11);
                                        }

                                        // Use the stored random string when the sort code matches the bank sort code.
                                        randomString = "    ";
                                        // Uses the stored RandomString only when the raw,
                                        // unformatted SortCode equals BankSortCode and
                                        // RandomString is non-empty. Otherwise the four spaces
                                        // stay. The stored value is appended exactly as read.
                                        if (DataAccess.ReadDBString(rRs["SortCode"],"",true) == DataAccess.ReadDBString(rRs["BankSortCode"],"",true))
                                        {
                                            // An empty RandomString leaves the four-space default
                                            // in place.
                                            if (DataAccess.ReadDBString(rRs["RandomString"], "", true) != string.Empty)
                                            {
                                                // Read again here rather than reusing the value
                                                // checked in the condition above.
                                                randomString = DataAccess.ReadDBString(rRs["RandomString"], "", true);
                                            }
                                        }



                                        // Each line contains: employee sort code (6), account (8),
                                        // "099" (3), company sort code (6), company account (8),
                                        // random field (4), amount (11), company name (18),
                                        // reference (18), account name (18) and date (8). That is
                                        // 108 characters when every field has its nominal width.
                                        bacsString.Append(empSortCode);
                                        bacsString.Append(empAccountNumber);
                                        // Fixed three-character literal written between the
                                        // employee account and the company sort code.
                                        bacsString.Append("099");
                                        // The company sort code has already had its separators
                                        // removed.
                                        bacsString.Append(compSortCode);
                                        // The company account is the 8-character zero-padded
                                        // value.
                                        bacsString.Append(compAccountNumber);
                                        // Four spaces unless the RandomString condition above
                                        // replaced them.
                                        bacsString.Append(randomString);
                                        // The amount is the 11-digit pence value.
                                        bacsString.Append(paymentAmount);
                                        // The company reference field holds the name from
                                        // CompanyName.
                                        bacsString.Append(compReference);
                                        // The reference field is the employee BACSRef if it is not
                                        // blank, otherwise the company CBacsRef, otherwise 18
                                        // spaces. Trim is used only for the test; the padded value
                                        // is what gets written.
                                        if (empReference.Trim() != "")
                                        {
                                            // The employee's padded reference is written.
                                            bacsString.Append(empReference);
                                        }
                                        else if (secondaryReference.Trim() != "")
                                        {
                                            // The company's padded CBacsRef is written.
                                            bacsString.Append(secondaryReference);
                                        }
                                        else
                                        {
                                            // 18 spaces keep the columns aligned when both
                                            // references are blank.
                                            bacsString.Append(new string(' ', 18));
                                        }
                                        // The 18-character account name follows the reference.
                                        bacsString.Append(empAccountName);
                                        // The bank date is written as day, month and four-digit
                                        // year, with no separators.
                                        bacsString.Append(this.Options.BankDate.ToString("ddMMyyyy"));
                                        // One line is written for each paid employee.
                                        sw.WriteLine(bacsString.ToString());
									}
									// The file stream is flushed after every row, including
									// skipped ones.
									fs.Flush();
								}
							}
						}
						// Returns true once the using blocks have closed the file, even if no row
						// was paid and the file is empty.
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
				// The error is logged with this class and method name before being rethrown to the
				// caller.
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), this.Options);
				// The error goes on to the caller after logging.
				throw;
			}
			finally
			{
				// Runs on success, on false returns and on exceptions alike.
				DataAccess.CloseReader(ref rRs);
				// The connection is closed after the reader.
				DataAccess.CloseConnection(ref rConn);
				// Progress 110 is reported on every exit path, including after an exception.
				ReportPercentageCompleted(110);
                // Releases the reference to the controller.
                expController = null;
			}


		}
		#endregion
	}
}
