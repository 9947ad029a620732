/*
 * Writes the RBOS Bulk Domestic export for report 340: a type 1 header, one type 3 detail record
 * per paid employee and a type 9 trailer. Rows come from the inherited BACSExportSQLWithOrder
 * query over Jet OLE DB and are filtered by ExportController.EmployeePaid. numberOfRecords and
 * totalHashTotalAmount accumulate across the loop and feed the trailer. The header is written only
 * when the first paid row arrives, so an export with no paid rows holds just a trailer of zeros.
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
    public class RBOSBulkDomestic : AbstractBACSSchedule {

        public RBOSBulkDomestic(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId){
        }
        public RBOSBulkDomestic(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId){
        }

        public override int ReportId {
            get { return 340; }
        }
        /// <summary>
        /// Company 5 on bank 1 gives \BACS005.TXT, and on bank 3 gives \BACS3005.TXT. Company IDs
        /// above 999 use the "0000" format, so 1234 gives \BACS1234.TXT.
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
        /// This report will export the report as a Banks (RBOS) Bulk Domestic file.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null) {

            OleDbConnection con = null;
            OleDbDataReader reader = null;
            string exportSQLWithOrder = BACSExportSQLWithOrder;
            StringBuilder line = new StringBuilder();
            var expController = new ExportController();
            string fileName = expController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
            string sortCode = "";
            string CsortCode = "";
            string accountNo = "";
            string CaccountNo = "";
            string accountName = "";
            string payValue = "";
            string CBacsRef = "";
            string BACSRef = "";
            int numberOfRecords = 0;
            long totalHashTotalAmount = 0;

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
                                        // Counted before any formatting. The count covers every
                                        // paid row and, at 1, triggers the header.
                                        numberOfRecords++;

                                        //Format and pad all data as required
                                        sortCode = sortCode.PadRight(8, ' ');
                                        // Keeps characters 0-1, 3-4 and 6-7, so "12-34-56" becomes
                                        // "123456". Padding to 8 first stops Substring throwing on
                                        // short values.
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);
                                        accountNo = expController.GetRight(accountNo.PadLeft(8, '0'), 8);
                                        accountName = expController.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", true).PadRight(18, ' '), 18);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], "", true), 18);
                                        string controlAccount = expController.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"], "", true).PadLeft(4, '0'), 4); 
                                        // The company sort code is padded on the left with zeros
                                        // instead, so an empty value becomes "00000000" and then
                                        // "000000" once the separator positions are dropped.
                                        CsortCode = expController.GetLeft(DataAccess.ReadDBString(reader["CSortCode"], "", true).PadLeft(8, '0'), 8);
                                        CsortCode = CsortCode.Substring(0, 2) + CsortCode.Substring(3, 2) + CsortCode.Substring(6, 2);
                                        CaccountNo = expController.GetRight(DataAccess.ReadDBString(reader["CAccountNo"], "", true).PadLeft(8, '0'), 8);
                                        CBacsRef = DataAccess.ReadDBString(reader["CBacsRef"], "", true);

                                        if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1) {
                                            // The amount is in whole pence, truncated and
                                            // zero-padded to 15, so 1234.567 gives
                                            // "000000000123456". Other banks use CalculatedValue
                                            // negated, so -250.50 gives "000000000025050".
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"]) * 100)).PadLeft(15, '0');
                                        } else {
                                            payValue = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -100)).PadLeft(15, '0');
                                        }

                                        if (numberOfRecords == 1) {
                                            line.Clear();
                                            // Record type 1 is the header: the export file name,
                                            // then a timestamp such as "20240305143000".
                                            line.Append(1);
                                            // The name loses its leading backslash and is padded
                                            // to 12, so \BACS005.TXT gives "BACS005.TXT " before
                                            // the timestamp.
                                            line.Append(expController.GetLeft(ExportFileName.TrimStart('\\').ToUpper(), 12).PadRight(12, ' '));
                                            line.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));


                                            sw.WriteLine(line.ToString());
                                        }

                                        // The detail record holds 3, the company sort code and
                                        // account, the employee sort code and account, the amount,
                                        // the bank date as yyyyMMdd, the name and two references.
                                        // At their set widths this is 123 characters; CBacsRef is
                                        // not cut to 35, so a longer one lengthens the line.
                                        line.Clear();
                                        line.Append(3);
                                        line.Append(CsortCode);
                                        line.Append(CaccountNo);
                                        line.Append(sortCode);
                                        line.Append(accountNo);
                                        line.Append(payValue);
                                        line.Append(Options.BankDate.ToString("yyyyMMdd"));
                                        line.Append(accountName);

                                        // A blank CBacsRef becomes "No Reference Given", and a
                                        // blank BACSRef below becomes 18 spaces, so both fields
                                        // keep at least their width.
                                        if (CBacsRef.Trim() != "") {
                                            line.Append(CBacsRef.PadRight(35, ' '));
                                        } else {
                                            line.Append("No Reference Given".PadRight(35, ' '));
                                        }
                                        if (BACSRef.Trim() != "") {
                                            line.Append(BACSRef.PadRight(18, ' '));
                                        } else {
                                            line.Append(new string(' ', 18));
                                        }

                                        sw.WriteLine(line.ToString());
                                        // Convert.ToInt32 parses the zero-padded amount string, so
                                        // one amount above 2147483647 pence throws
                                        // OverflowException, which is logged and rethrown. The
                                        // running total itself is a long.
                                        totalHashTotalAmount += Convert.ToInt32(payValue);
                                    }

                                    fs.Flush();
                                }

                                // The trailer holds 9, the count padded to five digits and the
                                // hash total padded to 15. Rows of 123456 and 25050 pence give "9"
                                // + "00002" + "000000000148506". It is written even when no row
                                // was paid.
                                line.Clear();
                                line.Append(9);
                                line.Append(numberOfRecords.ToString().PadLeft(5, '0'));
                                line.Append(totalHashTotalAmount.ToString().PadLeft(15, '0'));
                                sw.WriteLine(line.ToString());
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
                // This block runs on every exit, including the false returns and a rethrow, so the
                // 110 progress report follows each of them.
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
