/*
 * Base class for credit transfer reports. It holds the SQL text shared by its subclasses and
 * stages the working REPO tables before any report runs. ProduceReport runs once for each company
 * bank account that needs a report. For each account it stores the bank number in _CompanyBankNo,
 * prepares and creates the first page itself, and builds each further page through the factory
 * with the same bank number. Throughout, it reports progress percentages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.Credits
{
	/// <summary>
	/// Every subclass reports its type as Credits, so the factory call in MakeAdditionalPage
	/// creates more credit pages.
	/// </summary>
	public abstract class AbstractCredits : AbstractReport
	{
		public override ReportType Type
		{
			get { return ReportType.Credits; }
		}

		public override string ReportDescription
		{
			get { return ReportDescriptionOverride; }
		}

		/// <summary>
		/// Builds the tax year, then one space, then the period string, so published files for the
		/// same year and period share a prefix.
		/// </summary>
		public override string PublishFilePrefix
		{
			get
			{
				StringBuilder strPublish = new StringBuilder();
				strPublish.Append(Options.TaxYear);
				strPublish.Append(" ");
				strPublish.Append(OpenSpacePeriodString);
				return strPublish.ToString();
			}
		}

		/// <summary>
		/// Defaults to 1 and is overwritten for each bank in ProduceReport. NatWestCalcSQL and the
		/// subclasses' SqlWhere read it when they are evaluated, so they pick up whichever bank is
		/// currently being produced.
		/// </summary>
		public int _CompanyBankNo = 1;

		public AbstractCredits(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
		{
			return ReportFactory.Make(type, preReq, options, reportName);
		}

		public virtual string CompanySql
		{
			get
			{
				return
					"SELECT Name, Address1, Address2, Address3, Address4, Address5, CurrentTaxYear, TaxDistrictNo, TaxDistrictName, TaxAccountNumber, NoEmployees, NoEmployeesCurrent,EnhancedHolidayEnabled, EmploymentAllowance, PreferencesString, ReportOptionsString, TaxEmployerRef FROM Company";
			}
		}

		/// <summary>
		/// The right outer join keeps every payment row even when no employee row matches. The text
		/// has no WHERE clause of its own.
		/// </summary>
		public string ChequeScheduleSQL
		{
			get
			{
				return
					"SELECT Employees.ActiveStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, EmployeePayments.ActualPayTP,CompanyDepartments.DepartmentName FROM ((Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) RIGHT OUTER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ";
			}
		}

		/// <summary>
		/// Ends with a space, so text appended directly after it stays a separate token.
		/// </summary>
		public string RBSCreditsSQL
		{
			get
			{
				return
					"SELECT EmployeePayments.EmployeeNo, Banks.Name, Banks.Address1, Banks.Address2, Banks.Address3, Banks.Address4, Banks.Address5, CompanyBanks.CompanyBankNo, CompanyBanks.AccountName, CompanyBanks.BankSpare1, CompanyBanks.BankSpare2, CompanyBanks.AccountNo AS CompBankAccNo, CompanyBanks.BankSortCode, CompanyBanks.AccountName, EmployeeAdjustments.CalculatedValue, EmployeeBanks.BankNo, EmployeeBanks.SortCode, EmployeeBanks.AccountName AS EmpsAccountName, EmployeeBanks.AccountNo, EmployeeBanks.BACSRef, EmployeeBanks.BankSpare1 AS EmpsBankSpare1, Employees.ActiveStatus, Employees.CurrentPayMethod, Employees.BankReference, EmployeePayments.ActualPayTP, Employees.Surname, Employees.Forename1, Employees.EmployeeNo AS EmpEmpno FROM ((Employees LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) RIGHT OUTER JOIN ((((Banks RIGHT OUTER JOIN CompanyBanks ON Banks.SortCode = CompanyBanks.BankSortCode) RIGHT OUTER JOIN EmployeeBanks ON CompanyBanks.CompanyBankNo = EmployeeBanks.FromCompanyBankNo) LEFT OUTER JOIN EmployeeAdjustments ON EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo AND EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo) RIGHT OUTER JOIN EmployeePayments ON EmployeeBanks.EmployeeNo = EmployeePayments.EmployeeNo) ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ";
			}
		}

		public string NatWestAutoPaySQL
		{
			get
			{
				return
					" SELECT CompanyBanks.AccountNo AS CompanyBanksAccountNo, CompanyBanks.AccountName, CompanyBanks.BankSpare2 AS CompanyBanksBankSpare2, " +
					" EmployeeAdjustments.CalculatedValue, EmployeeBanks.BankNo, EmployeeBanks.AccountNo AS EmployeeBanksAccountNo, EmployeeBanks.BankSpare1, " +
					" EmployeeBanks.BankSpare2 AS EmployeeBanksBankSpare2, EmployeePayments.ActualPayTP, Employees.ActiveStatus, Employees.EmployeeCode, " +
					" Employees.Surname, Employees.Forename1, Employees.Forename2, Banks.Branch  FROM " +
					" ((((CompanyBanks LEFT OUTER JOIN  Banks ON CompanyBanks.BankSortCode = Banks.SortCode) RIGHT OUTER JOIN " +
					" EmployeeBanks ON CompanyBanks.CompanyBankNo = EmployeeBanks.FromCompanyBankNo) LEFT OUTER JOIN " +
					" EmployeeAdjustments ON EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo AND " +
					" EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo) RIGHT OUTER JOIN  (EmployeePayments LEFT OUTER JOIN " +
					" Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) ON EmployeeBanks.EmployeeNo = EmployeePayments.EmployeeNo) ";
			}
		}

		/// <summary>
		/// Sums actual pay and calculated adjustment values for one company bank. In SQL, AND binds
		/// tighter than OR, so the WHERE clause is two alternatives. The first keeps rows where
		/// ActualPayTP is above 0. The second keeps rows where the adjustment is negative. Both
		/// alternatives carry the same pay method, bank, active and last-paid tests.
		/// </summary>
		public string NatWestCalcSQL
		{
			get
			{
				return
					" SELECT SUM(EmployeePayments.ActualPayTP) AS TotalActualPay, SUM(EmployeeAdjustments.CalculatedValue) AS TotalCalcPay " +
					" FROM (((((EmployeePayments INNER JOIN " +
					" EmployeeBanks ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo) LEFT OUTER JOIN " +
					" EmployeeAdjustments ON EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo AND EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo) LEFT OUTER JOIN " +
					" Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) INNER JOIN " +
					" CompanyBanks ON EmployeeBanks.FromCompanyBankNo = CompanyBanks.CompanyBankNo) INNER JOIN " +
					" Banks ON CompanyBanks.BankSortCode = Banks.SortCode) " +
					" WHERE (EmployeePayments.ActualPayTP > 0) AND (EmployeePayments.PayMethod = '2') AND (EmployeePayments.PayMethod = '2') AND (EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo + ") AND " +
					" (EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo +
					")  AND (Employees.ActiveStatus = 1) AND (Employees.LastPayRun <> Employees.LastPaid) AND (Employees.LastPaid <> 2015001) AND " +
					" (Employees.LastPaid <> 2015101) AND (Employees.CurrentPayMethod = '2') OR " +
					" (EmployeePayments.PayMethod = '2') AND (EmployeePayments.PayMethod = '2') AND (EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo + ") AND (EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo + ") AND " +
					" (Employees.ActiveStatus = 1) AND (Employees.LastPayRun <> Employees.LastPaid) AND (Employees.LastPaid <> 2015001) AND (Employees.LastPaid <> 2015101) AND (Employees.CurrentPayMethod = '2') AND " +
					" (EmployeeAdjustments.CalculatedValue < 0) ";
			}
		}

		#region PreProcessing
		/// <summary>
		/// Does nothing further when the inherited pre-processing fails. Otherwise it builds the
		/// REPO tables in order: departments, employees, banks, employee banks and cost centres
		/// come before the payment and pay/deduction tables. An exception shows a message box and
		/// falls through to report 70 and return false.
		/// </summary>
		public override bool PerformPreProcessing()
		{
			var addSel = new StringBuilder();
			addSel.Append(GetAdditionalSelectionSQL(addSel));
			string addSelectionSQL = addSel.ToString();

			var admin = new DatabaseAdmin(Options);
			if (base.PerformPreProcessing())
			{
				try
				{
					admin.CreateREPOCompanyDepartments();
					admin.CreateREPOEmployees();
					ReportPercentageCompleted(60);
					admin.CopyCompanyBanks();
					admin.CopyBanks();
					ReportPercentageCompleted(65);
					admin.CreateREPOEmployeeBanks();
					admin.CopyCostCentresToREPO();
					ReportPercentageCompleted(70);
					// The payment table is built from the all-periods string, while the
					// pay/deductions table gets the earnings-only string.
					String reportType = GetPeriodString(PeriodStringType.All_Periods);
					admin.CreateREPOPaymentTable(Options, PreRequisites, reportType, addSelectionSQL);
					ReportPercentageCompleted(75);
					reportType = GetPeriodString(PeriodStringType.Earnings_Only);
					admin.CreateREPOPayDedsTable(Options, reportType);
					ReportPercentageCompleted(55);
					return true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(@"Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, @"Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			ReportPercentageCompleted(70);

			return false;
		}

		#endregion
		public override bool ProduceReport()
		{
			List<int> bankNumbersUsed;
			bool success = true;

			bankNumbersUsed = new List<int>();
			GetActiveCompanyBankAccounts(bankNumbersUsed);

			// Integer division splits 20 percent across three steps for each page of each bank.
			// For example, 2 pages and 1 bank give 20 / 6 = 3. Any product above 20 gives 0.
			int pagePercent = (20 / (Pages.Count * bankNumbersUsed.Count * 3));
			int actualPercent = 75;
			ReportPercentageCompleted(actualPercent);

			foreach (int bankNo in bankNumbersUsed)
			{
				// Must be set before PrepareReport, because this instance's SQL reads
				// _CompanyBankNo when it is built.
				_CompanyBankNo = bankNo;
				if (Pages != null)
				{
					// Reset for each bank, so the first page of every bank's set goes through
					// PrepareReport and CreateReport on this instance, and every later page is
					// built as an additional page.
					Options.FirstPage = true;
					Pages.ForEach(name =>
					{
						// Once any first page fails to prepare, the flag skips every remaining
						// page for this bank and all later banks. The bank loop itself still
						// completes.
						if (success)
						{
							if (Options.FirstPage)
							{
								if (PrepareReport(name))
								{
									actualPercent += pagePercent;
									ReportPercentageCompleted(actualPercent);

									CreateReport(name);

									actualPercent += pagePercent;
									ReportPercentageCompleted(actualPercent);
								}
								else
								{
									success = false;
								}

								Options.FirstPage = false;
							}
							else
							{
								// The factory creates a fresh report for the page name. That
								// report shares this report's ReportEntry.
								var report = MakeAdditionalPage(Type, PreRequisites, Options, name);
								AbstractReport abstractReport = (AbstractReport)report;
								abstractReport.ReportEntry = ReportEntry;

								// The new instance starts with the default bank number, so it is
								// given the current one before it builds its SQL.
								if (report is AbstractCredits)
								{
									((AbstractCredits)report).SetCompanyBankNo(_CompanyBankNo);
								}

								actualPercent += pagePercent;
								ReportPercentageCompleted(actualPercent);

								if (report != null)
								{
									// When DontShowPage is set, the page is not produced.
									// Otherwise only a page that produces successfully is kept,
									// and its viewers are added to this report's viewers.
									if (!Options.DontShowPage && report.ProduceReportAsAdditionalPage(name))
									{
										ExtraPageReports.Add((AbstractReport)report);
										Viewers.AddRange(report.Viewers);
									}

									actualPercent += pagePercent;
									ReportPercentageCompleted(actualPercent);
								}
							}
						}
					});
				}
				ReportPercentageCompleted(95);
			}
			return success;
		}

		private void SetCompanyBankNo(int companyBankNo)
		{
			this._CompanyBankNo = companyBankNo;
		}

		/// <summary>
		/// Checks company bank numbers 1 to 6 against the current week and month. For example, if
		/// only banks 2 and 5 need a report, the list is [2, 5]. If none qualify, bank 1 is used,
		/// so at least one pass is made.
		/// </summary>
		private void GetActiveCompanyBankAccounts(List<int> bankNumbersUsed)
		{
			var admin = new DatabaseAdmin(Options);

			for (int i = 1; i <= 6; i++)  // Collects the Company Accounts for this company that are valid to use.
			{
				if (admin.CompanyBankReportNeeded(i, Options.WeekNo, Options.MonthNo))
				{
					bankNumbersUsed.Add(i);
				}
			}
			if (bankNumbersUsed.Count == 0)
			{
				bankNumbersUsed.Add(1);  // Make sure we have 1 report to run
			}
		}

		// Returns the correct page title for the report.
		public override string GetDisplayName(int pageCount)
		{
			// Override titles apply only when the output is not a file. An empty override name
			// gives "Report n", numbered from 1.
			if (OverrideReportPageTitles && Options.OutputDestination != Output_Destination.File)
			{
				if (OverridePageName == "")
				{
					return @"Report " + (pageCount + 1);
				}
				return OverridePageName;
			}
			// The modulo cycles through the page names as the same page set repeats for each bank.
			// For example, with 2 pages, pageCount 3 gives index 1, the second name.
			int i = pageCount % Pages.Count;
			return Pages[i];
		}
	}
}
