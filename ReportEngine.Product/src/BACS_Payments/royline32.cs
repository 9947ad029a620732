/*
 * Writes a fixed-width payment file whose header, detail and trailer lines are each 179 characters
 * when every field is at full width. The header and trailer are filled out with asterisks.
 * CreateBACSExport reads the base class's ordered export query and skips rows that EmployeePaid
 * rejects. It writes a "1" header before the first paid row, a "2" line per paid row, and a "9"
 * trailer with the count and the integer sum of the amounts. The file name comes from the base
 * class's ExportFileName.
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
using CommonDataAccess = ReportEngine.Common.Database.DataAccess;
using ReportClasses = ReportEngine.Product.ReportClasses.BACS_Payments;
using CommonLogging = ReportEngine.Common.Logging;
using CommonData = ReportEngine.Common.Database.DataAccess;
using CommonEnums = ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public class royline32 : AbstractBACSSchedule
    {
        public royline32(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options,
            int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }
        public royline32(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        /// <summary>
        /// The Report ID for this Bacs Export
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 342;
            }
        }
        /// <summary>
        /// Returns false, writing no file, when the connection or the reader cannot be opened.
        /// </summary>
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
            string cSortCode = "";
            string accountNo = "";
            string cAccountNo = "";
            string amount = "";
            string payeeName = "";
            string payeeRef = "";
            string customerRef = "";

            // Only paid rows are counted and summed, and both values feed the trailer alone.
            int recordCounter = 0;
            long totalAmount = 0;

            try
            {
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
                                    // Rejected rows add no line, count or amount.
                                    bool employeePaid = exportController.EmployeePaid(bacsReader, false);
                                    if (employeePaid)
                                    {
                                        recordCounter = recordCounter + 1;
                                        //read the various fields required
                                        sortCode = CommonDataAccess.ReadDBString(bacsReader["SortCode"], "", true);

                                        //convert the sort code etc into bacs format
                                        sortCode = sortCode.PadRight(8, ' ');
                                        // The sort code is expected as "12-34-56": characters 0-1,
                                        // 3-4 and 6-7 give "123456". Padding to 8 stops Substring
                                        // from throwing on short values.
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2)
                                            + sortCode.Substring(6, 2);
                                        accountNo = CommonDataAccess.ReadDBString(bacsReader["Accountno"],"",true);
                                        // The employee account takes 9 characters in this layout,
                                        // so "12345678" becomes "012345678". The company account
                                        // below stays at 8.
                                        accountNo = exportController.GetRight(accountNo.PadLeft(9, '0'), 9);
                                        payeeName = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["AccountName"],"",true).PadRight(18, ' '), 18);
                                        payeeRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["BACSRef"],"",true), 18);

                                        // Zero padding on the left leaves a full "12-34-56"
                                        // unchanged before the same grouping is applied.
                                        cSortCode = exportController.GetLeft(
                                            CommonDataAccess.ReadDBString(bacsReader["CSortCode"],"",true).PadLeft(8, '0'),8);
                                        cSortCode = cSortCode.Substring(0, 2) + cSortCode.Substring(3, 2)
                                            + cSortCode.Substring(6, 2);
                                        cAccountNo = exportController.GetRight(
                                            CommonDataAccess.ReadDBString(bacsReader["CAccountNo"],"",true).PadLeft(8, '0'),8);
                                        customerRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["CBacsRef"],"",true), 18);

                                        // BankNo 1 pays ActualPayTP, and other banks take
                                        // CalculatedValue with its sign flipped. Both are
                                        // multiplied by 100, truncated and zero padded to 15, so
                                        // 99.999 gives "000000000009999".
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

                                        //on first record write out the 1 line
                                        if (recordCounter == 1)
                                        {
                                            // Header: "1", the file name without its leading
                                            // backslash (upper-cased, passed to GetLeft with 12
                                            // and padded to 12), the current time as
                                            // yyyyMMddHHmmss, and 152 asterisks. That is 179
                                            // characters.
                                            strBuild.Clear();
                                            strBuild.Append("1");
                                            strBuild.Append(exportController.GetLeft(
                                                ExportFileName.TrimStart('\\').ToUpper(), 12).PadRight(12, ' '));
                                            strBuild.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                                            strBuild.Append(new string('*', 152));
                                            streamOut.WriteLine(strBuild.ToString());
                                        }
                                        //output to the 2 line
                                        strBuild.Clear();

                                        //ref 1 - 6
                                        strBuild.Append("2");
                                        // Company account (8) comes before company sort code (6),
                                        // and employee account (9) before employee sort code (6).
                                        // These are followed by the payee name (18), 18 spaces,
                                        // amount (15), bank date as yyyyMMdd, reference (18),
                                        // "N/", 69 spaces and "N", 179 characters in all.
                                        strBuild.Append(cAccountNo);
                                        strBuild.Append(cSortCode);
                                        strBuild.Append(accountNo);
                                        strBuild.Append(sortCode);
                                        strBuild.Append(payeeName);
                                        strBuild.Append(new string(' ', 18));
                                        strBuild.Append(amount);
                                        strBuild.Append(base.Options.BankDate.ToString("yyyyMMdd"));
                                        // The employee reference is used when it is present.
                                        // Otherwise the company reference is used, padded to 18
                                        // even when blank.
                                        if (payeeRef.Trim() != "")
                                        {
                                            strBuild.Append(payeeRef.PadRight(18, ' '));
                                        }
                                        else
                                        {
                                            strBuild.Append(customerRef.PadRight(18, ' '));
                                        }
                                        strBuild.Append("N/");
                                        strBuild.Append(new string(' ', 69));
                                        strBuild.Append("N");

                                        streamOut.WriteLine(strBuild.ToString());
                                        // The padded amount is parsed back to a number, so
                                        // "000000000009999" adds 9999.
                                        totalAmount = totalAmount + 
                                            System.Convert.ToInt32(amount);
                                    }
                                    fileOut.Flush();
                                }
                                // The trailer is written even when no row was paid. It holds "9",
                                // the count in 5 digits, the total in 15 digits and 158 asterisks,
                                // 179 characters in all.
                                strBuild.Clear();
                                strBuild.Append("9");
                                strBuild.Append(recordCounter.ToString().PadLeft(5,'0'));
                                strBuild.Append(totalAmount.ToString().PadLeft(15,'0'));
                                strBuild.Append(new string('*', 158));
                                streamOut.WriteLine(strBuild.ToString());
                            }
                        }
                    }
                    else
                    {
                        // A reader failure returns false before the file is created.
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
                // The error is logged with the class and method names, then rethrown.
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
