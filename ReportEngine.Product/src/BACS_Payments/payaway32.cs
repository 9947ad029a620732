/*
 * Writes the Payaway32 export for report 336. Each paid employee gets one comma-separated line
 * with sort code, account number, name, amount in pence and reference. Rows are read through the
 * inherited BACSExportSQLWithOrder query over Jet OLE DB and filtered by
 * ExportController.EmployeePaid. There is no header or trailer. The file name follows the same
 * BACS-plus-company-number pattern as RBOSBulkDomestic, and exceptions are logged and rethrown.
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
    public class payaway32 : AbstractBACSSchedule {

        public payaway32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) {
        }
        public payaway32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) {
        }

        public override int ReportId {
            get { return 336; }
        }
        /// <summary>
        /// Company 42 on bank 1 gives \BACS042.TXT, and on bank 2 gives \BACS2042.TXT. IDs above
        /// 999 are formatted with "0000".
        /// </summary>
        protected override string ExportFileName {
            get {
                string exportFileName = @"\BACS";
                if (_CompanyBankNo != 1) {
                    exportFileName += _CompanyBankNo;
                }
                exportFileName += (Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000")) + ".TXT";
                return exportFileName;
            }
        }

        /// <summary>
        /// This report will export the report as a Payaway32 file.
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
                                        // so "12-34-56" becomes "123456".
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);
                                        // The account number is zero-padded on the left to 8
                                        // before GetRight with 8, so "1234" becomes "00001234".
                                        accountNo = expController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        // Commas in the name become spaces so the name cannot add
                                        // an extra field to the comma-separated line.
                                        accountName = expController.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", true).Replace(",", " "), 18);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], "", true), 18);
                                        CbacsRef = expController.GetLeft(DataAccess.ReadDBString(reader["CBacsRef"], "", true), 18);

                                        if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1) {
                                            // The amount is whole pence with no padding, so
                                            // 1234.567 gives "123456". For other banks
                                            // CalculatedValue is negated, so -250.50 gives
                                            // "25050".
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"]) * 100));
                                        } else {
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -100));
                                        }

                                        line.Clear();
                                        // Field order is sort code, account, name padded to 18,
                                        // amount, then reference padded to 18 with no trailing
                                        // comma.
                                        line.Append(sortCode + ",");
                                        line.Append(accountNo + ",");
                                        line.Append(accountName.PadRight(18, ' ') + ",");
                                        line.Append(payValue + ",");
                                        // BACSRef is used when it is non-blank; otherwise CbacsRef
                                        // is used. Each was first passed through GetLeft with 18.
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
