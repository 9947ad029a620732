/*
 * Builds a multi-period plain paper payslip report. It rebuilds a working report database from
 * payroll figures for the selected weeks and/or months, then gives the report viewer its
 * parameters and three SQL data sets. PerformPreProcessing sets the order of work: delete the
 * report database, rebuild it through CreateReportDatabase, load pages, then create the narrative,
 * department and employee tables. CreateReportDatabase filters each table with period strings from
 * GetPeriodString, which joins week and month ranges with OR when both are chosen. MainSQL joins
 * each payment row to its own period's rates, additions, deductions and adjustments, and every
 * GetSortOrder clause ends with PayrunPeriodNo so each employee's periods stay in sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;
using System.Reflection;

using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
	//7210: Copy of the Plain Paper Payslip.

    public class MultiPeriodLaserPayslip : AbstractMulti
    {
        #region Constructor(s)

        /// <summary>
        /// Adds no state of its own; all three arguments go straight to the base class.
        /// </summary>
        public MultiPeriodLaserPayslip(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)            
            : base(preRequisites, options, operatorId)
        {
        }

        #endregion

        #region Properties

        public override string ReportDescription
        {
            get
            {
                return "Multi Period Plain Paper Payslip";
            }
        }

        public override int ReportId
        {
            get
            {
                return 400;
            }
        }

        public override List<SQLStatement> SqlStatements 
        {
            get 
            {
                // A new list is built on every get. MainDataSet and ReportOptionsDataSet are read
                // from the Access-type database and CompanyDataSet from SQL Server. Only
                // MainDataSet passes the extra true argument.
                return new List<SQLStatement>() 
                { 
                    new SQLStatement(DBType.Accesss, "MainDataSet", MainSQL, true), 
                    new SQLStatement(DBType.SQLServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.Accesss, "ReportOptionsDataSet", ReportOptionsSQL) 
                };
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Populate the parameters used by the report.
        /// </summary>
        /// <param name="report"></param>
        public override void PopulateReportParameters(LocalReport report)
        {
            // Each value is passed as a string through ToString, so boolean options reach the
            // report as "True" or "False" and enum options as their member names.
            ReportParameter showHolidays = new ReportParameter("IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString());
            ReportParameter numberOfRates = new ReportParameter("NumberOfRates", PreRequisites.MaxRates.ToString());
            ReportParameter rateType = new ReportParameter("RateType", PreRequisites.Figure.ToString());
            ReportParameter grossPay = new ReportParameter("GrossPay", PreRequisites.GrossPay.ToString());
            ReportParameter employeeToEmail = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            // The value comes from IncludeEmailEmployees below and is one of the EmailFilterOption
            // member names.
            ReportParameter includeEmails = new ReportParameter("EmailOption", IncludeEmailEmployees());
            //this is to display a message on the payslip, if the spoolname later needs to be there a new payslip builder will need to be put together.
            ReportParameter narrativeString = new ReportParameter("Narrative", Options.PayslipMessage);

            // LocalReport matches parameters by name, so their order in the array does not matter.
            // Each name must be declared in the report definition, or SetParameters throws.
            report.SetParameters(new ReportParameter[] { showHolidays, numberOfRates, rateType, grossPay, employeeToEmail, narrativeString, includeEmails});
        }


        public override string IncludeEmailEmployees()
        {
            bool usePreviousFigures = false;
            // Defaults to Both, the value returned when the prerequisites do not ask for
            // unpublished payslips.
            string emailoption = EmailFilterOption.Both.ToString();

            // The filter switches to UnPublished when PrintUnpublishedPayslips is true.
            if (PreRequisites.PrintUnpublishedPayslips && !usePreviousFigures)
            {
                emailoption = EmailFilterOption.UnPublished.ToString();
            }

            if (usePreviousFigures)
            {
                emailoption = EmailFilterOption.Published.ToString();
            }

            return emailoption;
        }

        /// <summary>
        /// Method to get the correct sort order, this method is used when the report is being printed,
        /// created as a function because each report has different field names but identical sort order.
        /// </summary>
        /// <returns></returns>
        public override string GetSortOrder()
        {
            // Every clause starts with a space so it can be appended straight after SQL text, and
            // each one ends with PayrunPeriodNo. Example: ByDepartmentNumberEmployeeName sorts by
            // department name, surname, first forename, employee code and then period.
            switch (Options.Order)
            {
                case SortOrder.ByEmployeeNumber:
                case SortOrder.ByEmployeeNumberNameBlanksLastDepartment:
                case SortOrder.ByEmployeeNumberNameBlanksLast:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.ByEmployeeName:
                case SortOrder.ByEmployeeNameBlanksLast:
                case SortOrder.ByEmployeeNameBlanksLastEmpNumber:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.ByDepartmentNumberEmployeeNum:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.ByDepartmentNumberEmployeeName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
            }
            // Any order not listed above falls back to employee code and then period, the same
            // result as ByEmployeeNumber.
            return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
        }


        /// <summary>
        /// First pre processing function, this will target a period of payroll figures.
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            try
            {
                DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
                // The existing report database is deleted first, so the rebuild below starts from
                // nothing rather than adding to old rows.
                dbAdmin.REPOEditor.DeleteReportDabase(Options);
                // Uses the default arguments: createDatabase true and isRTI false. Any exception
                // it throws is logged there and rethrown to the catch below.
                CreateReportDatabase();
                LoadReportPages();

                ReportPercentageCompleted(60);
                // Pay/deduction and rate narratives are only created when Options.Page is 1.
                // Factor narratives below are created on every run.
                if (Options.Page == 1)
                {
                    dbAdmin.CreatePayDedNarratives();
                    dbAdmin.CreateRateNarratives();
                    ReportPercentageCompleted(60);
                }

                dbAdmin.CreateFactorNarratives();

                ReportPercentageCompleted(57);

                dbAdmin.CreateREPOCompanyDepartments();

                ReportPercentageCompleted(63);

                // Both employee tables are built after the department table, at the end of
                // pre-processing.
                dbAdmin.CreateREPOEmployees();
                dbAdmin.CreateREPOEmployees2();

                ReportPercentageCompleted(75);

                // Reaching this line means every step finished without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // Any failing step ends up here. The user sees the exception message in a dialog,
                // progress is set to 75 and the method returns false instead of throwing, so the
                // caller must check the result.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(75);
            return false;
        }

        /// <summary>
        /// Pre process function that will target figures for a period of payroll, the original payroll client will have several copies
        /// of the same function with minor alterations to the type of query used. In time these will be merged as one function,
        /// the main db reference in the query should be geared to attach.
        /// </summary>
        /// <returns></returns>
        public override bool CreateReportDatabase(bool createDatabase = true, bool isRTI = false)
        {
            // GetAdditionalSelectionSQL receives the same builder that its return value is
            // appended to. The resulting text is computed before the base rebuild and is only
            // passed to the payment table step.
            var sbReportAdditions = new StringBuilder();
            sbReportAdditions.Append(GetAdditionalSelectionSQL(sbReportAdditions));
            string additionalSQL = sbReportAdditions.ToString();

            // The base rebuild runs with the same flags before any of the payslip tables below are
            // created.
            base.CreateReportDatabase(createDatabase, isRTI);

            string periodString = "";

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            try
            {
                // Payment rows are filtered by a date range when from/to dates are chosen, and by
                // the period selection otherwise. The later tables always use period strings.
                if (Options.UseFromAndToDates)
                {
                    periodString = GetPeriodDateString(); 
                }
                else
                {
                    periodString = GetPeriodString(PeriodStringType.Payment);
                }
                dbAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodString, additionalSQL);
                ReportPercentageCompleted(39);

                // The PayDeds period string is used for the pay/deductions table and also for the
                // employee hours-paid table below.
                periodString = GetPeriodString(PeriodStringType.PayDeds);
                dbAdmin.CreateREPOPayDedsTable(Options, periodString);
                dbAdmin.CreateAdjustmentGroupsTable(Options);
                ReportPercentageCompleted(43);

                dbAdmin.CreateREPOEmployeeHoursPaidTable(Options, periodString);
                dbAdmin.CreateREPOEmployeeAdditionsTable(Options);
                dbAdmin.CreateAdjustmentNarratives(Options);
                ReportPercentageCompleted(48);

                dbAdmin.CreateREPOEmployeeDeductions(Options);

                // A third form of period string is used for the employee pay/deductions data. This
                // report object is passed in as well.
                periodString = GetPeriodString(PeriodStringType.PayDedsPeriodNo);
                dbAdmin.CreateEmpPayDedsDatabase(Options, PreRequisites, this, periodString);
                ReportPercentageCompleted(52);

                // The payslip database is built last, after every table it follows in this
                // sequence exists.
                dbAdmin.CreatePayslipDatabase(Options, PreRequisites, true);
                ReportPercentageCompleted(55);

                return true;
            }
            catch (Exception ex)
            {
                // The error is logged under this class and method name and then rethrown
                // unchanged, so PerformPreProcessing shows it to the user and returns false.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                                MethodInfo.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                dbAdmin = null;
                periodString = null;
            }
        }

        /// <summary>
        /// Gets the period string, overridden to cater for week and month in the same payroll.
        /// </summary>
        /// <param name="field">the database field.</param>
        /// <returns></returns>
        public override string GetPeriodString(string field, PeriodStringType type)
        {
            // This overload takes a field name and builds its filter from the week and month
            // selections in Options. A selection counts as present when either its start or its
            // end value is non-zero.
            string periodString = "";

            // locate the current week selection
            if (Options.WeekNo == 0 && Options.HistoryWeekTo == 0)
            {
                // slection by month
                if (Options.MonthNo == 0 && Options.HistoryMonthTo == 0)
                {
                    // No week or month selection at all gives an empty string, which means no
                    // period filter.
                    return periodString;
                }
                else
                {
                    // Months only: the month range is passed with false for the week flag, and the
                    // empty periodString goes in as the third argument.
                    periodString = GetPeriodString(field, type, periodString, Options.MonthNo, Options.HistoryMonthTo, false, false);
                }
            }
            else
            {
                // selection by month
                if (Options.MonthNo == 0 && Options.HistoryMonthTo == 0)
                {
                   // Weeks only: the week range is passed with true for the week flag.
                   periodString = GetPeriodString(field, type, periodString, Options.WeekNo, Options.HistoryWeekTo, true, false);
                }
                else
                {
                    // Both weeks and months are selected, for a payroll that pays weekly and
                    // monthly staff together. The week filter is built first, and the month call
                    // receives that week string as its third argument, unlike the months-only
                    // case.
                    periodString = GetPeriodString(field, type, periodString, Options.WeekNo, Options.HistoryWeekTo, true, false);
                    string monthPeriodString = GetPeriodString(field, type, periodString, Options.MonthNo, Options.HistoryMonthTo, false, false);

                    // The two filters are wrapped so either one can match. Example: week filter W
                    // and month filter M give "((W) OR (M))", which keeps its meaning when ANDed
                    // with other conditions.
                    periodString = "((" + periodString + ") OR (" + monthPeriodString + "))";

                }
            }

            return periodString;
        }

        /// <summary>
        /// Returns the inherited EarnieReportDescription, not this class's ReportDescription.
        /// </summary>
        public override string PublishFileNameCustomisation
        {
            get
            {
                return EarnieReportDescription;
            }
        }

        #endregion

        #region SQL Properties

        /// <summary>
        /// Each row is one employee's payment for one payrun period. It holds the period and
        /// year-to-date figures, department and employee details, and fixed slots for up to nine
        /// deductions, eight additions, two extra-to-date amounts, eight rates and eight
        /// adjustments. There is no WHERE or ORDER BY clause here.
        /// </summary>
        private string MainSQL 
        {
            get 
            {
                // EmployeePayments is the row source. The right outer joins to the adds/deds and
                // adjustment tables and the left outer joins to everything else keep every payment
                // row, with nulls where no match exists. The per-period tables match on both
                // employee number and period, so a row only picks up figures from its own period.
                // The nested brackets follow Access's syntax for chaining several joins.
                return 
                    " SELECT EmployeePayments.WeeklyPay, EmployeePayments.PayrollDate, EmployeePayments.PaidUpTo, EmployeePayments.NICode, EmployeePayments.TaxCode, EmployeePayments.Week1,  " +
                    " EmployeePayments.SalaryPaidTP, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP,  " +
                    " EmployeePayments.ActualPayTP, EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP,  " +
                    " EmployeePayments.AfterTaxDeductionsTP,  " +
                    " EmployeePayments.TotalHoursTP, EmployeePayments.TotalHoursPayTP, EmployeePayments.GrossTaxableYTD, EmployeePayments.PreviousEmploymentGrossTaxable,  " +
                    " EmployeePayments.GrossNIableYTD,  " +
                    " EmployeePayments.TaxPaidYTD, EmployeePayments.EmployerNIYTD, EmployeePayments.EmployeeNIYTD, EmployeePayments.SSPYTD, EmployeePayments.SMPYTD, EmployeePayments.SalaryYTD,  " +
                    " EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayTakenYTD, EmployeePayments.PayMethod, EmployeePayments.BeforeTaxAdditionsYTD, EmployeePayments.AfterTaxAdditionsYTD,  " +
                    " EmployeePayments.TotalHoursPayYTD, EmployeePayments.HolidayRateTP, EmployeePayments.HolidayValueYTD, EmployeePayments.HolidayLeftYTD, EmployeePayments.HolidayAccruedYTD,  " +
                    " EmployeePayments.HolidayPeriod, EmployeePayments.NIRebateEETP, EmployeePayments.NIRebateEEYTD, EmployeePayments.TaxCreditYTD, EmployeePayments.ASPPYTD, EmployeePayments.SPPYTD,  " +
                    " EmployeePayments.SAPYTD, EmployeePayments.NetPayTP, EmployeePayments.ActualPayYTD, EmployeePayments.GrossNIableTP, EmployeePayments.NIAdjEmployee, AdjGroups.Group1YTD,  " +
                    " AdjGroups.Group2YTD, AdjGroups.Group3YTD, CompanyDepartments.DepartmentName, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.NINo,  " +
                    " Employees.HolidayAllowance, Employees.HolidayPeriod AS EmpHolidayPeriod, Employees.Title, Employees.Address1, Employees.Address2, Employees.Address3, Employees.Address4, Employees.Address5,  " +
                    " Employees.EMailAddress, EmployeePayments.HolidayValueTP, EmployeePayments.StudentLoanYTD, Employees.EmployeeNo, EmployeePayments.NetPayYTD, EmployeePayments.PayrunPeriodNo,  " +
                    " EmployeePayments.EmployeeNo AS Expr1, MultiAddsDedsForPayslip.DeductionName1, MultiAddsDedsForPayslip.DeductionAmount1, MultiAddsDedsForPayslip.DeductionContra1,  " +
                    " MultiAddsDedsForPayslip.DeductionName2, MultiAddsDedsForPayslip.DeductionAmount2, MultiAddsDedsForPayslip.DeductionContra2, MultiAddsDedsForPayslip.DeductionName3,  " +
                    " MultiAddsDedsForPayslip.DeductionAmount3, MultiAddsDedsForPayslip.DeductionContra3, MultiAddsDedsForPayslip.DeductionName4, MultiAddsDedsForPayslip.DeductionAmount4,  " +
                    " MultiAddsDedsForPayslip.DeductionContra4, MultiAddsDedsForPayslip.DeductionName5, MultiAddsDedsForPayslip.DeductionAmount5, MultiAddsDedsForPayslip.DeductionContra5,  " +
                    " MultiAddsDedsForPayslip.DeductionName6, MultiAddsDedsForPayslip.DeductionAmount6, MultiAddsDedsForPayslip.DeductionContra6, MultiAddsDedsForPayslip.DeductionName7,  " +
                    " MultiAddsDedsForPayslip.DeductionAmount7, MultiAddsDedsForPayslip.DeductionContra7, MultiAddsDedsForPayslip.DeductionName8, MultiAddsDedsForPayslip.DeductionAmount8,  " +
                    " MultiAddsDedsForPayslip.DeductionContra8, MultiAddsDedsForPayslip.DeductionName9, MultiAddsDedsForPayslip.DeductionAmount9, MultiAddsDedsForPayslip.DeductionContra9,  " +
                    " MultiAddsDedsForPayslip.AdditionName1, MultiAddsDedsForPayslip.AdditionAmount1, MultiAddsDedsForPayslip.AdditionContra1, MultiAddsDedsForPayslip.AdditionName2,  " +
                    " MultiAddsDedsForPayslip.AdditionAmount2, MultiAddsDedsForPayslip.AdditionContra2, MultiAddsDedsForPayslip.AdditionName3, MultiAddsDedsForPayslip.AdditionAmount3,  " +
                    " MultiAddsDedsForPayslip.AdditionContra3, MultiAddsDedsForPayslip.AdditionName4, MultiAddsDedsForPayslip.AdditionAmount4, MultiAddsDedsForPayslip.AdditionContra4,  " +
                    " MultiAddsDedsForPayslip.AdditionName5, MultiAddsDedsForPayslip.AdditionAmount5, MultiAddsDedsForPayslip.AdditionContra5, MultiAddsDedsForPayslip.AdditionName6,  " +
                    " MultiAddsDedsForPayslip.AdditionAmount6, MultiAddsDedsForPayslip.AdditionContra6, MultiAddsDedsForPayslip.AdditionName7, MultiAddsDedsForPayslip.AdditionAmount7,  " +
                    " MultiAddsDedsForPayslip.AdditionContra7, MultiAddsDedsForPayslip.AdditionName8, MultiAddsDedsForPayslip.AdditionAmount8, MultiAddsDedsForPayslip.AdditionContra8,  " +
                    " MultiAdjustmentsForPayslip.ExtraToDateName1, MultiAdjustmentsForPayslip.ExtraToDateAmount1, MultiAdjustmentsForPayslip.ExtraToDateName2, " +
                    " MultiAdjustmentsForPayslip.ExtraToDateAmount2,  " +
                    " MultiRatesForPayslip.RatesRateName1, MultiRatesForPayslip.RatesHours1, MultiRatesForPayslip.RatesRate1, MultiRatesForPayslip.RatesFactor1, MultiRatesForPayslip.RatesAmount1,  " +
                    " MultiRatesForPayslip.RatesRateName2, MultiRatesForPayslip.RatesHours2, MultiRatesForPayslip.RatesRate2, MultiRatesForPayslip.RatesFactor2, MultiRatesForPayslip.RatesAmount2,  " +
                    " MultiRatesForPayslip.RatesRateName3, MultiRatesForPayslip.RatesRate3, MultiRatesForPayslip.RatesHours3, MultiRatesForPayslip.RatesFactor3, MultiRatesForPayslip.RatesAmount3,  " +
                    " MultiRatesForPayslip.RatesRateName4, MultiRatesForPayslip.RatesHours4, MultiRatesForPayslip.RatesRate4, MultiRatesForPayslip.RatesFactor4, MultiRatesForPayslip.RatesAmount4,  " +
                    " MultiRatesForPayslip.RatesRateName5, MultiRatesForPayslip.RatesHours5, MultiRatesForPayslip.RatesRate5, MultiRatesForPayslip.RatesFactor5, MultiRatesForPayslip.RatesAmount5,  " +
                    " MultiRatesForPayslip.RatesRateName6, MultiRatesForPayslip.RatesHours6, MultiRatesForPayslip.RatesRate6, MultiRatesForPayslip.RatesFactor6, MultiRatesForPayslip.RatesAmount6,  " +
                    " MultiRatesForPayslip.RatesRateName7, MultiRatesForPayslip.RatesHours7, MultiRatesForPayslip.RatesRate7, MultiRatesForPayslip.RatesFactor7, MultiRatesForPayslip.RatesAmount7,  " +
                    " MultiRatesForPayslip.RatesRateName8, MultiRatesForPayslip.RatesHours8, MultiRatesForPayslip.RatesRate8, MultiRatesForPayslip.RatesFactor8, MultiRatesForPayslip.RatesAmount8,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsName1, MultiAdjustmentsForPayslip.AddsDedsAmount1, MultiAdjustmentsForPayslip.AddsDedsContra1, MultiAdjustmentsForPayslip.AddsDedsName2,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsAmount2, MultiAdjustmentsForPayslip.AddsDedsContra2, MultiAdjustmentsForPayslip.AddsDedsName3, MultiAdjustmentsForPayslip.AddsDedsAmount3,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsContra3, MultiAdjustmentsForPayslip.AddsDedsName4, MultiAdjustmentsForPayslip.AddsDedsAmount4, MultiAdjustmentsForPayslip.AddsDedsContra4,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsName5, MultiAdjustmentsForPayslip.AddsDedsAmount5, MultiAdjustmentsForPayslip.AddsDedsContra5, MultiAdjustmentsForPayslip.AddsDedsName6,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsAmount6, MultiAdjustmentsForPayslip.AddsDedsContra6, MultiAdjustmentsForPayslip.AddsDedsName7, MultiAdjustmentsForPayslip.AddsDedsAmount7,  " +
                    " MultiAdjustmentsForPayslip.AddsDedsContra7, MultiAdjustmentsForPayslip.AddsDedsName8, MultiAdjustmentsForPayslip.AddsDedsAmount8, MultiAdjustmentsForPayslip.AddsDedsContra8,  " +
                    " EmployeePayments.HolidayEnhancedRemaining, EmployeePayments.HolidayEnhancedTaken " +
                    " FROM (((((MultiAdjustmentsForPayslip RIGHT OUTER JOIN  " +
                    " (MultiAddsDedsForPayslip RIGHT OUTER JOIN  " +
                    " EmployeePayments ON MultiAddsDedsForPayslip.PeriodNo = EmployeePayments.PayrunPeriodNo AND MultiAddsDedsForPayslip.EmployeeNo = EmployeePayments.EmployeeNo) ON  " +
                    " MultiAdjustmentsForPayslip.PeriodNo = EmployeePayments.PayrunPeriodNo AND MultiAdjustmentsForPayslip.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN  " +
                    " MultiRatesForPayslip ON EmployeePayments.PayrunPeriodNo = MultiRatesForPayslip.PeriodNo AND EmployeePayments.EmployeeNo = MultiRatesForPayslip.EmployeeNo) LEFT OUTER JOIN  " +
                    " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN  " +
                    " AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) LEFT OUTER JOIN  " +
                    " Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN  " +
                    " Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo ";
            }
        }

        public override string CompanySQL
        {
            get
            {
                // Reads company name, tax district, employer reference and the enhanced-holiday
                // flag for every row in Company.
                return "SELECT Name, ReportOptionsString, CompanyNo, TaxDistrictName, TaxDistrictNo, TaxEmployerRef, EnhancedHolidayEnabled FROM Company";
            }
        }

        private string ReportOptionsSQL
        {
            get
            {
                // Supplies the report options string, message and holiday-on-payslip flag for the
                // ReportOptionsDataSet.
                return "SELECT ReportOptionsString, Message, HolidayOnPayslip FROM ReportOptions";
            }
        }
        #endregion
    }
}
