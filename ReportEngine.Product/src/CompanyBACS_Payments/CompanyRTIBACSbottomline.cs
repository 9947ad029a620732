/*
 * Writes the RTI company BACS export in the bottom-line layout: the same fixed-width lines as
 * CompanyRTIBACS, with the bank date added at the end of each line. Rows from
 * CompanyBACSPaymentsSQL are normalised, filtered and written one per payment, and the file is
 * deleted if no row qualifies. The report id is always 377, and the connection and reader are
 * closed in the finally block.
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
    public class CompanyRTIBACSbottomline : AbstractCompanyBACSSchedule
    {
        public CompanyRTIBACSbottomline(ReportPrerequisites preRequisites, ReportOptions options, int operatorId,
                                        int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        public CompanyRTIBACSbottomline(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region IProducableReport Interface Members

        /// <summary>
        /// Fixed id; the constructor's reportId only sets iReportId, which this override does not
        /// return.
        /// </summary>
        public override int ReportId
        {
            get { return 377; }
        }

        #endregion

        /// <summary>
        /// Reads from DBPath, not the company database, and ignores reportName. It returns false if
        /// the connection or reader fails to open, and true otherwise, including when no line was
        /// written and the file was removed. Exceptions are logged and then rethrown.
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
            // Computed once before the loop, so every line carries the same date, for example
            // "05042024" for 5 April 2024.
            string FileProcDate = Options.BankDate.ToString("ddMMyyyy");
            bool recordWritten = false;
            try
            {

                    if (DataAccess.OpenConnection(ref objConn, Options.DBPath, DBType.Microsoft_Access,""))
                    {
                        if (DataAccess.OpenReader(objConn, ref objDR, sql, false, null, null))
                        {
                            // FileMode.Create replaces any earlier file with this name.
                            using (FileStream fileStream = new FileStream(exportFileName, FileMode.Create))
                            {
                                using (var stream = new StreamWriter(fileStream))
                                {
                                    while (objDR.Read())
                                    {
                                        DOrigSortCode = DataAccess.ReadDBString(objDR["DestinationSortCode"], "", true);
                                        // After dashes are removed, the sort code is zero-padded
                                        // to at least six characters and passed to GetRight with
                                        // width 6, so "01-02-03" becomes "010203".
                                        DOrigSortCode = expController.GetRight(
                                            DOrigSortCode.Replace("-", "").PadLeft(6, '0'), 6);
                                        DOrigAcc = DataAccess.ReadDBString(objDR["DestinationAccountno"], "", true);
                                        // Zero-padded to eight digits, so "98765" becomes
                                        // "00098765".
                                        DOrigAcc = expController.GetRight(DOrigAcc.PadLeft(8, '0'), 8);
                                        // Space-padded to 18 before GetLeft with width 18, so an
                                        // empty name becomes all spaces.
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
                                        Amount = Math.Truncate(DataAccess.ReadDBDecimal(objDR["Amount"], 0)  * 100).ToString().PadLeft(
                                            11, '0');
                                        // Amount is pounds times 100, truncated to whole pence and
                                        // zero-padded to eleven: 0.999 gives 99.9, then 99, then
                                        // "00000000099". Fractions of a penny are dropped, not
                                        // rounded.
                                        FileTotal += Math.Truncate(DataAccess.ReadDBDecimal(objDR["Amount"], 0) * 100);
                                        BACSRef = expController.GetLeft(DataAccess.ReadDBString(objDR["BACSRef"], "", true).PadRight(18, ' '), 18);

                                        // Checking for "-" first keeps a padded negative such as
                                        // "0000000-250" away from Convert.ToInt32. Zero amounts,
                                        // blank destination names, and all-zero sort codes or
                                        // accounts are skipped. A pence value above 2,147,483,647
                                        // throws, and the exception is logged and rethrown.
                                        if (!Amount.Contains("-") && Convert.ToInt32(Amount) > 0 && !string.IsNullOrWhiteSpace(DOrigName) && !string.IsNullOrWhiteSpace(DOrigSortCode.Replace("0","")) && !string.IsNullOrWhiteSpace(DOrigAcc.Replace("0","")))
                                        {
                                            //Add a row to the export file.
                                            strBuilder.Clear();
                                            // Same fields and widths as the standard RTI line:
                                            // sort code 6, account 8, "099", originating sort code
                                            // 6, originating account 8, four spaces, amount 11,
                                            // and three 18-character text fields. The date then
                                            // adds 8 more, giving 108 characters at those widths.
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
                                            strBuilder.Append(FileProcDate);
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
                        // When no row passed the filter, the empty file is deleted; the method
                        // still returns true.
                        if(!recordWritten)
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
                // Reported on every exit path, including errors and the false returns.
                ReportPercentageCompleted(110);
                expController = null;
            }
        }
    }
}
