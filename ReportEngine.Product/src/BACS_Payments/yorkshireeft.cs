/*
 * Writes a comma-separated BACS file for a Yorkshire EFT schedule, one line per paid employee
 * returned by BACSExportSQLWithOrder. ExportFileName decides the file name from the company bank
 * number and company id. CreateBACSExport joins that name to the BACS output folder, opens the
 * query and writes each paid row. Pre-processing is not overridden and is left to the base class.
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
  public class yorkshireeft : AbstractBACSSchedule {
    #region Constructors/Destructors
    public yorkshireeft(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }
    public yorkshireeft(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }
    #endregion
    #region Properties
    public override int ReportId {
      get { return 352; }
    }

    /// <summary>
    /// The bank number is added only when it is not 1. The company id is zero-filled to three
    /// digits, or to four above 999. Bank 2 with company 45 gives \BACS2045.TXT, and bank 1 with
    /// company 1234 gives \BACS1234.TXT.
    /// </summary>
    protected override string ExportFileName {
      get {
        string preFix = @"\BACS";
        if (_CompanyBankNo != 1) {
          preFix += _CompanyBankNo;
        }

        preFix += Options.CompanyID > 999 ? Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000");

        return preFix + ".TXT";
      }
    }

    #endregion
    #region Methods/Functions

    public override bool CreateBACSExport(string reportName = null) {
      OleDbConnection sqlConn = null;
      OleDbDataReader sqlRead = null;
      string SQL = BACSExportSQLWithOrder;
      StringBuilder newString = new StringBuilder();
      ExportController exportController = new ExportController();
      string exportFile = exportController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

     
      string employeeSortCode = "";
      string companySortCode = "";
      string employeeAccountNo = "";
      string companyAccountNo = "";
      string employeeAccName = "";
      string employeeBACSRefNoSpace = "";
      string txnValue = "";

      try {
        if (DataAccess.OpenConnection(ref sqlConn, Options.DBPath)) {
          if (DataAccess.OpenReader(sqlConn, ref sqlRead, SQL)) {

            using (FileStream stream = new FileStream(exportFile, FileMode.Create))
            using (StreamWriter sw = new StreamWriter(stream)) {

              // Only rows passing EmployeePaid produce a line, but the stream is flushed after
              // every row. With no paid rows an empty file is left and true is returned.
              while (sqlRead.Read()) {
                newString.Clear();
                if (exportController.EmployeePaid(sqlRead,false)) {

 
                  employeeSortCode = DataAccess.ReadDBString(sqlRead["SortCode"],"",true);
                  employeeSortCode = employeeSortCode.PadRight(8, '0');
                  employeeSortCode = employeeSortCode.Substring(0, 2) + employeeSortCode.Substring(3, 2) + employeeSortCode.Substring(6, 2); //strip dashes (if any)
                  employeeAccountNo = DataAccess.ReadDBString(sqlRead["Accountno"],"",true);
                  employeeAccountNo = exportController.GetRight(employeeAccountNo.PadLeft(8, '0'), 8);
                  employeeAccName = DataAccess.ReadDBString(sqlRead["AccountName"],"",true);
                  employeeBACSRefNoSpace = DataAccess.ReadDBString(sqlRead["BacsRef"],"",true);
                  companySortCode = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CSortCode"],"",true).PadRight(8, ' '), 8);
                  companySortCode = companySortCode.Substring(0, 2) + companySortCode.Substring(3, 2) + companySortCode.Substring(6, 2); //strip dashes (if any)
                  companyAccountNo = exportController.GetRight(DataAccess.ReadDBString(sqlRead["CAccountNo"],"",true).PadLeft(8, '0'), 8);
                  exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CBacsRef"],"",true), 18);
                  // Amounts keep two decimals. Bank number 1 writes ActualPayTP as is, so 1234.5
                  // becomes 1234.50. Any other bank number negates CalculatedValue, so -250
                  // becomes 250.00.
                  if (DataAccess.ReadDBInteger(sqlRead["BankNo"], 0) == 1) {
                    txnValue = ((DataAccess.ReadDBDecimal(sqlRead["ActualPayTP"],0) * 1)).ToString("0.00");
                  } else {
                    txnValue = ((DataAccess.ReadDBDecimal(sqlRead["CalculatedValue"],0) * -1)).ToString("0.00");
                  }
         

                  //Begin the string builder
                  newString.Clear();
                  // Field order is company sort code, company account, account name, reference,
                  // employee sort code, employee account and amount. Commas in the name and
                  // reference become spaces so the later fields keep their columns.
                  newString.Append(companySortCode + ",");
                  newString.Append(companyAccountNo + ",");
                  newString.Append(employeeAccName.Replace(',', ' ') + ",");
                  newString.Append(employeeBACSRefNoSpace.Replace(',', ' ') + ",");
                  newString.Append(employeeSortCode + ",");
                  newString.Append(employeeAccountNo + ",");
                  newString.Append(txnValue);

                  // Double and single quotes anywhere in the finished line are replaced with
                  // spaces before it is written.
                  newString.Replace('"', ' '); // MailServerEnvelope. replaces quotes with hex equivelents!
                  newString.Replace('\'', ' ');

                  sw.WriteLine(newString.ToString());
                }
                stream.Flush();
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
        // Runs on every path, including a false return or a rethrown exception, so the reader and
        // connection are always closed and progress ends at 110.
        DataAccess.CloseReader(ref sqlRead);
        DataAccess.CloseConnection(ref sqlConn);
        ReportPercentageCompleted(110);

        exportController = null;
      }
    }
    #endregion

  }
}
