/*
 * Writes a fixed-width BACS payment file with one line per paid employee, built from the export
 * query rows instead of an RDLC report. PerformPreProcessing builds the repository tables as the
 * base class does, but first applies the RTI payment update. CreateBACSExport reads the ordered
 * export rows, formats sort codes, account numbers, amounts and references into fixed widths, and
 * writes each line to the company's output file named by the inherited ExportFileName.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public class albanyrti : AbstractBACSSchedule
    {
        /// <summary>
        /// Always 320, whatever reportId the constructor received.
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 320;
            }
        }

        public albanyrti(ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId,
            int reportId)
            : base(preRequisites, options,operatorId,reportId)
        {
            
        }

        public albanyrti(ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        /// <summary>
        /// Same table order as the base class, except that UpdatePaymentsForRTI runs for the
        /// payment period before the payment table is created. Progress is reported from 57 to 68,
        /// or 70 on failure. Errors are shown in a message box, and false is returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(GetAdditionalSelectionSQL(stringBuilder));

            string additionalSelectionWhere = stringBuilder.ToString();

            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            if (PerformBasePreProcessing())
            {
                try
                {
                    databaseAdmin.CreateREPOCompanyDepartments();
                    databaseAdmin.CreateREPOEmployees();

                    this.ReportPercentageCompleted(57);

                    databaseAdmin.REPOEditor.CopyTableToRepo("CompanyBanks", "");
                    databaseAdmin.REPOEditor.CopyTableToRepo("Banks", "");
                    databaseAdmin.CreateREPOEmployeeBanks();

                    this.ReportPercentageCompleted(63);

                    string periodString = GetPeriodString(PeriodStringType.PeriodStringTypemPaymentsCustom);
                    databaseAdmin.UpdatePaymentsForRTI(periodString);
                    databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodString,additionalSelectionWhere);

                    this.ReportPercentageCompleted(65);

                    periodString = GetPeriodString(PeriodStringType.PeriodStringTypemPayDedsCustom);

                    databaseAdmin.CreateREPOPayDedsTable(Options, periodString);

                    this.ReportPercentageCompleted(68);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message,
                        "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            this.ReportPercentageCompleted(70);
            return false;
        }

        /// <summary>
        /// Writes the export file directly and never consults reportName. The path is the BACS
        /// output folder plus ExportFileName, so _CompanyBankNo must already hold the current bank.
        /// Returns false when the connection cannot be opened, and true once all rows have been
        /// read. Exceptions are logged and rethrown.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null)
        {
            OleDbConnection dbConn = null;
            OleDbDataReader dataAdapter = null;

            string strSQL = BACSExportSQLWithOrder;
            
            ExportController export = new ExportController();

            // Upper-casing applies only to the file name part appended to the folder.
            string exportFileName = export.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

            StringBuilder builder = new StringBuilder();

            string accountSortCode = "";
            string companySortCode = "";
            string accountNo = "";
            string companyAccountNo = "";
            string accountNameBuffer = "";
            string companyNameBuffer = "";
            string amount = "";
            string accountRef = "";
            string companyRef = "";
            string randomString = "";
            try
            {
                if (DataAccess.OpenConnection(ref dbConn, Options.DBPath, DBType.DBTypeAccess))
                {
                    if (!DataAccess.OpenReader(dbConn, ref dataAdapter, strSQL))
                    {
                        // If the reader fails to open, no file is created and the method
                        // reports failure.
                        return false;
                    }

                    // FileMode.Create replaces any existing file of the same name, so each call
                    // rewrites the file for this bank.
                    using (FileStream fileStream =
                        new FileStream(exportFileName,
                            FileMode.Create))
                    {

                        using (StreamWriter file = new StreamWriter(fileStream))
                        {
                            while (dataAdapter.Read())
                            {
                                builder.Clear();
                                // Rows that EmployeePaid rejects write no line.
                                if (export.EmployeePaid(dataAdapter, false))
                                {
                                    accountSortCode =
                                        DataAccess.ReadDBString(dataAdapter["SortCode"], "");
                                    accountNo =
                                        DataAccess.ReadDBString(dataAdapter["Accountno"], "");

                                    // Reduces a dashed sort code to six digits by taking positions
                                    // 0-1, 3-4 and 6-7. Padding to eight first keeps Substring in
                                    // range for short values. Example: 12-34-56 gives 123456.
                                    accountSortCode = accountSortCode.PadRight(8, ' ');
                                    accountSortCode = accountSortCode.Substring(0, 2) + accountSortCode.Substring(3, 2) + accountSortCode.Substring(6, 2);

                                    companySortCode =
                                        export.GetLeft(DataAccess.ReadDBString(dataAdapter["CSortCode"], "")
                                            .PadRight(8, ' '), 8);
                                    companySortCode = companySortCode.Substring(0, 2) + companySortCode.Substring(3, 2) + companySortCode.Substring(6, 2);

                                    // Account numbers are zero-padded on the left to eight
                                    // characters before GetRight takes eight. Example: 12345 gives
                                    // 00012345.
                                    accountNo = export.GetRight(accountNo.PadLeft(8, '0'), 8);
                                    companyAccountNo =
                                        export.GetRight(
                                            DataAccess.ReadDBString(dataAdapter["CAccountNo"], "").PadLeft(8, '0'),
                                            8);

                                    // Names and references are padded with spaces on the right to
                                    // 18 characters before GetLeft takes 18, so each field keeps
                                    // its width.
                                    accountNameBuffer = export.GetLeft(
                                        DataAccess.ReadDBString(dataAdapter["AccountName"], "")
                                            .PadRight(18, ' '), 18);
                                    companyNameBuffer = export.GetLeft(
                                        DataAccess.ReadDBString(dataAdapter["CompanyName"], "")
                                            .PadRight(18, ' '), 18);
                                    accountRef =
                                        export.GetLeft(
                                            DataAccess.ReadDBString(dataAdapter["BACSRef"],
                                                "").PadRight(18, ' '), 18);
                                    companyRef =
                                        export.GetLeft(
                                            DataAccess.ReadDBString(dataAdapter["CBacsRef"],
                                                "").PadRight(18, ' '), 18);



                                    // Bank 1 rows pay the net pay. Other bank rows pay the
                                    // adjustment, which the export filter only lets through when
                                    // negative, so it is negated. Amounts are in pence, truncated,
                                    // and zero-padded to 11 digits. Example: 1234.567 gives
                                    // 00000123456, and an adjustment of -50.25 gives 00000005025.
                                    if (DataAccess.ReadDBInteger(dataAdapter["BankNo"], 0) == 1)
                                    {
                                        amount =
                                            export.GetRight(
                                                Convert.ToString(
                                                    Math.Truncate(
                                                        DataAccess.ReadDBDecimal(
                                                            dataAdapter["ActualPayTP"], 0)*100))
                                                    .PadLeft(11, '0'), 11);
                                    }
                                    else
                                    {
                                        amount =
                                            export.GetRight(
                                                Convert.ToString(
                                                    Math.Truncate(
                                                        DataAccess.ReadDBDecimal(
                                                            dataAdapter["CalculatedValue"], 0) *-100))
                                                    .PadLeft(11, '0'), 11);
                                    }
                                    // Stays four spaces unless the employee's sort code equals
                                    // BankSortCode and RandomString is non-empty.
                                    randomString = "    ";
                                    if (DataAccess.ReadDBString(dataAdapter["SortCode"],"") == DataAccess.ReadDBString(dataAdapter["BankSortCode"],""))
                                    {
                                        if (DataAccess.ReadDBString(dataAdapter["RandomString"], "") != "")
                                        {
                                            randomString = DataAccess.ReadDBString(dataAdapter["RandomString"], "");
                                        }
                                    }
                                    // Line layout is: employee sort code, account, 099, company
                                    // sort code, company account, random string, amount, company
                                    // name, reference, employee name. With a four-character random
                                    // string each line is 100 characters.
                                    builder.Append(accountSortCode);
                                    builder.Append(accountNo);
                                    builder.Append("099"); // Credit Echo Code
                                    builder.Append(companySortCode);
                                    builder.Append(companyAccountNo);
                                    builder.Append(randomString);
                                    builder.Append(amount);
                                    builder.Append(companyNameBuffer);
                                    // The employee's reference is used first, then the company's;
                                    // otherwise 18 spaces keep the field width.
                                    if (accountRef.Trim() != "")
                                    {
                                        builder.Append(accountRef);
                                    }
                                    else if (companyRef.Trim() != "")
                                    {
                                        builder.Append(companyRef);
                                    }
                                    else
                                    {
                                        builder.Append(new String(' ', 18));
                                    }
                                    builder.Append(accountNameBuffer);

                                    file.WriteLine(builder.ToString());
                                }

                                // Flushed after every row, whether or not a line was written.
                                fileStream.Flush();
                            }
                        }
                    }
                   

                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, err,
                    MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dataAdapter);
                DataAccess.CloseConnection(ref dbConn);
                // Progress is set to 110 on every exit, including failures.
                this.ReportPercentageCompleted(110);
                export = null;
            }
        }
    }


}
