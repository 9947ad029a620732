/*
 * Writes a comma-separated payment file: a header line, one NDP line per paid employee, and a
 * trailer with the number of paid rows. CreateBACSExport reads the export query through Jet,
 * checks each row with EmployeePaid, and formats sort codes and amounts. Account numbers go
 * through GetRight without zero padding, and references are used at their stored length. Output
 * goes to the path from GetBACSLocation and ExportFileName, and the reader and connection are
 * closed on every exit.
 */
using System;
using System.Text;
using System.Data.OleDb;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Database;
using System.IO;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using System.Reflection;

namespace ReportEngine.Product.ReportClasses.BACS
{
    public class boshobs : ReportEngine.Product.ReportClasses.BACS_Payments.AbstractBACSSchedule
    {

        public boshobs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public boshobs(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId { get { return 327; } }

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

                // A _CompanyBankNo of 1 adds no digit; bank 3 with company 7 gives \BACS3007.TXT.
                if (_CompanyBankNo != 1)
                {
                    ExportName += _CompanyBankNo;
                }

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
            string amount = "";
            // Counts paid rows; the value 1 triggers the header and the final value goes into the
            // trailer.
            int recordCount = 0;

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
                                    if (ExpCon.EmployeePaid(reader, false))
                                    {
                                        recordCount++;

                                        empSortCode = DataAccess.ReadDBString(reader["SortCode"], "");
                                        empSortCode = empSortCode.PadRight(8, ' ');
                                        // Drops characters 2 and 5 of the value padded to 8, so
                                        // "12-34-56" becomes "123456".
                                        empSortCode = empSortCode.Substring(0, 2) + empSortCode.Substring(3, 2) + empSortCode.Substring(6, 2);
                                        empAccountNumber = DataAccess.ReadDBString(reader["Accountno"], "");
                                        // The account number is not zero-padded before GetRight,
                                        // unlike the company sort code, which is padded before
                                        // GetLeft.
                                        empAccountNumber = ExpCon.GetRight(empAccountNumber, 8);
                                        empAccountName = ExpCon.GetLeft(DataAccess.ReadDBString(reader["AccountName"], "", false).Replace(",", " "), 18);
                                        empReference = DataAccess.ReadDBString(reader["BACSRef"], "");
                                        compSortCode = ExpCon.GetLeft(DataAccess.ReadDBString(reader["CSortCode"], "").PadRight(8, ' '), 8);
                                        compSortCode = compSortCode.Substring(0, 2) + compSortCode.Substring(3, 2) + compSortCode.Substring(6, 2);
                                        compAccountNumber = ExpCon.GetRight(DataAccess.ReadDBString(reader["CAccountNo"], ""), 8);
                                        compReference = DataAccess.ReadDBString(reader["CBACSRef"], "");
                                        // Bank 1 uses ActualPayTP; otherwise CalculatedValue is
                                        // negated, so -87.5 gives "87.50".
                                        if (DataAccess.ReadDBInteger(reader["BankNo"], 0) == 1)
                                        {
                                            amount = DataAccess.ReadDBDecimal(reader["ActualPayTP"], 0.00M).ToString("0.00");
                                        }
                                        else
                                        {
                                            amount = (DataAccess.ReadDBDecimal(reader["CalculatedValue"], 0) * -1.0M).ToString("0.00");
                                        }

                                        // The header is written only on the first paid row, so a
                                        // run with no paid rows leaves a file holding only the
                                        // trailer line with count 0000.
                                        if (recordCount == 1)
                                        {
                                            strLine.Clear();
                                            // The header text depends on Options.Package; each
                                            // branch writes a quoted HEA tag and a quoted name.
                                            if (Options.Package == PackageName.Obvezo)
                                            {
                                                strLine.Append("\"HEA\"" + "," + "\"BRIGHTWAY PAYROLL HOBS\"");
                                            }
                                            else
                                            {
                                                strLine.Append("\"HEA\"" + "," + "\"OBVEZO PAYROLL HOBS\"");
                                            }
                                            sw.WriteLine(strLine.ToString());
                                        }



                                        strLine.Clear();
                                        // Fields in order: the NDP tag, company sort code and
                                        // account, employee sort code and account, amount, name,
                                        // reference and bank date, none quoted.
                                        strLine.Append("NDP,");
                                        strLine.Append(compSortCode + ",");
                                        strLine.Append(compAccountNumber + ",");
                                        strLine.Append(empSortCode + ",");
                                        strLine.Append(empAccountNumber + ",");
                                        // Fields are joined with commas and not quoted, so a comma
                                        // inside the name is written as a space to keep the columns.
                                        strLine.Append(amount.Trim() + ",");
                                        strLine.Append(empAccountName + ",");
                                        // Uses the employee reference when it is not blank,
                                        // otherwise the company reference whatever it holds.
                                        if (empReference.Trim() != "")
                                        {
                                            strLine.Append(empReference + ",");
                                        }
                                        else
                                        {
                                            strLine.Append(compReference + ",");
                                        }
                                        // ddMMMyy gives a two-digit day, the current culture's
                                        // month abbreviation and a two-digit year.
                                        strLine.Append(Options.BankDate.ToString("ddMMMyy"));

                                        sw.WriteLine(strLine.ToString());

                                    }
                                    // Flushes only the FileStream; lines buffered in the
                                    // StreamWriter are written when it is disposed.
                                    fs.Flush();

                                }
                                strLine.Clear();
                                // Written after the loop even when nothing was paid; the count is
                                // padded to 4 digits, e.g. 12 gives 0012, and counts above 9999
                                // keep all their digits.
                                strLine.Append("\"TRA\"" + "," + recordCount.ToString().PadLeft(4, '0'));

                                sw.WriteLine(strLine.ToString());

                            }

                        }
                    }
                    else
                        return false;


                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Logged as FATAL and rethrown; the finally block still closes the reader and
                // connection.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.FATAL, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;

            }
            finally
            {
                DataAccess.CloseReader(ref reader);
                DataAccess.CloseConnection(ref connection);
                base.ReportPercentageCompleted(110);
                ExpCon = null;
            }
        }

        #endregion
    }
}
