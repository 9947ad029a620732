/*
 * Builds the employee payment deduction list (report 830): one row per employee adjustment in a
 * pay period, with the adjustment's description and values and the employee's department.
 * Preprocessing runs the base steps, then has DatabaseAdmin create the deductions table for the
 * selected pay periods, copy the employee adjustments for those periods and fill the company
 * adjustment table; the query then runs with the inherited SqlWhere. Rows are sorted by adjustment
 * display order first, so each deduction type is grouped together. The period, order, detail level
 * and leavers setting go to the report as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;

using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Summary
{
	/// <summary>
	/// Rpt50 Employee Payment Deduction - derived from All Adjustment list
	/// </summary>
	public class EmployeePaymentDeductions : AbstractSummary
	{
		#region Constructors

		public EmployeePaymentDeductions(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		#endregion

		#region Properties

        public override string ReportDescription
        {
            get
            {
                return "Employee Payment Deduction";
            }
        }

        public override int ReportId
        {
            get
            {
                return 830;
            }
        }

		/// <summary>
		/// Populates the report parameters.
		/// </summary>
		/// <param name="report">The report.</param>
		public override void PopulateReportParameters(LocalReport report)
		{
			// DetailLevel and Leavers come from the prerequisites, WeekNo and MonthNo are the
			// inherited period values as given, and Order is the SortOrder member name.
			ReportParameter paramDetailLevel = new ReportParameter("DetailLevel", this.PreRequisites.DeptCoTotals.ToString());
			ReportParameter paramWeekNo = new ReportParameter("WeekNo", WeekPeriodNo);
			ReportParameter paramMonthNo = new ReportParameter("MonthNo", MonthPeriodNo);
			ReportParameter paramOrder = new ReportParameter("Order", this.Options.Order.ToString());
            ReportParameter paramLeavers = new ReportParameter("Leavers", this.PreRequisites.LeaversOnSummary.ToString());

            ReportParameter[] parameters = new ReportParameter[] { paramDetailLevel, paramWeekNo, paramMonthNo, paramOrder,paramLeavers };
			
            report.SetParameters(parameters);
		}

		#endregion

		#region Methods
        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Company details come from the Admin database and the deduction rows from the
                // Data database.
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Admin, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Data, "PayDedDataSet", PayDedSQL,true),
                    
                };
            }
        }

		#region Where String SQL

		/// <summary>
		/// Gets the pay ded SQL.
		/// </summary>
		/// <value>The pay ded SQL.</value>
		public virtual string PayDedSQL
		{
			get
			{
				// Adjustments are inner joined to payments on period and employee, so each row
				// needs a payment for the same period. The RIGHT OUTER JOIN keeps adjustments with
				// no CompanyAdjustments entry, leaving their description and display order null.
				// Departments and employees are left joined, so a missing match blanks those
				// columns instead of dropping the row.
				return " SELECT CompanyAdjustments.Description, EmployeeAdjustments.AdjustmentNo, EmployeeAdjustments.CalculatedValue, "
				       + " EmployeeAdjustments.CurrentBalance,  EmployeePayments.PayrollDate, "
				       + " Employees.ActiveStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, "
				       + " CompanyDepartments.DepartmentName, CompanyAdjustments.DisplayOrder, EmployeeAdjustments.ValueToDate "
				       + " FROM ((CompanyAdjustments RIGHT OUTER JOIN " + " ((EmployeeAdjustments INNER JOIN "
				       + " EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo AND "
				       + " EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " + " CompanyDepartments ON "
				       + " EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ON " +
				       " CompanyAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo) LEFT OUTER JOIN " +
				       " Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) ";
			}
		}

		#endregion

		#region Where String

		public override string GetSortOrder()
		{
			// Cost-centre options sort like the department ones because this query joins
			// departments only; EmpCode and any other unlisted option use department then employee
			// code.
			switch (this.Options.Order)
			{
				case SortOrder.PayrollNumber:
					return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.EmployeeCode ";

				case SortOrder.SurnameOrder:
					return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.Surname, Employees.Forename1, Employees.EmployeeCode ";

				case SortOrder.DepartmentOrder:
				case SortOrder.CostcentreOrder:
					return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";

				case SortOrder.DepartmentSurnameOrder:
				case SortOrder.CostcentreSurnameOrder:
					return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode ";

				default:
					return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
			}
		}
		#endregion

		#region Pre-Processing

		public override bool PerformPreProcessing()
		{
			DatabaseAdmin dbAdmin = new DatabaseAdmin(this.Options);
			if (base.PerformPreProcessing() == true)
			{
				try
				{
					String periodString = this.GetPeriodString(PeriodStringType.PayDates);
					
					periodString = this.GetPeriodString(PeriodStringType.PayPeriods);
					// The deductions table is created for the pay-period string, then employee
					// adjustments for the same periods are copied, before the company adjustment
					// table is populated.
					dbAdmin.CreateREPOPayDedsTable(this.Options, periodString);

					// Pop PayDedREPO with data.
					periodString = this.GetPeriodString(PeriodStringType.PayPeriods);
					dbAdmin.CopyEmployeeAdjustments(periodString);

				    dbAdmin.PopulateCompanyAdjustmentTable();

					return true;
				}
				catch (Exception ex)
				{
					// Any exception is shown to the user and the method returns false, as it does
					// when the base step fails.
					this.ShowPreprocessingErrorMessage(ex);
				}
			}

			return false;
		}

		#endregion

		#endregion
	}
}
