/*
 * Writes a comma-separated BACS file for a Yorkshire MFT schedule: one header line with the
 * company's bank details, then one line per paid employee. ExportFileName builds the file name
 * from the company bank number and company id. CreateBACSExport reads BACSExportSQLWithOrder,
 * counting paid rows in bacsCount so the header is written once, just before the first employee
 * line. With no paid rows neither the header nor any employee line is written.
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
  public class yorkshiremft : AbstractBACSSchedule {
    #region Constructors/Destructors
    public yorkshiremft(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }
    public yorkshiremft(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }
    #endregion
    #region Properties

    public override int ReportId {
      get { return 353; }
    }

    /// <summary>
    /// Same naming rule as the EFT file: bank 3 with company 7 gives \BACS3007.TXT, while bank 1
    /// with company 2000 gives \BACS2000.TXT.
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
      // The file name is upper-cased and joined to the folder from GetBACSLocation.
      // FileMode.Create replaces an existing file, so a rerun overwrites the earlier export.
      string exportFile = exportController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

     
      string employeeSortCode = "";
      string companySortCode = "";
      string employeeAccountNo = "";
      string companyAccountNo = "";
      string _companyBACSNo = "";
      string employeeAccName = "";
      string employeeBACSRefNoSpace = "";
      
      string txnValue = "";
      // Counts only rows that pass EmployeePaid, so the header test below sees 1 exactly once.
      int bacsCount = 0;
 
      try {
        // Returns false with no file created when the connection or the reader cannot be opened.
        if (DataAccess.OpenConnection(ref sqlConn, Options.DBPath)) {
          if (DataAccess.OpenReader(sqlConn, ref sqlRead, SQL)) {

            using (FileStream stream = new FileStream(exportFile, FileMode.Create))
            using (StreamWriter sw = new StreamWriter(stream)) {

              while (sqlRead.Read()) {
                newString.Clear();
                if (exportController.EmployeePaid(sqlRead,false)) {

                  bacsCount++;
                  employeeSortCode = DataAccess.ReadDBString(sqlRead["SortCode"],"",true);
                  employeeSortCode = employeeSortCode.PadRight(8, '0');
                  // Padding to 8 keeps the Substring calls in range. Positions 2 and 5 are
                  // dropped, so 12-34-56 becomes 123456.
                  employeeSortCode = employeeSortCode.Substring(0, 2) + employeeSortCode.Substring(3, 2) + employeeSortCode.Substring(6, 2); //strip dashes (if any)
                  employeeAccountNo = DataAccess.ReadDBString(sqlRead["Accountno"],"",true);
                  employeeAccountNo = exportController.GetRight(employeeAccountNo.PadLeft(8, '0'), 8);
                  employeeAccName = DataAccess.ReadDBString(sqlRead["AccountName"],"",true);
                  employeeBACSRefNoSpace = DataAccess.ReadDBString(sqlRead["BACSRef"],"",true);
                  companySortCode = exportController.GetLeft(DataAccess.ReadDBString(sqlRead["CSortCode"],"",true).PadRight(8, ' '), 8);
                  companySortCode = companySortCode.Substring(0, 2) + companySortCode.Substring(3, 2) + companySortCode.Substring(6, 2); //strip dashes (if any)
                  companyAccountNo = exportController.GetRight(DataAccess.ReadDBString(sqlRead["CAccountNo"],"",true).PadLeft(8, '0'), 8);
                  _companyBACSNo = DataAccess.ReadDBString(sqlRead["CBacsNo"],"",true);
                  // Amounts keep two decimals. Bank number 1 writes ActualPayTP unchanged, so 900
                  // becomes 900.00. Any other bank number negates CalculatedValue, so -75.5
                  // becomes 75.50.
                  if (DataAccess.ReadDBInteger(sqlRead["BankNo"],0) == 1) {
                    txnValue = ((DataAccess.ReadDBDecimal(sqlRead["ActualPayTP"],0) * 1)).ToString("0.00");
                  } else {
                    txnValue = ((DataAccess.ReadDBDecimal(sqlRead["CalculatedValue"],0) * -1)).ToString("0.00");
                  }

                  //Write BACS heading if first employee
                  if (bacsCount == 1) {
                    newString.Clear();
                    newString.Append(companySortCode + ",");
                    newString.Append(companyAccountNo + ",");
                    newString.Append(_companyBACSNo);

                    newString.Replace('"', ' '); // MailServerEnvelope. replaces quotes with hex equivelents!
                    newString.Replace('\'', ' ');

                    sw.WriteLine(newString.ToString());
                  }

                  //Begin the string builder
                  newString.Clear();
                  // The name and reference are written untrimmed and unpadded; a comma in either
                  // becomes a space so the later fields keep their columns.
                  newString.Append(employeeAccName.Replace(',', ' ') + ",");
                  newString.Append(employeeBACSRefNoSpace.Replace(',', ' ') + ",");
                  newString.Append(employeeSortCode + ",");
                  newString.Append(employeeAccountNo + ",");
                  newString.Append(txnValue + ",");
                  // Every employee line ends with the fixed fields 0 and 99, so a line reads
                  // name,reference,123456,00012345,900.00,0,99.
                  newString.Append("0,99");


                  newString.Replace('"', ' '); // MailServerEnvelope. replaces quotes with hex equivelents!
                  newString.Replace('\'', ' ');

                  sw.WriteLine(newString.ToString());
                }
                // Flushed after each row read, paid or not.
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
        // Runs on every path, so the reader and connection are closed and progress is set to 110
        // even when false is returned or an exception is rethrown.
        DataAccess.CloseReader(ref sqlRead);
        DataAccess.CloseConnection(ref sqlConn);
        ReportPercentageCompleted(110);

        exportController = null;
      }
    }
    #endregion

  }
}
