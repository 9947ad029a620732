/*
 * Writes a comma-separated payment file with one line per paid employee and no header or trailer.
 * CreateBACSExport reads the base class's ordered export query and skips rows that EmployeePaid
 * rejects. For each remaining row it writes the name, reference, sort code, account number, amount
 * and the fixed text "0,99". The file takes its name from the base class's ExportFileName and is
 * created in the folder given by GetBACSLocation.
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

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public class yorkshire : AbstractBACSSchedule
    {
        public yorkshire(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options,
            int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }
        public yorkshire(CommonUtilities.ReportPrerequisites preRequisites, 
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
                return 332;
            }
        }
        /// <summary>
        /// Create the Yorkshire Bacs export
        /// </summary>
        /// <returns>True if the file was written successfully</returns>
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

            try
            {
                if (CommonDataAccess.OpenConnection(ref dataConnection,
                    base.Options.DBPath, Common.Enums.DBType.Access))
                {
                    if (CommonDataAccess.OpenReader(dataConnection, ref bacsReader, selSQL, false))
                    {
                        using (FileStream fileOut = new FileStream(bacsExportFilename, FileMode.Create))
                        {
                            using (StreamWriter streamOut = new StreamWriter(fileOut))
                            {
                                while (bacsReader.Read())
                                {
                                    strBuild.Clear();
                                    // Rejected rows produce no line, and nothing is counted or
                                    // totalled in this layout.
                                    bool employeePaid = exportController.EmployeePaid(bacsReader, false);
                                    if (employeePaid)
                                    {
                                        // The sort code is expected as "12-34-56", giving
                                        // "123456". Padding to 8 keeps Substring from throwing on
                                        // short values.
                                        sortCode = CommonDataAccess.ReadDBString(bacsReader["SortCode"], "", true);
                                        sortCode = sortCode.PadRight(8, ' ');
                                        sortCode = sortCode.Substring(0, 2)
                                            + sortCode.Substring(3, 2)
                                            + sortCode.Substring(6, 2);
                                        accountNo = CommonDataAccess.ReadDBString(bacsReader["Accountno"],"",true);
                                        // Zero padded on the left, so "1234567" becomes
                                        // "01234567".
                                        accountNo = exportController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        // The name goes through GetLeft with 18 but is not padded,
                                        // so it can be shorter than 18. The two references are
                                        // padded to 18.
                                        payeeName = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["AccountName"],"",false).Replace(",", " "),18);
                                        payeeRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["BACSRef"],"",true).Replace(",", " "),18).PadRight(18,' ');
                                        customerRef = exportController.GetLeft(CommonDataAccess.ReadDBString(bacsReader["CBacsRef"],"",true),18).PadRight(18,' ');

                                        // The amount is written as a decimal with two places
                                        // rather than multiplied by 100. ActualPayTP 1234.567
                                        // gives "1234.57", and for other banks CalculatedValue -20
                                        // gives "20.00".
                                        if (CommonDataAccess.ReadDBInteger(bacsReader["BankNo"], 0) == 1)
                                        {
                                            amount = (CommonDataAccess.ReadDBDecimal(bacsReader["ActualPayTP"], 0) * 1).ToString("0.00");
                                        }
                                        else
                                        {
                                            amount = (CommonDataAccess.ReadDBDecimal(bacsReader["CalculatedValue"], 0) * -1).ToString("0.00");
                                        }

                                        strBuild.Clear();
                                        // Fields are not quoted, so a comma inside a name or
                                        // reference is written as a space to keep the columns.
                                        strBuild.Append(payeeName + ",");
                                        // The employee reference comes first. Otherwise the
                                        // company reference is used, which is already padded to
                                        // 18, so a blank one still fills the field.
                                        if (payeeRef.Trim() != "")
                                        {
                                            strBuild.Append(payeeRef + ",");
                                        }
                                        else
                                        {
                                            strBuild.Append(customerRef + ",");
                                        }
                                        strBuild.Append(sortCode + ",");
                                        strBuild.Append(accountNo + ",");
                                        strBuild.Append(amount + ",");
                                        // Each line ends with the literal fields 0 and 99, for
                                        // example "PAYEE,REF…,123456,01234567,1234.57,0,99".
                                        strBuild.Append("0,99");

                                        streamOut.WriteLine(strBuild.ToString());
                                    }
                                    fileOut.Flush();
                                }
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
