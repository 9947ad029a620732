using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;

namespace ReportEngine.Product.ReportClasses.BACS
{
	/// <summary>
	/// Creates the BACS file format for Handelsbanken.
	/// </summary>
	public class HandelsbankenBACS : ReportEngine.Product.ReportClasses.BACS_Payments.AbstractBACSSchedule
	{
		#region Constructors

        /// <summary>
        /// Constructor for HandelsbankenBACS Schedule
        /// </summary>
        /// <param name="options">ReportOptions Object</param>
        /// <param name="preRequisites">ReportPrerequisites Object</param>
        /// <param name="operatorId">Current Operator Id.</param>
        /// <param name="reportId">ReportId.</param>
        public HandelsbankenBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        { }

        public HandelsbankenBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }
		#endregion

		#region Properties

		public override int ReportId
		{
			get { return 359; }
		}

        /// <summary>
        /// Gets the name of the export file.
        /// </summary>
        /// <value>The name of the export file.</value>
        protected override string ExportFileName
        {
            get
            {
                // Lower case is kept here because this class does not upper-case the path, so
                // company 7 gives bacs007.txt.
                string fileName = "\\bacs";

                if (this._CompanyBankNo != 1)
                    fileName += this._CompanyBankNo;

                fileName += (this.Options.CompanyID > 999) ? this.Options.CompanyID.ToString("0000") : this.Options.CompanyID.ToString("000");

                fileName += ".txt";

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
			OleDbConnection rConn = null;
			OleDbDataReader rRs = null;
            string rSQL     = BACSExportSQLWithOrder;

            ExportController expController = new ExportController();
            string outFile = expController.GetBACSLocation(this.Options.ApplicationPath, this.Options.CompanyID, this.Options.ReportPackBACSOutputLocation) + ExportFileName;

			StringBuilder bacsString = new StringBuilder();

			string compSortCode    = "";
			string empSortCode     = "";
            string empAccountNumber = "";
            string empAccountName = "";
            string paymentAmount = "";
            string empReference = "";
            string secondaryReference = "";
            string compAccountNumber = "";
            string compReference = "";
            decimal totalEntry = 0.00M;
            decimal lineEntry = 0.00M;

			try
			{
			if (DataAccess.OpenConnection(ref rConn, this.Options.DBPath, DBType.Jet, ""))
			{
				if (DataAccess.OpenReader(rConn, ref rRs, rSQL, false))
				{
					using (FileStream fs = new FileStream(outFile, FileMode.Create))
					{
						using (StreamWriter sw = new StreamWriter(fs))
						{
							// Iterate through the results and write each row into the BACS file
							while (rRs.Read())
							{
							    bacsString.Clear();

							    empSortCode = DataAccess.ReadDBString(rRs["SortCode"], "", true);
							    // Pad the sort code to 8 characters and strip the separators.
							    empSortCode = empSortCode.PadRight(8, ' ');
							    // Padding to 8 keeps Substring safe on short sort codes, and
							    // "12-34-56" becomes "123456".
							    empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);

							    empAccountNumber = DataAccess.ReadDBString(rRs["Accountno"], "", true);
							    empAccountNumber = expController.GetRight(empAccountNumber.PadLeft(8, '0'), 8);

							    empAccountName = expController.GetLeft(DataAccess.ReadDBString(rRs["AccountName"], "", true).PadRight(18, ' '), 18);
							    empReference = expController.GetLeft(DataAccess.ReadDBString(rRs["BACSRef"], "", true).PadRight(18, ' '), 18);
							    secondaryReference = expController.GetLeft(DataAccess.ReadDBString(rRs["BankSpare1"], "", true).PadRight(18, ' '), 18);

							    // Company SortCode is white space margin padded!
							    compSortCode = expController.GetLeft(DataAccess.ReadDBString(rRs["CSortCode"], "", true).PadRight(8, ' '), 8);
							    // Strip the separators from the sort code.
							    compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);

							    // Company Account No.
							    compAccountNumber = DataAccess.ReadDBString(rRs["CAccountNo"], "", true);
							    compAccountNumber = expController.GetRight(compAccountNumber.PadLeft(8, '0'), 8);
							    compReference = expController.GetLeft(DataAccess.ReadDBString(rRs["CBacsRef"], "", true).PadRight(18, ' '), 18);

							    // Format the net payment amount.
							    if (DataAccess.ReadDBInteger(rRs["BankNo"], 0) == 1)
							    {
							        paymentAmount = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["ActualPayTP"], 0) * 100)).PadLeft(11, '0'), 11);
							        // The total adds the same truncated pence that the line shows,
							        // for example 1500.499 adds 150049.
							        lineEntry = Math.Truncate(DataAccess.ReadDBDecimal(rRs["ActualPayTP"], 0) * 100);
							    }
							    else
							    {
							        // Due to newly implemented "manual" pay, which has no payrollcalendar record, need to ave the payrollcalendar record attached for
							        // breakdown, but actio the amount from the paydeds, regardless of backpay deduction for manual.
							        paymentAmount = expController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(rRs["CalculatedValue"], 0) * -100)).PadLeft(11, '0'), 11);
							        // CalculatedValue holds a payment as a negative value, so
							        // multiplying by -100 gives positive pence.
							        lineEntry = Math.Truncate(DataAccess.ReadDBDecimal(rRs["CalculatedValue"], 0) * -100);
							    }
                                // Only add employees who have a net pay greater than zero
                                if (expController.EmployeePaid(rRs, false))
							    {
							        totalEntry += lineEntry;
							        bacsString.Append(empSortCode);
							        bacsString.Append(empAccountNumber);
							        bacsString.Append("0");
							        bacsString.Append("99");
							        // The destination sort code in each line is the fixed "405162"
							        // and not the company sort code read from the row.
							        bacsString.Append("405162");
							        bacsString.Append(compAccountNumber);
							        bacsString.Append(new string(' ', 4));
							        bacsString.Append(paymentAmount);
							        bacsString.Append(compReference);

							        // The employee reference is used first, then BankSpare1, then
							        // 18 spaces.
							        if (empReference.Trim() != "")
							        {
							            bacsString.Append(empReference);
							        }
							        else if (secondaryReference.Trim() != "")
							        {
							            bacsString.Append(secondaryReference);
							        }
							        else
							        {
							            bacsString.Append(new string(' ', 18));
							        }
							        bacsString.Append(empAccountName);
							        // The date takes the last two digits of the year and the day
							        // of year. A year ending 00 to 09 prints one digit padded on
							        // the right, so 2005 gives "50" and not "05".
							        bacsString.Append((Options.BankDate.Year % 100).ToString().PadRight(2, '0') + Options.BankDate.DayOfYear.ToString().PadLeft(3, '0'));
							        sw.WriteLine(bacsString.ToString());
							    }
							    fs.Flush();
							}
							// Calls the writes the footers to the selected writer.
							WriteFooters(bacsString,
							                  compSortCode, compAccountNumber, compReference,
							                  totalEntry, this.Options.BankDate, sw);
							fs.Flush();
						}
					}
					return true;
				}
				return false;
			}
			return false;
			}
			catch (Exception exc)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), this.Options);
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref rRs);
				DataAccess.CloseConnection(ref rConn);
				ReportPercentageCompleted(110);
				expController = null;
			}


		}

        /// <summary>
        /// Writes the footers.
        /// </summary>
        /// <param name="bacsString">The BACS output string for the row entries.</param>
        /// <param name="compSortCode">The sort code of the company bank.</param>
        /// <param name="compAccountNumber">The account number.</param>
        /// <param name="compReference">The reference of the company.</param>
        /// <param name="totalAmount">The total amount.</param>
        /// <param name="bankDate">The bank date.</param>
        /// <param name="writer">The StreamWriter that streams the rows for the output file.</param>
        private static void WriteFooters(StringBuilder bacsString,
                                           string compSortCode, string compAccountNumber, string compReference,
                                           decimal totalAmount, DateTime bankDate,
                                           StreamWriter writer)
        {
            bacsString.Clear();
            bacsString.Append(compSortCode);
            bacsString.Append(compAccountNumber);
            bacsString.Append("0");
            bacsString.Append("99");
            bacsString.Append("405162");
            bacsString.Append(compAccountNumber);
            bacsString.Append(new String(' ', 4));
            // The total is not cut to 11 digits, so a total over 11 digits would make the line
            // longer.
            bacsString.Append(totalAmount.ToString().PadLeft(11, '0'));
            bacsString.Append(compReference);
            bacsString.Append("CONTRA".PadRight(18, ' '));
            bacsString.Append(new String(' ', 18));
            bacsString.Append((bankDate.Year % 100).ToString().PadRight(2, '0')
                              + bankDate.DayOfYear.ToString().PadLeft(3, '0'));
            writer.WriteLine(bacsString.ToString());
            return;
        }
		#endregion

    }
}
