/*
 * Writes the Pegasus BACS export for report 339. It reads payment rows from a Jet OLE DB database
 * through the inherited BACSExportSQLWithOrder query and keeps only the rows that
 * ExportController.EmployeePaid accepts. Each kept row becomes one fixed-width record, which is
 * encrypted with PegasusKey and written as a line to a file under the BACS output location.
 * ExportFileName supplies the file name, and CreateBACSExport joins it to the folder from
 * GetBACSLocation. Exceptions are logged and rethrown, and the method returns false only when the
 * connection or reader cannot be opened.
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

namespace ReportEngine.Product.ReportClasses.BACS {
    public class pegasus : BACS_Payments.AbstractBACSSchedule {

        public pegasus(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) {
        }
        public pegasus(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) {
        }

        public override int ReportId {
            get { return 339; }
        }
        /// <summary>
        /// Bank 1 adds no number to the name, and bank 2 gives \9_WGBACS2.OUT. CreateBACSExport
        /// appends this name straight onto the string from GetBACSLocation, so the leading
        /// backslash is the only separator added.
        /// </summary>
        protected override string ExportFileName {
            //\9_WGBACS.OUT
            get {
                string exportFileName = @"\9_WGBACS";
                if (_CompanyBankNo != 1) {
                    exportFileName += _CompanyBankNo;
                }
                exportFileName += ".OUT";
                return exportFileName;
            }
        }

        /// <summary>
        /// This report will export the report as a Pegasus file.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null) {

            OleDbConnection con = null;
            OleDbDataReader reader = null;
            string exportSQLWithOrder = BACSExportSQLWithOrder;
            StringBuilder line = new StringBuilder();
            var expController = new ExportController();
            // FileMode.Create below replaces any file already at this upper-cased path.
            string fileName = expController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
            string employeeNo = "";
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
                                    // Rows that EmployeePaid rejects produce no line, but the
                                    // stream is still flushed for them.
                                    if (expController.EmployeePaid(reader)) {
                                        employeeNo = DataAccess.ReadDBString(reader["EmployeeNo"], "", true);

                                        sortCode = DataAccess.ReadDBString(reader["SortCode"], "", true);

                                        //Format and pad all data as required
                                        sortCode = sortCode.PadRight(8, ' ');
                                        // Keeps characters 0-1, 3-4 and 6-7 of the padded value,
                                        // so "12-34-56" becomes "123456". Padding to 8 first lets
                                        // a short or empty value pass Substring without throwing,
                                        // and "" becomes six spaces.
                                        sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2);
                                        accountNo = DataAccess.ReadDBString(reader["Accountno"], "", true);
                                        // The account number is passed to GetRight with 10 here
                                        // and later padded to 8 and passed to GetLeft with 8, so
                                        // both lengths shape what is written.
                                        accountNo = expController.GetRight(accountNo, 10);
                                        accountName = expController.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", true), 28);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(reader["BACSRef"], "", true), 28);
                                        CbacsRef = expController.GetLeft(DataAccess.ReadDBString(reader["CBACSRef"], "", true), 28);

                                        // Bank 1 pays ActualPayTP, and every other bank pays
                                        // CalculatedValue with its sign flipped. Both become whole
                                        // pence by truncation: 1234.567 gives 123456, and a
                                        // CalculatedValue of -250.50 gives 25050.
                                        if (DataAccess.ReadDBInteger(reader["BankNo"]) == 1) {
                                            payValue = Math.Truncate(DataAccess.ReadDBDecimal(reader["ActualPayTP"]) * 100).ToString();
                                        } else {
                                            payValue = Math.Truncate(DataAccess.ReadDBDecimal(reader["CalculatedValue"]) * -100).ToString();
                                        }                                  

                                        // When each field fits its width, the plain record is 253
                                        // characters. PadRight never shortens, so an employee
                                        // number longer than 11 lengthens the line and shifts
                                        // every later field.
                                        line.Clear();
                                        //# SQLField=EmployeeNo
                                        line.Append(employeeNo.PadRight(11, ' '));
                                        //# ConstantField=99
                                        line.Append("99");
                                        //# 10 Spaces
                                        line.Append(new string(' ', 10));
                                        //# SQLField=PayValue,
                                        line.Append(expController.GetRight(payValue.PadLeft(9, ' '), 9));
                                        //# 70 Spaces
                                        line.Append(new string(' ', 70));
                                        //# 28 char name/value
                                        line.Append(accountName.PadRight(28, ' '));
                                        //# 38 Spaces
                                        line.Append(new string(' ', 38));
                                        //# SQLField=SortCode
                                        line.Append(sortCode.PadRight(6, ' '));
                                        //# 27 spaces
                                        line.Append(new string(' ', 27));
                                        // BACSRef is used when it has any non-blank text;
                                        // otherwise CBACSRef fills the reference field, padded to
                                        // 28 even when empty.
                                        if (!string.IsNullOrWhiteSpace(BACSRef)) {
                                            line.Append(BACSRef.PadRight(28, ' '));
                                        } else {
                                            line.Append(CbacsRef.PadRight(28, ' '));
                                        }
                                        //# 5 spaces
                                        line.Append(new string(' ', 5));
                                        //# SQLField=AccountNo
                                        line.Append(expController.GetLeft(accountNo.PadRight(8, ' '), 8));
                                        //# 2 spaces
                                        line.Append(new string(' ', 2));
                                        //# ConstantField=0
                                        line.Append("0");
                                        //# 8 spaces
                                        line.Append(new string(' ', 8));

                                        // The whole record is encrypted as one string with the
                                        // inherited PegasusKey. The encrypted text, not the plain
                                        // record, is what reaches the file.
                                        string encryptedLine = expController.EncryptStringForBACS(line.ToString(), PegasusKey);
                                        line.Clear();
                                        line.Append(encryptedLine);

                                        sw.WriteLine(line.ToString());
                                    }

                                    fs.Flush();
                                }
                            }
                        }
                    } else {
                        return false;
                    }
                    // Returns true once the reader opened, even when nothing was written.
                    return true;
                }
                return false;
            } catch (Exception exception) {
                // Logs with this class and method name, then rethrows so the caller still receives
                // the original exception after the finally block has run.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name), Options);
                throw;
            } finally {
                // This block runs on every exit: after success, after either false return and
                // after a rethrow. The progress call below therefore reports 110 in each case.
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
