/*
 * Defines the second page of the P11 working sheet. It shares page one's file prefix, datasets and
 * empty-table padding, but sorts by PayrunPeriodNo and sends no TaxYear parameter. Its
 * preprocessing also calls BuildREPOP14NIContFromObject with the P60Details taken from the
 * options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
	public class P11WorkingSheetPage2 : AbstractMulti
	{
		/// <summary>
		/// Starts as an empty P60Details, so the field is set even when Options.DynamicParameters
		/// is null; otherwise the constructor replaces it with the "P60Details" entry.
		/// </summary>
		private P60Details _P60Details = new P60Details();

		public P11WorkingSheetPage2(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
			: base(preRequisites, options, operatorId)
		{
			if (options.DynamicParameters != null)
			{
				this._P60Details = options.DynamicParameters.GetParamValueObject<P60Details>("P60Details");
			}
		}


		public override string ReportDescription
		{
			get { return "P11 Working Sheet"; }
		}

		/// <summary>
		/// Uses the same format as page one: the tax year, then " Week a-b" and/or " Month a-b",
		/// built from the last two digits of each period number.
		/// </summary>
		public override String PublishFilePrefix
		{
			get
			{
				var sb = new StringBuilder();
				sb.Append(this.Options.TaxYear);

				if (this.Options.WeekNo > 0)
				{
					sb.Append(" Week " + this.Options.WeekNo % 100 + "-" + this.Options.HistoryWeekTo % 100);
				}

				if (((this.Options.MonthNo > 0) && (this.Options.WeekNo > 0)))
				{
					sb.Append(" &");
				}

				if (this.Options.MonthNo > 0)
				{
					sb.Append(" Month " + this.Options.MonthNo % 100 + "-" + this.Options.HistoryMonthTo % 100);
				}

				return sb.ToString();
			}
		}

		public override Int32 ReportId
		{
			get { return 425; }
		}		

		public override void PopulateReportParameters(LocalReport report)
		{
			var param1 = new ReportParameter("WeekToNo", this.Options.HistoryWeekTo.ToString((IFormatProvider)null));
			var param2 = new ReportParameter("MonthToNo", this.Options.HistoryMonthTo.ToString((IFormatProvider)null));

			report.SetParameters(new[] { param1, param2 });
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return
				new List<SQLStatement>
					(
						new[]
							{
								new SQLStatement(DBType.Microsoft, "MainDataSet", CompanySQL),
								new SQLStatement(DBType.Memory, "P11DataSet", P11SQL, true)
							}
					);
			}
		}

		/// <summary>
		/// Uses the same keys as page one, except that periods are ordered by
		/// EmployeePayments.PayrunPeriodNo. Unmatched values fall back to department then name.
		/// </summary>
		public override string GetSortOrder()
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
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";

			else
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";
		}

		/// <summary>
		/// Runs the base preprocessing first and builds the P14 NI data from _P60Details only when
		/// it returns true. A false base result returns false with no message. An exception from
		/// either step is shown in a message box and also returns false. The DatabaseAdmin is
		/// created outside the try, so a failure there propagates to the caller.
		/// </summary>
		public override bool PerformPreProcessing()
		{
			var dBAdmin = new DatabaseAdmin(Options);

			try
			{
				if (base.PerformPreProcessing())
				{					

                    dBAdmin.BuildREPOP14NIContFromObject(Options, _P60Details);

					ReportPercentageCompleted(75);
					return true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		/// <summary>
		/// Pads each empty table with one blank row, as page one does, so every dataset has at
		/// least one row to bind.
		/// </summary>
		public override List<DataTable> SetDataSources(Int32 EmployeeNo)
		{
			List<DataTable> tables = base.SetDataSources(EmployeeNo);

			if ((tables != null) && (tables.Count > 0))
			{
				foreach (DataTable t in tables)
				{
					if ((t != null) && (t.Rows.Count == 0))
					{
						t.Rows.Add(t.NewRow());
					}
				}
			}

			return tables;
		}
	}
}
