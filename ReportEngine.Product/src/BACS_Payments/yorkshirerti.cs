/*
 * Prepares payroll data for an RTI schedule and writes a comma-separated BACS file for Yorkshire,
 * one line per paid employee. PerformPreProcessing fills the report repository with company,
 * employee, bank, payment and pay/deduction tables, updating payments for RTI on the way.
 * CreateBACSExport then runs BACSExportSQLWithOrder and writes the file named by ExportFileName in
 * the BACS output folder. Progress is reported at fixed points in both methods.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System.Data.OleDb;

namespace ReportEngine.Product.ReportClasses.BACS_Payments {
  public class yorkshirerti : AbstractBACSSchedule {
    #region Constructors/Destructors
    public yorkshirerti(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }
    public yorkshirerti(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }
    #endregion

    #region Properties
    public override int ReportId {
      get { return 356; }
    }
    #endregion

    #region Methods/Functions 

    /// <summary>
    /// Perform Pre Processing
    /// </summary>
    public override bool PerformPreProcessing() {
      StringBuilder sqlAdditionSelection = new StringBuilder();
      sqlAdditionSelection.Append(GetAdditionalSelectionSQL(sqlAdditionSelection));
      string additionalSelectionSQL = sqlAdditionSelection.ToString();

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
          // The RTI update runs with the period string before the payment table is built for that
          // period. The pay/deduction table then uses the year-start period.
          databaseAdmin.UpdatePaymentsForRTI(period);
          
          databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, period, additionalSelectionSQL);

          ReportPercentageCompleted(65);

          period = GetPeriodString(PeriodStringType.YEAR_START);

          databaseAdmin.CreateREPOPayDedsTable(Options, period);

          ReportPercentageCompleted(68);

          return true;
        } catch (Exception ex) {
          MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      ReportPercentageCompleted(70);

      return false;
    }

    /// <summary>
    /// Create BACS Export
    /// </summary>
    public override bool CreateBACSExport(string reportName = null) {
      OleDbConnection sqlConn = null;
      OleDbDataReader sqlRead = null;
      string SQL = BACSExportSQLWithOrder;
      StringBuilder newString = new StringBuilder();
      ExportController exportController = new ExportController();
      string exportFile = exportController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

      string nameNoSpace = "";
      string accountNo = "";
      string txnValue = "";
      string sortCode = "";
      string bacsRef = "";
      string cBacsRef = "";
      int bankNumber;
      string txnType = "";

      try {
        // Returns false with no file created when the connection or reader fails to open.
        // Otherwise it returns true, even when no employee line is written.
        if (DataAccess.OpenConnection(ref sqlConn, Options.DBPath)) {
          if (DataAccess.OpenReader(sqlConn, ref sqlRead, SQL)) {
            using (FileStream stream = new FileStream(exportFile, FileMode.Create)) {
               using (StreamWriter sw = new StreamWriter(stream)) {
                 while (sqlRead.Read()) {
                  newString.Clear();
                  if (exportController.EmployeePaid(sqlRead,false)) {
                    sortCode = DataAccess.ReadDBString(sqlRead["SortCode"],"",true);
                    sortCode = sortCode.PadRight(8, ' ');
                    // Padding to 8 keeps Substring in range for short values. Positions 2 and 5
                    // are dropped, so 12-34-56 becomes 123456.
                    sortCode = sortCode.Substring(0, 2) + sortCode.Substring(3, 2) + sortCode.Substring(6, 2); //strip dashes (if any)
                    accountNo = DataAccess.ReadDBString(sqlRead["Accountno"],"",true);
                    accountNo = exportController.GetRight(accountNo.PadLeft(8, '0'), 8);
                    // The name is cut to 18 characters but not padded, and is read without the
                    // flag used for the other fields. Commas in it are replaced with spaces.
                    nameNoSpace = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["AccountName"],"",false).Replace(",", " "), 18);
                    // Both references end up padded to 18 characters. The company reference is
                    // used only when the employee reference is blank.
                    bacsRef = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["BACSRef"],"",true).Replace(",", " "), 18).PadRight(18, ' ');
                    cBacsRef = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CBacsRef"],"",true), 18).PadRight(18, ' ');
                    bankNumber = DataAccess.ReadDBInteger(sqlRead["BankNo"],0);
                    // Amounts keep two decimals. Bank number 1 writes ActualPayTP unchanged, so
                    // 1200 becomes 1200.00. Any other bank number negates CalculatedValue, so
                    // -40.25 becomes 40.25.
                    if(bankNumber == 1) {
                      txnValue = ((DataAccess.ReadDBDecimal(sqlRead["ActualPayTP"],0) * 1)).ToString("0.00");
                    } else {
                      txnValue = ((DataAccess.ReadDBDecimal(sqlRead["CalculatedValue"],0) * -1)).ToString("0.00");
                    }
                    txnType = "";
                    // The type code stays empty unless the bank number is 1 and RandomString holds
                    // a value. Unlike the fixed-width RTI file, no sort code comparison is made
                    // here.
                    if (bankNumber == 1 && DataAccess.ReadDBString(sqlRead["RandomString"],"",true) != "") {
                      txnType = DataAccess.ReadDBString(sqlRead["RandomString"],"",true);
                    }

                    //Begin the string builder
                    newString.Clear();
                    newString.Append(nameNoSpace + ",");
                    if (bacsRef.Trim() != "") newString.Append(bacsRef + ",");
                    else newString.Append(cBacsRef + ",");
                    newString.Append(sortCode + ",");
                    newString.Append(accountNo + ",");
                    newString.Append(txnValue + ",");
                    // Every line ends with 0, 99 and the type code, so an empty type code leaves a
                    // trailing comma, as in ...,1200.00,0,99,
                    newString.Append("0,99");
                    newString.Append("," + txnType);

                    sw.WriteLine(newString.ToString());
                  }
                  // Flushed after each row read, paid or not.
                  stream.Flush();
                }
              }
            }
          } else {
            return false;
          }
          
          return true;
        } else {
          return false;
        }
      }
      catch (Exception ex) {
        Logger.Instance.LogError(new MSReportsError(Logger.LogType.SYSTEM, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                         System.Reflection.MethodBase.GetCurrentMethod().Name), Options);
        throw;
      }
      finally {
        // Runs on every path, closing the reader and connection and setting progress to 110 even
        // on a false return or a rethrown exception.
        DataAccess.CloseReader(ref sqlRead);
        DataAccess.CloseConnection(ref sqlConn);
        ReportPercentageCompleted(110);
        exportController = null;
      }
    }
    #endregion  
  }

}
