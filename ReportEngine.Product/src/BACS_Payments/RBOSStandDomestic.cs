/*
 * Writes a fixed-width payment file made of numbered line types: a "1" header with the file name
 * and a timestamp, one "2" line per paid employee, and a "9" trailer with the paid count and
 * total. CreateBACSExport reads the base class's ordered export query through an OleDb reader and
 * formats each row with ExportController helpers. It keeps a running count and sum that only the
 * trailer uses. The file name comes from the ExportFileName override here, which depends on the
 * company bank number and the company id.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;
using CommonUtilities = ReportEngine.Common.Utilities;
using CommonDataAccess = ReportEngine.Common.Database.DataAccess;
using ReportClasses = ReportEngine.Product.ReportClasses.BACS_Payments;
using CommonLogging = ReportEngine.Common.Logging;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public class RBOSStandDomestic : AbstractBACSSchedule
    {
        public RBOSStandDomestic(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options, int operatorId,
            int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }
        public RBOSStandDomestic(CommonUtilities.ReportPrerequisites preRequisites, 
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
                return 341;
            }
        }
        /// <summary>
        /// The export Filename for this Bacs file
        /// </summary>
        protected override string ExportFileName
        {
            get
            {
                string exportString = "\\BACS";
                // Bank number 1 adds nothing; any other bank appends its number. The company id
                // follows in three digits, or in four when it is above 999. For example, bank 2
                // with company 42 gives \BACS2042.TXT, and bank 1 with company 1234 gives
                // \BACS1234.TXT.
                if (_CompanyBankNo != 1)
                {
                    exportString = exportString + _CompanyBankNo.ToString();
                }
                exportString = exportString +
                    (base.Options.CompanyID > 999 ?
                    base.Options.CompanyID.ToString("0000")
                    : base.Options.CompanyID.ToString("000"))
                    + ".TXT";

                return exportString;
            }
        }
        /// <summary>
        /// Performs the unique BACS payment processing for the RBOS Standard Domestic Bacs file
        /// </summary>
        /// <returns></returns>
        public override bool CreateBACSExport(string reportName = null)
        {
            // Both start null because the finally block closes them on every exit.
            OleDbConnection dataConnection = null;
            OleDbDataReader bacsReader = null;

            //get this from the base class
            string selSQL = BACSExportSQLWithOrder;
            System.Text.StringBuilder strBuild = new StringBuilder();
            CommonUtilities.ExportController exportController = new CommonUtilities.ExportController();
            string bacsExportFilename = exportController.GetBACSLocation(
                base.Options.ApplicationPath, base.Options.CompanyID,
                base.Options.ReportPackBACSOutputLocation)
                + ExportFileName.ToUpper();

            string sortCode = "";
            string accountNo = "";
            string amount = "";
            string payeeName = "";
            string payeeRef = "";
            string customerRef = "";

            // recordCounter counts paid rows only. totalAmount sums the detail amounts as integers
            // and is used only in the trailer.
            int recordCounter = 0;
            long totalAmount = 0;

            try
            {
                // If the connection or the reader fails to open, nothing is written and false is
                // returned.
                if (CommonDataAccess.OpenConnection(ref dataConnection,
                    base.Options.DBPath, Common.Enums.DBType.Access))
                {
                    if (CommonDataAccess.OpenReader(dataConnection, ref bacsReader,
                        selSQL, false))
                    {
                        using (FileStream fileOut = new FileStream(bacsExportFilename, FileMode.Create))
                        {
                            using (StreamWriter streamOut = new StreamWriter(fileOut))
                            {
                                while (bacsReader.Read())
                                {
                                   strBuild.Clear();
                                    // Rows that EmployeePaid rejects produce no line and add
                                    // nothing to the count or total.
                                    bool employeePaid = exportController.EmployeePaid(bacsReader, false);
                                    if (employeePaid)
                                    {
                                        sortCode = CommonDataAccess.ReadDBString(bacsReader["SortCode"], "", true);
                                        accountNo = CommonDataAccess.ReadDBString(bacsReader["Accountno"],"",true);
                                        recordCounter = recordCounter + 1;
                                    
                                        // Sort codes are expected as "12-34-56": the pairs at
                                        // positions 0, 3 and 6 give "123456". Padding to 8 keeps
                                        // short values from making Substring throw.
                                        sortCode = sortCode.PadRight(8, ' ');
                                        sortCode = sortCode.Substring(0, 2)
                                            + sortCode.Substring(3, 2)
                                            + sortCode.Substring(6, 2);
                                        accountNo = exportController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        payeeName = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["AccountName"],"",true).PadRight(18, ' '), 18);
                                        // The references are not padded here; they are padded to
                                        // 18 when they are appended below.
                                        payeeRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["BACSRef"],"",true), 18);
                                        exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["BankSpare1"],"",true).PadLeft(4, '0'),4);
                                        
                                        // The company sort code is zero padded on the left before
                                        // the same grouping, so a full "12-34-56" value is left
                                        // unchanged by the padding.
                                        string cSortCode = exportController.GetLeft(
                                            CommonDataAccess.ReadDBString(bacsReader["CSortCode"],"",true).PadLeft(8, '0'),8);
                                        cSortCode = cSortCode.Substring(0, 2)
                                            + cSortCode.Substring(3, 2)
                                            + cSortCode.Substring(6, 2);
                                        string cAccountNo = exportController.GetRight(
                                            CommonDataAccess.ReadDBString(bacsReader["CAccountNo"],"",true).PadLeft(8, '0'),8);
                                        customerRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["CBacsRef"],"",true), 18);

                                        // BankNo 1 pays ActualPayTP, and other banks take
                                        // CalculatedValue with the sign flipped. Both are
                                        // multiplied by 100, truncated and zero padded to 15, so
                                        // 250.759 gives "000000000025075".
                                        if (CommonDataAccess.ReadDBInteger(bacsReader["BankNo"], 0) == 1)
                                        {
                                            amount = System.Convert.ToString(
                                                Math.Truncate(
                                                CommonDataAccess.ReadDBDecimal(bacsReader["ActualPayTP"], 0) * 100)).PadLeft(15, '0');
                                        }
                                        else
                                        {
                                            amount = System.Convert.ToString(
                                                Math.Truncate(CommonDataAccess.ReadDBDecimal(bacsReader["CalculatedValue"], 0) * -100)).PadLeft(15, '0');
                                        }

                                        // The header is written once, just before the first paid
                                        // detail line. It holds "1", the file name without its
                                        // leading backslash (upper-cased, passed to GetLeft with
                                        // 12 and padded to 12), then the current time as
                                        // yyyyMMddHHmmss. A run with no paid rows gets only the
                                        // trailer.
                                        if (recordCounter == 1)
                                        {
                                            strBuild.Clear();
                                            strBuild.Append("1");
                                            strBuild.Append(exportController.GetLeft(ExportFileName.TrimStart('\\').ToUpper(), 12).PadRight(12, ' '));
                                            strBuild.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                                            streamOut.WriteLine(strBuild.ToString());
                                        }
                                    
                                        //output the 2 line
                                        strBuild.Clear();

                                        //ref 1 - 6
                                        strBuild.Append("2");
                                        // Detail line: "2", company sort code (6) and account (8),
                                        // employee sort code (6) and account (8), amount (15),
                                        // bank date, payee name (18), company reference (18),
                                        // employee reference (18), "N", 70 spaces and "N". That is
                                        // 178 characters with each field at full width.
                                        strBuild.Append(cSortCode);
                                        strBuild.Append(cAccountNo);
                                        strBuild.Append(sortCode);
                                        strBuild.Append(accountNo);
                                        //ref 30-44
                                        strBuild.Append(amount);
                                        // Every detail line carries the configured bank date as
                                        // yyyyMMdd, not the run date.
                                        strBuild.Append(base.Options.BankDate.ToString("yyyyMMdd"));
                                        //ref 53 - 70
                                        strBuild.Append(payeeName);
                                        //cref 1 - 18
                                        if (customerRef.Trim() != "")
                                        {
                                            // A blank reference becomes 18 spaces so that the
                                            // fields after it keep their columns.
                                            strBuild.Append(customerRef.PadRight(18, ' '));
                                        }
                                        else
                                        {
                                            strBuild.Append(new string(' ', 18));
                                        }
                                        //ref 1-18
                                        if (payeeRef.Trim() != "")
                                        {
                                            strBuild.Append(payeeRef.PadRight(18,' '));
                                        }
                                        else
                                        {
                                            strBuild.Append(new string(' ', 18));
                                        }
                                        strBuild.Append("N");
                                        strBuild.Append(new string(' ', 70));
                                        strBuild.Append("N");

                                        streamOut.WriteLine(strBuild.ToString());
                                        // The padded amount string is parsed back to a number, so
                                        // "000000000025075" adds 25075.
                                        totalAmount = totalAmount + System.Convert.ToInt32(amount);
                                    }
                                    fileOut.Flush();
                                }
                                // The trailer is written even when no row was paid. It holds "9",
                                // the paid count in 5 digits and the total in 15 digits. For
                                // example, 3 rows totalling 75225 give "900003000000000075225".
                                strBuild.Clear();
                                strBuild.Append("9");
                                strBuild.Append(recordCounter.ToString().PadLeft(5, '0'));
                                strBuild.Append(totalAmount.ToString().PadLeft(15, '0'));
                                streamOut.WriteLine(strBuild.ToString());
                            }
                        }
                    }
                    else
                    {
                        // A reader failure returns false before any file is created; the finally
                        // block still closes the connection.
                        return false;
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the class and method names, then rethrown for the
                // caller.
                CommonLogging.Logger.Instance.LogError(
                    new CommonLogging.MSReportsError(CommonLogging.Logger.LogType.Error,
                    ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name), base.Options);
                throw;
            }
            finally
            {
                // Runs on every exit, closing the reader before the connection and reporting
                // progress 110.
                CommonDataAccess.CloseReader(ref bacsReader);
                CommonDataAccess.CloseConnection(ref dataConnection);
                base.ReportPercentageCompleted(110);
                exportController = null;
            }
        }
    }
}
