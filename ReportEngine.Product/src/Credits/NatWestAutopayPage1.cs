/*
 * Produces the NatWest Autopay page for a single company bank. Pre-processing first runs the
 * shared credit pre-processing. It then asks whether employee names should appear and rebuilds the
 * REPO tables it reads. The report gets a detail dataset filtered by SqlWhere and a totals dataset
 * whose WHERE clause is built into NatWestCalcSQL. The show-names answer and the bank date reach
 * the report as parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Utilities;


namespace ReportEngine.Product.ReportClasses.Credits
{
	public class NatWestAutopayPage1 : AbstractCredits
	{
		/// <summary>
		/// Holds "YES" or "NO" and defaults to "YES". Only the prompt changes it, so report pack
		/// prints always show names.
		/// </summary>
		private string _ShowNames = "YES";

		public NatWestAutopayPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		public override string ReportDescription
		{
			get { return "Nat West Autopay"; }
		}

		public override int ReportId
		{
			get { return 303; }
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
						{
							new SQLStatement(DBType.Microsoft97, @"NatWestAutoPayDataSet", NatWestAutoPaySQL, true),
							new SQLStatement(DBType.Microsoft97, @"NatWestCalcDataSet", NatWestCalcSQL)
						};
			}
		}

		public override string SqlWhere
		{
			get
			{
				var additionalSelectionSql = new StringBuilder();
				additionalSelectionSql.Append(base.SqlWhere);

				if (!string.IsNullOrWhiteSpace(additionalSelectionSql.ToString()))
				{
					additionalSelectionSql.Append(@" AND ");
				}

				// Keeps active employees who either have positive pay or have a negative
				// adjustment, matching the two alternatives summed in NatWestCalcSQL.
				additionalSelectionSql.Append(@" (EmployeePayments.ActualPayTP > 0 OR EmployeeAdjustments.CalculatedValue < 0) AND Employees.ActiveStatus = 1");

				additionalSelectionSql.Append(@" AND EmployeePayments.PayMethod = '" + 2 + @"' ");
				additionalSelectionSql.Append(@" AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo);
				additionalSelectionSql.Append(@" AND Employees.LastPayRun <> Employees.LastPaid ");
				additionalSelectionSql.Append(@" AND Employees.LastPaid <> " + Options.WeekNo + @" AND Employees.LastPaid <> " + Options.MonthNo);
				additionalSelectionSql.Append(@" AND (Employees.LastPayRun =  " + Options.WeekNo + @" OR Employees.LastPayRun = " + Options.MonthNo + @")"); 

				return additionalSelectionSql.ToString();
			}
		}

		public override string GetSortOrder()
		{
			return " Order By Employees.EmployeeCode";
		}

		public override void PopulateReportParameters(LocalReport report)
		{
			var bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
			var showNames = new ReportParameter("ShowNames", _ShowNames.ToString());
			// Using parameters to store the values for use on the reports
			report.SetParameters(new[] { bankDate, showNames });
		}

		#region PreProcessing

		/// <summary>
		/// Returns false only on Cancel. Any dialog result other than OK or Cancel returns true
		/// without changing _ShowNames or the stored parameters.
		/// </summary>
		private bool GetPromptedParametersFromForm()
		{
			if (!Options.IsReportPackPrint)
			{
				var reportParameters = new DynamicParameters();
				string caption = @"Show Employee names on the report ?";
				string description = @"Enter NO to stop employee names appearing on the report.";
				const string message = "YES";
				var messageArgs = new System.Collections.ArrayList();
				messageArgs.Add(message);
				messageArgs.Add("NO"); 
				var showNames = new DynamicParameter(caption, description, "String", "", message,
					"", "", true, false, messageArgs, true, true);
				reportParameters.Add(showNames);

				using (var parameterPromptForm = new ParameterPromptForm(reportParameters))
				{
					var dialogResult = parameterPromptForm.ShowDialog();

					if (dialogResult == DialogResult.OK)
					{
						var customParameter = (DynamicParameter)reportParameters[0];

						// Any answer other than exactly "NO" sets names on.
						if (customParameter.Value.ToString() == "NO")
						{
							_ShowNames = "NO";
						}
						else
						{
							_ShowNames = "YES";
						}

						EarnieReportParameters = reportParameters;
					}
					else if (dialogResult == DialogResult.Cancel)
					{
						return false;
					}
				}
				return true;
			}
			else
			{
				return true;  // Continue even when running a report pack so new pages can be added.
			}
		}

		/// <summary>
		/// base here is AbstractCredits.PerformPreProcessing, which already builds the REPO tables.
		/// This method then prompts and rebuilds them, copying the Banks table through REPOEditor.
		/// A Cancel returns false without reporting 70 percent, while an exception shows a message
		/// box and then reports 70.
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
					if (GetPromptedParametersFromForm())
					{
						admin.CreateREPOCompanyDepartments();
						admin.CreateREPOEmployees();
						ReportPercentageCompleted(57);
						admin.REPOEditor.CopyTableToRepo(@"Banks", "");
						admin.CreateREPOEmployeeBanks();
						ReportPercentageCompleted(63);
						String reportType = GetPeriodString(PeriodStringType.All_Periods);
						admin.CreateREPOPaymentTable(Options, PreRequisites, reportType, addSelectionSQL);
						ReportPercentageCompleted(65);
						reportType = GetPeriodString(PeriodStringType.Earnings_Only);
						admin.CreateREPOPayDedsTable(Options, reportType);
						ReportPercentageCompleted(68);
						return true;
					}
					else
					{
						return false;
					}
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
	}
}
