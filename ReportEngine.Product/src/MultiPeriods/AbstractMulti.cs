/*
 * Builds the shared data and query layer for multi-period payroll reports: it supplies the SQL
 * that report subclasses bind to datasets, turns the week and month options into period text and
 * WHERE clauses, and prepares the working tables before printing. PerformPreProcessing runs first,
 * after the base pre-processing, and fills the REPO tables in a fixed sequence while reporting
 * progress. PrepareAdvancedReport then hands the report file, the combined SqlWhere and the sort
 * order to the advanced engine, and PrintAdvancedReport prints through that same engine instance.
 * Subclasses override the virtual SQL properties and SqlStatements to choose their own datasets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Product.Factories;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ConvertedItems;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    /// <summary>
    /// Base for multi-period reports; the SQL properties are plain text, and each subclass chooses
    /// which of them it binds through SqlStatements.
    /// </summary>
    public abstract class AbstractMulti : AbstractReport
    {
        /// <summary>
        /// Starts as an empty P60Details and is replaced only in PerformPreProcessing, when a P11
        /// page is requested and the dynamic parameters carry a "P60Details" object.
        /// </summary>
        private P60Details _P60Details = new P60Details();

        public AbstractMulti(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Each SQLStatement pairs a database kind, a dataset name and a query; by default only the
        /// company and employee queries are bound, and a new list is built on every read.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQL, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.SQL, "EmployeesDataSet", EmployeesSQL),
                };
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.Multiperiod;
            }
        }

        /// <summary>
        /// Gives the tax year, a space, then the OpenSpacePeriodString text, so published file
        /// names carry both the year and the period range.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder publishFilePrefix = new StringBuilder();
                publishFilePrefix.Append(Options.TaxYear);
                publishFilePrefix.Append(" ");
                publishFilePrefix.Append(OpenSpacePeriodString);
                return publishFilePrefix.ToString();
            }
        }

        /// <summary>
        /// Builds readable period text from the options, keeping only the last two digits of each
        /// number through % 100. For example WeekNo 203 and HistoryWeekTo 210 give "Week 3-10";
        /// with MonthNo 201 and HistoryMonthTo 203 as well, the result is "Week 3-10 &amp; Month
        /// 1-3".
        /// </summary>
        public override string OpenSpacePeriodString
        {
            get
            {
                var period = new StringBuilder();

                if (Options.WeekNo > 0)
                {
                    period.Append("Week " + (Options.WeekNo % 100));
                }

                // A range end is appended only when it is beyond the start, so a single week shows
                // as "Week 3" with no "-3".
                if (Options.HistoryWeekTo > Options.WeekNo)
                {
                    period.Append("-" + (Options.HistoryWeekTo % 100));
                }

                if (Options.MonthNo > 0)
                {
                    // The " & " separator is added only when week text is already present, so a
                    // month-only selection starts directly with "Month".
                    if (period.Length > 0)
                        period.Append(" & ");

                    period.Append("Month " + (Options.MonthNo % 100));
                }

                if (Options.HistoryMonthTo > Options.MonthNo)
                {
                    period.Append("-" + (Options.HistoryMonthTo % 100));
                }

                return period.ToString();
            }
        }

        /// <summary>
        /// Returns the base class's override text, so the description comes from whatever
        /// ReportDescriptionOverride holds unless a subclass overrides this property, as
        /// AppLevyCalc does.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return ReportDescriptionOverride;
            }
        }

        public virtual string CompanySQL
        {
            get
            {
                return "SELECT Name, TaxDistrictName, TaxEmployerRef FROM Company ";
            }
        }

        /// <summary>
        /// Starts from Employees inner-joined to EmployeePayments, so only employees with payment
        /// rows appear. The other tables are left joins, so rows stay even when no match is found.
        /// NIEarningsSplit is matched on both employee and payrun period, which gives one split row
        /// per paid period rather than per employee.
        /// </summary>
        public virtual string P11SQL
        {
            get
            {
                return
                    " SELECT Employees.Surname, Employees.Forename1, Employees.EmployeeCode, Employees.NINo, Employees.DOB, Employees.StartDate, Employees.FinishDate, " +
                    " Employees.EmployeeNo, Employees.Forename2, Employees.AccessLevel, Employees.DepartmentNo, EmployeePayments.WeeklyPay, " +
                    " EmployeePayments.PayrunPeriodNo, EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP, EmployeePayments.NIEarnings1aTP, " +
                    " EmployeePayments.NIEarnings1bTP, EmployeePayments.NIEarnings1cTP, EmployeePayments.SAPPaidTP, EmployeePayments.SPPPaidTP, " +
                    " EmployeePayments.SSPPaidTP, EmployeePayments.SMPPaidTP, EmployeePayments.NIAdjEmployee, EmployeePayments.NIAdjEmployer, " +
                    " EmployeePayments.ASPPPaidTP, EmployeePayments.Under21NISplit, EmployeePayments.WeeklyPayFrequency, EmployeePayments.PaidUpTo, " +
                    " EmployeePayments.LastPaid, EmployeePayments.NICode, P14NICont.NILet1, P14NICont.NILet2, P14NICont.NILet3, " +
                    " P14NICont.NILet4, P14NICont.EesAndErsContsPayable1, P14NICont.EesContsPayable1, P14NICont.EesAndErsContsPayable2, P14NICont.EesContsPayable2, " +
                    " P14NICont.EesAndErsContsPayable3, P14NICont.EesContsPayable3, P14NICont.EesAndErsContsPayable4, P14NICont.EesContsPayable4, P14NICont.Earnings1a1, " +
                    " P14NICont.Earnings1b1, P14NICont.Earnings1c1, P14NICont.Earnings1a2, P14NICont.Earnings1b2, P14NICont.Earnings1c2, P14NICont.Earnings1a3, " +
                    " P14NICont.Earnings1b3, P14NICont.Earnings1c3, P14NICont.Earnings1a4, P14NICont.Earnings1b4, P14NICont.Earnings1c4,  " +
                    " Employees.CurrentPayFrequency, Employees.CurrentTaxCode, Employees.Week1, Employees.PreviousEmploymentGross, Employees.PreviousEmploymentTaxPaid, " +
                    " EmployeePayments.StudentLoanTP, EmployeePayments.GrossTaxableYTD, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidYTD, EmployeePayments.TaxPaidTP, " +
                    " EmployeePayments.StudentLoanRefund, EmployeePayments.PGLRefundThisPeriod, " +
                    " NIEarningsSplit.LetterNo, NIEarningsSplit.NumberOfPeriods, NIEarningsSplit.Earnings1a, NIEarningsSplit.Earnings1b, NIEarningsSplit.Earnings1c, " +
                    " NIEarningsSplit.EesNI, NIEarningsSplit.ErsNI, NIEarningsSplit.Adjusted, NIEarningsSplit.NewEarnings1a, NIEarningsSplit.NewEarnings1b, " +
                    " NIEarningsSplit.NewEarnings1c, NIEarningsSplit.NewEesNI, NIEarningsSplit.NewErsNI, NIEarningsSplit.NewLetter, NIEarningsSplit.Letter, " +
                    " NIEarningsSplit.PeriodNo, CompanyDepartments.DepartmentName, CostCentres.CostCentreName, EmployeePayments.Class1ATP, EmployeePayments.SPBPPaidTP, EmployeePayments.SNCPPaidTP " +
                    " FROM (((((Employees INNER JOIN " +
                    "  EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " +
                    "  P14NICont ON EmployeePayments.EmployeeNo = P14NICont.EmployeeNo) LEFT OUTER JOIN " +
                    "  NIEarningsSplit ON EmployeePayments.EmployeeNo = NIEarningsSplit.EmployeeNo AND EmployeePayments.PayrunPeriodNo = NIEarningsSplit.PeriodNo) " +
                    " LEFT OUTER JOIN " +
                    "  CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN " +
                    "  CostCentres ON CompanyDepartments.DepartmentID = CostCentres.MyKey) ";
            }
        }

        /// <summary>
        /// Lists the per-period payroll columns and then adds a FROM clause that depends on
        /// Options.IsBespoke.
        /// </summary>
        public virtual string MultiPeriodPayrollSQL
        {
            get
            {
                var payrollSql = new StringBuilder();

                payrollSql.Append(" SELECT CompanyDepartments.DepartmentName");
                payrollSql.Append(" ,EmployeePayments.DepartmentNo");
                payrollSql.Append(" ,Employees.EmployeeNo ");
                payrollSql.Append(" ,Employees.EmploymentStatus ");
                payrollSql.Append(" ,Employees.EmployeeCode ");
                payrollSql.Append(" ,Employees.Surname");
                payrollSql.Append(" ,Employees.Forename1");
                payrollSql.Append(" ,Employees.Forename2");
                payrollSql.Append(" ,Employees.GrossTaxableCM ");
                payrollSql.Append(" ,Employees.TaxPaidCM");
                payrollSql.Append(" ,Employees.EmployeeNICM ");
                payrollSql.Append(" ,Employees.FreepayCM");
                payrollSql.Append(" ,Employees.ActualPayCM");
                payrollSql.Append(" ,Employees.UniqueTaxRef ");
                payrollSql.Append(" ,Employees.ActiveStatus ");
                payrollSql.Append(" ,EmployeePayments.PayrunPeriodNo");
                payrollSql.Append(" ,EmployeePayments.WeeklyPay ");
                payrollSql.Append(" ,EmployeePayments.NIAdjEmployer ");
                payrollSql.Append(" ,EmployeePayments.NIAdjEmployee ");
                payrollSql.Append(" ,EmployeePayments.SalaryPaidTP");
                payrollSql.Append(" ,EmployeePayments.GrossTaxableTP");
                payrollSql.Append(" ,EmployeePayments.TaxPaidTP ");
                payrollSql.Append(" ,EmployeePayments.EmployeeNITP");
                payrollSql.Append(" ,EmployeePayments.EmployerNITP");
                payrollSql.Append(" ,EmployeePayments.SMPPaidTP ");
                payrollSql.Append(" ,EmployeePayments.SSPPaidTP ");
                payrollSql.Append(" ,EmployeePayments.ActualPayTP ");
                payrollSql.Append(" ,EmployeePayments.BeforeTaxAdditionsTP");
                payrollSql.Append(" ,EmployeePayments.AfterTaxAdditionsTP ");
                payrollSql.Append(" ,EmployeePayments.BeforeTaxDeductionsTP ");
                payrollSql.Append(" ,EmployeePayments.AfterTaxDeductionsTP");
                payrollSql.Append(" ,EmployeePayments.TotalHoursTP");
                payrollSql.Append(" ,EmployeePayments.TotalHoursPayTP ");
                payrollSql.Append(" ,EmployeePayments.HolidayTakenTP");
                payrollSql.Append(" ,EmployeePayments.HolidayValueTP");
                payrollSql.Append(" ,EmployeePayments.HolidayPeriod ");
                payrollSql.Append(" ,EmployeePayments.SAPPaidTP ");
                payrollSql.Append(" ,EmployeePayments.SPPPaidTP ");
                payrollSql.Append(" ,EmployeePayments.ASPPPaidTP");
                payrollSql.Append(" ,EmployeePayments.SPBPPaidTP");
                payrollSql.Append(" ,EmployeePayments.SNCPPaidTP");
                payrollSql.Append(" ,EmployeePayments.NICode");
                payrollSql.Append(" ,EmployeePayments.TaxCode ");
                payrollSql.Append(" ,EmployeePayments.NIEarnings1cTP");
                payrollSql.Append(" ,EmployeePayments.NIEarnings1aTP");
                payrollSql.Append(" ,EmployeePayments.NIEarnings1bTP");
                payrollSql.Append(" ,EmployeePayments.GrossNIableTP ");
                payrollSql.Append(" ,CostCentres.CostCentreName ");
                payrollSql.Append(" ,EmployeePayments.NIEarnings1dTP");
                payrollSql.Append(" ,EmployeePayments.Class1ATP");


                // Bespoke runs use plain table names. Otherwise every table is qualified with the
                // Access-style [;database=path] prefix, so the query reads Employees,
                // EmployeePayments, CostCentres and CompanyDepartments from the file at
                // Options.CompanyDBPath.
                if (Options.IsBespoke)
                {
                    payrollSql.Append(" FROM (((Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ");
                    // Cost centres and departments are joined on the payment's DepartmentNo rather
                    // than the employee's, so each row shows the department that applied to that
                    // payment.
                    payrollSql.Append(" ) LEFT OUTER JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey");
                    payrollSql.Append(" ) LEFT OUTER JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)");
                }
                else
                {
                    payrollSql.Append(" FROM ((([;database=" + Options.CompanyDBPath + "].Employees INNER JOIN [;database=" + Options.CompanyDBPath + "].EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ");
                    payrollSql.Append(" ) LEFT OUTER JOIN [;database=" + Options.CompanyDBPath + "].CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey");
                    payrollSql.Append(" ) LEFT OUTER JOIN [;database=" + Options.CompanyDBPath + "].CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)");
                }

                return payrollSql.ToString();
            }
        }

        public virtual string EmployeesSQL
        {
            get
            {
                return "SELECT EmployeeCode, Forename2, Surname, Forename1, DOB, NINo, Address1, Address2, Address5, EmployeeNo FROM Employees";
            }
        }

        /// <summary>
        /// The right outer joins are anchored on EmployeePayments, so payment rows are kept even
        /// when no employee or department matches. EmpPayDeds1 and AdjGroups are matched on both
        /// period and employee, which gives at most one adjustment row per payment.
        /// </summary>
        public virtual string CISRemittanceSQL
        {
            get
            {
                return
                    " SELECT Employees.EmploymentStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.Address1, " +
                    " Employees.Address2, Employees.Address3, Employees.Address4, Employees.Address5, Employees.AccessLevel, Employees.CISName, Employees.UniqueTaxRef, " +
                    " Employees.VATNo, Employees.VerificationNo, AdjGroups.Group4TP, EmployeePayments.PayrunPeriodNo, EmployeePayments.EmployeeNo, " +
                    " EmployeePayments.WeeklyPay, EmployeePayments.PayrollDate, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, " +
                    " EmployeePayments.EmployeeNITP, EmployeePayments.ActualPayTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, " +
                    " EmployeePayments.TaxCreditDaysTP, EmployeePayments.VATReverseChargeAmount, EmpPayDeds1.EmployeeAdjustment005TP, EmpPayDeds1.EmployeeAdjustment006TP, " +
                    " EmpPayDeds1.EmployeeAdjustment007TP, EmpPayDeds1.EmployeeAdjustment008TP, CompanyDepartments.DepartmentName " +
                    " FROM ((((CompanyDepartments RIGHT OUTER JOIN " +
                    " Employees ON CompanyDepartments.DepartmentID = Employees.DepartmentNo) RIGHT OUTER JOIN " +
                    " EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " +
                    " EmpPayDeds1 ON EmployeePayments.PayrunPeriodNo = EmpPayDeds1.PeriodNo AND EmployeePayments.EmployeeNo = EmpPayDeds1.EmployeeNo) " +
                    " LEFT OUTER JOIN " +
                    " AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) ";
            }
        }

        /// <summary>
        /// Starts from EmployeePayments and uses only left joins, so every payment row is returned.
        /// The twelve hour and pay factor columns come from EmpHourRateFactor, matched on period
        /// and EmployeeNumber.
        /// </summary>
        public string OvertimeSQL
        {
            get
            {
                return
                    " SELECT CompanyDepartments.DepartmentName, EmpHourRateFactor.HoursAtFactor1, EmpHourRateFactor.HoursAtFactor2, EmpHourRateFactor.HoursAtFactor3, " +
                    " EmpHourRateFactor.HoursAtFactor4, EmpHourRateFactor.HoursAtFactor5, EmpHourRateFactor.HoursAtFactor6, EmpHourRateFactor.PayAtFactor1, " +
                    " EmpHourRateFactor.PayAtFactor2, EmpHourRateFactor.PayAtFactor3, EmpHourRateFactor.PayAtFactor4, EmpHourRateFactor.PayAtFactor5, " +
                    " EmpHourRateFactor.PayAtFactor6, EmployeePayments.PayrunPeriodNo, EmployeePayments.WeeklyPay, Employees.EmployeeCode, Employees.Surname, " +
                    " Employees.Forename1, Employees.Forename2, Employees.EmployeeNo, CompanyDepartments.DepartmentID, EmpHourRateFactor.HoursAtFactor7, " +
                    " EmpHourRateFactor.HoursAtFactor8, EmpHourRateFactor.HoursAtFactor9, EmpHourRateFactor.HoursAtFactor10, EmpHourRateFactor.HoursAtFactor11, " +
                    " EmpHourRateFactor.HoursAtFactor12, EmpHourRateFactor.PayAtFactor7, EmpHourRateFactor.PayAtFactor8, EmpHourRateFactor.PayAtFactor9, " +
                    " EmpHourRateFactor.PayAtFactor10, EmpHourRateFactor.PayAtFactor11, EmpHourRateFactor.PayAtFactor12, CostCentres.CostCentreName " +
                    " FROM  " +
                    " ((((EmployeePayments LEFT OUTER JOIN " +
                    " CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN " +
                    " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN " +
                    " Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN " +
                    " EmpHourRateFactor ON EmployeePayments.PayrunPeriodNo = EmpHourRateFactor.PeriodNo AND " +
                    " EmployeePayments.EmployeeNo = EmpHourRateFactor.EmployeeNumber) ";
            }
        }



        /// <summary>
        /// Returns the twelve factor names that label the HoursAtFactor and PayAtFactor columns of
        /// OvertimeSQL.
        /// </summary>
        public string FactorNarrativeSQL
        {
            get
            {
                return
                    " SELECT FactorName1, FactorName2, FactorName3, FactorName4, FactorName5, FactorName6, FactorName7, FactorName8, FactorName9, " +
                    " FactorName10, FactorName11, FactorName12 " +
                    " FROM FactorNarratives ";
            }
        }

        /// <summary>
        /// The extension check ignores case, and the "e" variant is used only when that file exists
        /// on disk. After that the method always returns true, because any failure inside the
        /// engine is not caught here.
        /// </summary>
        public override bool PrepareAdvancedReport(string reportName)
        {
            // if there is an .rdlxe this takes its place, so change the filename
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                string userReportName = reportName + "e";
                if (File.Exists(userReportName))
                {
                    reportName = userReportName;
                }
            }

            // Margins are loaded before the engine is built so that the prepared report uses them.
            LoadMargins();

            // Hand over to the new Engine
            AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this, reportName, SqlWhere, GetSortOrder());
            // The engine instance is kept in AdvancedReportEngine because PrintAdvancedReport
            // later prints through this same object.
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters);

            return true;
        }

        /// <summary>
        /// Assumes PrepareAdvancedReport has already run; otherwise AdvancedReportEngine has not
        /// been set by this class.
        /// </summary>
        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        }

        /// <summary>
        /// Extends the base filter. When leavers are excluded, only active employees remain, and "
        /// AND " is inserted only if the base filter already has text. For example, an empty base
        /// gives " Employees.ActiveStatus = 1" on its own.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.No)
                {

                    if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                    {
                        sqlWhere.Append(" AND ");
                    }

                    sqlWhere.Append(" Employees.ActiveStatus = 1");
                }

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// Runs the base pre-processing first. Only if it succeeds does the method build every REPO
        /// working table the multi-period layouts read, raising the progress from 65 to 90 percent
        /// along the way.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            // The extra selection text is collected before the base pre-processing runs and is
            // passed only to the payment table build.
            var additionalSelectionSQL = new StringBuilder();
            additionalSelectionSQL.Append(GetAdditionalSelectionSQL(additionalSelectionSQL));
            var additionalSelectionText = additionalSelectionSQL.ToString();

            //SD-27759:Progress percentage added
            if (base.PerformPreProcessing())
            {
                try
                {
                    DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
                    databaseAdmin.CreateREPOCompanyDepartments();
                    databaseAdmin.CreateREPOEmployees();
                    ReportPercentageCompleted(65);
                    // The period filter is rebuilt for each table kind, because GetPeriodString
                    // can produce a different clause for each PeriodStringType.
                    string periodToString = GetPeriodString(PeriodStringType.Payments);
                    databaseAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodToString, additionalSelectionText);
                    ReportPercentageCompleted(70);
                    periodToString = GetPeriodString(PeriodStringType.EmpPayDeds);
                    databaseAdmin.CreateREPOPayDedsTable(Options, periodToString);
                    databaseAdmin.PopulateCompanyAdjustmentTable();

                    periodToString = GetPeriodString(PeriodStringType.HoursPaid);
                    databaseAdmin.CreateREPOEmployeeHoursPaidTable(Options, periodToString);
                    databaseAdmin.CreateREPOEmployeeAdditionsTable(Options);
                    databaseAdmin.CreateREPOEmployeeDeductions(Options);
                    ReportPercentageCompleted(75);
                    // The EmpPayDeds period string is computed again here, because periodToString
                    // was overwritten with the hours-paid filter just before.
                    periodToString = GetPeriodString(PeriodStringType.EmpPayDeds);
                    databaseAdmin.CreateEmpPayDedsDatabase(Options, PreRequisites, this, periodToString);
                    ReportPercentageCompleted(80);

                    databaseAdmin.CreateREPOEmployeeBanks();
                    // Passes the report Type, so the hour-rate factor table is built for a
                    // multi-period report.
                    databaseAdmin.CreateREPOEmpHourRateFactor(PreRequisites, Options, Type);
                    databaseAdmin.CreateEmpAllow(Options.TaxYear);
                    databaseAdmin.CreateAdjustmentGroupsTable(Options);

                    ReportPercentageCompleted(85);

                    databaseAdmin.CreateAdjustmentNarratives(Options);
                    databaseAdmin.CreateRateNarratives();
                    databaseAdmin.CreatePayDedNarratives();
                    databaseAdmin.CreateFactorNarratives();
                    databaseAdmin.CopyCostCentresToREPO();
                    databaseAdmin.CopyNIEarningsSplit();
                    databaseAdmin.CreateREPOCompanyCosts(Options, true);

                    // P14 NI contribution rows are rebuilt only when a page name contains "P11"
                    // and a P60Details object is supplied; if either is missing, this step is
                    // skipped without an error.
                    if (!string.IsNullOrWhiteSpace(Pages.FirstOrDefault(s => s.Contains("P11"))))
                    {
                        if (Options.DynamicParameters != null)
                        {
                            // Reads the parameter twice: first to test it for null, then to store
                            // it in _P60Details for the build.
                            if (Options.DynamicParameters.GetParamValueObject<P60Details>("P60Details") != null)
                            {
                                _P60Details = Options.DynamicParameters.GetParamValueObject<P60Details>("P60Details");
                                databaseAdmin.BuildREPOP14NIContFromObject(Options, _P60Details);
                            }
                        }
                    }
                    ReportPercentageCompleted(90);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reached when the base pre-processing fails or an exception is caught. Progress is
            // set to 70 and false is returned so the report is not printed.
            ReportPercentageCompleted(70);
            return false;
        }


        /// <summary>
        /// Picks the filter from the week and month options. PeriodStringType.Paydays, or a
        /// selection with no weeks and no months, returns an empty string. Weeks only or months
        /// only give a single range. When both are set, the two ranges are joined as "((weeks) OR
        /// (months))", so a row matching either range is kept.
        /// </summary>
        public override string GetPeriodString(string field, PeriodStringType type)
        {
            var sqlWhere = "";
            if (((Options.WeekNo == 0) && (Options.HistoryWeekTo == 0)) || type == PeriodStringType.Paydays)
            {
                if (((Options.MonthNo == 0) && (Options.HistoryMonthTo == 0)) || type == PeriodStringType.Paydays)
                    return sqlWhere;

                // The last argument marks the range as weekly (true) or monthly (false) for the
                // overload that builds the clause.
                sqlWhere = GetPeriodString(field, type, sqlWhere, Options.MonthNo, Options.HistoryMonthTo, false);
            }
            else if ((Options.MonthNo == 0) && (Options.HistoryMonthTo == 0))
            {
                // Traditional weekly
                sqlWhere = GetPeriodString(field, type, sqlWhere, Options.WeekNo, Options.HistoryWeekTo, true);
            }
            else
            {
                // Mixed Weekly and Monthly filtering
                sqlWhere = GetPeriodString(field, type, sqlWhere, Options.WeekNo, Options.HistoryWeekTo, true);
                // Passes the weekly clause already built as the starting text for the monthly
                // clause.
                string sqlWhere2 = GetPeriodString(field, type, sqlWhere, Options.MonthNo, Options.HistoryMonthTo, false);

                sqlWhere = "((" + sqlWhere + ") OR (" + sqlWhere2 + "))";
            }

            return sqlWhere;
        }

        /// <summary>
        /// Additional pages are created through ReportFactory, using the same prerequisites and
        /// options, so they share this run's period selection.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }
    }
}
