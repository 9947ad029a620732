/*
 * Writes the RTI company BACS export as a fixed-width text file built directly from the company
 * BACS payments query, instead of rendering an RDLC page. Each row from CompanyBACSPaymentsSQL is
 * normalised field by field, then checked against a filter. Each qualifying row becomes one line,
 * and a file that ends up with no lines is deleted. The report id is always 376, whatever the
 * constructor receives.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.CompanyBACS_Payments
{
    public class CompanyRTIBACS : AbstractCompanyBACSSchedule
    {
        public CompanyRTIBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public CompanyRTIBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region IProducableReport Interface Members

        /// <summary>
        /// Fixed id; iReportId set by the constructor is not used here.
        /// </summary>
        public override int ReportId
        {
            get { return 376; }
        }

        #endregion

        /// <summary>
        /// Reads from DBPath and writes to the BACS folder plus the upper-cased ExportFileName;
        /// reportName is not used. It returns false when the connection or the reader does not
        /// open, and true otherwise, even if no line qualified. Exceptions are logged and rethrown,
        /// and the finally block always closes the reader and the connection.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null)
        {
            OleDbConnection objConn = null;
            OleDbDataReader objDR = null;
            var sql = CompanyBACSPaymentsSQL;
            StringBuilder strBuilder = new StringBuilder();
            ExportController expController = new ExportController();
            string exportFileName = expController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
            string OOrigSortCode = "";
            string OOrigAcc = "";
            string OOrigName = "";
            string BACSRef = "";
            string DOrigSortCode = "";
            string DOrigAcc = "";
            string DOrigName = "";
            string Amount = "";
            decimal FileTotal = 0;
            bool recordWritten = false;
            try
            {

                    if (DataAccess.OpenConnection(ref objConn, Options.DBPath, DBType.Microsoft_Access,""))
                    {
                        if (DataAccess.OpenReader(objConn, ref objDR, sql, false, null, null))
                        {
                            // FileMode.Create truncates any existing file with the same name, so
                            // each run starts the file empty.
                            using (FileStream fileStream = new FileStream(exportFileName, FileMode.Create))
                            {
                                using (var stream = new StreamWriter(fileStream))
                                {
                                    while (objDR.Read())
                                    {
                                        DOrigSortCode = DataAccess.ReadDBString(objDR["DestinationSortCode"], "", true);
                                        // Dashes are removed and the value is zero-padded to at
                                        // least six characters before GetRight with width 6.
                                        // "12-34-56" becomes "123456" and "1234" becomes "001234".
                                        DOrigSortCode = expController.GetRight(
                                            DOrigSortCode.Replace("-", "").PadLeft(6, '0'), 6);
                                        DOrigAcc = DataAccess.ReadDBString(objDR["DestinationAccountno"], "", true);
                                        // Account numbers are zero-padded to eight digits, so
                                        // "1234567" becomes "01234567".
                                        DOrigAcc = expController.GetRight(DOrigAcc.PadLeft(8, '0'), 8);
                                        // Names are space-padded to 18 characters before GetLeft
                                        // with width 18. A blank name therefore becomes 18 spaces,
                                        // which the filter below rejects.
                                        DOrigName =
                                            expController.GetLeft(
                                                DataAccess.ReadDBString(objDR["DestinationAccountName"], "", true).PadRight(
                                                    18, ' '), 18);

                                        OOrigSortCode = DataAccess.ReadDBString(objDR["OriginatingSortCode"], "", true);
                                        OOrigSortCode =
                                            expController.GetRight(OOrigSortCode.Replace("-", "").PadLeft(6, '0'), 6);
                                        OOrigAcc = DataAccess.ReadDBString(objDR["OriginatingAccountno"], "", true);
                                        OOrigAcc = expController.GetRight(OOrigAcc.PadLeft(8, '0'), 8);
                                        OOrigName = expController.GetLeft(
                                            DataAccess.ReadDBString(objDR["OriginatingAccountName"], "", true).PadRight(18, ' '),
                                            18);
                                        //Forcing the Amount to be present 99999999999pence
                                        Amount = Math.Truncate(DataAccess.ReadDBDecimal(objDR["Amount"], 0) * 100).ToString().PadLeft(
                                            11, '0');
                                        // Amount above is the decimal value times 100, truncated
                                        // and zero-padded to eleven characters. 12.345 gives
                                        // 1234.5, then 1234, then "00000001234". A negative value
                                        // such as -5.00 gives "0000000-500".
                                        FileTotal += Math.Truncate(DataAccess.ReadDBDecimal(objDR["Amount"], 0) * 100);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(objDR["BACSRef"], "", true).PadRight(18, ' '), 18);

                                        // The "-" test comes first so that Convert.ToInt32 never
                                        // sees strings like "0000000-500", which it cannot parse.
                                        // Rows with a zero amount, a blank destination name, or a
                                        // sort code or account number made only of zeros are
                                        // skipped. Amounts above 2,147,483,647 pence make
                                        // Convert.ToInt32 throw, which the catch logs and
                                        // rethrows.
                                        if (!Amount.Contains("-") && Convert.ToInt32(Amount) > 0 && !string.IsNullOrWhiteSpace(DOrigName) && !string.IsNullOrWhiteSpace(DOrigSortCode.Replace("0", "")) && !string.IsNullOrWhiteSpace(DOrigAcc.Replace("0", "")))
                                        {
                                            //Add a row to the export file.
                                            strBuilder.Clear();
                                            // Line layout: destination sort code (6), destination
                                            // account (8), the literal "099", originating sort
                                            // code (6), originating account (8), four spaces,
                                            // amount (11), originating name (18), BACS reference
                                            // (18), destination name (18). At those widths, each
                                            // line is 100 characters.
                                            strBuilder.Append(DOrigSortCode);
                                            strBuilder.Append(DOrigAcc);
                                            strBuilder.Append("099");
                                            strBuilder.Append(OOrigSortCode);
                                            strBuilder.Append(OOrigAcc);
                                            strBuilder.Append("    ");
                                            strBuilder.Append(Amount);
                                            strBuilder.Append(OOrigName);
                                            strBuilder.Append(BACSRef);
                                            strBuilder.Append(DOrigName);
                                            stream.WriteLine(strBuilder.ToString());
                                            recordWritten = true;
                                        }
                                        fileStream.Flush();
                                    }
                                    fileStream.Flush();
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        // A file with no qualifying rows is deleted, but the method still returns
                        // true.
                        if (!recordWritten)
                        {
                            Tools.DeleteFile(exportFileName);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e,
                                                            MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                            MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref objDR);
                DataAccess.CloseConnection(ref objConn);
                // Progress of 110 is reported on every exit, including the false returns and
                // rethrown errors.
                ReportPercentageCompleted(110);
                expController = null;
            }
        }

    }
}
