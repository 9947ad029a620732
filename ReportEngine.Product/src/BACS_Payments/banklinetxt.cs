/*
 * Writes a CSV payment file: one column-name line, then one row per paid employee, with the
 * company in the DB columns and the employee in the Ben columns. CreateBACSExport reads the export
 * query through Jet and asks EmployeePaid, with true, whether each row is included. It formats
 * sort codes, account numbers and amounts and writes to the path from GetBACSLocation and
 * ExportFileName. If no row is paid, the file is still created but has no lines.
 */
using System;
using System.Text;
using System.Reflection;
using System.Data.OleDb;
using ReportEngine.Common.Logging;
using System.IO;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public class banklinetxt : AbstractBACSSchedule
    {

        public banklinetxt(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public banklinetxt(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId { get { return 326; } }

        #region Protected Properties

        /// <summary>
        /// Override Export name
        /// </summary>
        protected override string ExportFileName
        {
            get
            {
                //file name 
                string ExportName = "\\BACS";

                if (_CompanyBankNo != 1)
                {
                    ExportName += _CompanyBankNo;
                }

                // A _CompanyBankNo of 1 adds no digit; bank 2 with company 45 gives \BACS2045.TXT,
                // and bank 1 with company 1234 gives \BACS1234.TXT.
                ExportName += (Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000")) + ".TXT";

                return ExportName;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create report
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
            string compReference = "";
            string empSortCode = "";
            string empAccountNumber = "";
            string empAccountName = "";
            string empReference = "";
            string pericd = "";
            string amount = "";
            string comma = ",";
            string quote = "\"";
            // Counts paid rows only to spot the first one, which triggers the column-name line.
            int fileCount = 0;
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
                                    if (ExpCon.EmployeePaid(reader, true))
                                    {

                                        empSortCode = DataAccess.ReadDBString(reader["SortCode"], "");
                                        empAccountNumber = DataAccess.ReadDBString(reader["Accountno"], "");
                                        fileCount++;
                                        // The column-name line is written on the first paid row
                                        // rather than before the loop, which is why an export with
                                        // no paid rows leaves an empty file.
                                        if (fileCount == 1)
                                        {
                                            strLine.Clear();
                                            // Twelve column names, in the same order as the twelve
                                            // values appended for each row below.
                                            strLine.Append("DebitDate,BankRef,DBAcNo,DBAcType,DBSC,BenName,BenAcNo,BenAcType,BenSC,BenRef,Amount,RemAdvReq");
                                            sw.WriteLine(strLine.ToString());
                                        }
                                        empSortCode = empSortCode.PadRight(8, ' ');
                                        // Keeps characters 0-1, 3-4 and 6-7 of the value padded to
                                        // 8, so "12-34-56" becomes "123456".
                                        empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);

                                        empAccountNumber = ExpCon.GetRight(empAccountNumber.PadLeft(8, '0'), 8);

                                        empAccountName = DataAccess.ReadDBString(reader["AccountName"], "");
                                        empReference = DataAccess.ReadDBString(reader["BACSRef"], "");
                                        // BankSpare1 fills the BankRef column; it is padded to at
                                        // least 4 characters, then GetLeft takes 4.
                                        pericd = ExpCon.GetLeft(DataAccess.ReadDBString(reader["BankSpare1"], "").PadRight(4, ' '), 4);
                                        compSortCode = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CSortCode"], "").PadRight(8, ' '), 8);
                                        compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);
                                        compAccountNumber = ExpCon.GetRight(DataAccess.ReadDBString(reader["CAccountNo"], "").PadLeft(8, '0'), 8);
                                        compReference = DataAccess.ReadDBString(reader["CBacsRef"], "");
                                        // Bank 1 rows pay ActualPayTP; others pay CalculatedValue
                                        // negated, so -250 gives "250.00", and 99.9 on bank 1
                                        // gives "99.90".
                                        if (DataAccess.ReadDBInteger(reader["BankNo"], 0) == 1)
                                        {
                                            amount = DataAccess.ReadDBDecimal(reader["ActualPayTP"], 0.00M).ToString("0.00");
                                        }
                                        else
                                        {
                                            amount = (DataAccess.ReadDBDecimal(reader["CalculatedValue"], 0) * -1.0M).ToString("0.00");
                                        }
                                        strLine.Clear();
                                        // DebitDate is the bank date as dd/MM/yy and is the only
                                        // unquoted value on the row.
                                        strLine.Append(base.Options.BankDate.ToString("dd/MM/yy").ToUpper() + comma);
                                        strLine.Append(quote + pericd + quote + comma);
                                        strLine.Append(quote + compAccountNumber + quote + comma);
                                        // The literal 00 fills DBAcType here and BenAcType further
                                        // on.
                                        strLine.Append(quote + "00" + quote + comma);
                                        strLine.Append(quote + compSortCode + quote + comma);
                                        strLine.Append(quote + empAccountName + quote + comma);
                                        strLine.Append(quote + empAccountNumber + quote + comma);
                                        strLine.Append(quote + "00" + quote + comma);
                                        strLine.Append(quote + empSortCode + quote + comma);
                                        // BenRef is the employee reference when not blank,
                                        // otherwise the company reference.
                                        if (empReference.Trim() != "")
                                        {
                                            strLine.Append(quote + empReference + quote + comma);
                                        }
                                        else
                                        {
                                            strLine.Append(quote + compReference + quote + comma);
                                        }
                                        strLine.Append(quote + amount + quote + comma);
                                        // RemAdvReq is always "N" and ends the row with no
                                        // trailing comma.
                                        strLine.Append(quote + "N" + quote);

                                        sw.WriteLine(strLine.ToString());
                                    }
                                    // Flushes only the FileStream; rows buffered in the
                                    // StreamWriter are written when it is disposed.
                                    fs.Flush();
                                }
                            }
                        }
                    }
                    else
                        return false;


                    // Returns true once the loop finishes, whether or not any row was paid.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Logged as FATAL with the class and method name, then rethrown to the caller.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.FATAL, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;

            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
                // Runs on each exit path, after the reader and connection are closed.
                base.ReportPercentageCompleted(110);
                ExpCon = null;
            }

        }

        #endregion
    }
}
