/*
 * Writes the Paybacs export for report 337. Each paid employee gets one comma-separated line with
 * sort code, account number, amount in pence, name and reference. Rows are read through the
 * inherited BACSExportSQLWithOrder query over Jet OLE DB and filtered by
 * ExportController.EmployeePaid. No ExportFileName override is given, so the inherited one names
 * the file. Exceptions are logged and rethrown, and false means the connection or reader could not
 * be opened.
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
    public class paybacs : AbstractBACSSchedule {

        public paybacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) {
        }
        public paybacs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) {
        }

        public override int ReportId {
            get { return 337; }
        }

        /// <summary>
        /// This report will export the report as a Paybacs file.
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

                                        //Format and pad all data as required
                                        sortCode = sortCode.PadRight(8, ' ');
                                        // Keeps characters 0-1, 3-4 and 6-7 of the padded value,
                                        // so "12-34-56" becomes "123456". Padding to 8 first stops
                                        // Substring throwing on short input.
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);
                                        // The account number is zero-padded on the left to 8
                                        // before GetRight with 8, so "1234" becomes "00001234".
                                        accountNo = expController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        // Commas in the name become spaces so the name stays one
                                        // field of the comma-separated line.
                                        accountName = expController.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", true).Replace(",", " "), 18);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], "", true), 18);
                                        CbacsRef = expController.GetLeft(DataAccess.ReadDBString(reader["CBacsRef"], "", true), 18);

                                        if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1) {
                                            // The amount is whole pence by truncation with no
                                            // padding, so 1234.567 gives "123456". Other banks
                                            // negate CalculatedValue, so -250.50 gives "25050".
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"]) * 100));
                                        } else {
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -100));
                                        }

                                        line.Clear();
                                        // The order is sort code, account, amount, name padded to
                                        // 18 and reference. It differs from payaway32 only in the
                                        // amount coming before the name.
                                        line.Append(sortCode + ",");
                                        line.Append(accountNo + ",");
                                        line.Append(payValue + ",");
                                        line.Append(accountName.PadRight(18, ' ') + ",");
                                        // BACSRef is used when it is non-blank, else CbacsRef.
                                        // Either is padded to 18 and ends the line with no
                                        // trailing comma.
                                        if (BACSRef.Trim() != "") {
                                            line.Append(BACSRef.PadRight(18, ' '));
                                        } else {
                                            line.Append(CbacsRef.PadRight(18, ' '));
                                        }

                                        sw.WriteLine(line.ToString());
                                    }
                                    fs.Flush();
                                }
                            }
                        }
                    } else {
                        return false;
                    }
                    // Returns true whenever the reader opened, whether or not any rows were
                    // written.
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
