/*
 * Shared payslip behaviour for report classes that supply their own id and parameters. Data moves
 * in stages. PerformPreProcessing builds narrative and lookup tables, CreateReportDatabase builds
 * the payment and addition/deduction tables, and PrepareAdvancedReport hands an engine the layout
 * file, the WHERE text from SqlWhere and the ORDER BY text from GetSortOrder. SqlStatements pairs
 * MainSql, CompanySql and ReportOptionsSQL with named datasets. SqlWhere is narrowed by the
 * single-employee number read in the constructor and by the email filter from
 * IncludeEmailEmployees. Email publishing sets PublishPDFType, which GetDisplayName reads when
 * naming pages.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.EmailPayslips;
using ReportEngine.Product.Factories;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    /// <summary>
    /// Product Payslip
    /// </summary>
    public abstract class AbstractPayslip : AbstractReport
    {
        /// <summary>
        /// Employee number taken from the "EmployeeNo" dynamic parameter. A value of 0 means
        /// SqlWhere adds no single-employee condition.
        /// </summary>
        private int SingleEmployeeNo;
        
        #region Public Properties

        /// <summary>
        /// Payslip report type
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.Payslip; }
        }

        /// <summary>
        /// SQL statements for the report datasets
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // A new list is built on each read. MainDataSet and ReportOptionsDataSet are read
                // from the report database, and CompanyDataSet from the company database.
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Report, "MainDataSet", MainSql, true),
                    new SQLStatement(DBType.Company, "CompanyDataSet", CompanySql),
                    new SQLStatement(DBType.Report, "ReportOptionsDataSet", ReportOptionsSQL)
                };
            }
        }

        /// <summary>
        /// Setup the PDFFile prefix
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                // Joins the tax year and the period text with one space. For example, tax year T
                // and period text P give "T P".
                StringBuilder pdfNamePrefix = new StringBuilder();
                pdfNamePrefix.Append(Options.TaxYear);
                pdfNamePrefix.Append(" ");
                pdfNamePrefix.Append(OpenSpacePeriodString);

                return pdfNamePrefix.ToString();
            }
        }

        /// <summary>
        /// Setup the PDFFile Customisation
        /// </summary>
        public override string PublishFileNameCustomisation
        {
            get
            {
                return "Payslips";
            }
        }

        /// <summary>
        /// Used to pass description in reportrequest
        /// </summary>
        public override string ReportDescription
        {
            // Returns ReportDescriptionOverride unchanged; each concrete payslip shown here
            // replaces this with fixed text.
            get { return ReportDescriptionOverride; }
        }

        /// <summary>
        /// SQL SELECT for main datset query
        /// </summary>
        public virtual string MainSql
        {
            get
            {
                // EmployeePayments anchors the joins. Every other table is outer-joined, so a
                // payment row still appears when it has no employee extras, department, rates,
                // additions, deductions, adjustments or adjustment groups. Adjustment groups must
                // match on both period and employee. EmailAddress is blanked when
                // ExcludeFromOpenPayslips is True, and the stored address is kept as
                // EmaillAddressOrig. The query has no WHERE or ORDER BY; those come from SqlWhere
                // and GetSortOrder, which are handed to the engine separately.
                return "SELECT "
                 + " EmployeePayments.WeeklyPay, EmployeePayments.PayrollDate, EmployeePayments.PaidUpTo, EmployeePayments.NICode, EmployeePayments.TaxCode, EmployeePayments.Week1, "
                 + " EmployeePayments.SalaryPaidTP, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxableEarningsYTD, EmployeePayments.TaxPaidTP, "
                 + " EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP, EmployeePayments.ActualPayTP, EmployeePayments.BeforeTaxAdditionsTP, "
                 + " EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, EmployeePayments.AfterTaxDeductionsTP, EmployeePayments.TotalHoursTP, "
                 + " EmployeePayments.TotalHoursPayTP, EmployeePayments.GrossTaxableYTD, EmployeePayments.PreviousEmploymentGrossTaxable, "
                 + " EmployeePayments.GrossNIableYTD, EmployeePayments.TaxPaidYTD, EmployeePayments.EmployerNIYTD, EmployeePayments.EmployeeNIYTD, "
                 + " EmployeePayments.SSPYTD, EmployeePayments.SMPYTD, EmployeePayments.SalaryYTD, EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayTakenYTD, "
                 + " EmployeePayments.PayMethod, EmployeePayments.BeforeTaxAdditionsYTD, EmployeePayments.AfterTaxAdditionsYTD, EmployeePayments.TotalHoursPayYTD, "
                 + " EmployeePayments.HolidayRateTP, EmployeePayments.HolidayValueYTD, EmployeePayments.HolidayLeftYTD, EmployeePayments.HolidayAccruedYTD, "
                 + " EmployeePayments.HolidayPeriod, EmployeePayments.NIRebateEETP, EmployeePayments.NIRebateEEYTD, EmployeePayments.TaxCreditYTD, "
                 + " EmployeePayments.ASPPYTD, EmployeePayments.SPPYTD, EmployeePayments.SAPYTD, EmployeePayments.GrossNIableTP, "
                 + " EmployeePayments.ActualPayYTD, EmployeePayments.NetPayTP, "
                 + " EmployeePayments.NIAdjEmployee, EmployeePayments.NetPayYTD, EmployeePayments.TaxableTP,"
                 + " EmployeePayments.SPBPYTD, EmployeePayments.SNCPYTD, "
                 + "AddsDedsforPayslip.DeductionName1, AddsDedsforPayslip.DeductionAmount1, AddsDedsforPayslip.DeductionContra1, "
                 + "AddsDedsforPayslip.DeductionName2, AddsDedsforPayslip.DeductionAmount2, AddsDedsforPayslip.DeductionContra2, "
                 + "AddsDedsforPayslip.DeductionName3, AddsDedsforPayslip.DeductionAmount3, AddsDedsforPayslip.DeductionContra3, "
                 + "AddsDedsforPayslip.DeductionName4, AddsDedsforPayslip.DeductionAmount4, AddsDedsforPayslip.DeductionContra4, "
                 + "AddsDedsforPayslip.DeductionName5, AddsDedsforPayslip.DeductionAmount5, AddsDedsforPayslip.DeductionContra5, "
                 + "AddsDedsforPayslip.DeductionName6, AddsDedsforPayslip.DeductionAmount6, AddsDedsforPayslip.DeductionContra6, "
                 + "AddsDedsforPayslip.DeductionName7, AddsDedsforPayslip.DeductionAmount7, AddsDedsforPayslip.DeductionContra7, "
                 + "AddsDedsforPayslip.DeductionName8, AddsDedsforPayslip.DeductionAmount8, AddsDedsforPayslip.DeductionContra8, "
                 + "AddsDedsforPayslip.DeductionName9, AddsDedsforPayslip.DeductionAmount9, AddsDedsforPayslip.DeductionContra9, "
                 + "AddsDedsforPayslip.DeductionName10, AddsDedsforPayslip.DeductionAmount10, AddsDedsforPayslip.DeductionContra10, "
                 + "AddsDedsforPayslip.DeductionName11, AddsDedsforPayslip.DeductionAmount11, AddsDedsforPayslip.DeductionContra11, "
                 + "AddsDedsforPayslip.DeductionName12, AddsDedsforPayslip.DeductionAmount12, AddsDedsforPayslip.DeductionContra12, "
                 + "AddsDedsforPayslip.DeductionName13, AddsDedsforPayslip.DeductionAmount13, AddsDedsforPayslip.DeductionContra13, "

                 + "AddsDedsforPayslip.AdditionName1, AddsDedsforPayslip.AdditionAmount1, AddsDedsforPayslip.AdditionContra1, "
                 + "AddsDedsforPayslip.AdditionName2, AddsDedsforPayslip.AdditionAmount2, AddsDedsforPayslip.AdditionContra2, "
                 + "AddsDedsforPayslip.AdditionName3, AddsDedsforPayslip.AdditionAmount3, AddsDedsforPayslip.AdditionContra3, "
                 + "AddsDedsforPayslip.AdditionName4, AddsDedsforPayslip.AdditionAmount4, AddsDedsforPayslip.AdditionContra4, "
                 + "AddsDedsforPayslip.AdditionName5, AddsDedsforPayslip.AdditionAmount5, AddsDedsforPayslip.AdditionContra5, "
                 + "AddsDedsforPayslip.AdditionName6, AddsDedsforPayslip.AdditionAmount6, AddsDedsforPayslip.AdditionContra6, "
                 + "AddsDedsforPayslip.AdditionName7, AddsDedsforPayslip.AdditionAmount7, AddsDedsforPayslip.AdditionContra7, "
                 + "AddsDedsforPayslip.AdditionName8, AddsDedsforPayslip.AdditionAmount8, AddsDedsforPayslip.AdditionContra8, "
                 + "AddsDedsforPayslip.AdditionName9, AddsDedsforPayslip.AdditionAmount9, AddsDedsforPayslip.AdditionContra9,  "
                 + "AddsDedsforPayslip.AdditionName10, AddsDedsforPayslip.AdditionAmount10, AddsDedsforPayslip.AdditionContra10, "
                 + "AddsDedsforPayslip.AdditionName11, AddsDedsforPayslip.AdditionAmount11, AddsDedsforPayslip.AdditionContra11, "
                 + "AddsDedsforPayslip.AdditionName12, AddsDedsforPayslip.AdditionAmount12, AddsDedsforPayslip.AdditionContra12, "
                 + "AdjGroups.Group1YTD, AdjGroups.Group2YTD, AdjGroups.Group3YTD, "
                 + "AdjustmentsforPayslip.ExtraToDateName1, AdjustmentsforPayslip.ExtraToDateAmount1, "
                 + "AdjustmentsforPayslip.ExtraToDateName2, AdjustmentsforPayslip.ExtraToDateAmount2,  "
                 + "CompanyDepartments.DepartmentName,"
                 + "Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.NINo, Employees.HolidayAllowance, Employees.HolidayPeriod AS EmpHolidayPeriod, Employees.Title, Employees.EmployeeNo, Employees.Address1, Employees.Address2, Employees.Address3, Employees.Address4, Employees.Address5, "
                 + "iif (Employees2.ExcludeFromOpenPayslips=True, '', Employees.EmailAddress) as EmailAddress, Employees.EmailAddress as EmaillAddressOrig, Employees2.ExcludeFromOpenPayslips, "

                 + " RatesforPayslip.RatesRateName1,RatesforPayslip.RatesHours1,RatesforPayslip.RatesRate1,RatesforPayslip.RatesFactor1,RatesforPayslip.RatesAmount1, "
                 + " RatesforPayslip.RatesRateName2,RatesforPayslip.RatesHours2,RatesforPayslip.RatesRate2,RatesforPayslip.RatesFactor2,RatesforPayslip.RatesAmount2, "
                 + " RatesforPayslip.RatesRateName3,RatesforPayslip.RatesHours3,RatesforPayslip.RatesRate3,RatesforPayslip.RatesFactor3,RatesforPayslip.RatesAmount3, "
                 + " RatesforPayslip.RatesRateName4,RatesforPayslip.RatesHours4,RatesforPayslip.RatesRate4,RatesforPayslip.RatesFactor4,RatesforPayslip.RatesAmount4, "
                 + " RatesforPayslip.RatesRateName5,RatesforPayslip.RatesHours5,RatesforPayslip.RatesRate5,RatesforPayslip.RatesFactor5,RatesforPayslip.RatesAmount5, "
                 + " RatesforPayslip.RatesRateName6,RatesforPayslip.RatesHours6,RatesforPayslip.RatesRate6,"
                 + " RatesforPayslip.RatesFactor6,RatesforPayslip.RatesAmount6, "
                 + " RatesforPayslip.RatesRateName7,RatesforPayslip.RatesHours7,RatesforPayslip.RatesRate7,RatesforPayslip.RatesFactor7,RatesforPayslip.RatesAmount7, "
                 + " RatesforPayslip.RatesRateName8,RatesforPayslip.RatesHours8,RatesforPayslip.RatesRate8," +
                 "RatesforPayslip.RatesFactor8,RatesforPayslip.RatesAmount8, "
                 + " RatesforPayslip.RatesRateName9,RatesforPayslip.RatesHours9,RatesforPayslip.RatesRate9,RatesforPayslip.RatesFactor9,RatesforPayslip.RatesAmount9, "
                 + " RatesforPayslip.RatesRateName10,RatesforPayslip.RatesHours10,RatesforPayslip.RatesRate10,RatesforPayslip.RatesFactor10,RatesforPayslip.RatesAmount10, "
                 + " RatesforPayslip.RatesRateName11,RatesforPayslip.RatesHours11,RatesforPayslip.RatesRate11,RatesforPayslip.RatesFactor11,RatesforPayslip.RatesAmount11, "
                 + " RatesforPayslip.RatesRateName12,RatesforPayslip.RatesHours12,RatesforPayslip.RatesRate12,RatesforPayslip.RatesFactor12,RatesforPayslip.RatesAmount12, "
                 + " EmployeePayments.HolidayValueTP, EmployeePayments.StudentLoanYTD, Employees.CurrentPayFrequency, "

                + "AdjustmentsforPayslip.AddsDedsName1, AdjustmentsforPayslip.AddsDedsAmount1, AdjustmentsforPayslip.AddsDedsContra1, " // adjustments expressed as a deduction/addition section for plain
            + "AdjustmentsforPayslip.AddsDedsName2, AdjustmentsforPayslip.AddsDedsAmount2, AdjustmentsforPayslip.AddsDedsContra2, "
            + "AdjustmentsforPayslip.AddsDedsName3, AdjustmentsforPayslip.AddsDedsAmount3, AdjustmentsforPayslip.AddsDedsContra3, "
            + "AdjustmentsforPayslip.AddsDedsName4, AdjustmentsforPayslip.AddsDedsAmount4, AdjustmentsforPayslip.AddsDedsContra4, "
            + "AdjustmentsforPayslip.AddsDedsName5, AdjustmentsforPayslip.AddsDedsAmount5, AdjustmentsforPayslip.AddsDedsContra5, "
            + "AdjustmentsforPayslip.AddsDedsName6, AdjustmentsforPayslip.AddsDedsAmount6, AdjustmentsforPayslip.AddsDedsContra6, "
            + "AdjustmentsforPayslip.AddsDedsName7, AdjustmentsforPayslip.AddsDedsAmount7, AdjustmentsforPayslip.AddsDedsContra7, "
            + "AdjustmentsforPayslip.AddsDedsName8, AdjustmentsforPayslip.AddsDedsAmount8, AdjustmentsforPayslip.AddsDedsContra8, "
                + " EmployeePayments.HolidayEnhancedRemaining, EmployeePayments.HolidayEnhancedTaken, " // enhanced holiday on payslips
                + " AdjGroups.Group12YTD, AdjGroups.Group13YTD, AdjGroups.Group14YTD, AdjGroups.Group15YTD, AdjGroups.Group16YTD, AdjGroups.Group17YTD "
                 + " FROM "
                 + "            ((Employees2 RIGHT OUTER JOIN  "
                 + "           Employees ON Employees2.EmployeeNo = Employees.EmployeeNo) RIGHT OUTER JOIN  "
                 + "           ((AdjustmentsforPayslip RIGHT OUTER JOIN  "
                 + "           (((CompanyDepartments RIGHT OUTER JOIN  "
                 + "           EmployeePayments ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo) LEFT OUTER JOIN  "
                 + "            RatesforPayslip ON EmployeePayments.EmployeeNo = RatesforPayslip.EmployeeNo) LEFT OUTER JOIN  "
                 + "            AddsDedsforPayslip ON EmployeePayments.EmployeeNo = AddsDedsforPayslip.EmployeeNo) ON  "
                 + "           AdjustmentsforPayslip.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN "
                 + "           AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) ON "
                 + "           Employees.EmployeeNo = EmployeePayments.EmployeeNo) ";
            }
        }

        /// <summary>
        /// SQL For Company Extras datatset
        /// </summary>
        public virtual string CompanySql
        {
            get
            {
                return "SELECT Name, ReportOptionsString, CompanyNo, TaxDistrictName, TaxDistrictNo, TaxEmployerRef, EnhancedHolidayEnabled FROM Company";
            }
        }

        /// <summary>
        /// SQL For ReportOptions datatset
        /// </summary>
        public virtual string ReportOptionsSQL
        {
            get
            {
                return "SELECT ReportOptionsString, Message, HolidayOnPayslip FROM ReportOptions";
            }
        }

        #endregion Public Properties

        #region Constructor

        public AbstractPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {
            
            // SingleEmployeeNo stays 0 when there are no dynamic parameters or the "EmployeeNo"
            // value is absent, since 0 is the supplied default.
            if (Options.DynamicParameters != null)
            {
                SingleEmployeeNo = options.DynamicParameters.GetParamValueInteger("EmployeeNo", 0);
            }
        }

        #endregion Constructor

        /// <summary>
        /// This method Prepares the SSMA Lib to be passed to the engine and returns the PDF library if required.
        /// </summary>
        /// <param name="reportName">The report name to be prepared.</param>
        /// <returns>Success.</returns>
        public override bool PrepareAdvancedReport(String reportName)
        {
            #region "Open Space Adpted Payslips"
            // The extension check ignores case. If a file with "e" appended exists beside the
            // layout (for example Payslip.rdlx and Payslip.rdlxe), that file is used instead.
            // Names with other extensions are used unchanged.
            if (reportName.ToLower().EndsWith(".rdlx"))  // use the adapted version of the payslip if the 'base' payslip file changed
            {
                var adaptedFile = reportName + "e";
                if (System.IO.File.Exists(adaptedFile))
                {
                    reportName = adaptedFile;
                }
            }
            #endregion

            LoadMargins();

            // When publishing one PDF per employee, the engine is created once and reused on later
            // calls. In every other case a new engine is built, so it picks up the current
            // SqlWhere and sort order.
            if (Publish && PublishPDFType == PublishType.PDFOneFilePerEmployee)
            {
                if (AdvancedReportEngine == null)
                {
                    AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this, reportName, SqlWhere, GetSortOrder());
                }
            }
            else
            {
                AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this, reportName, SqlWhere, GetSortOrder());
            }

            // The prepared report is stored for PrintAdvancedReport to print. The method returns
            // true whenever it finishes without an exception.
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, EmployeeToPublish, IncludeEmailEmployees());

            return true;
        }

        /// <summary>
        /// This method prints the advanced report.
        /// </summary>
        protected override void PrintAdvancedReport()
        {
            // Depends on PrepareAdvancedReport having created AdvancedReportEngine first.
            AdvancedReportEngine.PrintReport();
        }

        /// <summary>
        /// This method performs any pre processing on the report
        /// </summary>
        /// <returns>Success</returns>
        public override bool PerformPreProcessing()
        {
            // Nothing below runs unless the base pre-processing succeeds. When it fails, the
            // method reports 75% and returns false.
            DatabaseAdmin dBAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Pay/deduction and rate narratives are built only for page 1; later pages
                    // skip this step.
                    if (Options.Page == 1)
                    {
                        dBAdmin.CreatePayDedNarratives();
                        dBAdmin.CreateRateNarratives();
                        ReportPercentageCompleted(60);
                    }
                    // Factor narratives and the remaining tables are rebuilt for every page.
                    dBAdmin.CreateFactorNarratives();
                    ReportPercentageCompleted(57);

                    dBAdmin.CreateREPOCompanyDepartments();
                    ReportPercentageCompleted(63);

                    dBAdmin.CreateREPOEmployees();
                    dBAdmin.CreateREPOEmployees2();
                    // The hour/rate/factor table is built only for advanced reports.
                    if (IsAdvancedReport)
                        dBAdmin.CreateREPOEmpHourRateFactor(PreRequisites, Options, Type);
                    ReportPercentageCompleted(75);

                    return true;
                }
                catch (Exception ex)
                {
                    // The error is shown, not rethrown, so control falls through to the 75% report
                    // and a false result.
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }

        /// <summary>
        /// This creates the report database.
        /// </summary>
        /// <param name="createDatabase">Create Database.</param>
        /// <returns>Success.</returns>
        public override bool CreateReportDatabase(bool createDatabase = true, bool isRTI = false)
        {
            #region Additional SQL

            // The extra selection SQL is collected before the base call and is passed only to the
            // payment table step.
            StringBuilder sbr = new StringBuilder();
            // Additional SQL Processing before main call
            sbr.Append(GetAdditionalSelectionSQL(sbr)); // put 'and' into this routine
            var AdditionalSQL = sbr.ToString();
            #endregion

            // Create Payment Database - with Additional SQL
            base.CreateReportDatabase(createDatabase, isRTI);
            var PeriodString = "";
            DatabaseAdmin dBAdmin = new DatabaseAdmin(Options);
            try
            {
                // Create Payment Database
                if (Options.UseFromAndToDates)
                {
                    // With from/to dates, the payment table is filtered by a date range; otherwise
                    // it is filtered by period plus adjustments.
                    PeriodString = GetPeriodDateString();
                }
                else
                {
                    PeriodString = GetPeriodString(PeriodStringType.PeriodAndAdjust);
                }
                // Only this step receives the additional selection SQL and the period-or-date
                // filter chosen above. The later steps build their own period strings.
                dBAdmin.CreateREPOPaymentTable(Options, PreRequisites, PeriodString, AdditionalSQL);
                // Progress rises through 39, 43, 48, 52 and 55 as each group of tables completes.
                ReportPercentageCompleted(39);

                // Create Additions-Deductions Table
                PeriodString = GetPeriodString(PeriodStringType.Period);
                dBAdmin.CreateREPOPayDedsTable(Options, PeriodString);
                dBAdmin.CreateAdjustmentGroupsTable(Options);
                ReportPercentageCompleted(43);

                // Create Hours Paid Data Table
                PeriodString = GetPeriodString(PeriodStringType.Period);
                dBAdmin.CreateREPOEmployeeHoursPaidTable(Options, PeriodString);

                dBAdmin.CreateREPOEmployeeAdditionsTable(Options);
                dBAdmin.CreateAdjustmentNarratives(Options);

                ReportPercentageCompleted(48);
                // Create 'plain' addded deduced Tables
                dBAdmin.CreateREPOEmployeeDeductions(Options);

                // Create EMployee Additions Deductions for payslip
                PeriodString = GetPeriodString(PeriodStringType.DateWherePayrollDate);
                // This step receives the report object itself along with a payroll-date WHERE
                // fragment.
                dBAdmin.CreateEmpPayDedsDatabase(Options, this.PreRequisites, this, PeriodString);

                ReportPercentageCompleted(52);
                //Create the PayrollAdditionalSQL
                dBAdmin.CreatePayslipDatabase(Options, PreRequisites, false);

                ReportPercentageCompleted(55);

                return true;

            }
            catch (Exception ex)
            {
                // A failure is logged with the class and method name and then rethrown, so the
                // method either returns true or throws and never returns false.
                ReportEngine.Common.Logging.Logger.Instance.LogError(new MSReportsError(ReportEngine.Common.Logging.Logger.LogType.Database, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name), Options); // ref:2.1
                throw;
            }
            finally
            {
                dBAdmin = null;
                PeriodString = null;
            }
        }

        /// <summary>
        /// Setup the order by clause for the Main Select statement
        /// </summary>
        /// <returns>Order by statement (empty string if no order)</returns>
        public override string GetSortOrder()
        {
            // Ascending and descending choices give the same clause, and the department-prefixed
            // numeric and alphabetical choices sort like their plain forms. EmployeeCode is the
            // last key in every clause. Each clause starts with a space so it can be appended
            // directly after the WHERE text.
            switch (Options.Order)
            {
                case SortOrder.Numerical_ascending:
                case SortOrder.Numerical_descending:
                case SortOrder.DepartmentNumerical:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.Alphabetical_ascending:
                case SortOrder.Alphabetical_descending:
                case SortOrder.DepartmentAlphabetical:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                case SortOrder.Department:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";

                case SortOrder.DeptAlpha:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// Override the SQL Where clause from the base library AbstractReport.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                string sqlWhere = null;

                // A non-blank bespoke clause replaces the whole filter, including the
                // single-employee and email conditions.
                if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    StringBuilder sqlWhereBuilder = new StringBuilder();

                    sqlWhereBuilder.Append(base.SqlWhere.ToString());

                    // For example, base filter F with SingleEmployeeNo 42 gives "F AND
                    // EmployeePayments.EmployeeNo = 42". With an empty base filter, only the
                    // employee condition remains.
                    if (SingleEmployeeNo != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(sqlWhereBuilder.ToString()))
                        {
                            sqlWhereBuilder.Append(" AND ");
                        }

                        sqlWhereBuilder.Append(" EmployeePayments.EmployeeNo = " + SingleEmployeeNo);
                    }

                    // Compares against the enum name, because IncludeEmailEmployees returns text.
                    // This adds the no-email condition when unpublished payslips are to be
                    // printed.
                    if (IncludeEmailEmployees() == EmailFilterOption.OnlyWithNoEmailAddress.ToString())
                    {
                        if (0 < sqlWhereBuilder.Length)
                        {
                            sqlWhereBuilder.Append(" AND ");
                        }
                        // An employee counts as having no email when the address is empty or null.
                        sqlWhereBuilder.Append("((Employees.EMailAddress = '') OR ISNULL(Employees.EMailAddress))");
                    }

                    sqlWhere = sqlWhereBuilder.ToString();
                }
                else
                {
                    sqlWhere = Options.BespokeWhereClause;
                }
                return sqlWhere;
            }
        }

        /// <summary>
        /// Designed for overriding
        /// </summary>
        /// <returns></returns>
        public override string IncludeEmailEmployees()
        {
            // With OnlyEmailSelected fixed at false, the result is OnlyWithNoEmailAddress when
            // PrintUnpublishedPayslips is set and Either otherwise.
            bool OnlyEmailSelected = false;
            EmailFilterOption fltr = EmailFilterOption.Either;

            if (this.PreRequisites.PrintUnpublishedPayslips)
            {
                if (!OnlyEmailSelected)
                {
                    fltr = EmailFilterOption.OnlyWithNoEmailAddress; // Tick box is set to not export un-emailed published employees
                }

            }
            if (OnlyEmailSelected)
            {
                fltr = EmailFilterOption.OnlyWithEmailAddress; // Print Publish == False and Email <> ""
            }

            // The enum name is returned as text because it is both sent as a report parameter and
            // compared in SqlWhere.
            return fltr.ToString();
        }

        /// <summary>
        /// Payslip has additional four Page types depending on options
        /// </summary>
        /// <param name="type">ReportType Enum</param>
        /// <param name="preReq">pre-req</param>
        /// <param name="options">options</param>
        /// <param name="reportName">report name</param>
        /// <returns>page IReport</returns>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, String reportName)
        {
            // Delegates to ReportFactory with the same type, prerequisites, options and name.
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        /// <summary>
        /// Marks the publish type as Email before handing this report to EmailPayslipsPublisher;
        /// GetDisplayName also checks this setting.
        /// </summary>
        protected override bool LaunchEmailPayslips(String reportName)
        {
            PublishPDFType = PublishType.Email; // This is to ensure that the PublishPDFFile completes as expected.

            EmailPayslipsPublisher epp = new EmailPayslipsPublisher(this);

            return epp.ExportToPDFForPublish(reportName);
        }

        public override string GetDisplayName(int pageCount)
        {
            int PageCounter = pageCount;
            // With more than one batch company, the incoming count wraps per company. For example,
            // pageCount 5 with 3 pages gives index 2.
            if (base.Options.BatchPrintCompanies != null && base.Options.BatchPrintCompanies.Count > 1)
            {
                PageCounter = (pageCount % base.Pages.Count);
            }


            // Overridden titles apply only to non-PDF output. An empty override gives "Report n"
            // with n counted from one, so index 0 becomes "Report 1".
            if (base.OverrideReportPageTitles && base.Options.OutputDestination != Output_Destination.PDF)
            {
                if (OverridePageName == "")
                {
                    return "Report " + (PageCounter + 1);
                }
                return OverridePageName;
            }
            else
            {

                // When publishing by email, the next page's name is used if it is non-blank;
                // otherwise the current page's name is used.
                if(base.PublishPDFType == PublishType.Email)
                {
                    if(!string.IsNullOrWhiteSpace(base.Pages[PageCounter+1]))
                    {
                        return base.Pages[PageCounter+1];
                    }
                    return base.Pages[PageCounter];
                }
                return base.Pages[PageCounter];
            }
        }
    }
}
