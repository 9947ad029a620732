/*
 * Builds the BACS schedule report and its bank export file for each company bank account used in
 * the current pay period. PerformPreProcessing first fills the repository tables: departments,
 * employees, banks, payments and payment deductions. ProduceReport or ProduceBespokeReport then
 * loops over the active company bank numbers, sets _CompanyBankNo for each, prepares the report
 * and calls CreateBACSExport. The shared _CompanyBankNo feeds both SqlWhereExport and
 * ExportFileName, so it must be set before either is read. Subclasses may replace CreateBACSExport
 * and use PerformBasePreProcessing to skip this class's table setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Enums;
using ReportEngine.Product.ReportClasses.BACS_Payments;
using ReportEngineCommon.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    public abstract class AbstractBACSSchedule : AbstractBACS
    {
        /// <summary>
        /// Report identifier returned by ReportId; the constructor without a reportId sets it to
        /// -1.
        /// </summary>
        public int iReportId;

        public AbstractBACSSchedule(ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId,
            int reportId)
            : base(preRequisites, options,operatorId)
        {
            iReportId = reportId;
        }

        public AbstractBACSSchedule(ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options,operatorId)
        {
            iReportId = -1;
        }

        /// <summary>
        /// Export query filtered by SqlWhereExport and ordered by employee code, with each
        /// employee's higher bank numbers first. SqlWhereExport ends with a space, so appending
        /// ORDER BY straight after it still gives valid SQL.
        /// </summary>
        protected string BACSExportSQLWithOrder
        {
            get
            {
                return BACSExportSQL + " WHERE " + SqlWhereExport +
                        "ORDER BY Employees.EmployeeCode, EmployeeBanks.BankNo DESC ";
            }
        }

        /// <summary>
        /// Payroll gets the fixed title. Any other product uses ReportDescriptionOverride, which
        /// PublishFileNameCustomisation also returns.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                if (Options.PayrollProduct != ReportEngine.Common.Enums.Product.Payroll)
                {
                    return ReportDescriptionOverride;
                }
                else
                {
                    return "Bacs Schedule";
                }
            }
        }

        public override string OverridePageName
        {
            get
            {
                return EarnieReportDescription;
            }
        }

        public override int ReportId
        {
            get
            {
                return iReportId;
            }
        }

        /// <summary>
        /// A non-blank bespoke where clause replaces the export filter entirely, so none of the
        /// payment, bank or period conditions from SqlWhereExport apply to it.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                if (String.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    String whereClause;
                    whereClause = SqlWhereExport;
                    return whereClause;
                }
                else
                {
                    return Options.BespokeWhereClause;
                }
            }
        }

        /// <summary>
        /// Extends the base filter with the export conditions. These are positive take-home pay or
        /// a negative adjustment, an active employee, the operator's access level, pay method 4 on
        /// the current company bank, a pay run for the current week or month not yet marked as
        /// paid, and a non-blank sort code. It reads _CompanyBankNo, so its result depends on which
        /// bank was last set.
        /// </summary>
        public virtual string SqlWhereExport
        {
            get
            {
                String whereClause;
                whereClause = base.SqlWhere;

                // AND is added only when the base clause has content, so an empty base filter
                // still yields SQL that starts with the payment condition.
                if (!String.IsNullOrWhiteSpace(whereClause))
                {
                    whereClause += " AND ";
                }
                whereClause += "(EmployeePayments.ActualPayTP > 0 OR EmployeeAdjustments.CalculatedValue < 0) "; //Don't export employees with Nett of 0
                whereClause += "AND Employees.ActiveStatus = " + 1 + " ";
                whereClause += "AND " + GetAccessLevelSQL(new StringBuilder()).ToString();
                // This parenthesis stays open across the next lines and closes after the LastPaid
                // checks. It groups the pay method, company bank and last-paid tests together.
                whereClause += "AND (EmployeePayments.PayMethod = '" + 4 + "' ";
                whereClause += "AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo + " ";

                whereClause += "AND Employees.LastPayRun <> Employees.LastPaid ";
                whereClause += "AND Employees.LastPaid <> " + Options.WeekNo + " AND Employees.LastPaid <> " + Options.MonthNo + ") ";
                // Example: with WeekNo 12 and MonthNo 3, an employee qualifies when LastPayRun is
                // 12 or 3 and LastPaid is neither 12 nor 3 and differs from LastPayRun.
                whereClause += "AND (Employees.LastPayRun = " + Options.WeekNo + " OR Employees.LastPayRun = " + Options.MonthNo + ") ";

                //Exclude any blank sortcodes
                whereClause += "AND EmployeeBanks.SortCode <> '' ";

                return whereClause;
            }
        }

        /// <summary>
        /// Ascending and descending choices map to the same ascending ordering. Each ends with
        /// BankNo DESC, so an employee's bank rows stay together with the highest bank number
        /// first. Unlisted orders fall back to employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmpNoAsc:
                case SortOrder.EmpNoDesc:
                    return " Order By Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
                case SortOrder.SurnameAsc:
                case SortOrder.SurnameDesc:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
                case SortOrder.DeptEmpNoDesc:
                case SortOrder.DeptEmpNoAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
                case SortOrder.DeptSurnameAsc:
                case SortOrder.DeptSurnameDesc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeeBanks.BankNo DESC";
                default:
                    return " Order By Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
            }
        }
        /// <summary>
        /// Adds to the caller's list each company bank number from 1 to 6 that DatabaseAdmin
        /// reports as needing a report for the current week or month. If none qualify, bank 1 is
        /// added so the callers' loops still run once.
        /// </summary>
        private void GetActiveCompanyBankAccounts(List<int> bankNumbersUsed)
        {
            DatabaseAdmin databaseAdmin;

            databaseAdmin = new DatabaseAdmin(Options);
            for (int newBank = 1; newBank <= 6; newBank++)
            {
                if (databaseAdmin.CompanyBankReportNeeded(newBank, Options.WeekNo, Options.MonthNo))
                {
                    bankNumbersUsed.Add(newBank);
                }
            }
            if (bankNumbersUsed.Count == 0)
            {
                bankNumbersUsed.Add(1);
            }
        }

        /// <summary>
        /// Checks whether the export query can be opened; no row is read here. Returns true without
        /// querying when either SQL part is null or empty, and false only when the connection or
        /// reader fails to open. Errors are logged and rethrown, and the reader and connection are
        /// closed in finally either way.
        /// </summary>
        private bool AnyEmployeesToExport()
        {
            System.Data.OleDb.OleDbConnection dbConn = null;
            System.Data.OleDb.OleDbDataReader dataAdapter = null;
            bool employeesExist = true;

            if ((BACSExportSQL == null) || (SqlWhereExport == null))
            {
                return employeesExist;
            }

            if ((BACSExportSQL.Length == 0) ||
                    (SqlWhereExport.Length == 0))
            {
                return employeesExist;
            }

            try
            {
                if (DataAccess.OpenConnection(ref dbConn, Options.DBPath, DBType.DBTypeAccess))
                {
                    // Uses its own ORDER BY without the bank number, since only whether the reader
                    // opens matters here.
                    String strSQL = BACSExportSQL + " WHERE " + SqlWhereExport +
                        "ORDER BY Employees.EmployeeCode";
                    if (!DataAccess.OpenReader(dbConn, ref dataAdapter, strSQL))
                    {
                        employeesExist = false;
                    }
                }
                else
                {
                    employeesExist = false;
                }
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
            }

            return employeesExist;
        }

        /// <summary>
        /// Builds the export file name from the company bank and company ID. Bank 1 gets no suffix,
        /// and the ID is zero-padded to three digits, or four once it exceeds 999. Example: bank 2
        /// and company 45 give \bacsout2.045, and bank 1 with company 1234 gives \bacsout.1234. The
        /// leading backslash lets it be appended directly to the BACS output folder.
        /// </summary>
        protected virtual string ExportFileName
        {
            get
            {
                string name = "\\bacsout";

                if (this._CompanyBankNo != 1)
                {
                    name = name + this._CompanyBankNo;
                }
                name = name + "." +
                    (Options.CompanyID > 999 ?
                        Options.CompanyID.ToString("0000") : Options.CompanyID.ToString("000"));
                


                return name;
            }
        }

        /// <summary>
        /// Hook for subclasses to set parameters on the export report after it is loaded and before
        /// it is written to disk; it does nothing here.
        /// </summary>
        public virtual void PopulateExportReportParameters(LocalReport report)
        {

        }

        /// <summary>
        /// Tax year followed by the period numbers, each taken modulo 100. Example: WeekNo 112 and
        /// MonthNo 3 give the tax year followed by " Week 12 &amp; Month 3". A zero period is left
        /// out, and so is the ampersand.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                string sTmpWeek = (Options.WeekNo != 0 ? " Week " + (Options.WeekNo % 100) : "");
                string sTmpMonth = (Options.MonthNo != 0 ? " Month " + (Options.MonthNo % 100) : "");
                string sTmpAmp = (Options.WeekNo != 0 && Options.MonthNo != 0 ? " &" : "");

                return Options.TaxYear + sTmpWeek + sTmpAmp + sTmpMonth;
            }
        }

        public override string PublishFileNameCustomisation
        {
            get
            {
                return ReportDescription;
            }
        }

        /// <summary>
        /// Appends nothing, so published names carry no page number.
        /// </summary>
        protected override void IncludePageNumberInPublishName(int pageNumber, StringBuilder pageNameBuilder)
        {
            pageNameBuilder.Append("");
        }

        

        /// <summary>
        /// Loads the export page's RDLC into a viewer and writes the BACS file to the company's
        /// output folder. The file name comes from reportName, or else from the second page when
        /// there is more than one page. The file is written only when AnyEmployeesToExport returns
        /// true, a file name was found, and the product is Membership or Enterprise or there is
        /// more than one page. Returns the employee check result, not whether a file was written.
        /// </summary>
        public override bool CreateBACSExport(string reportName = null)
        {
            ExportController exportController = new ExportController();
            ReportViewer reportViewer = null;

            try
            {
                string fileNameToLoad = "";

                
                    if (!String.IsNullOrWhiteSpace(reportName))
                    {
                        fileNameToLoad = reportName;
                    }
                    else if (Pages!=null && Pages.Count>1)
                    {
                        fileNameToLoad = Pages[1];
                    }
                    
                bool employeesToExport = AnyEmployeesToExport();
                if (employeesToExport && !String.IsNullOrWhiteSpace(fileNameToLoad))
                {
                    if ((Options.PayrollProduct == Common.Enums.Product.Membership) ||
                        (Options.PayrollProduct == Common.Enums.Product.Enterprise) ||
                        (Pages.Count > 1))
                    {
                        reportViewer =
                            exportController.LoadReportIntoExportViewer
                                (Options.RDLCLocation + "\\" + fileNameToLoad + ".rdlc",
                                DataSources,
                                ReportStream,
                                null);
                        PopulateExportReportParameters(reportViewer.LocalReport);
                        exportController.ExportBACSToDisk(reportViewer.LocalReport,
                            exportController.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper(),
                            Options.IsTestMode);

                        // Progress above 100 is reported once the file has been written.
                        ReportPercentageCompleted(110);
                    }
                }

                return employeesToExport;

            }
            catch (Exception err)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, err, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                // The report stream is closed and set to null on every exit, including after an
                // exception.
                if (ReportStream != null)
                {
                    ReportStream.Close();
                    ReportStream = null;
                }
                 
                exportController = null;
                reportViewer = null;
            }
        }

        /// <summary>
        /// Parameter names must match those declared in the RDLC. The bank date is sent as
        /// day/month/year and the periods as plain integers.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter bankDate;
            ReportParameter weekNo;
            ReportParameter monthNo;

            // Bank Date
            bankDate = new ReportParameter("BankDate", Options.BankDate.ToString("dd/MM/yyyy"));

            weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());

            monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());

            report.SetParameters(new[]
            {
                bankDate,weekNo,monthNo
            });
        }

        /// <summary>
        /// Exposes the AbstractBACS pre-processing, so a subclass that overrides
        /// PerformPreProcessing can run it without this class's table setup.
        /// </summary>
        public bool PerformBasePreProcessing()
        {
            return base.PerformPreProcessing();
        }

        /// <summary>
        /// Builds the additional selection SQL, then runs base pre-processing. Only if that
        /// succeeds does it create the repository tables, in this order: departments and employees,
        /// company banks and banks, employee banks, then payments and payment deductions for their
        /// period strings. An exception is shown in a message box and not rethrown; both failure
        /// paths report 55 percent and return false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetAdditionalSelectionSQL(stringBuilder));

            string additionalSelectionWhere = stringBuilder.ToString();

            if (PerformBasePreProcessing())
            {
                try
                {
                    databaseAdmin.CreateREPOCompanyDepartments();
                    databaseAdmin.CreateREPOEmployees();

                    this.ReportPercentageCompleted(40);

                    databaseAdmin.REPOEditor.CopyTableToRepo("CompanyBanks", "");
                    databaseAdmin.REPOEditor.CopyTableToRepo("Banks", "");
                    databaseAdmin.CreateREPOEmployeeBanks();

                    this.ReportPercentageCompleted(45);

                    string periodString = GetPeriodString(PeriodStringType.PeriodStringTypemPaymentsCustom);

                    // The additional selection SQL built above narrows the payment table.
                    databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodString,additionalSelectionWhere);

                    this.ReportPercentageCompleted(50);

                    periodString = GetPeriodString(PeriodStringType.PeriodStringTypemPayDedsCustom);

                    databaseAdmin.CreateREPOPayDedsTable(Options, periodString);

                    this.ReportPercentageCompleted(55);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message,
                        "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            this.ReportPercentageCompleted(55);
            return false;

        }

        /// <summary>
        /// For each active company bank, sets _CompanyBankNo, then prepares and creates the first
        /// page. When not publishing, it writes the BACS export, deleting the company BACS location
        /// file before and after. Once PrepareReport fails for a bank, later banks are skipped and
        /// false is returned.
        /// </summary>
        public override bool ProduceReport()
        {
            List<int> bankNumbersUsed = new List<int>();

            GetActiveCompanyBankAccounts(bankNumbersUsed);

            // Spreads 20 percent over three steps for each page and bank, using integer division.
            // Example: one page and two banks give 20 / 6 = 3, so progress runs 75, 78, 81, 84 and
            // so on before the final 95.
            int progressStep = 20 / (Pages.Count*bankNumbersUsed.Count*3);
            int progressPercentage = 75;
            ReportPercentageCompleted(progressPercentage);

            bool success = true;
            if (Pages != null)
            {
                foreach (int bankNo in bankNumbersUsed)
                {
                    string reportPage = Pages.First();

                    if (success)
                    {
                        _CompanyBankNo = bankNo;

                            if (PrepareReport(reportPage))
                            {
                                progressPercentage = progressPercentage + progressStep;
                                ReportPercentageCompleted(progressPercentage);

                                this.CreateReport(reportPage);

                                progressPercentage = progressPercentage + progressStep;
                                ReportPercentageCompleted(progressPercentage);

                                if (!Publish)
                                {
                                    Tools.DeleteCompanyBACSLocFile(Options);

                                    // The location file is created only when the company asks for
                                    // employee BACS export to a folder and gives a path.
                                    if (Options.CompanyBACSOptions != null && Options.CompanyBACSOptions.ExportEmployeeBACSToFolder && !String.IsNullOrWhiteSpace(Options.CompanyBACSOptions.ExportFilepath))
                                    {
                                        Tools.CreateCompanyBACSLocFile(Options);
                                    }
                                    // The return value is not checked, so an export that writes
                                    // nothing does not mark the report as failed.
                                    CreateBACSExport();

                                    Tools.DeleteCompanyBACSLocFile(Options);
                                }

                                progressPercentage = progressPercentage + progressStep;
                                ReportPercentageCompleted(progressPercentage);
                            }
                            else
                            {
                                success = false;
                            }
                    }

                }


                
            }
            ReportPercentageCompleted(95);
            return success;
        }

        /// <summary>
        /// With page-title overriding on and output other than RTI XML, returns OverridePageName,
        /// or "Report n" numbered from 1 when that name is empty. Otherwise maps ReportId to a
        /// fixed bank-format name, falling back to the first page name for unlisted IDs.
        /// </summary>
        public override string GetDisplayName(int pageCount)
        {
            if (OverrideReportPageTitles && Options.OutputDestination != Output_Destination.RTI_XML)
            {
                if (OverridePageName == "")
                {
                    return "Report " + (pageCount + 1);
                }
                else
                {
                    return OverridePageName;
                }
            }

            switch ((ReportIdentification)ReportId)
            {
                case ReportIdentification.RTI_BACS:
                    return "RTI BACS";
                case ReportIdentification.Albany_BACS_V3:
                    return "Albany BACS V3";
                case ReportIdentification.APT_BACS:
                    return "APT BACS";
                case ReportIdentification.Aztec_BACS:
                    return "Aztec BACS";
                case ReportIdentification.Aztec_BACS_For_Windows:
                    return "Aztech BACS for Windows";
                case ReportIdentification.Checkpoint_BACS:
                    return "Checkpoint BACS";
                case ReportIdentification.General_BACS:
                    return "General BACS";
                case ReportIdentification.Bankline_BACS:
                    return "Bankline BACS";
                case ReportIdentification.Bankline_Adhoc_Payments:
                    return "Bankline Adhoc Payments";
                case ReportIdentification.Natwest_Bankline_BACS:
                    return "Nat West Bankline Internet Payment File";
                case ReportIdentification.RBS_Bankline_BACS:
                    return "RBS Bankline Internet Payment File";
                case ReportIdentification.New_Bulk_Natwest_Bankline_BACS:
                    return "New BULK NatWest Bankline";
                case ReportIdentification.New_Bulk_RBS_Bankline_BACS:
                    return "New BULK RBS Bankline";
                case ReportIdentification.Bankline_BACS_Text_Format:
                    return "Bankline BACS (*.txt) Format";
                case ReportIdentification.Bank_Of_Ireland_BACS:
                    return "Bank of Ireland BACS";
                case ReportIdentification.BOS_Corporate_HOBS:
                    return "Bank of Scotland Corporate HOBS (NDP)";
                case ReportIdentification.BOS_HOBS_BACS:
                    return "Bank of Scotland HOBS (BACS)";
                case ReportIdentification.Barclays_Business_Master_BACS:
                    return "Barclays Business Master BACS";
                case ReportIdentification.Coutts_BACS:
                    return "Coutts BACS Link";
                case ReportIdentification.F2B_BACS:
                    return "F2B BACS";
                case ReportIdentification.Hexagon_BACS:
                    return "Hexagon BACS";
                case ReportIdentification.Lloydslink_BACS:
                    return "LloydsLink BACS";
                case ReportIdentification.Northern_Bank_BACS:
                    return "Northern Bank BACS";
                case ReportIdentification.Payaway_BACS:
                    return "Payaway BACS";
                case ReportIdentification.Paybacs_BACS:
                    return "Paybacs BACS";
                case ReportIdentification.PC_BACS:
                    return "PC BACS";
                case ReportIdentification.Pegasus_BACS:
                    return "Pegasus BACS";
                case ReportIdentification.RBS_Bulk_Domestic:
                    return "RBS Bulk Domestic";
                case ReportIdentification.RBS_Standard_Domestic:
                    return "RBS Standard Domestic";
                case ReportIdentification.RBS_Royline_BACS:
                    return "RBS Royline for Windows BACS";
                case ReportIdentification.RBS_Royline_BACS_V6:
                    return "RBS Royline for Windows BACS V6+";
                case ReportIdentification.Bankline_BACSTEL_IP_RTI:
                    return "Bankline BACSTEL-IP (RTI)";
                case ReportIdentification.RTI_BACS_Bottomline:
                    return  "RTI BACS Bottomline";
                case ReportIdentification.Checkpoint_BACS_Secure:
                    return  "Checkpoint BACS Secure";
                case ReportIdentification.Coop_Clydesdale_Yorkshire_Bank_BACS:
                    return "Co-op/Clydesdale/Yorkshire Bank BACS";
                case ReportIdentification.Yorkshire_For_EFT:
                    return "Yorkshire/Clydesdale Business Online For EFT";
                case ReportIdentification.Yorkshire_For_MFT:
                    return "Yorkshire/Clydesdale Business Online For MFT";
                case ReportIdentification.Yorkshire_BACS_RTI:
                    return "Co-op/Clydesdale/Yorkshire Bank BACS (RTI)";
                case ReportIdentification.APT_BACS_RTI:
                    return "APT BACS RTI";
                case ReportIdentification.RTI_BACS_SUN:
                    return "RTI BACS with SUN";
                default:
                    return Pages[0];
            }
        }

        /// <summary>
        /// Bespoke variant of ProduceReport. For each active bank it sets _CompanyBankNo, prepares
        /// the bespoke and named report, and exports using reportName. Unlike ProduceReport it has
        /// no publish check and keeps going after a failed PrepareReport; it returns false if any
        /// bank failed.
        /// </summary>
        public override bool ProduceBespokeReport(string reportName)
        {
            bool success = true;
            List<int> bankNumbersUsed = new List<int>();

            GetActiveCompanyBankAccounts(bankNumbersUsed);

            foreach (int bankNo in bankNumbersUsed)
            {
                _CompanyBankNo = bankNo;
                PrepareBespokeReport();
                Options.FirstPage = false;

                if (PrepareReport(reportName))
                {
                    // When CompanyBACSOptions exists, the location file is created if folder
                    // export is requested with a path and deleted otherwise. It is then deleted
                    // again after the export.
                    if (Options.CompanyBACSOptions != null)
                    {
                        if (Options.CompanyBACSOptions.ExportEmployeeBACSToFolder && !String.IsNullOrWhiteSpace(Options.CompanyBACSOptions.ExportFilepath))
                        {
                            Tools.CreateCompanyBACSLocFile(Options);
                        }
                        else
                        {
                            Tools.DeleteCompanyBACSLocFile(Options);
                        }
                    }
                    CreateBACSExport(reportName);
                    if (Options.CompanyBACSOptions != null)
                    {
                        Tools.DeleteCompanyBACSLocFile(Options);
                    }
                }
                else
                {
                    success = false;
                }
            }

            ReportPercentageCompleted(95);
            return success;

        }

    }
}
