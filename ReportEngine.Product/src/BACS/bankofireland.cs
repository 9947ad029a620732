/*
 * Writes a fixed-width payment file in this order: VOL1, HDR1, HDR2 and UHL1 label records, one
 * detail record per paid employee, then a contra record and EOF1, EOF2 and UTL1 trailers.
 * CreateBACSExport streams the export query rows, counts the paid ones and sums their amounts in
 * whole pence. It calls WriteHeaders when it meets the first paid row, so the labels precede every
 * detail record. After the loop it hands the total, the count and the company fields left from the
 * last paid row to WriteFooters. Both helpers write through the caller's StreamWriter, and
 * WriteFooters also clears and reuses the caller's StringBuilder.
 */
using System;
using System.Text;
using System.Data.OleDb;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System.IO;
using System.Reflection;

namespace ReportEngine.Product.ReportClasses.BACS
{
    /// <summary>
    /// Creates the Non standard (external) pactage BACS file
    /// </summary>
    public class bankofireland : ReportEngine.Product.ReportClasses.BACS_Payments.AbstractBACSSchedule
    {

        public bankofireland(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public bankofireland(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Fixed identifier 355, whatever reportId the constructor received.
        /// </summary>
        public override int ReportId { get { return 355; } }

        /// <summary>
        /// Creates Bacs export file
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
            string compAccountName = "";
            string compReference = "";
            string empSortCode = "";
            string empAccountNumber = "";
            string empAccountName = "";
            string empReference = "";
            string amount = "";
            // Running total in whole pence of every paid row; it feeds the contra record and both
            // UTL1 hash fields.
            decimal totalAmount = 0M;
            // Counts paid rows only; it decides when the labels are written and becomes the UTL1
            // record count.
            int recordCount = 0;
            string compSUN = "";
            try
            {

                if (DataAccess.OpenConnection(ref connection, Options.DBPath, DBType.MICROSOFT_JET, ""))
                {
                    if (DataAccess.OpenReader(connection, ref reader, BACSExportSQL, false, null, null))
                    {
                        using (FileStream fs = new FileStream(FullExport, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fs))
                            {
                                while (reader.Read())
                                {
                                    strLine.Clear();
                                    if (ExpCon.EmployeePaid(reader, false))
                                    {
                                        // Incremented before formatting, so a value of 1 below
                                        // marks the first paid row.
                                        recordCount++;

                                        empSortCode = DataAccess.ReadDBString(reader["SortCode"], "");
                                        empSortCode = empSortCode.PadRight(8, ' ');
                                        empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);
                                        empAccountNumber = DataAccess.ReadDBString(reader["Accountno"], "");
                                        empAccountNumber = ExpCon.GetRight(empAccountNumber.PadLeft(8, '0'), 8);
                                        // Names and references are padded to at least 18 before
                                        // GetLeft takes 18, so the fields after them keep their
                                        // places.
                                        empAccountName = ExpCon.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "").PadRight(18, ' '), 18);
                                        empReference = ExpCon.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], "").PadRight(18, ' '), 18);
                                        compSortCode = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CSortCode"], "").PadRight(8, ' '), 8);
                                        compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);
                                        compAccountNumber = ExpCon.GetRight(DataAccess.ReadDBString(reader["CAccountNo"], "").PadLeft(8, '0'), 8);
                                        compAccountName = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CompanyName"], "").PadRight(18, ' '), 18);
                                        compReference = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CBACSRef"], "").PadRight(18, ' '), 18);
                                        // CBacsNo is padded to at least 6 and cut by GetLeft to 6;
                                        // the label records use it as the user number.
                                        compSUN = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CBacsNo"], "").PadRight(6, ' '), 6);

                                        if (DataAccess.ReadDBInteger(reader["BankNo"], 0) == 1)
                                        {
                                            // Amounts are whole pence with no decimal point:
                                            // 1234.567 becomes 123456.7, is truncated to 123456
                                            // and is written "00000123456". The same truncated
                                            // value goes into totalAmount, so the totals agree
                                            // with the detail records.
                                            amount = Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"], 0.00M) * 100).ToString().PadLeft(11, '0');
                                            totalAmount += Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"], 0.00M) * 100);
                                        }
                                        else
                                        {
                                            // Rows not on bank 1 use CalculatedValue times -100,
                                            // so -12.34 becomes 1234 pence.
                                            amount = Math.Truncate((DataAccess.ReadDBDecimal(reader["CalculatedValue"], 0) * -100.0M)).ToString().PadLeft(11, '0');
                                            totalAmount += Math.Truncate(DataAccess.ReadDBDecimal(reader["CalculatedValue"], 0) * -100.0M);
                                        }

                                        // Labels wait for the first paid row, so an export with no
                                        // paid rows has no label records, yet WriteFooters still
                                        // runs after the loop.
                                        if (recordCount == 1)
                                        {
                                            WriteHeaders(compSUN, sw);
                                        }

                                        strLine.Clear();

                                        if (empSortCode != "")
                                        {
                                            // Detail layout: payee sort code and account, the
                                            // literal 099, company sort code and account, four
                                            // spaces, the 11-digit amount and the company name.
                                            strLine.Append(empSortCode);
                                            strLine.Append(empAccountNumber);
                                            strLine.Append("099");
                                            strLine.Append(compSortCode);
                                            strLine.Append(compAccountNumber);
                                            strLine.Append("    ");
                                            strLine.Append(amount);
                                            strLine.Append(compAccountName);
                                        }

                                        // The reference is the employee's if not blank, else the
                                        // company's, else 18 spaces, so the field is always
                                        // present and the payee name after it stays in place.
                                        if (empReference.Trim() != "")
                                        {
                                            strLine.Append(empReference);
                                        }
                                        else if (compReference.Trim() != "")
                                        {
                                            strLine.Append(compReference);
                                        }
                                        else
                                        {
                                            strLine.Append("".PadRight(18));
                                        }

                                        strLine.Append(empAccountName);
                                        strLine.Append("".PadRight(6));
                                        sw.WriteLine(strLine.ToString());
                                    }
                                    fs.Flush();
                                }
                                // Runs after the loop; the company sort code, account, name,
                                // reference and user number passed here come from the last paid
                                // row, or are empty strings if none was paid.
                                WriteFooters(compSUN, strLine, compSortCode, compAccountNumber, compAccountName, compReference,
                                   totalAmount, recordCount, sw);
                                fs.Flush();
                            }

                        }
                    }
                    else
                        return false;


                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.FATAL, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;

            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
                base.ReportPercentageCompleted(110);
                ExpCon = null;
            }
        }

        /// <summary>
        /// Writes four trailer records from the caller's totals, clearing the shared StringBuilder
        /// before each one.
        /// </summary>
        private static void WriteFooters(string compSUN, StringBuilder bacsString, string compSortCode,
            string compAccountNumber, string compAccountName, string compReference,
            decimal totalAmount, int recordCount, StreamWriter writer)
        {

            // eof1
            bacsString.Clear();
            // Contra record: 14 blanks stand where a detail holds the payee sort code and account,
            // and "0" plus "99" fill the three characters of the detail's "099", so company sort
            // code, account, amount and names line up with the detail columns.
            bacsString.Append("".PadRight(6));
            bacsString.Append("".PadRight(8));
            bacsString.Append("0");
            bacsString.Append("99");
            bacsString.Append(compSortCode);
            bacsString.Append(compAccountNumber);
            bacsString.Append("".PadRight(4));
            // The pence total padded to 11 digits, e.g. 123456 + 78900 = 202356 gives
            // "00000202356".
            bacsString.Append(totalAmount.ToString().PadLeft(11, '0'));
            bacsString.Append(compReference);
            bacsString.Append("CONTRA".PadRight(18, ' '));      // contra Name
            bacsString.Append(compAccountName);
            bacsString.Append("".PadRight(6));
            writer.WriteLine(bacsString.ToString());

            // eof2
            bacsString.Clear();
            // EOF1 carries the same user number, 0001 values and date fields as HDR1.
            bacsString.Append("EOF");
            bacsString.Append("1");
            // compSUN is already a string, so ToString returns it unchanged; PadLeft adds zeros
            // only when it is shorter than 6, and an empty value gives "000000".
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append("S");
            bacsString.Append("".PadRight(2));
            bacsString.Append("".PadRight(1));
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append("0001");
            bacsString.Append("0001");
            bacsString.Append("".PadRight(4));  // sequence number
            bacsString.Append("".PadRight(2));  // file generation
            // Each date is a space, a two-digit year and a three-digit day of year from the
            // current clock, e.g. day 36 gives "036"; expiry takes tomorrow's day of year.
            bacsString.Append("".PadRight(1) + DateTime.Now.ToString("yy") + DateTime.Now.DayOfYear.ToString("000"));   // file creation
            bacsString.Append("".PadRight(1) + DateTime.Now.ToString("yy") + DateTime.Now.AddDays(1).DayOfYear.ToString("000"));    // file expiry
            bacsString.Append("".PadRight(1));
            bacsString.Append("000000");
            bacsString.Append("".PadRight(13));
            bacsString.Append("".PadRight(7));
            writer.WriteLine(bacsString.ToString());

            // EOF 3
            bacsString.Clear();
            bacsString.Append("EOF");
            bacsString.Append("2");
            // The label plus 76 spaces makes an 80-character record.
            bacsString.Append("".PadLeft(76));
            writer.WriteLine(bacsString.ToString());


            // UTL
            bacsString.Clear();
            bacsString.Append("UTL");
            bacsString.Append("1");
            // The same pence total fills both 13-digit hash fields.
            bacsString.Append(totalAmount.ToString().PadLeft(13, '0'));     // hash total of debits
            bacsString.Append(totalAmount.ToString().PadLeft(13, '0'));      // hash total of credits
            bacsString.Append("0000001");
            // Record count padded to 7 digits, e.g. 3 paid rows give "0000003".
            bacsString.Append(recordCount.ToString().PadLeft(7, '0'));// total file record excluding headers/trailers
            bacsString.Append("".PadLeft(10));
            bacsString.Append("".PadRight(26));
            writer.WriteLine(bacsString.ToString());

        }

        /// <summary>
        /// Writes the four label records; it is an instance method because UHL1 reads
        /// Options.BankDate. With a 6-character compSUN, VOL1, HDR1, HDR2 and UHL1 each add up to
        /// 80 characters.
        /// </summary>
        private void WriteHeaders(string compSUN, StreamWriter writer)
        {
            StringBuilder bacsString = new StringBuilder();
            // vol
            bacsString.Clear();
            bacsString.Append("VOL");
            bacsString.Append("1");
            // VOL1 holds the user number twice: zero-padded to 6 here and as read further along.
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append("".PadRight(1));
            bacsString.Append("".PadRight(20));
            bacsString.Append("".PadRight(6));
            bacsString.Append("".PadRight(4));
            bacsString.Append(compSUN);
            bacsString.Append("".PadRight(4));
            bacsString.Append("".PadRight(28));
            bacsString.Append("1");
            writer.WriteLine(bacsString.ToString());

            // hdr
            bacsString.Clear();
            bacsString.Append("HDR");
            bacsString.Append("1");
            bacsString.Append("A");
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append("S");
            bacsString.Append("".PadRight(2));
            bacsString.Append("".PadRight(1));
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append(compSUN.ToString().PadLeft(6, '0'));
            bacsString.Append("0001");
            bacsString.Append("0001");
            bacsString.Append("".PadRight(4));  // sequence number
            bacsString.Append("".PadRight(2));  // file generation
            bacsString.Append("".PadRight(1) + DateTime.Now.ToString("yy") + DateTime.Now.DayOfYear.ToString("000"));   // file creation
            bacsString.Append("".PadRight(1) + DateTime.Now.ToString("yy") + DateTime.Now.AddDays(1).DayOfYear.ToString("000"));    // file expiry
            bacsString.Append("".PadRight(1));
            bacsString.Append("000000");
            bacsString.Append("".PadRight(13));
            bacsString.Append("".PadRight(7));
            writer.WriteLine(bacsString.ToString());

            // hdr2
            bacsString.Clear();
            bacsString.Append("HDR");
            bacsString.Append("2");
            bacsString.Append("F");
            bacsString.Append("00200");
            bacsString.Append("00100");
            bacsString.Append("".PadRight(35));
            bacsString.Append("00");
            bacsString.Append("".PadRight(28));
            writer.WriteLine(bacsString.ToString());

            // uhl
            bacsString.Clear();
            bacsString.Append("UHL");
            bacsString.Append("1");
            // The processing date comes from Options.BankDate in the same space, year, day-of-year
            // form, while the HDR1 dates use the current clock.
            bacsString.Append("".PadRight(1) + Options.BankDate.ToString("yy") + Options.BankDate.DayOfYear.ToString("000")); // processing date
            bacsString.Append("999999");        // user sun number
            bacsString.Append("".PadRight(4));  // reference
            bacsString.Append("00");
            bacsString.Append("000000");        // CHAPS Sort Code for Account to be debited (or zeros)
            bacsString.Append("1 DAILY" + "".PadRight(2));
            bacsString.Append("".PadRight(3));          // totalNumber of Zero amount debit records on the file
            bacsString.Append("".PadRight(7));          // totalAmount of Zero amount debits on the file
            bacsString.Append("".PadRight(7));          // totalAmount of Zero amount credits on the file
            bacsString.Append("".PadRight(26));
            writer.WriteLine(bacsString.ToString());
        }
    }
}
