/*
 * Prepares payroll data for an RTI BACS schedule and writes it as a fixed-width bank file, one
 * line per paid employee. PerformPreProcessing must succeed first. It copies company, employee and
 * bank tables into the report repository, updates payments for RTI, and builds the payment and
 * pay/deduction tables. CreateBACSExport then runs BACSExportSQLWithOrder, formats each paid row
 * into columns and writes it to the file named by ExportFileName in the BACS output folder. Both
 * methods report progress through ReportPercentageCompleted.
 */
#region Using Directives

using System;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

#endregion

namespace ReportEngine.Product.ReportClasses.BACS_Payments {
  public class rtibacswithsun : AbstractBACSSchedule {
    #region Constructors / Destructors
    public rtibacswithsun(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }
    public rtibacswithsun(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

    #endregion
    #region Properties
    public override int ReportId {
      get { return 361; }
    }

    #endregion
    #region Methods/Functions
    /// <summary>
    /// Returns true only when the base pre-processing succeeds and every repository step completes.
    /// A failure in the base step skips straight to 70 percent and false. An exception in a later
    /// step is shown to the user in a message box instead of being thrown.
    /// </summary>
    public override bool PerformPreProcessing() {
      StringBuilder sqlAdditionalSelection = new StringBuilder();
      // The extra selection SQL is built before any table is created and is passed only to
      // CreateREPOPaymentTable.
      sqlAdditionalSelection.Append(GetAdditionalSelectionSQL(sqlAdditionalSelection));
      string additionalSelectionSQL = sqlAdditionalSelection.ToString();

      DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
      if (PerformBasePreProcessing()) {
        try {
          databaseAdmin.CreateREPOCompanyDepartments();
          databaseAdmin.CreateREPOEmployees();

          ReportPercentageCompleted(57);

          databaseAdmin.REPOEditor.CopyTableToRepo("CompanyBanks", "");
          databaseAdmin.REPOEditor.CopyTableToRepo("Banks", "");
          databaseAdmin.CreateREPOEmployeeBanks();

          ReportPercentageCompleted(63);

          string period = GetPeriodString(PeriodStringType.PERIOD);

          // Payments are updated for RTI with the same period string before the payment table is
          // built from it. The pay/deduction table below uses the year-start period instead.
          databaseAdmin.UpdatePaymentsForRTI(period);
          
          databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, period, additionalSelectionSQL);

          ReportPercentageCompleted(65);

          period = GetPeriodString(PeriodStringType.YEAR_START);

          databaseAdmin.CreateREPOPayDedsTable(Options, period);

          ReportPercentageCompleted(68);

          return true;
        }
        catch (Exception ex) {
          MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, 
              "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      ReportPercentageCompleted(70);

      return false;
    }

    /// <summary>
    /// Returns false when the connection or the reader cannot be opened; no file is then
    /// created. Any exception is logged and rethrown.
    /// </summary>
    public override bool CreateBACSExport(string reportName = null) {
      OleDbConnection sqlConn = null;
      OleDbDataReader sqlRead = null;
      string SQL = BACSExportSQLWithOrder;
      ExportController exportController = new ExportController();
      // The file name is upper-cased and appended to the folder from GetBACSLocation.
      // FileMode.Create below replaces any earlier file of that name.
      string exportFile = exportController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();
      StringBuilder bacsLine = new StringBuilder();
      string employeeSortCode = "";
      string companySortCode = "";
      string employeeAccountNo = "";
      string companyAccountNo = "";
      string accountNameNoSpace = "";
      string companyNameNoSpace = "";
      string employeeBACSRefNoSpace = "";
      string companyBACSRefNoSpace = "";
      string weeklyMonthlyValue = "";
      string txnType = "";
      string comments = "";
      try {
        if (DataAccess.OpenConnection(ref sqlConn, Options.DBPath)) {
          if (DataAccess.OpenReader(sqlConn, ref sqlRead, SQL)) {

            using (FileStream stream = new FileStream(exportFile, FileMode.Create))
            using (StreamWriter sw = new StreamWriter(stream)) {
              // Only rows passing EmployeePaid produce a line, but the stream is flushed after
              // every row. With no paid rows the file is still created, empty, and true is
              // returned.
              while (sqlRead.Read()) {
                bacsLine.Clear();
                if (exportController.EmployeePaid(sqlRead, false)) {


                  employeeSortCode = DataAccess.ReadDBString(sqlRead["SortCode"],"",true);
                  employeeAccountNo = DataAccess.ReadDBString(sqlRead["Accountno"],"",true);
                  

                  employeeSortCode = employeeSortCode.PadRight(8, ' ');
                  // Padding to 8 first keeps the Substring calls in range for short values. The
                  // characters at positions 2 and 5 are dropped, so 12-34-56 becomes 123456.
                  employeeSortCode = employeeSortCode.Substring(0, 2) + employeeSortCode.Substring(3, 2) + employeeSortCode.Substring(6, 2); //strip dashes (if any)

                  companySortCode = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CSortCode"],"",true).PadRight(8, ' '), 8);
                  companySortCode = companySortCode.Substring(0, 2) + companySortCode.Substring(3, 2) + companySortCode.Substring(6, 2); //strip dashes (if any)
                  employeeAccountNo = exportController.GetRight(employeeAccountNo.PadLeft(8, '0'), 8);
                  companyAccountNo = exportController.GetRight(DataAccess.ReadDBString(sqlRead["CAccountNo"],"",true).PadLeft(8, '0'), 8);
                  accountNameNoSpace = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["AccountName"],"",true).PadRight(18, ' '), 18);
                  companyNameNoSpace = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CompanyName"],"",true).PadRight(18, ' '), 18);
                  employeeBACSRefNoSpace = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["BACSRef"],"",true).PadRight(18, ' '), 18);
                  companyBACSRefNoSpace = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CBacsRef"],"",true).PadRight(18, ' '), 18);
                  comments = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CBacsNo"],"",true).PadRight(6, ' '), 6);
                  

                  if (DataAccess.ReadDBInteger(sqlRead["BankNo"],0) == 1) {
                    // Amounts are written in pence with no decimal point. Pay of 1234.56 becomes
                    // 123456 after truncation and is zero-filled to 11 digits as 00000123456. For
                    // other bank numbers the stored value is negated, so a value of -250.00 is
                    // written as 00000025000.
                    weeklyMonthlyValue = exportController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(sqlRead["ActualPayTP"],0) * 100)).PadLeft(11, '0'), 11);
                  } else {
                    weeklyMonthlyValue = exportController.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(sqlRead["CalculatedValue"],0) * -100)).PadLeft(11, '0'), 11);
                  }
                  txnType = "    ";
                  // The type code is four spaces unless two conditions hold: the employee's sort
                  // code, compared before dashes are stripped, matches BankSortCode, and
                  // RandomString holds a value.
                  if (DataAccess.ReadDBString(sqlRead["SortCode"],"",true) == DataAccess.ReadDBString(sqlRead["BankSortCode"],"",true) && DataAccess.ReadDBString(sqlRead["RandomString"],"",true) != "") {
                    txnType = DataAccess.ReadDBString(sqlRead["RandomString"],"",true);
                  }


                  // Field order is employee sort code and account, the 099 code, company sort code
                  // and account, type code, amount, company name, reference, account name and the
                  // CBacsNo value. The reference is the employee's, else the company's, else 18
                  // spaces.
                  bacsLine.Append(employeeSortCode);
                  bacsLine.Append(employeeAccountNo);
                  bacsLine.Append("099");
                  bacsLine.Append(companySortCode);
                  bacsLine.Append(companyAccountNo);

                  bacsLine.Append(txnType);
                  bacsLine.Append(weeklyMonthlyValue);
                  bacsLine.Append(companyNameNoSpace);
                  if (employeeBACSRefNoSpace.Trim() != "")
                    bacsLine.Append(employeeBACSRefNoSpace);
                  else if (companyBACSRefNoSpace.Trim() != "")
                    bacsLine.Append(companyBACSRefNoSpace);
                  else
                    bacsLine.Append(new string(' ', 18));
                  bacsLine.Append(accountNameNoSpace);
                  bacsLine.Append(comments);

                  sw.WriteLine(bacsLine.ToString());
                }
                stream.Flush();
              }
            }
          }                
          else {
            return false;
          }
          return true;
        }
        else {
          return false;
        }
      }
      catch (Exception ex) {
        Logger.Instance.LogError(new MSReportsError(Logger.LogType.SYSTEM, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                         System.Reflection.MethodBase.GetCurrentMethod().Name), Options);
        throw;
      }
      finally {
        // Runs on every path, including a false return or a rethrown exception, so the reader and
        // connection are closed and progress is set to 110.
        DataAccess.CloseReader(ref sqlRead);
        DataAccess.CloseConnection(ref sqlConn);
        ReportPercentageCompleted(110);
        exportController = null;
      }
    }
    #endregion
  }
}
