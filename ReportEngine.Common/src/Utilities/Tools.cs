/*
 * Static helpers shared by the report engine. Each database reader opens an OleDb connection
 * through DataAccess, streams the rows of one query into a list, and closes the reader and then
 * the connection in finally. Three of them log a failure through the Logger singleton and rethrow,
 * while GetBespokeReportName logs the error and falls back to a default. LaunchOpenPAYE builds a
 * console command line from the report options and passes it to LaunchEXE, asking it to wait for
 * the process to exit. Other helpers map report types to names, clean strings for file, class or
 * SQL use, read or serialise XML, and create and delete a per-company BACS location file; the
 * create and delete methods must build the same path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using ADODB;
using DAO;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System.Data.OleDb;
using CDO;
using Microsoft.Win32;

using ReportEngine.Common;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Database;
using Logger = ReportEngine.Common.Logging.Logger;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Enums;

namespace ReportEngine.Common.Utilities
{
   /// <summary>
   /// Collection of general usage functions and structures
   /// </summary>
   public static class Tools
   {
      /// <summary>
      /// Converts the given string into a value of the enum type, using its number or its first character
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns></returns>
      public static T GetEnumValue<T>(string value)
      {
         int enumVal;

         // Numeric input is parsed as an int and its canonical text is passed on, so " 03 "
         // becomes "3". Enum.Parse accepts numbers the enum does not define and returns them
         // unchanged: for ActiveStatus, "3" gives P45PreviousMonth and "9" gives (ActiveStatus)9
         // without an error.
         if (int.TryParse(value, out enumVal)) // if int value is passed convert it back to string enum value.
         {
            return (T)Enum.Parse(typeof(T), enumVal.ToString());
         }

         // Non-numeric input is matched by its first character only, so only members with
         // one-character names resolve this way; for example, "Yes" looks up a member named "Y".
         // An empty string makes Substring throw, and null reaches Substring and throws.
         return (T)Enum.Parse(typeof(T), value.Substring(0, 1));
      }

      /// <summary>
      /// Gets the employee and pay run period numbers of the payments matching the period condition
      /// </summary>
      /// <param name="companyDBPath"></param>
      /// <param name="periodString">Condition used to select the payments, empty for all</param>
      public static List<PaidEmployee> GetPaidEmployees(string companyDBPath, string periodString)
      {
         OleDbConnection tmpConn = null;
         OleDbDataReader dataReader = null;
         List<PaidEmployee> paidEmployeesList = new List<PaidEmployee>();

         // periodString is appended verbatim after WHERE, so it must be a complete SQL condition
         // over EmployeePayments or Employees. The inner join drops payments whose employee number
         // has no Employees row. One entry is produced per payment row, so an employee paid in two
         // periods appears twice.
         string sqlCheckEmployee = "Select EmployeePayments.EmployeeNo, EmployeePayments.PayrunPeriodNo " +
            "FROM EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo " +
            (!string.IsNullOrWhiteSpace(periodString) ? "WHERE " + periodString : "");

         try
         {
            // If the connection or the reader fails to open, no exception is raised and an empty
            // list is returned.
            if (DataAccess.OpenConnection(ref tmpConn, companyDBPath, DBType.MainData))
            {
               if (DataAccess.OpenReader(tmpConn, ref dataReader, sqlCheckEmployee))
               {
                  while (dataReader.Read())
                  {
                     paidEmployeesList.Add(new PaidEmployee(DataAccess.ReadDBInteger(dataReader["EmployeeNo"]), DataAccess.ReadDBInteger(dataReader["PayrunPeriodNo"])));
                  }
               }
            }

            // The list reference is captured for the return before finally runs, so nulling the
            // local in finally does not affect what the caller receives.
            return paidEmployeesList;
         }
         catch (Exception ex)
         {
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            // A bare throw rethrows the logged exception with its original stack trace.
            throw;
         }
         finally
         {
            // The reader is closed before its connection, and both closes run on success and on
            // failure.
            DataAccess.CloseReader(ref dataReader);
            DataAccess.CloseConnection(ref tmpConn);
            sqlCheckEmployee = null;
            paidEmployeesList = null;
         }
      }

      /// <summary>
      /// Returns each matching employee number once. The period condition and the employee
      /// selection condition are combined with AND. For example, "PayrunPeriodNo = 3" and
      /// "Employees.Dept = 2" produce WHERE PayrunPeriodNo = 3 AND Employees.Dept = 2. If both
      /// conditions are blank, no WHERE clause is added.
      /// </summary>
      public static List<int> GetPaidEmployeeNumbers(string companyDBPath, string periodString, string employeeSelectionString = "")
      {
         OleDbConnection tmpConn = null;
         OleDbDataReader dataReader = null;
         List<int> paidEmployeesList = new List<int>();

         string sqlCheckEmployee = "Select distinct EmployeePayments.EmployeeNo " +
            "FROM EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ";
         string condition = "";

         if (!string.IsNullOrWhiteSpace(periodString))
         {
            condition += periodString;
         }

         if (!string.IsNullOrWhiteSpace(employeeSelectionString))
         {
            // AND is inserted only when a period condition is already present, so an employee
            // selection on its own becomes the whole clause.
            condition += !string.IsNullOrWhiteSpace(condition) ? " AND " : "";
            condition += employeeSelectionString;
         }

         if (!string.IsNullOrWhiteSpace(condition))
         {
            sqlCheckEmployee += " WHERE " + condition;
         }

         try
         {
            if (DataAccess.OpenConnection(ref tmpConn, companyDBPath, DBType.MainData))
            {
               if (DataAccess.OpenReader(tmpConn, ref dataReader, sqlCheckEmployee))
               {
                  while (dataReader.Read())
                  {
                     paidEmployeesList.Add(DataAccess.ReadDBInteger(dataReader["EmployeeNo"]));
                  }
               }
            }

            // As in GetPaidEmployees, an empty list means that opening the connection or the
            // reader failed, or that no rows matched.
            return paidEmployeesList;
         }
         catch (Exception ex)
         {
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            throw;
         }
         finally
         {
            DataAccess.CloseReader(ref dataReader);
            DataAccess.CloseConnection(ref tmpConn);
            sqlCheckEmployee = null;
            paidEmployeesList = null;
         }
      }

      /// <summary>
      /// Gets the list of available companies
      /// </summary>
      /// <param name="databasePath"></param>
      /// <returns></returns>
      public static List<Company> GetCompanyList(string databasePath)
      {
         List<Company> companysList = new List<Company>();
         OleDbConnection connection = null;
         OleDbDataReader dataReader = null;

         try
         {
            // Companies are read from the E32Sys system database at databasePath, not from a
            // company's main data file.
            if (DataAccess.OpenConnection(ref connection, databasePath, DBType.E32Sys))
            {
               // ORDER BY ID returns the list in ascending company ID order. Each company's
               // DataFileLocation becomes the path that the payment queries above take as
               // companyDBPath.
               string companiesSQL = "SELECT ID, FullName, DataFileLocation FROM Companies ORDER BY ID";
               if (DataAccess.OpenReader(connection, ref dataReader, companiesSQL))
               {
                  while (dataReader.Read())
                  {
                     Company comp = new Company();
                     comp.ID = DataAccess.ReadDBInteger(dataReader["ID"]);
                     comp.Name = DataAccess.ReadDBString(dataReader["FullName"], "", true);
                     comp.DatabasePath = DataAccess.ReadDBString(dataReader["DataFileLocation"], "", true);
                     companysList.Add(comp);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            throw;
         }
         finally
         {
            DataAccess.CloseReader(ref dataReader);
            DataAccess.CloseConnection(ref connection);
            dataReader = null;
            connection = null;
         }

         // Reached after finally has closed everything. The list is empty if the connection or the
         // reader could not be opened.
         return companysList;
      }

      /// <summary>
      /// Looks up the Description of the bespoke report row in the table named by
      /// defaultReportTable, using the system database under the application path. In every other
      /// case it returns defaultValue.
      /// </summary>
      public static string GetBespokeReportName(ReportOptions options, string defaultValue, string defaultReportTable)
      {
         OleDbConnection connection = null;
         string query = null;
         try
         {
            // Ids below 1 mean that no bespoke report is selected, so the database is not opened.
            if (options.BespokeReportId < 1)
               return defaultValue;

            if (DataAccess.OpenConnection(ref connection, options.ApplicationPath, DBType.E32Sys))
            {
               // The table name and id are formatted straight into the SQL. For example, table
               // "Reports" and id 12 give "Select Description From Reports Where Id = 12".
               query = string.Format("Select Description From {0} Where Id = {1}", defaultReportTable, options.BespokeReportId);
               // Returning from inside try still runs finally, so the connection is closed before
               // the caller receives the name.
               return DataAccess.SelectString(connection, query, defaultValue);
            }
         }
         catch (Exception ex)
         {
            // Unlike the list readers, this method logs the error together with the options and
            // does not rethrow; control falls through to return defaultValue.
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), options);
         }
         finally
         {
            DataAccess.CloseConnection(ref connection);
            query = null;
         }
         return defaultValue;
      }

      internal static void LaunchOpenPAYE(IReport report, bool deletefolder = false)
      {
         string path = "";

         try
         {
            // The console executable is expected directly inside the application folder. A
            // backslash is appended only when one is missing, so both "C:\App" and "C:\App\" give
            // "C:\App\EPayslipConsole.exe".
            path = report.Options.ApplicationPath;

            if (!path.EndsWith(@"\"))
               path += @"\";

            path += "EPayslipConsole.exe";

            if (File.Exists(path) && report.Options.OpenPAYEConfiguration != null)
            {
               string pub = report.PublishDirectory;
               // A trailing backslash is removed from the publish directory because it would sit
               // just before the closing quote, and Windows command-line parsing treats a
               // backslash followed by a quote as an escaped quote.
               if (pub.EndsWith(@"\"))
                  pub = pub.Substring(0, pub.Length - 1);

               if (deletefolder)
               {
                  // Delete mode passes two quoted arguments, the word Delete and the publish
                  // directory, and waits for the console to finish.
                  LaunchEXE(path, "\"Delete\" \"" + pub + "\"", true);
               }
               else
               {
                  // Passes nine positional quoted arguments in a fixed order: licence, company
                  // name, email, password, PAYE reference, an empty argument, "earnie", the
                  // report-pack flag and the publish directory. Convert.ToInt16 on the bool gives
                  // 1 or 0. The wait flag blocks this thread until the console exits, and its exit
                  // code is discarded.
                  LaunchEXE(path, "\"" + report.Options.OpenPAYEConfiguration.LicenceNo +
                     "\" \"" + report.Options.OpenPAYEConfiguration.CompanyName +
                     "\" \"" + report.Options.OpenPAYEConfiguration.EmailAddress +
                     "\" \"" + report.Options.OpenPAYEConfiguration.Password +
                     "\" \"" + report.Options.OpenPAYEConfiguration.PAYE_Ref +
                     "\" \"\" \"earnie\" \"" + Convert.ToInt16(report.Options.IsReportPackPrint) +
                     "\" \"" + pub + "\"", true);
               }
            }
            else if (!report.Options.IsReportPackPrint)
            {
               // Reached when the executable is missing or no OpenPAYE configuration is set. The
               // dialog is suppressed during report pack printing, so batch runs do not stop for
               // user input.
               MessageBox.Show("LaunchOpenPayslips: " + path + " not found", "OpenPayslips", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         catch (Exception ex)
         {
            // Exceptions are swallowed here; they are shown only in interactive runs and are never
            // rethrown.
            if (!report.Options.IsReportPackPrint)
            {
               MessageBox.Show("LaunchOpenPayslips: " + ex.Message, "OpenPayslips", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         finally
         {
            path = null;
         }
      }

      /// <summary>
      /// Runs the file specified with the arguments passed
      /// </summary>
      /// <param name="path">Path of file to run</param>
      /// <param name="args">Any required arguments</param>
      /// <param name="wait">Whether to wait for the process to exit and return its exit code</param>
      public static int LaunchEXE(string path, string args = "", bool wait = false)
      {
         // Returns -1 when wait is false or when the process cannot be started. The exit code is
         // returned only after a completed wait.
         int result = -1;
         Process exeProcess = null;
         ProcessStartInfo exeStartInfo = null;

         try
         {
            exeProcess = new Process();
            exeStartInfo = new ProcessStartInfo(path);
            if (!string.IsNullOrWhiteSpace(args))
            {
               exeStartInfo.Arguments = args;
            }
            exeStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            exeProcess.StartInfo = exeStartInfo;
            exeProcess.Start();

            if (wait)
            {
               exeProcess.WaitForExit();
               // ExitCode can be read only after the process has exited, which is why it follows
               // WaitForExit.
               result = exeProcess.ExitCode;
            }
         }
         catch (Exception ex)
         {
            // Start failures, such as a missing file, are reported in a dialog instead of being
            // thrown, so the caller sees only the -1 result.
            MessageBox.Show("LaunchEXE: Could not start process " + path + ", Error: " + ex.Message, "OpenPayslips", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            if (exeProcess != null)
            {
               // Close releases this Process object's resources without terminating the started
               // program. A process that was not waited for keeps running.
               exeProcess.Close();
               exeProcess = null;
            }
            exeStartInfo = null;
         }

         return result;
      }

      /// <summary>
      /// Maps a report type to a namespace name. Some names are shared: Cheque and Credits both map
      /// to "Credits", Pension and Summary both map to "Summary", and P14 maps to "P60". Any value
      /// not listed returns null, which callers must handle.
      /// </summary>
      public static string GetReportTypeNamespace(this ReportType type)
      {
         switch (type)
         {
            case ReportType.BACS:
               return "BACS_Payments";
            case ReportType.Cheque:
               return "Credits";
            case ReportType.Company:
               return "Companies";
            case ReportType.Credits:
               return "Credits";
            case ReportType.Employee:
               return "Employees";
            case ReportType.Log:
               return "Log";
            case ReportType.Monthly:
               return "Monthlys";
            case ReportType.Multi:
               return "MultiPeriods";
            case ReportType.Other:
               return "Others";
            case ReportType.P14:
               return "P60";
            case ReportType.P45:
               return "P45";
            case ReportType.Payslip:
               return "Payslips";
            case ReportType.Pension:
               return "Summary";
            case ReportType.RTILog:
               return "RTILog";
            case ReportType.Summary:
               return "Summary";
            case ReportType.Yearly:
               return "Yearly";
            case ReportType.CompanyBACS:
               return "CompanyBACS_Payments";
            default:
               return null;
         }
      }

      /// <summary>
      /// Removes any unsafe characters
      /// </summary>
      /// <param name="inputString"></param>
      /// <returns></returns>
      public static string GetSafeFileName(this string inputString)
      {
         // Every listed character is removed, including spaces, so "Pay (Week 1) - A&B" becomes
         // "PayWeek1AB". A null input gives an empty string, because StringBuilder treats null as
         // empty.
         string[] safeString = new string[] { "-", ":", "(", ")", ",", "{", "}", " ", "&" };
         StringBuilder theBuilder = new StringBuilder(inputString);

         foreach (string safeWord in safeString)
         {
            theBuilder.Replace(safeWord, string.Empty);
         }

         return theBuilder.ToString();
      }

      /// <summary>
      /// Removes any unsafe characters
      /// </summary>
      /// <param name="inputString"></param>
      /// <returns></returns>
      public static string GetOpenSpaceSafeFileName(string inputString)
      {
         // Removes only the wildcard characters ? and *. Spaces and all other characters are kept.
         string[] safeString = new string[] { "?", "*" };
         StringBuilder theBuilder = new StringBuilder(inputString);

         foreach (string safeWord in safeString)
         {
            theBuilder.Replace(safeWord, string.Empty);
         }

         return theBuilder.ToString();
      }

      /// <summary>
      /// Removes any unsafe characters
      /// </summary>
      /// <param name="inputString"></param>
      /// <returns></returns>
      public static string GetSafeClassName(this string inputString)
      {
         // Uses the same removal set as GetSafeFileName but keeps spaces, then collapses runs of
         // spaces and turns each remaining space into an underscore. For example, "Net Pay (A -
         // B)" becomes "Net Pay A  B", then "Net Pay A B", then "Net_Pay_A_B".
         string[] safeString = new string[] { "-", ":", "(", ")", ",", "{", "}", "&" };
         StringBuilder theBuilder = new StringBuilder(inputString);

         foreach (string safeWord in safeString)
         {
            theBuilder.Replace(safeWord, string.Empty);
         }

         // One Replace pass only halves each run, so four spaces become two; the loop repeats
         // until no double space remains. Leading and trailing spaces are not trimmed and become
         // underscores.
         do
         {
            theBuilder.Replace("  ", " ");
         } while (theBuilder.ToString().Contains("  "));

         theBuilder.Replace(" ", "_");

         return theBuilder.ToString();
      }

      /// <summary>
      /// Formats a sql string on one line, in upper case, with single spaces and without semicolons.
      /// </summary>
      /// <param name="inputString">The input string.</param>
      /// <returns></returns>
      public static string GetFormattedSQL(string inputString)
      {
         // Only CRLF pairs become spaces, so a lone LF or a tab survives. Upper-casing and
         // semicolon removal also apply inside quoted literals. For example, "select *\r\nfrom
         // T;" becomes "SELECT * FROM  T" and then "SELECT * FROM T".
         string tmpString = inputString.Replace("\r\n", " ").Replace(";", "").Trim().ToUpper();
         while (tmpString.Contains("  ")) { tmpString = tmpString.Replace("  ", " "); }
         return tmpString;
      }

      /// <summary>
      /// Checks if file found in directory, rdlc or rpt.
      /// </summary>
      /// <param name="page">Name of report</param>
      /// <returns>true if report uses crystal reports, otherwise false</returns>
      public static bool OnlyCrystalReportPresent(string page)
      {
         // The path is built from the current working directory, not from the application path, so
         // the result depends on where the process was started.
         string nameNoExt = System.IO.Directory.GetCurrentDirectory() + "\\" + "Reports" + "\\" + page;
         // Returns true only when the .rpt exists and the .rdlc does not; if both files exist, the
         // RDLC report is preferred and the result is false.
         if (!File.Exists(nameNoExt + ".rdlc") && File.Exists(nameNoExt + ".rpt")) return true;

         return false;

      }

      /// <summary>
      /// Finds a specified parameters value from the app.config file
      /// </summary>
      /// <param name="configFileName">The configuration file to use</param>
      /// <param name="field">The field to find</param>
      /// <returns></returns>
      public static string GetXMLParameter(string configFileName, string field)
      {
         string returnValue = "";

         XmlTextReader xmlreader = null;

         try
         {
            // A missing file or an empty field name returns "" without reading. A null field
            // passes this check but never matches an element name.
            if (File.Exists(configFileName) && field != "")
            {
               xmlreader = new XmlTextReader(configFileName);
               // Setting XmlResolver to null stops the reader from fetching external DTDs or
               // entities referenced by the file.
               xmlreader.XmlResolver = null;

               // The loop stops at the first non-empty value. Returning "" is therefore the only
               // signal for a missing element, an empty element or an error.
               while (xmlreader.Read() && returnValue == "")
               {
                  if (xmlreader.NodeType == XmlNodeType.Element)
                  {
                     if (xmlreader.Name == field)
                     {
                        // The value is taken from the node right after the opening tag, so
                        // <field>abc</field> yields "abc". If that node has no value, the search
                        // continues to the next element with the same name.
                        xmlreader.Read();
                        returnValue = xmlreader.Value;
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Parse and IO errors are logged and not rethrown, so the caller receives "".
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
         }
         finally
         {
            if (xmlreader != null)
            {
               xmlreader.Close();
               xmlreader = null;
            }
         }

         return returnValue;
      }

      public static void WriteToXmlFile<T>(string filePath, T objectToWrite, bool append = false) where T : new()
      {
         TextWriter writer = null;
         try
         {
            // XmlSerializer needs a public parameterless constructor, which the new() constraint
            // enforces.
            var serializer = new XmlSerializer(typeof(T));
            // With append false, the file is created or overwritten before serialising. A
            // serialisation error therefore leaves it partly written, and the exception still
            // reaches the caller.
            writer = new StreamWriter(filePath, append);
            serializer.Serialize(writer, objectToWrite);
         }
         finally
         {
            if (writer != null)
               writer.Close();
         }
      }

      public static T ReadFromXmlFile<T>(string filePath) where T : new()
      {
         TextReader reader = null;
         try
         {
            var serializer = new XmlSerializer(typeof(T));
            // A missing file or invalid XML throws to the caller; only the reader is closed in
            // finally.
            reader = new StreamReader(filePath);
            return (T)serializer.Deserialize(reader);
         }
         finally
         {
            if (reader != null)
               reader.Close();
         }
      }

      /// <summary>
      /// Writes the given message to a text file in the current application path
      /// </summary>
      /// <param name="appPath"></param>
      /// <param name="message"></param>
      [Conditional("DEBUG")]
      public static void WriteInReportsPerformanceLog(string appPath, string message)
      {
         // Because of the Conditional attribute, callers compiled without DEBUG drop the call
         // entirely, including evaluation of its arguments. The file is created on its first write
         // and appended to after that.
         using (StreamWriter w = File.AppendText(Path.Combine(appPath, "reportsPerformanceInfo.txt")))
         {
            w.WriteLine(message);
         }
      }

      /// <summary>
      /// Creates a text file holding the location for the company to find the c4w_BACSfiles folder.
      /// </summary>
      /// <param name="options"></param>
      public static void CreateCompanyBACSLocFile(ReportOptions options)
      {
         // Writes nothing unless an export path is set. The file name ends with the company ID, so
         // company 7 gives CompanyBACSLoc.7 in the application folder, and an existing file is
         // overwritten. Write errors reach the caller.
         if (options.CompanyBACSOptions != null && !string.IsNullOrWhiteSpace(options.CompanyBACSOptions.ExportFilepath))
         {
            var filePath = options.ApplicationPath + (options.ApplicationPath.EndsWith(@"\") ? "" : @"\") + "CompanyBACSLoc." + options.CompanyID;
            File.WriteAllText(filePath, options.CompanyBACSOptions.ExportFilepath);
         }
      }

      /// <summary>
      /// Deletes the text file holding the location for the company to find the c4w_BACSfiles folder.
      /// </summary>
      /// <param name="options"></param>
      public static void DeleteCompanyBACSLocFile(ReportOptions options)
      {
         try
         {
            // This path must match the one built in CreateCompanyBACSLocFile, or the location file
            // would be left behind.
            var filePath = options.ApplicationPath + (options.ApplicationPath.EndsWith(@"\") ? "" : @"\") + "CompanyBACSLoc." + options.CompanyID;
            File.Delete(filePath);
         }
         catch (Exception)
         {
            //throw away
         }
      }

      public static void DeleteFile(string fileToDelete)
      {
         try
         {
            // File.Delete does not throw for a missing file, and any other failure is ignored by
            // the empty catch, so this never reports an error.
            File.Delete(fileToDelete);
         }
         catch (Exception)
         {
            //throw away
         }
      }
   }
}
