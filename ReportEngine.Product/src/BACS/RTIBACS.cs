/*
 * Produces a fixed-width BACS payment file for RTI runs and prepares the report pack data that the
 * file is read from. PerformPreProcessing has to run first. It builds the company, employee, bank,
 * payment and pay/deduction tables in the report pack database. CreateBACSExport then reads the
 * base class's ordered export query row by row. It writes the VOL1, HDR1, HDR2 and UHL1 label
 * lines through WriteHeaders just before the first paid row, then one detail line per paid
 * employee. It ends with a contra line and the EOF1, EOF2 and UTL1 lines through WriteFooters,
 * which carry the running total and count; the company fields in that footer are the ones left
 * over from the last paid row.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.XPath;
using CommonUtilities = ReportEngine.Common.Utilities;
using CommonEnums = ReportEngine.Common.Enums;
using CommonDataAccess = ReportEngine.Common.Database.DataAccess;
using ReportClasses = ReportEngine.Product.ReportClasses.BACS_Payments;
using CommonData = ReportEngine.Common.Database.DataAccess;
using CommonLogging = ReportEngine.Common.Logging;

namespace ReportEngine.Product.ReportClasses.BACS
{
    /// <summary>
    /// Overrides the report id, the export writer and the pre-processing step of
    /// AbstractBACSSchedule. The export file name and the export query are read from the base
    /// class.
    /// </summary>
    public class RTIBACS : ReportClasses.BACS_Payments.AbstractBACSSchedule
    {
        /// <summary>
        /// Both constructors only hand their arguments to the base class. The ReportId override
        /// below does not read the reportId passed here.
        /// </summary>
        public RTIBACS(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options,
            int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }
        public RTIBACS(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Returns the reportid for this class
        /// </summary>
        public override int ReportId
        {
            get
            {
                // The id follows the library: a library id of 834 gives 834, and any other library
                // id gives 354.
                if (base.Options.LibraryId == 834)
                {
                    return 834;
                }
                else
                {
                    return 354;
                }
            }
        }
        /// <summary>
        /// Creates a standard Bacs export for RTI reports
        /// </summary>
        /// <returns></returns>
        public override bool CreateBACSExport(string reportName = null)
        {
            // Both start null because the finally block closes them on every exit, including when
            // opening fails.
            OleDbConnection dataConnection = null;
            OleDbDataReader bacsReader = null;

            //get this from the base class
            string selSQL = BACSExportSQLWithOrder;
            // One builder is reused for every output line; each line starts with Clear. The same
            // builder is passed to WriteFooters at the end.
            System.Text.StringBuilder strBuild = new StringBuilder();
            CommonUtilities.ExportController exportController = new CommonUtilities.ExportController();
            // The full path is the folder from GetBACSLocation followed by the upper-cased base
            // file name. FileMode.Create below replaces any file already at that path.
            string bacsExportFilename = exportController.GetBACSLocation(
                base.Options.ApplicationPath, base.Options.CompanyID,
                base.Options.ReportPackBACSOutputLocation)
                + ExportFileName.ToUpper();

            // These hold one row's formatted fields. They are declared outside the loop so that
            // cSortCode, cAccountNo, cCompanyName and customerRef survive it and reach the contra
            // footer with the last paid row's values.
            string sortCode = "";
            string cSortCode = "";
            string accountNo = "";
            string cAccountNo = "";
            string amount = "";
            string payeeName = "";
            string payeeRef = "";
            string customerRef = "";
            string cCompanyName = "";
            string cBacsNo = "";

            // recordCounter counts paid rows only; it triggers the one-off header and becomes the
            // UTL1 count. totalAmount is the sum of the detail amounts, each being the value times
            // 100 and truncated.
            int recordCounter = 0;
            decimal totalAmount = 0;
            // Stays four spaces until a row with BankNo 1 supplies RandomString. Rows with any
            // other bank number reuse whatever value was last set.
            string randomNum = "    ";

            try
            {
                // Returns false without creating a file when the Access database cannot be opened.
                // The same happens further down when the reader cannot be opened.
                if (CommonDataAccess.OpenConnection(ref dataConnection,
                    base.Options.DBPath, Common.Enums.DBType.Access))
                {
                    if (CommonDataAccess.OpenReader(dataConnection, ref bacsReader,
                        selSQL, false))
                    {
                        using (FileStream fileOut = new FileStream(
                            bacsExportFilename, FileMode.Create))
                        {
                            using (StreamWriter streamOut = new StreamWriter(fileOut))
                            {
                                while (bacsReader.Read())
                                {
                                    strBuild.Clear();
                                    // Rows that EmployeePaid rejects are skipped entirely: no
                                    // count, no amount and no line.
                                    bool employeePaid = exportController.EmployeePaid(bacsReader, false);
                                    if (employeePaid)
                                    {
                                        recordCounter = recordCounter + 1;

                                        // The sort code is expected with two-digit groups at
                                        // positions 0, 3 and 6, so "12-34-56" becomes "123456".
                                        // Padding to 8 first keeps Substring from throwing on
                                        // shorter values.
                                        sortCode = CommonDataAccess.ReadDBString(bacsReader["SortCode"], "", true);
                                        sortCode = sortCode.PadRight(8, ' ');
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2)
                                            + sortCode.Substring(6, 2);
                                        // Left-padding with zeros before GetRight gives short
                                        // numbers 8 characters, so "1234567" becomes "01234567".
                                        accountNo = CommonDataAccess.ReadDBString(bacsReader["Accountno"],"",true);
                                        accountNo = exportController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        // Names and references are space padded to 18 and passed
                                        // to GetLeft with 18, so each one fills a fixed
                                        // 18-character field.
                                        payeeName = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["AccountName"],"",true).PadRight(18, ' '), 18);
                                        payeeRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["BACSRef"],"",true).PadRight(18, ' '), 18);
                                        
                                        // The company sort code follows the same grouping rule as
                                        // the employee sort code, with the same space padding.
                                        cSortCode = exportController.GetLeft(
                                            CommonDataAccess.ReadDBString(bacsReader["CSortCode"],"",true).PadRight(8, ' '),8);
                                        cSortCode = cSortCode.Substring(0, 2) + cSortCode.Substring(3, 2)
                                            + cSortCode.Substring(6, 2);
                                        cAccountNo = exportController.GetRight(
                                            CommonDataAccess.ReadDBString(bacsReader["CAccountNo"],"",true).PadLeft(8, '0'),8);
                                        cCompanyName = exportController.GetLeft(CommonDataAccess.ReadDBString(
                                            bacsReader["CompanyName"],"",true).PadRight(18, ' '), 18);
                                        customerRef = exportController.GetLeft(CommonDataAccess.ReadDBString(
                                            bacsReader["CBacsRef"],"",true).PadRight(18, ' '), 18);
                                        // This company value is passed to WriteHeaders and becomes
                                        // the identifier in the VOL1 record; it is not padded
                                        // here.
                                        cBacsNo = exportController.GetLeft(CommonDataAccess.ReadDBString(
                                            bacsReader["CBacsNo"],"",true), 6);
                                        // Bank number 1 pays ActualPayTP, and other banks take
                                        // CalculatedValue with the sign flipped. In both cases the
                                        // value is multiplied by 100 and truncated. For example,
                                        // ActualPayTP 123.456 gives 12345, written as
                                        // "00000012345", and CalculatedValue -50.25 gives 5025.
                                        if (CommonDataAccess.ReadDBInteger(bacsReader["BankNo"], 0) == 1)
                                        {
                                            amount = (
                                                Math.Truncate(
                                                CommonDataAccess.ReadDBDecimal(bacsReader["ActualPayTP"], 0) * 100)).ToString().PadLeft(11, '0');
                                            totalAmount = totalAmount + Math.Truncate(CommonDataAccess.ReadDBDecimal(bacsReader["ActualPayTP"], 0) * 100);
                                        }
                                        else
                                        {
                                            amount = (
                                                Math.Truncate(
                                                CommonDataAccess.ReadDBDecimal(bacsReader["CalculatedValue"], 0) * -100)).ToString().PadLeft(11, '0');
                                            totalAmount = totalAmount + Math.Truncate(
                                                CommonDataAccess.ReadDBDecimal(bacsReader["CalculatedValue"], 0) * -100);
                                        }

                                        // The label header is written only once, just before the
                                        // first paid row's detail line. A run with no paid rows
                                        // therefore has no header.
                                        if (recordCounter == 1)
                                        {
                                            WriteHeaders(cBacsNo, streamOut);
                                        }
                                        // Only BankNo 1 rows refresh randomNum. Its four
                                        // characters follow the company account number in the
                                        // detail line.
                                        if (CommonDataAccess.ReadDBDecimal(bacsReader["BankNo"],0) == 1)
                                        {
                                            randomNum = CommonDataAccess.ReadDBString(bacsReader["RandomString"],"    ",true);
                                        }

                                        strBuild.Clear();
                                        // Detail layout: employee sort code (6), account (8), "
                                        // 99" (3), company sort code (6), company account (8),
                                        // randomNum (4), amount (11), company name (18), then the
                                        // reference, payee name and 6 spaces. That is 106
                                        // characters with each field at full width. An empty sort
                                        // code leaves out the first eight fields.
                                        if (sortCode != "")
                                        {
                                            strBuild.Append(sortCode);
                                            strBuild.Append(accountNo);
                                            //refs 19-20
                                            strBuild.Append(" 99");
                                            strBuild.Append(cSortCode);
                                            strBuild.Append(cAccountNo);
                                            strBuild.Append(randomNum);
                                            strBuild.Append(amount);
                                            strBuild.Append(cCompanyName);
                                        }

                                        // The employee's BACS reference takes priority over the
                                        // company reference. When neither is set, 18 spaces keep
                                        // the payee name in its column.
                                        if (payeeRef.Trim() != "")
                                        {
                                            strBuild.Append(payeeRef);
                                        }
                                        else if (customerRef.Trim() != "")
                                        {
                                            strBuild.Append(customerRef);
                                        }
                                        else
                                        {
                                            strBuild.Append(new string(' ', 18));
                                        }
                                        strBuild.Append(payeeName);
                                        strBuild.Append(new string(' ', 6));

                                        streamOut.WriteLine(strBuild.ToString());
                                    }
                                    fileOut.Flush();
                                }

                                // Runs after the loop whatever the number of paid rows. With none,
                                // it writes the contra and trailer lines with empty company fields
                                // and zero totals.
                                WriteFooters(strBuild,  
                                                    cSortCode, 
                                                    cAccountNo, 
                                                    cCompanyName,
                                                    customerRef,
                                                    totalAmount, 
                                                    recordCounter, streamOut);

                                fileOut.Flush();
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // True means the reader opened and the file was written, even if no row was
                    // paid.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the class and method names and then rethrown, so the
                // caller still sees the failure.
                CommonLogging.Logger.Instance.LogError(
                    new CommonLogging.MSReportsError(CommonLogging.Logger.LogType.Error,
                    ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name), base.Options);
                throw;
            }
            finally
            {
                // Runs on every exit, including the early false returns and exceptions. It closes
                // the reader before its connection and reports progress 110.
                CommonDataAccess.CloseReader(ref bacsReader);
                CommonDataAccess.CloseConnection(ref dataConnection);
                base.ReportPercentageCompleted(110);
                exportController = null;
            }
        }

        /// <summary>
        /// Writes the four closing lines. The contra line mirrors the detail layout: 14 spaces over
        /// the employee sort code and account, and "0" plus "17" in the three characters that hold
        /// " 99" on detail lines. Then come the company sort code and account, 4 spaces over
        /// randomNum, the total in 11 digits, 18 spaces, "CONTRA" in the reference field, and the
        /// company name over the payee name.
        /// </summary>
        private static void WriteFooters(StringBuilder bacsString,  string compSortCode, string compAccountNumber, string compAccountName, 
            string compReference, decimal totalAmount, int recordCount, StreamWriter writer)
        {
            bacsString.Clear();
            bacsString.Append(new string(' ', 6));
            bacsString.Append(new string(' ', 8));
            bacsString.Append("0");
            bacsString.Append("17");
            bacsString.Append(compSortCode);
            bacsString.Append(compAccountNumber);
            bacsString.Append(new string(' ', 4));
            bacsString.Append(totalAmount.ToString().PadLeft(11,'0'));
            bacsString.Append(new string(' ', 18));
            bacsString.Append("CONTRA".PadRight(18,' '));
            bacsString.Append(compAccountName);
            bacsString.Append(new string(' ', 6));
            writer.WriteLine(bacsString.ToString());

            // EOF1, EOF2 and UTL1 are 80 characters each, the same width as the label records from
            // WriteHeaders.
            bacsString.Clear();
            bacsString.Append("EOF");
            bacsString.Append("1");
            bacsString.Append(new string(' ', 50));
            bacsString.Append(new string(' ', 6));
            bacsString.Append(new string(' ', 20));
            writer.WriteLine(bacsString.ToString());

            bacsString.Clear();
            bacsString.Append("EOF");
            bacsString.Append("2");
            bacsString.Append(new string(' ', 76));
            writer.WriteLine(bacsString.ToString());

            // UTL1 carries the total twice in 13-digit fields, then the fixed text "0000001" and
            // the paid count in 7 digits. For example, a total of 12345 over 3 records gives
            // "UTL1", "0000000012345" twice, "0000001", "0000003" and 36 spaces.
            bacsString.Clear();
            bacsString.Append("UTL");
            bacsString.Append("1");
            bacsString.Append(totalAmount.ToString().PadLeft(13, '0'));
            bacsString.Append(totalAmount.ToString().PadLeft(13, '0'));
            bacsString.Append("0000001");
            bacsString.Append(recordCount.ToString().PadLeft(7, '0'));
            bacsString.Append(new string(' ', 10));
            bacsString.Append(new string(' ', 26));
            writer.WriteLine(bacsString.ToString());
        }

        /// <summary>
        /// Writes the VOL1, HDR1, HDR2 and UHL1 lines, each 80 characters when compSUN has 6
        /// characters. compSUN fills the six characters after the first 41 of VOL1; the rest of the
        /// fields are literals or spaces.
        /// </summary>
        private void WriteHeaders(string compSUN, StreamWriter writer)
        {
            StringBuilder strBuild = new StringBuilder();
            //Create headers

            //volume 1
            strBuild.Clear();
            strBuild.Append("VOL");
            strBuild.Append("1");
            strBuild.Append(new string(' ', 6));
            strBuild.Append(new string(' ', 1));
            strBuild.Append(new string(' ', 20));
            strBuild.Append(new string(' ', 6));
            strBuild.Append(new string(' ', 4));
            strBuild.Append(compSUN);
            strBuild.Append(new string(' ', 4));
            strBuild.Append(new string(' ', 28));
            strBuild.Append(new string(' ', 1));
            writer.WriteLine(strBuild.ToString());

            //hdr1
            strBuild.Clear();
            strBuild.Append("HDR");
            strBuild.Append("1");
            strBuild.Append(new string(' ', 17));
            strBuild.Append(new string(' ', 6));
            strBuild.Append(new string(' ', 4));
            strBuild.Append(new string(' ', 4));
            strBuild.Append(new string(' ', 4));
            strBuild.Append(new string(' ', 2));
            // HDR1 holds the run date as a space, a two-digit year and a three-digit day of year,
            // so day 36 prints as "036". This date comes from the machine clock, not from the bank
            // date.
            strBuild.Append(new string(' ', 1) + DateTime.Now.ToString("yy") + DateTime.Now.DayOfYear.ToString("000"));
            strBuild.Append(new string(' ', 6));
            strBuild.Append(new string(' ', 1));
            strBuild.Append(new string(' ', 6));
            strBuild.Append(new string(' ', 13));
            strBuild.Append(new string(' ', 7));
            writer.WriteLine(strBuild.ToString());
            //hdr2
            strBuild.Clear();
            strBuild.Append("HDR");
            strBuild.Append("2");
            strBuild.Append(new string(' ', 1));
            strBuild.Append(new string(' ', 5));
            strBuild.Append(new string(' ', 5));
            strBuild.Append(new string(' ', 35));
            strBuild.Append(new string(' ', 2));
            strBuild.Append(new string(' ', 28));
            writer.WriteLine(strBuild.ToString());

            //uhl 1
            strBuild.Clear();
            strBuild.Append("UHL");
            strBuild.Append("1");
            // UHL1 uses the same date form but takes it from Options.BankDate, so it can differ
            // from the run date in HDR1.
            strBuild.Append(new string(' ', 1) + base.Options.BankDate.ToString("yy") + base.Options.BankDate.DayOfYear.ToString("000"));
            strBuild.Append(new string(' ', 10));
            strBuild.Append("00");
            strBuild.Append(new string(' ', 6));
            strBuild.Append("1 DAILY" + new string(' ', 2));
            strBuild.Append(new string(' ', 3));
            strBuild.Append(new string(' ', 7));
            strBuild.Append(new string(' ', 7));
            strBuild.Append(new string(' ', 26));
            writer.WriteLine(strBuild.ToString());
        }

        /// <summary>
        /// This Bacs export requires additional processing at the preprocessing stage to write the values to the
        /// reportpack database so that they can be exported for this particular report
        /// </summary>
        public override bool PerformPreProcessing()
        {

            // The extra selection SQL is built before any pre-processing and is handed to the
            // payment table step below.
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append(GetAdditionalSelectionSQL(strBuild));
            string additionalSQL = strBuild.ToString();

            ReportEngine.Common.Database.DatabaseAdmin dbAdmin = new ReportEngine.Common.Database.DatabaseAdmin(base.Options);
            // Nothing is copied unless the base pre-processing succeeds. When it fails, the method
            // goes straight to progress 70 and returns false.
            if (base.PerformBasePreProcessing())
            {
                //we can now add additional pre-processing stuff
                try
                {
                    // Department and employee tables go into the report pack first, then the
                    // company bank, bank and employee bank tables, with progress raised to 57 and
                    // 63 between the stages.
                    dbAdmin.CreateREPOCompanyDepartments();
                    dbAdmin.CreateREPOEmployees();
                    base.ReportPercentageCompleted(57);

                    dbAdmin.REPOEditor.CopyTableToRepo("CompanyBanks", "");
                    dbAdmin.REPOEditor.CopyTableToRepo("Banks", "");
                    dbAdmin.CreateREPOEmployeeBanks();
                    base.ReportPercentageCompleted(63);

                    // The start-of-tax-month period string is used twice. UpdatePaymentsForRTI
                    // runs with it before the payment table is created from the same period and
                    // the extra SQL.
                    string tmpPeriod = base.GetPeriodString(ReportEngine.Common.Enums.PeriodStringType.StartofTaxMonth);

                    dbAdmin.UpdatePaymentsForRTI(tmpPeriod);
                    dbAdmin.CreateREPOPaymentTable(base.Options, base.PreRequisites, tmpPeriod, additionalSQL);
                    base.ReportPercentageCompleted(65);
                    

                    // The pay and deduction table uses a different span, starting from the start
                    // of the tax year.
                    tmpPeriod = base.GetPeriodString(ReportEngine.Common.Enums.PeriodStringType.StartofTaxYear);

                    dbAdmin.CreateREPOPayDedsTable(base.Options, tmpPeriod);
                    base.ReportPercentageCompleted(68);

                    return true;
                }
                catch (Exception ex)
                {
                    // Failures in these steps are shown in a message box rather than thrown. The
                    // method then falls through to report 70 and return false.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Reached only when base pre-processing failed or a step threw.
            base.ReportPercentageCompleted(70);
            return false;
        }
    }
}
