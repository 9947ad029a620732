/*
 * Builds a payslip report covering several pay periods. PerformPreProcessing first deletes the
 * report database and then calls CreateReportDatabase, which fills the payment, pay/deduction,
 * hours, additions and payslip tables for the selected periods. It then adds the narrative,
 * department and employee tables. SqlStatements names the three queries whose results become the
 * report's datasets: MainSQL joins the prepared tables per employee and period, and GetSortOrder
 * supplies the ORDER BY text. The period filters passed to the database builders are built from
 * the weekly and monthly ranges held in Options.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;


namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
	public class MultiPeriodPlainPaperPayslip : AbstractMulti
	{
		#region Constructor

		public MultiPeriodPlainPaperPayslip(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		#endregion

		public override String ReportDescription
		{
			get { return "Multi Period Plain Paper Payslip"; }
		}

		public override Int32 ReportId
		{
			get { return 400; }
		}

		/// <summary>
		/// Builds a new list on each read. MainDataSet and ReportOptionsDataSet are read from the
		/// DBType.Memory source and CompanyDataSet from DBType.Microsoft. Only MainDataSet passes
		/// the extra true argument.
		/// </summary>
		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return
				new List<SQLStatement>
					(
						new[]
							{
								new SQLStatement(DBType.Memory, "MainDataSet", MainSQL, true),
								new SQLStatement(DBType.Microsoft, "CompanyDataSet", CompanySQL),
								new SQLStatement(DBType.Memory, "ReportOptionsDataSet", ReportOptionsSQL)
							}
					);
			}
		}

		/// <summary>
		/// Passes six values to the report as text, so each number or flag is converted with
		/// ToString; EmployeeToPublish uses a null format provider, which means the current
		/// culture. LocalReport.SetParameters rejects a name that the report definition does not
		/// declare, so renaming any of these needs the matching change in the report.
		/// </summary>
		public override void PopulateReportParameters(LocalReport report)
		{
			var param1 = new ReportParameter("IncludeHolidays", this.PreRequisites.DisplayHolidayRemaining.ToString());
			var param2 = new ReportParameter("NumberOfRates", this.PreRequisites.MaxRates.ToString());
			var param3 = new ReportParameter("RateType", this.PreRequisites.Figure.ToString());
			var param4 = new ReportParameter("GrossPay", this.PreRequisites.GrossPay.ToString());
			var param5 = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString((IFormatProvider)null));
			var param6 = new ReportParameter("Narrative", this.Options.PayslipMessage);

			report.SetParameters(new[] { param1, param2, param3, param4, param5, param6 });
		}

		/// <summary>
		/// Chooses an ORDER BY clause from Options.Order. Three enum values share the employee-code
		/// sort and three share the name sort. Every clause ends with
		/// EmployeePayments.PayrunPeriodNo, so each employee's periods stay in period order, and
		/// Employees.EmployeeCode settles ties between equal names. Any other value falls back to
		/// the employee-code sort. The table names match those joined in MainSQL, and the leading
		/// space keeps the clause apart from the text it is concatenated after.
		/// </summary>
		public override String GetSortOrder()
		{
			//Sort Order by Employee Code
			if ((this.Options.Order == SortOrder.D1CodeD2Period) || (this.Options.Order == SortOrder.DepartmentCode1CodeDepartmentCodePeriod) || (this.Options.Order == SortOrder.Order3SolledorOde)) //Sort D1Code D2Period
				return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

			//Sort Order Last Name / Surname
			else if ((this.Options.Order == SortOrder.D2NameD1Period) || (this.Options.Order == SortOrder.DepartmentNameCodePeriod) || (this.Options.Order == SortOrder.Order4SolledorOde)) //Sort D2Name D1Period
				return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

			//Sort Order by Department Name and then D1 Code
			else if (this.Options.Order == SortOrder.D1DepartmentD2Period) //Sort D1Departmant D2Period
				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

			//Sort Order by Department Name and then D2 Name
			else if (this.Options.Order == SortOrder.D2DepartmentD1Period) //Sort D2Departmant D1Period
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

			else
				return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
		}

		/// <summary>
		/// Prepares the report database in a fixed order: the old report database is deleted before
		/// CreateReportDatabase rebuilds it, and only then are the narrative, department and
		/// employee tables created. The pay/deduction and rate narratives are built only when
		/// Options.Page is 1. Any exception, including one that CreateReportDatabase logs and
		/// rethrows, is shown in a message box and becomes a false return instead of propagating.
		/// Progress is set to 75 on both the success path and the failure path.
		/// </summary>
		public override Boolean PerformPreProcessing()
		{
			try
			{
			    var database = new DatabaseAdmin(Options);

				database.REPOEditor.DeleteReportDabase(this.Options);

				CreateReportDatabase();

				LoadReportPages();

				ReportPercentageCompleted(60);

				if (Options.Page == 1)
				{
					database.CreatePayDedNarratives();
					database.CreateRateNarratives();
					ReportPercentageCompleted(60);
				}

                // The percentages passed to ReportPercentageCompleted are fixed values for each
                // step and are not computed from the work done.
                database.CreateFactorNarratives();
				ReportPercentageCompleted(57);

                database.CreateREPOCompanyDepartments();
				ReportPercentageCompleted(63);

                database.CreateREPOEmployees();
                database.CreateREPOEmployees2();
				ReportPercentageCompleted(75);

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			ReportPercentageCompleted(75);

			return false;
		}

		/// <summary>
		/// PerformPreProcessing calls this with the default arguments. The extra selection SQL is
		/// captured before the base method runs, and the base method's return value is not checked.
		/// Each table builder then receives the period filter in the form it needs: a date string
		/// for the payment table, period numbers for the pay/deduction and hours tables, and a
		/// tax-date description for the employee pay/deduction database.
		/// </summary>
		public override Boolean CreateReportDatabase(Boolean createDatabase = true, Boolean isRTI = false)
		{
			var sb = new StringBuilder();
			// GetAdditionalSelectionSQL receives the builder itself, and its returned text is
			// appended to that same builder; additionalSelectionSQL holds the builder's whole
			// content afterwards.
			sb.Append(this.GetAdditionalSelectionSQL(sb));
			var additionalSelectionSQL = sb.ToString();

			base.CreateReportDatabase(createDatabase, isRTI);

			var frDate = String.Empty;

			var database = new DatabaseAdmin(this.Options);

			try
			{
				// With UseFromAndToDates set, the payment table gets a date-range string;
				// otherwise it gets the period string in its InsertedProcessedDateTime form.
				if (this.Options.UseFromAndToDates)
				{
					frDate = this.GetPeriodDateString();
				}
				else
				{
					frDate = this.GetPeriodString(PeriodStringType.InsertedProcessedDateTime);
				}

				database.CreateREPOPaymentTable(this.Options, this.PreRequisites, frDate, additionalSelectionSQL);
				this.ReportPercentageCompleted(39);

				// frDate is reused here: it now holds the PeriodNo form of the filter, which
				// CreateREPOPayDedsTable and CreateREPOEmployeeHoursPaidTable both receive. It is
				// replaced again before CreateEmpPayDedsDatabase.
				frDate = this.GetPeriodString(PeriodStringType.PeriodNo);
				database.CreateREPOPayDedsTable(this.Options, frDate);
                database.CreateAdjustmentGroupsTable(this.Options);
				this.ReportPercentageCompleted(43);

                database.CreateREPOEmployeeHoursPaidTable(this.Options, frDate);
                database.CreateREPOEmployeeAdditionsTable(this.Options);
                database.CreateAdjustmentNarratives(this.Options);
				this.ReportPercentageCompleted(48);

                database.CreateREPOEmployeeDeductions(this.Options);

				// The employee pay/deduction database takes the PeriodTaxDateDesc form of the
				// filter and is also given this report object.
				frDate = this.GetPeriodString(PeriodStringType.PeriodTaxDateDesc);
                database.CreateEmpPayDedsDatabase(this.Options, this.PreRequisites, this, frDate);
				this.ReportPercentageCompleted(52);

                database.CreatePayslipDatabase(Options, PreRequisites, true);
				this.ReportPercentageCompleted(55);

				return true;
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.logDEBUG, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), this.Options);
				// Errors are logged with this class and method name. The bare throw then keeps the
				// original stack trace for the caller's handler, which in PerformPreProcessing is
				// the message box.
				throw;
			}
			finally
			{
				database = null;
				frDate = null;
			}
		}

		/// <summary>
		/// Builds the period condition from the week range (WeekNo to HistoryWeekTo) and the month
		/// range (MonthNo to HistoryMonthTo) in Options. A range counts as unset only when both of
		/// its ends are 0, so WeekNo 0 with HistoryWeekTo 8 still uses the weekly range. With
		/// neither range set the result is an empty string; with one set, it is that range's
		/// condition. With both set, the weekly condition W and monthly condition M are joined as
		/// ((W) OR (M)). The seven-argument overload gets true for the weekly range and false for
		/// the monthly one.
		/// </summary>
		public override String GetPeriodString(String field, PeriodStringType type)
		{
			var data = String.Empty;

			if ((this.Options.WeekNo == 0) && (this.Options.HistoryWeekTo == 0))
			{
				if ((this.Options.MonthNo == 0) && (this.Options.HistoryMonthTo == 0))
				{
					return data;
				}
				else
				{
					data = this.GetPeriodString(field, type, data, this.Options.MonthNo, this.Options.HistoryMonthTo, false, false);
				}
			}
			else if ((this.Options.MonthNo == 0) && (this.Options.HistoryMonthTo == 0))
			{
				data = this.GetPeriodString(field, type, data, this.Options.WeekNo, this.Options.HistoryWeekTo, true, false);
			}
			else
			{
				data = this.GetPeriodString(field, type, data, this.Options.WeekNo, this.Options.HistoryWeekTo, true, false);
				// The month condition is built after the weekly one, and the weekly text already
				// in data is passed as its data argument.
				var period2 = this.GetPeriodString(field, type, data, this.Options.MonthNo, this.Options.HistoryMonthTo, false, false);
				data = "((" + data + ") OR (" + period2 + "))";
			}

			return data;
		}

		/// <summary>
		/// The published file name uses the inherited EarnieReportDescription rather than
		/// ReportDescription.
		/// </summary>
		public override String PublishFileNameCustomisation
		{
			get { return this.EarnieReportDescription; }
		}

		#region SQL for Production

		/// <summary>
		/// Keeps every EmployeePayments row: the two RIGHT OUTER JOINs and all of the LEFT OUTER
		/// JOINs preserve payment rows. They match the other tables on period number and employee
		/// number, or on department or employee number alone. A payment yields a single row only
		/// while each joined table holds at most one row per key. The payslip slots are flattened
		/// into columns: nine deduction, eight addition, eight rate and eight adjustment slots,
		/// plus two extra-to-date amounts. Duplicate column names are aliased as EmpHolidayPeriod
		/// and Expr1. The text has no WHERE or ORDER BY.
		/// </summary>
		private String MainSQL
		{
			get
			{
				return
				@" SELECT EmployeePayments.WeeklyPay, EmployeePayments.PayrollDate, EmployeePayments.PaidUpTo, EmployeePayments.NICode, EmployeePayments.TaxCode, EmployeePayments.Week1,  EmployeePayments.SalaryPaidTP, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP,  EmployeePayments.ActualPayTP, EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, EmployeePayments.AfterTaxDeductionsTP,  EmployeePayments.TotalHoursTP, EmployeePayments.TotalHoursPayTP, EmployeePayments.GrossTaxableYTD, EmployeePayments.PreviousEmploymentGrossTaxable, EmployeePayments.GrossNIableYTD,  EmployeePayments.TaxPaidYTD, EmployeePayments.EmployerNIYTD, EmployeePayments.EmployeeNIYTD, EmployeePayments.SSPYTD, EmployeePayments.SMPYTD, EmployeePayments.SalaryYTD,  EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayTakenYTD, EmployeePayments.PayMethod, EmployeePayments.BeforeTaxAdditionsYTD, EmployeePayments.AfterTaxAdditionsYTD,  EmployeePayments.TotalHoursPayYTD, EmployeePayments.HolidayRateTP, EmployeePayments.HolidayValueYTD, EmployeePayments.HolidayLeftYTD, EmployeePayments.HolidayAccruedYTD,  EmployeePayments.HolidayPeriod, EmployeePayments.NIRebateEETP, EmployeePayments.NIRebateEEYTD, EmployeePayments.TaxCreditYTD, EmployeePayments.ASPPYTD, EmployeePayments.SPPYTD,  EmployeePayments.SAPYTD, EmployeePayments.NetPayTP, EmployeePayments.ActualPayYTD, EmployeePayments.GrossNIableTP, EmployeePayments.NIAdjEmployee, AdjGroups.Group1YTD,  AdjGroups.Group2YTD, AdjGroups.Group3YTD, CompanyDepartments.DepartmentName, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.NINo,  Employees.HolidayAllowance, Employees.HolidayPeriod AS EmpHolidayPeriod, Employees.Title, Employees.Address1, Employees.Address2, Employees.Address3, Employees.Address4, Employees.Address5,  Employees.EMailAddress, EmployeePayments.HolidayValueTP, EmployeePayments.StudentLoanYTD, Employees.EmployeeNo, EmployeePayments.NetPayYTD, EmployeePayments.PayrunPeriodNo,  EmployeePayments.EmployeeNo AS Expr1, MultiAddsDedsForPayslip.DeductionName1, MultiAddsDedsForPayslip.DeductionAmount1, MultiAddsDedsForPayslip.DeductionContra1,  MultiAddsDedsForPayslip.DeductionName2, MultiAddsDedsForPayslip.DeductionAmount2, MultiAddsDedsForPayslip.DeductionContra2, MultiAddsDedsForPayslip.DeductionName3,  MultiAddsDedsForPayslip.DeductionAmount3, MultiAddsDedsForPayslip.DeductionContra3, MultiAddsDedsForPayslip.DeductionName4, MultiAddsDedsForPayslip.DeductionAmount4,  MultiAddsDedsForPayslip.DeductionContra4, MultiAddsDedsForPayslip.DeductionName5, MultiAddsDedsForPayslip.DeductionAmount5, MultiAddsDedsForPayslip.DeductionContra5,  MultiAddsDedsForPayslip.DeductionName6, MultiAddsDedsForPayslip.DeductionAmount6, MultiAddsDedsForPayslip.DeductionContra6, MultiAddsDedsForPayslip.DeductionName7,  MultiAddsDedsForPayslip.DeductionAmount7, MultiAddsDedsForPayslip.DeductionContra7, MultiAddsDedsForPayslip.DeductionName8, MultiAddsDedsForPayslip.DeductionAmount8,  MultiAddsDedsForPayslip.DeductionContra8, MultiAddsDedsForPayslip.DeductionName9, MultiAddsDedsForPayslip.DeductionAmount9, MultiAddsDedsForPayslip.DeductionContra9,  MultiAddsDedsForPayslip.AdditionName1, MultiAddsDedsForPayslip.AdditionAmount1, MultiAddsDedsForPayslip.AdditionContra1, MultiAddsDedsForPayslip.AdditionName2,  MultiAddsDedsForPayslip.AdditionAmount2, MultiAddsDedsForPayslip.AdditionContra2, MultiAddsDedsForPayslip.AdditionName3, MultiAddsDedsForPayslip.AdditionAmount3,  MultiAddsDedsForPayslip.AdditionContra3, MultiAddsDedsForPayslip.AdditionName4, MultiAddsDedsForPayslip.AdditionAmount4, MultiAddsDedsForPayslip.AdditionContra4,  MultiAddsDedsForPayslip.AdditionName5, MultiAddsDedsForPayslip.AdditionAmount5, MultiAddsDedsForPayslip.AdditionContra5, MultiAddsDedsForPayslip.AdditionName6,  MultiAddsDedsForPayslip.AdditionAmount6, MultiAddsDedsForPayslip.AdditionContra6, MultiAddsDedsForPayslip.AdditionName7, MultiAddsDedsForPayslip.AdditionAmount7,  MultiAddsDedsForPayslip.AdditionContra7, MultiAddsDedsForPayslip.AdditionName8, MultiAddsDedsForPayslip.AdditionAmount8, MultiAddsDedsForPayslip.AdditionContra8,  MultiAdjustmentsForPayslip.ExtraToDateName1, MultiAdjustmentsForPayslip.ExtraToDateAmount1, MultiAdjustmentsForPayslip.ExtraToDateName2, MultiAdjustmentsForPayslip.ExtraToDateAmount2,  MultiRatesForPayslip.RatesRateName1, MultiRatesForPayslip.RatesHours1, MultiRatesForPayslip.RatesRate1, MultiRatesForPayslip.RatesFactor1, MultiRatesForPayslip.RatesAmount1,  MultiRatesForPayslip.RatesRateName2, MultiRatesForPayslip.RatesHours2, MultiRatesForPayslip.RatesRate2, MultiRatesForPayslip.RatesFactor2, MultiRatesForPayslip.RatesAmount2,  MultiRatesForPayslip.RatesRateName3, MultiRatesForPayslip.RatesRate3, MultiRatesForPayslip.RatesHours3, MultiRatesForPayslip.RatesFactor3, MultiRatesForPayslip.RatesAmount3,  MultiRatesForPayslip.RatesRateName4, MultiRatesForPayslip.RatesHours4, MultiRatesForPayslip.RatesRate4, MultiRatesForPayslip.RatesFactor4, MultiRatesForPayslip.RatesAmount4,  MultiRatesForPayslip.RatesRateName5, MultiRatesForPayslip.RatesHours5, MultiRatesForPayslip.RatesRate5, MultiRatesForPayslip.RatesFactor5, MultiRatesForPayslip.RatesAmount5,  MultiRatesForPayslip.RatesRateName6, MultiRatesForPayslip.RatesHours6, MultiRatesForPayslip.RatesRate6, MultiRatesForPayslip.RatesFactor6, MultiRatesForPayslip.RatesAmount6,  MultiRatesForPayslip.RatesRateName7, MultiRatesForPayslip.RatesHours7, MultiRatesForPayslip.RatesRate7, MultiRatesForPayslip.RatesFactor7, MultiRatesForPayslip.RatesAmount7,  MultiRatesForPayslip.RatesRateName8, MultiRatesForPayslip.RatesHours8, MultiRatesForPayslip.RatesRate8, MultiRatesForPayslip.RatesFactor8, MultiRatesForPayslip.RatesAmount8,  MultiAdjustmentsForPayslip.AddsDedsName1, MultiAdjustmentsForPayslip.AddsDedsAmount1, MultiAdjustmentsForPayslip.AddsDedsContra1, MultiAdjustmentsForPayslip.AddsDedsName2,  MultiAdjustmentsForPayslip.AddsDedsAmount2, MultiAdjustmentsForPayslip.AddsDedsContra2, MultiAdjustmentsForPayslip.AddsDedsName3, MultiAdjustmentsForPayslip.AddsDedsAmount3,  MultiAdjustmentsForPayslip.AddsDedsContra3, MultiAdjustmentsForPayslip.AddsDedsName4, MultiAdjustmentsForPayslip.AddsDedsAmount4, MultiAdjustmentsForPayslip.AddsDedsContra4,  MultiAdjustmentsForPayslip.AddsDedsName5, MultiAdjustmentsForPayslip.AddsDedsAmount5, MultiAdjustmentsForPayslip.AddsDedsContra5, MultiAdjustmentsForPayslip.AddsDedsName6,  MultiAdjustmentsForPayslip.AddsDedsAmount6, MultiAdjustmentsForPayslip.AddsDedsContra6, MultiAdjustmentsForPayslip.AddsDedsName7, MultiAdjustmentsForPayslip.AddsDedsAmount7,  MultiAdjustmentsForPayslip.AddsDedsContra7, MultiAdjustmentsForPayslip.AddsDedsName8, MultiAdjustmentsForPayslip.AddsDedsAmount8, MultiAdjustmentsForPayslip.AddsDedsContra8,  EmployeePayments.HolidayEnhancedRemaining, EmployeePayments.HolidayEnhancedTaken  FROM (((((MultiAdjustmentsForPayslip RIGHT OUTER JOIN  (MultiAddsDedsForPayslip RIGHT OUTER JOIN  EmployeePayments ON MultiAddsDedsForPayslip.PeriodNo = EmployeePayments.PayrunPeriodNo AND MultiAddsDedsForPayslip.EmployeeNo = EmployeePayments.EmployeeNo) ON  MultiAdjustmentsForPayslip.PeriodNo = EmployeePayments.PayrunPeriodNo AND MultiAdjustmentsForPayslip.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN  MultiRatesForPayslip ON EmployeePayments.PayrunPeriodNo = MultiRatesForPayslip.PeriodNo AND EmployeePayments.EmployeeNo = MultiRatesForPayslip.EmployeeNo) LEFT OUTER JOIN  CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN  AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) LEFT OUTER JOIN  Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN  Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo ";
			}
		}

        /// <summary>
        /// Supplies the company details for CompanyDataSet, read from the DBType.Microsoft source.
        /// Because this is an override, any base-class call to CompanySQL also gets this column
        /// list.
        /// </summary>
        public override String CompanySQL
		{
			get
			{
                return "SELECT Name, ReportOptionsString, CompanyNo, TaxDistrictName, TaxDistrictNo, TaxEmployerRef, EnhancedHolidayEnabled FROM Company";
			}
		}

		/// <summary>
		/// Supplies the report options for ReportOptionsDataSet, read from the in-memory source.
		/// </summary>
		private String ReportOptionsSQL
		{
			get { return "SELECT ReportOptionsString, Message, HolidayOnPayslip FROM ReportOptions"; }
		}

		#endregion
	}
}
