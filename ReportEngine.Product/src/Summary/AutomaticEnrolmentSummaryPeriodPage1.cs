/*
 * Builds the automatic enrolment summary for a pay period (report 777). Preprocessing first runs
 * the base steps. It then has DatabaseAdmin copy employee AE information and create pension funds,
 * reporting progress up to 75 percent. The query joins each employee payment to its employee and
 * to the AE record for the same period, adding fund, department and cost centre names where they
 * exist. SqlWhere keeps only records whose TPExclusionReason is 1 and appends the inherited
 * filter, GetSortOrder follows the chosen sort option, and the period, tax year and order go to
 * the report as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Summary
{
	/// <summary>
	/// Rpt 777
	/// </summary>
	public class AutomaticEnrolmentSummaryPeriodPage1 : AbstractSummary
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AutomaticEnrolmentSummaryPeriodPage1"/> class.
		/// </summary>
		/// <param name="preRequisites">The pre requisites.</param>
		/// <param name="options">The options.</param>
		public AutomaticEnrolmentSummaryPeriodPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the report desc.
		/// </summary>
		/// <value>The report desc.</value>
		public override string ReportDescription
		{
			get
			{
				return "Automatic Enrolment Summary Period";
			}
		}

		/// <summary>
		/// Gets the report id.
		/// </summary>
		/// <value>The report id.</value>
		public override int ReportId
		{
			get
			{
				return 777;
			}
		}

		/// <summary>
		/// Gets the SQL statements.
		/// </summary>
		/// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Header rows come from the Admin database, while the AE rows are read from the
                // Data database.
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Admin, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Data, "AutoEnrolmentDataSet", AutomaticEnrolmentSummarySQL, true)
                };
            }
        }

		#region Where String SQL

		/// <summary>
		/// Gets the SQL where.
		/// </summary>
		/// <value>The SQL where.</value>
		public override string SqlWhere
		{
			get
			{
                StringBuilder activeString = new StringBuilder();
                // The exclusion-reason test always comes first, so AND is always placed between it
                // and the inherited filter from base.SqlWhere.
                activeString.Append(" EmployeeAEInfo.TPExclusionReason = 1 ");

				if (!string.IsNullOrWhiteSpace(activeString.ToString()))
				{
					activeString.Append(" AND ");
				}

				activeString.Append(base.SqlWhere);

				return activeString.ToString();
			}
		}

		/// <summary>
		/// Gets the automatic enrolment employees.
		/// </summary>
		/// <value>The automatic enrolment employees.</value>
		public string AutomaticEnrolmentSummarySQL
		{
			get
			{
				// Payments and AE records are inner joined on both period and employee number, so
				// a payment with no AE record for that period is dropped; funds, departments and
				// cost centres are left joined, leaving their names null when unmatched.
				// Department and cost centre are both looked up from the payment's DepartmentNo.
				return " SELECT EmployeeAEInfo.PayrunPeriodNo	,EmployeePayments.PensionableEarningsTP	,EmployeePayments.QualifyingEarningsTP	,EmployeePayments.EmployeeNo " +
						"  ,Employees.NINo	,Employees.EmployeeCode	,Employees.Forename1	,Employees.Forename2	,Employees.Surname	,Employees.AccessLevel " +
						"  ,EmployeeAEInfo.TPWorkerStatus	,EmployeeAEInfo.TPAEDate	,EmployeeAEInfo.TPAge	,EmployeeAEInfo.TPEesStd	,EmployeeAEInfo.TPErsStd " +
						"  ,EmployeeAEInfo.TPExclusionReason	,PensionFunds.NAME	,CompanyDepartments.DepartmentName	,EmployeeAEInfo.TPDeferralDate " +
						"  ,EmployeeAEInfo.TPAssessmentIndicator	,EmployeeAEInfo.TPOptInDate	,EmployeeAEInfo.TPJoinDate	,EmployeeAEInfo.TPCeasedContDate " +
						"  ,CostCentres.CostCentreName " +
						"  FROM ((((EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo " +
						"  ) INNER JOIN EmployeeAEInfo ON (EmployeePayments.PayrunPeriodNo = EmployeeAEInfo.PayrunPeriodNo) " +
						"  AND (EmployeePayments.EmployeeNo = EmployeeAEInfo.EmployeeNo) " +
						"  ) LEFT JOIN PensionFunds ON EmployeeAEInfo.TPPAEFundNo = PensionFunds.FundNo " +
						"  ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                        "  LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";	
			}
		}
		#endregion

		#region Pre-Processing

		/// <summary>
		/// Performs the pre processing.
		/// </summary>
		/// <returns></returns>
        public override bool PerformPreProcessing()
        {
            // The DatabaseAdmin is created before the base step runs and is used only if that step
            // succeeds.
            DatabaseAdmin dbAdmin = new DatabaseAdmin(this.Options);
            if (base.PerformPreProcessing() == true)
            {
                try
                {
                    // The AE records are copied before the pension funds are created, and progress
                    // is reported as 69, then 72, then 75.
                    dbAdmin.CopyEmployeeAEInfo();
                    this.ReportPercentageCompleted(69);
                    // make the pension funds
                    dbAdmin.CreatePensionFunds();
                    this.ReportPercentageCompleted(72);

                    this.ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    // An exception from either step is shown to the user, then falls through to
                    // report 75 percent and return false, the same outcome as a failed base step.
                    this.ShowPreprocessingErrorMessage(ex);
                }
            }
            this.ReportPercentageCompleted(75);
            return false;
        }

		#endregion

		#region Parameters

		/// <summary>
		/// Populates the report parameters.
		/// </summary>
		/// <param name="report">The report.</param>
		public override void PopulateReportParameters(LocalReport report)
		{
			// Week, month and tax year are passed as plain ToString text, and Order as the
			// SortOrder member name.
			ReportParameter paramWeekNo = new ReportParameter("WeekNo", this.Options.WeekNo.ToString());
			ReportParameter paramMonthNo = new ReportParameter("MonthNo", this.Options.MonthNo.ToString());
			ReportParameter paramTaxYear = new ReportParameter("TaxYear", this.Options.TaxYear.ToString());
			ReportParameter paramOrder = new ReportParameter("Order", this.Options.Order.ToString());
            
			ReportParameter[] parameters = new ReportParameter[] { paramWeekNo, paramMonthNo, paramTaxYear, paramOrder};
			
			report.SetParameters(parameters);
		}

		#endregion

		#region Where String

		/// <summary>
		/// Gets the sort order.
		/// </summary>
		/// <returns></returns>
		public override string GetSortOrder()
        {
            // EmpCode and PayrollNumber give the same order, and an unlisted option falls back to
            // department then employee code, the same as DepartmentOrder. Department and
            // cost-centre orders sort on joined names, which are null for payments with no
            // matching department or cost centre.
            switch (Options.Order)
            {
                case SortOrder.EmpCode:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.PayrollNumber:
                    return " Order By Employees.EmployeeCode";//payroll number is an alias for employee code
                case SortOrder.SurnameOrder:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.DepartmentOrder:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentSurnameOrder:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.CostcentreOrder:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.CostcentreSurnameOrder:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
            

        }
		#endregion

		#endregion
	}
}
