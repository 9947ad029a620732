/*
 * Writes the PcBACS32 export for report 338. Each paid employee gets one line: quoted name, sort
 * code, account number and reference, then the amount in pounds and a trailing comma. Unlike the
 * pence-based exports in this document, the sort code and account number keep their stored
 * separators and length, and the amount is a decimal. The inherited ExportFileName names the file.
 * Exceptions are logged and rethrown, and false means the connection or reader did not open.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments {
    public class pcbacs32 : AbstractBACSSchedule {

        public pcbacs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) {
        }
        public pcbacs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) {
        }

        public override int ReportId {
            get { return 338; }
        }

        /// <summary>
        /// This report will export the report as a PcBACS32 file.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null) {

            OleDbConnection con = null;
            OleDbDataReader reader = null;
            string exportSQLWithOrder = BACSExportSQLWithOrder;
            StringBuilder line = new StringBuilder();
            var expController = new ExportController();
            string fileName = expController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
            string sortCode = "";
            string accountNo = "";
            string accountName = "";
            string payValue = "";
            string BACSRef = "";
            string CbacsRef = "";
            // Each text field is wrapped in quote and followed by this delimiter; the amount is
            // written without quotes.
            string delimiter = ",";
            string quote = "\"";

            try {
                if (DataAccess.OpenConnection(ref con, Options.DBPath, Common.Enums.DBType.JetOLEDB)) {

                    if (DataAccess.OpenReader(con, ref reader, exportSQLWithOrder)) {

                        using (FileStream fs = new FileStream(fileName, FileMode.Create)) {
                            using (StreamWriter sw = new StreamWriter(fs)) {
                                while (reader.Read()) {
                                    line.Clear();
                                    if (expController.EmployeePaid(reader)) {
                                        sortCode = DataAccess.ReadDBString(reader["SortCode"], "", true);
                                        accountNo = DataAccess.ReadDBString(reader["Accountno"], "", true);
                                        // The sort code is only padded to 8, not stripped of
                                        // separators, so "12-34-56" is written as is and "123456"
                                        // gains two trailing spaces inside the quotes.
                                        sortCode = sortCode.PadRight(8, ' ');
                                        accountNo = DataAccess.ReadDBString(reader["Accountno"], "", true);
                                        accountName = expController.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", false), 18);
                                        BACSRef = DataAccess.ReadDBString(reader["BACSRef"], "", true);
                                        CbacsRef = DataAccess.ReadDBString(reader["CBacsRef"], "", true);

                                        if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1) {
                                            // ToString("0.00") rounds to two places rather than
                                            // truncating to pence, so 1234.567 gives "1234.57".
                                            // Other banks negate CalculatedValue, so -250.5 gives
                                            // "250.50".
                                            payValue = DataAccess.ReadDBDecimal(reader["ActualPayTP"]).ToString("0.00");
                                        } else {
                                            payValue = (DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -1).ToString("0.00");
                                        }

                                        line.Clear();
                                        line.Append(quote + accountName + quote + delimiter); 
                                        line.Append(quote + sortCode + quote + delimiter);
                                        line.Append(quote + accountNo + quote + delimiter);
                                        // BACSRef is used when it is non-blank, else CbacsRef.
                                        // Neither is shortened here.
                                        if (BACSRef.Trim() != "") {
                                            line.Append(quote + BACSRef + quote + delimiter);
                                        } else {
                                            line.Append(quote + CbacsRef + quote + delimiter);
                                        }
                                        // A delimiter follows the amount, so each line ends with a
                                        // comma, for example
                                        // "NAME","12-34-56","12345678","REF",1234.57,
                                        line.Append(payValue + delimiter);

                                        sw.WriteLine(line.ToString());
                                    }
                                    fs.Flush();
                                }
                            }
                        }
                    } else {
                        return false;
                    }
                    return true;
                }
                return false;
            } catch (Exception exception) {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name), Options);
                throw;
            } finally {
                // This block runs on every exit, including both false returns and a rethrow, so
                // the 110 progress report follows each of them.
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref con);

                //fire-off completed event to signal all has completed successfully ...
                ReportPercentageCompleted(100 + 10);
                #region Dispose of objects
                expController = null;
                #endregion
            }
        }

    }
}
