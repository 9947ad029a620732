/*
 * Writes a comma-separated payment file for one company from the rows of the BACS export query.
 * Each run of rows for the same company account gets a company line coded 06, and each paid
 * employee gets one line coded 07. CreateBACSExport opens the Jet database, reads the rows from
 * BACSExportSQLWithOrder, formats sort codes, account numbers and amounts, and writes to the path
 * built from GetBACSLocation and ExportFileName. The file is created fresh on each run, and the
 * reader and connection are closed however the method exits.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.IO;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using System.Reflection;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.BACS
{
    public class Banklineintbulk : ReportEngine.Product.ReportClasses.BACS_Payments.AbstractBACSSchedule
    {
        /// <summary>
        /// Holds the reportId given to the four-argument constructor; the three-argument
        /// constructor leaves it at 0.
        /// </summary>
        private int _ReportId;

        public Banklineintbulk(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
            _ReportId = reportId;
        }

        public Banklineintbulk(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Reads the identifier from Options.LibraryId on each call, so it follows the options
        /// rather than any constructor argument.
        /// </summary>
        public override int ReportId { get { return base.Options.LibraryId; } }

        #region Protected Properties

        /// <summary>
        /// Override Export name
        /// </summary>
        protected override string ExportFileName
        {
            get
            {
                //file name 
                string ExportName = "\\BACS";

                // A _CompanyBankNo of 1 adds no digit, so company 45 gives \BACS045.TXT on bank 1
                // and \BACS2045.TXT on bank 2; companies above 999 take four digits, e.g. 1234
                // gives \BACS1234.TXT.
                if (_CompanyBankNo != 1)
                {
                    ExportName += _CompanyBankNo;
                }

                ExportName += (Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000")) + ".TXT";

                return ExportName;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create report
        /// </summary>
        public override bool CreateBACSExport(string reportName = null)
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            string BACSExportSQL = BACSExportSQLWithOrder;
            StringBuilder strLine = new StringBuilder();
            ExportController ExpCon = new ExportController();
            string FullExport = ExpCon.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
            string compSortCode = "";
            string compAccountNumber = "";
            string compReference = "";
            string compAccountName = "";
            string empSortCode = "";
            string empAccountNumber = "";
            string empAccountName = "";
            string empReference = "";
            string pericd = "";
            string amount = "";
            string end = "";
            try
            {

                if (DataAccess.OpenConnection(ref connection, Options.DBPath, DBType.MICROSOFT_JET, ""))
                {
                    if (DataAccess.OpenReader(connection, ref reader, BACSExportSQL, false, null, null))
                    {
                        // The file is created only after both the connection and the reader have
                        // opened, and FileMode.Create replaces any file already at that path.
                        using (FileStream fs = new FileStream(FullExport, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fs))
                            {
                                while (reader.Read())
                                {
                                    strLine.Clear();
                                    if (ExpCon.EmployeePaid(reader, false))
                                    {

                                        empSortCode = DataAccess.ReadDBString(reader["SortCode"], "");
                                        empSortCode = empSortCode.PadRight(8, ' ');
                                        // Keeps characters 0-1, 3-4 and 6-7 of the padded value,
                                        // so "12-34-56" becomes "123456"; padding to 8 first stops
                                        // Substring throwing on a shorter value.
                                        empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);
                                        empAccountNumber = DataAccess.ReadDBString(reader["Accountno"], "");
                                        // Zero-padding on the left to at least 8 characters before
                                        // GetRight means "1234567" becomes "01234567".
                                        empAccountNumber = ExpCon.GetRight(empAccountNumber.PadLeft(8, '0'), 8);
                                        // Commas in the payee name become spaces because fields
                                        // are separated by commas and none is quoted.
                                        empAccountName = DataAccess.ReadDBString(reader["AccountName"], "").Replace(",", " ");
                                        empReference = ExpCon.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], ""), 18);
                                        pericd = ExpCon.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"], ""), 25);
                                        compSortCode = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CSortCode"], "").PadRight(8, ' '), 8);
                                        compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);
                                        compAccountNumber = ExpCon.GetRight(DataAccess.ReadDBString(reader["CAccountNo"], "").PadLeft(8, '0'), 8);
                                        compAccountName = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CBankSpare1"], ""), 18);
                                        compReference = DataAccess.ReadDBString(reader["CBankSpare2"], "");
                                        compReference = ExpCon.GetLeft(compReference, 18);
                                        // Bank 1 rows pay ActualPayTP, and other rows pay
                                        // CalculatedValue with its sign flipped, so -250 gives
                                        // "250.00"; both print two decimals, e.g. 1234.5 gives
                                        // "1234.50".
                                        if (DataAccess.ReadDBInteger(reader["BankNo"], 0) == 1)
                                        {
                                            amount = DataAccess.ReadDBDecimal(reader["ActualPayTP"], 0.00M).ToString("0.00");
                                        }
                                        else
                                        {
                                            amount = (DataAccess.ReadDBDecimal(reader["CalculatedValue"], 0) * -1.0M).ToString("0.00");
                                        }

                                        // end holds the company account of the last 06 line and
                                        // starts empty, so the first paid row writes one unless
                                        // its account text is empty. After that, a new 06 line
                                        // appears whenever the account differs from the previous
                                        // paid row's, so rows share one 06 line only if they
                                        // arrive together.
                                        if (compAccountNumber != end)
                                        {
                                            end = compAccountNumber;
                                            strLine.Clear();

                                            // Company line: three empty columns, code 06, the name
                                            // from CBankSpare1, sort code and account joined in
                                            // one column, the bank date as ddMMyyyy, the company
                                            // reference and 43 trailing empty columns.
                                            strLine.Append(new string(',', 3) + "06" + new string(',', 2) + compAccountName + new string(',', 7) + compSortCode + compAccountNumber + new string(',', 6) + Options.BankDate.ToString("ddMMyyyy").ToUpper() + new string(',', 18) + compReference + new string(',', 43));
                                            sw.WriteLine(strLine.ToString());
                                        }
                                        strLine.Clear();
                                        // Employee line coded 07: BankSpare1 text, GBP, the
                                        // amount, the payee sort code, account, name and
                                        // reference, and the same 43 trailing empty columns.
                                        strLine.Append(new string(',', 3) + "07" + new string(',', 4) + pericd + new string(',', 8) + "GBP" + new string(',', 1) + amount + new string(',', 8) + empSortCode + new string(',', 6) + empAccountNumber + new string(',', 2) + empAccountName + new string(',', 4) + empReference + new string(',', 43));

                                        sw.WriteLine(strLine.ToString());
                                    }
                                    // Flushes only the FileStream after each row; text still
                                    // buffered in the StreamWriter reaches the file when sw is
                                    // disposed.
                                    fs.Flush();
                                }
                            }
                        }
                    }
                    else
                        return false;


                    // True once the loop ends, even when no row was paid and the file is empty.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The error is logged as FATAL with this class and method name, then rethrown so
                // the caller still sees it.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.FATAL, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;

            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
                // Runs on every exit (true, false or exception) and passes 110 to
                // ReportPercentageCompleted after closing the reader and connection.
                base.ReportPercentageCompleted(110);
                ExpCon = null;
            }

        }

        #endregion
    }
}
