/*
 * Provides the shared base for P60 reports. It joins company header data from the ReportEngine
 * database with per-employee P60 figures from the Payroll database. The constructor takes
 * P60Details from the dynamic parameters. PerformPreProcessing uses them when building the REPO
 * working tables through DatabaseAdmin and reports progress. SqlWhere limits rows to employees
 * whose P14NICont row requires a P60, unless a bespoke clause replaces it. Subclasses change only
 * the description, id, parameters or selected columns. Publishing by email goes through
 * EmailPayslipsPublisher.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.EmailPayslips;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.P60
{
	public abstract class AbstractP60 : AbstractReport
	{
        /// <summary>
        /// CheckForEOYCleadown sets this field; nothing shown resets it, so once true it stays true
        /// for the instance.
        /// </summary>
        private bool AfterYearEndCleardown = false;
		/// <summary>
		/// This object is passed to BuildREPOP14NIContFromObject during pre-processing.
		/// </summary>
		private P60Details _P60Details = new P60Details();

		public override ReportType Type
		{
			get { return ReportType.P60; }
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				// Subclasses that override CompanySql or P60SQL change the columns without
				// redefining this list, because the properties are read each time it is built.
				return new List<SQLStatement>
							{
								new SQLStatement(DBType.ReportEngine, "CompanyDataSet", CompanySql),
								new SQLStatement(DBType.Payroll, "P60DataSet", P60SQL, true)
							};
			}
		}

		public override string PublishFilePrefix
		{
			get
			{
				// The prefix is the tax year plus one, followed by a single space.
				var sb = new StringBuilder();
				sb.Append((Options.TaxYear + 1) + " ");
				return sb.ToString();
			}
		}

		public override string PublishFileNameCustomisation
		{
			get { return "P60s"; }
		}

		public override string ReportDescription
		{
			// The fixed-text descriptions in the shown subclasses replace this override-based
			// value.
			get { return this.ReportDescriptionOverride; }
		}

		public virtual string CompanySql
		{
			get
			{
				return "SELECT Name, Address1, Address2, Address3, Address4, Address5, TaxEmployerRef, TaxDistrictNo, TaxDistrictName FROM Company";
			}
		}

		public virtual string P60SQL
		{
			get
			{
				// The text starts with " SELECT " and has no WHERE clause. PEGP35CS relies on that
				// single "SELECT " to insert extra columns. Employees anchors the query, and every
				// other table is outer joined, so employees missing CompanyCosts, P14NICont or
				// Employees2 rows still come through with nulls.
				return
				   " SELECT CompanyCosts.Week1 AS CoCostsWeek1, CompanyCosts.TaxCode, CompanyCosts.GrossTaxableYTD, CompanyCosts.PreviousEmploymentGrossTaxable, "
				   + " CompanyCosts.TaxPaidYTD, CompanyCosts.PreviousEmploymentTaxPaid AS CoCostsPreviousEmploymentTaxPaid, CompanyCosts.SSPYTD, CompanyCosts.SMPYTD, CompanyCosts.StudentLoanYTD, "
				   + " CompanyCosts.TaxCreditYTD, CompanyCosts.SAPYTD, CompanyCosts.SPPYTD, CompanyCosts.ASPPYTD, CompanyDepartments.DepartmentID, "
				   + " CompanyDepartments.DepartmentName, Employees.ActiveStatus, Employees.NewEmployee, Employees.EmployeeCode, Employees.Surname, "
				   + " Employees.Forename1, Employees.Forename2, Employees.NINo, Employees.Title, Employees.PreviousEmploymentGross, "
				   + " Employees.PreviousEmploymentTaxPaid, Employees.Address1, Employees.Address2, Employees.Address3, "
				   + " Employees.Address4, Employees.Address5, Employees.CurrentTaxCode, Employees.Week1, Employees.Class1A, "
				   + " Employees.InitialGrossTaxableYTD, Employees.InitialTaxPaidYTD, Employees.InitialSSPYTD, Employees.InitialSMPYTD, Employees.InitialStudentLoan, "
				   + " Employees.InitialTaxCredit, Employees.InitialSAPYTD, Employees.InitialSPPYTD, Employees.InitialASPPYTD, P14NICont.EmployeeNo, P14NICont.NILet1, "
				   + " P14NICont.Earnings1a1, P14NICont.Earnings1b1, P14NICont.Earnings1c1, P14NICont.Earnings1d1, P14NICont.EesAndErsContsPayable1, "
				   + " P14NICont.EesContsPayable1, P14NICont.NILet2, P14NICont.Earnings1a2, P14NICont.Earnings1b2, P14NICont.Earnings1c2, P14NICont.Earnings1d2, "
				   + " P14NICont.NILet3, P14NICont.Earnings1a3, P14NICont.Earnings1b3, P14NICont.Earnings1c3, P14NICont.Earnings1d3, P14NICont.EesContsPayable3, "
				   + " P14NICont.NILet4, P14NICont.Earnings1a4, P14NICont.Earnings1b4, P14NICont.Earnings1c4, P14NICont.Earnings1d4, P14NICont.EesContsPayable4, "
				   + " P14NICont.EesContsPayable2, P14NICont.WidowsOrphans, P14NICont.Week53Ind, P14NICont.WeeklyPaid, P14NICont.P60Required, Employees.EMailAddress, "
				   + " Employees.DOB, Employees.Male, P14NICont.Scon1, P14NICont.Scon2, P14NICont.Scon3, P14NICont.Scon4, "
				   + " CompanyCosts.SLYearToDate, CompanyCosts.PGLYearToDate, Employees2.InitialSL, Employees2.InitialPGL, Employees2.InitialSPBPYTD, "
				   + " CompanyCosts.SPBPYTD, Employees2.InitialSNCPYTD, CompanyCosts.SNCPYTD FROM (((((CompanyDepartments RIGHT OUTER JOIN "
				   + " Employees ON CompanyDepartments.DepartmentID = Employees.DepartmentNo) LEFT OUTER JOIN "
				   + " EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN P14NICont ON Employees.EmployeeNo = P14NICont.EmployeeNo) LEFT OUTER JOIN "
				   + " CompanyCosts ON Employees.EmployeeNo = CompanyCosts.EmployeeNo) LEFT OUTER JOIN "
				   + " Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) ";
			}
		}

		public AbstractP60(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{


			// Without dynamic parameters, the empty P60Details from the field initializer is kept.
			if (options.DynamicParameters != null)
			{
				_P60Details = options.DynamicParameters.GetParamValueObject<P60Details>("P60Details");
			}
		}

		public override string SqlWhere
		{
			get
			{
				// A non-blank BespokeWhereClause replaces the whole filter, including the
				// P60Required condition. Otherwise the access-level, employee and additional
				// selection fragments are appended in that order, and each helper is given the
				// builder built so far.
				if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
				{
					var strSqlWhere = new StringBuilder();
					strSqlWhere.Append(GetAccessLevelSQL(strSqlWhere));
					strSqlWhere.Append(GetEmployeeSelectionSQL(strSqlWhere));
					strSqlWhere.Append(GetAdditionalSelectionSQL(strSqlWhere));

					// For example, if all three fragments are empty, the result is only the
					// P14NICont condition, with no leading AND.
					if (!string.IsNullOrWhiteSpace(strSqlWhere.ToString()))
					{
						strSqlWhere.Append(" AND ");
					}
					// An employee with no P14NICont row gets a null EmployeeNo from the outer
					// join, which fails "> 0", so only employees with a P14NICont row flagged
					// P60Required remain.
					strSqlWhere.Append(" (P14NICont.EmployeeNo > 0 AND P14NICont.P60Required = true) ");

					return strSqlWhere.ToString();
				}
				return Options.BespokeWhereClause;
			}
		}

		public override bool PerformPreProcessing()
		{
			// The table builds run only when the base pre-processing succeeds. Otherwise progress
			// jumps to 75 and false is returned without touching the REPO tables.
			if (base.PerformPreProcessing())
			{
				try
				{
					// The REPO tables are built in this sequence: employees, Employees2,
					// departments, company costs, then P14NICont. Progress is reported at 63, 68
					// and 75 percent.
					DatabaseAdmin dba = new DatabaseAdmin(Options);
					base.PerformPreProcessing();

					//--------------
					// Create REPOEmployees table
					//--------------
					dba.CreateREPOEmployees();

					//--------------
					// Create REPOEmployees2 table
					//--------------
					dba.CreateREPOEmployees2();

					//--------------
					// Create REPODepartments
					//--------------
					dba.CreateREPOCompanyDepartments();
					ReportPercentageCompleted(63);

					//--------------
					// Create REPOPayments - Contains data from CompanyCosts
					//--------------
					dba.CreateREPOCompanyCosts(Options, true);
					ReportPercentageCompleted(68);

					//--------------
					// Create REPOP14NICont table - Merge from P14NICont and P14NIContHist
					//--------------
					dba.BuildREPOP14NIContFromObject(Options, _P60Details);
					// The P60Details read in the constructor decide how the merged P14NICont table
					// is built.
					ReportPercentageCompleted(75);

					return true;
				}
				catch (Exception e)
				{
					// Any exception from the builds is shown in a modal message box and turned
					// into a false result, so callers see failure and not an exception. Progress
					// stays at the last reported value.
					MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message,
									"Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			// Update ProgressBar
			ReportPercentageCompleted(75);
			return false;
		}
		/// <summary>
		/// Where clause for the p14nicont table.
		/// </summary>
		/// <returns></returns>
		private string getP14NIWhere()
		{
			// A non-blank additional selection is used on its own, and all the tax-year branches
			// below are skipped. The branches are joined by OR.
			var strSqlWhere = new StringBuilder();

            // This check must run before the branches are built, because it sets
            // AfterYearEndCleardown, which decides whether the two new-employee branches are
            // added.
            CheckForEOYCleadown();

			strSqlWhere.Append(GetAdditionalSelectionSQL(strSqlWhere));
			if (string.IsNullOrWhiteSpace(strSqlWhere.ToString()))
			{
				// To deal with the payroll bug in ver 7 where the p14ni cont records had periodno of next year
				// get those prior to tax year end so do not take into account left date
				strSqlWhere.Append("(EmployeePayments.PayrunPeriodNo\\1000 = " + Options.TaxYear + " ");
				// PayrunPeriodNo\1000 is integer division that keeps the part above the last three
				// digits; for example, 7053 gives 7. The first branch takes non-new employees who
				// are not leavers or who finished after 5 April of the tax year, with the date
				// formatted as MM/dd/yyyy between # signs.
				strSqlWhere.Append("AND (Employees.ActiveStatus <> " + (int)ActiveStatus.Leaver + " OR Employees.FinishDate > #" + new DateTime(Options.TaxYear, 4, 5).ToString("MM/dd/yyyy") + "#) ");
				strSqlWhere.Append("AND Employees.NewEmployee = false ) ");

				// Then get any in the tax year derived from last periodno+
				strSqlWhere.Append(" OR (EmployeePayments.PayrunPeriodNo\\1000 = " + Options.TaxYear + " ");
				// The second branch is the same year and non-new test, but it accepts non-leavers
				// or a null finish date.
				strSqlWhere.Append("AND (Employees.ActiveStatus <> " + (int)ActiveStatus.Leaver + " OR Employees.FinishDate IS NULL) ");
				strSqlWhere.Append("AND Employees.NewEmployee = false ) ");

                // The two new-employee branches are added only when no cleardown was detected.
                // Both require at least one positive initial year-to-date or previous-employment
                // figure.
                if (!AfterYearEndCleardown)
                {
                    // Then get starter records from for the new employee from org in tax year
                    strSqlWhere.Append(" OR (EmployeePayments.PayrunPeriodNo\\1000 = " + Options.TaxYear + " ");
                    // The third branch uses a fixed finish-date cutoff in place of the tax-year
                    // date.
                    strSqlWhere.Append("AND (Employees.ActiveStatus <> " + (int)ActiveStatus.Leaver + " OR Employees.FinishDate > #" + new DateTime(1999, 04, 05).ToString("MM/dd/yyyy") + "#) ");
                    strSqlWhere.Append("AND Employees.NewEmployee = true  ");
                    strSqlWhere.Append("AND (InitialGrossTaxableYTD > 0 OR InitialNIEarnings1aYTD > 0 OR InitialNIEarnings1bYTD > 0 ");
                    strSqlWhere.Append("OR InitialNIEarnings1cYTD > 0 OR InitialNIEarnings1d > 0 OR InitialEmployerNIYTD > 0 ");
                    strSqlWhere.Append("OR InitialEmployeeNIYTD > 0 OR InitialTaxPaidYTD > 0 ");
                    strSqlWhere.Append("OR InitialSSPYTD > 0 OR InitialSMPYTD > 0 OR InitialNIRebateYTD > 0 ");
                    strSqlWhere.Append("OR InitialSAPYTD > 0 OR InitialSPPYTD > 0 OR InitialASPPYTD > 0 ");
                    strSqlWhere.Append("OR PreviousEmploymentGross > 0 OR Employees.PreviousEmploymentTaxPaid > 0 ");
                    strSqlWhere.Append("OR InitialTaxCredit > 0 OR InitialStudentLoan > 0 )) ");

                    // Then get any with no org records taken into account
                    strSqlWhere.Append("OR (EmployeePayments.PayrunPeriodNo\\1000 = " + Options.TaxYear + " ");
                    // The fourth branch differs from the third only here: it accepts non-leavers
                    // or a null finish date instead of the cutoff.
                    strSqlWhere.Append("AND (Employees.ActiveStatus <> " + (int)ActiveStatus.Leaver + " OR Employees.FinishDate IS NULL) ");
                    strSqlWhere.Append("AND Employees.NewEmployee = true  ");
                    strSqlWhere.Append("AND (InitialGrossTaxableYTD > 0 OR InitialNIEarnings1aYTD > 0 OR InitialNIEarnings1bYTD > 0 ");
                    strSqlWhere.Append("OR InitialNIEarnings1cYTD > 0 OR InitialNIEarnings1d > 0 OR InitialEmployerNIYTD > 0 ");
                    strSqlWhere.Append("OR InitialEmployeeNIYTD > 0 OR InitialTaxPaidYTD > 0 ");
                    strSqlWhere.Append("OR InitialSSPYTD > 0 OR InitialSMPYTD > 0 OR InitialNIRebateYTD > 0 ");
                    strSqlWhere.Append("OR InitialSAPYTD > 0 OR InitialSPPYTD > 0 OR InitialASPPYTD > 0 ");
                    strSqlWhere.Append("OR PreviousEmploymentGross > 0 OR Employees.PreviousEmploymentTaxPaid > 0 ");
                    strSqlWhere.Append("OR InitialTaxCredit > 0 OR InitialStudentLoan > 0 )) ");
                }
			}

			return strSqlWhere.ToString();
		}

        private void CheckForEOYCleadown()
        {
            // Check for end of year cleardown
            // - For weekly the last run is for week 53 of the old year which will be Year+53
            // - For monthly the last run is for week 12 or 13 of one year less than the year, so Year+13
            // - If the option pay date is prior to the end of the previous year then we know that the year in question
            // unfortunately no way round it with the SQL, so do it with flags.
            int payYear;

            // MonthNo wins whenever it is non-zero, and WeekNo is used only when MonthNo is 0. The
            // year is the period number divided by 1000 and rounded down. For example, MonthNo
            // 7013 gives 7; with TaxYear 8 that is earlier, so the flag is set.
            if (Options.MonthNo != 0)
            {
                payYear = (int)Math.Floor((decimal)Options.MonthNo / 1000);
            }
            else
            {
                payYear = (int)Math.Floor((decimal)Options.WeekNo / 1000);
            }

            if (payYear < Options.TaxYear)
            {
                AfterYearEndCleardown = true;
            }
        }

		public override void PopulateReportParameters(LocalReport report)
		{
			// EmailFilter is passed as text. SetParameters receives only this one value, so a
			// subclass that adds parameters has to supply EmailOption again itself.
			var emailOptionParameter = new ReportParameter("EmailOption", Options.EmailFilter.ToString());
			report.SetParameters(new ReportParameter[] { emailOptionParameter });
		}

		public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
		{
			// The additional page is created by ReportFactory from the type, prerequisites,
			// options and name passed in, without changing them.
			return ReportFactory.Make(type, preReq, options, reportName);
		}

		protected override bool LaunchEmailPayslips(string reportName)
		{
			// PublishPDFType is set to EmailPayslips before this report is handed to the
			// publisher, and the export result becomes the success flag.
			PublishPDFType = PublishType.EmailPayslips;
			var emailPayslipsPublisher = new EmailPayslipsPublisher(this);
			return emailPayslipsPublisher.ExportToPDFForPublish(reportName);
		}
	}
}
