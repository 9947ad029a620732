/*
 * Builds the SQL, filter, sort order and parameters for an NI summary listing each employee
 * payment's NI contributions and NI earnings, with employee, department and cost centre details.
 * SqlStatements returns a header from CompanySQL on the default database and the payment query on
 * the employer database. SqlWhere and GetSortOrder supply the filter and ordering for that query.
 * PerformPreProcessing runs the base preprocessing first and reports 75 percent progress whichever
 * way it ends.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
	public class NISummary : AbstractSummary
	{
		public NISummary(ReportEngine.Common.Utilities.ReportPrerequisites preRequisites, ReportEngine.Common.Utilities.ReportOptions options, int operatorId)
        : base(preRequisites, options, operatorId) 
        {
        }

        public override string ReportDescription
        {
            get { return "NI Summary"; }
        }

		public override int ReportId
		{
			get { return  133; }
		}


        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // DetailLevel and Order are passed as the ToString text of PreRequisites.DeptCoTotals
            // and the Options.Order enum, e.g. "SortByName"; WeekNo and MonthNo come from base
            // properties.
            Microsoft.Reporting.WinForms.ReportParameter detailLevel = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            Microsoft.Reporting.WinForms.ReportParameter order = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
            Microsoft.Reporting.WinForms.ReportParameter weekNo = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter monthNo = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { detailLevel, order, weekNo, monthNo});
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement( DBType.Default, "HeaderDataSet", this.CompanySQL),
                    new SQLStatement( DBType.Employer, "NISummaryDataSet", this.NiSummarySQL, true),
                };
            }
        }

        public string NiSummarySQL
        {
            get
            {
                // Every join is a LEFT join from EmployeePayments, so payments with no matching
                // employee, department or cost centre still appear, with NULLs in those columns.
                // CompanyDepartments and CostCentres are both matched on the same
                // EmployeePayments.DepartmentNo.
                return " SELECT EmployeePayments.PayrollDate " +
                             " ,EmployeePayments.EmployeeNITP " +
                             " ,EmployeePayments.EmployerNITP " +
                             " ,EmployeePayments.NIEarnings1aTP " +
                             " ,EmployeePayments.NIEarnings1bTP "+
                             " ,EmployeePayments.NIEarnings1cTP "+
                             " ,EmployeePayments.NIRebateTP "+
                             " ,EmployeePayments.DepartmentNo " +     //7
                             " ,Employees.EmployeeCode "+ 
                             " ,Employees.Surname " +
                             " ,Employees.Forename1 " +
                             " ,Employees.Forename2 " +
                             " ,Employees.CurrentNIRate " +
                             " ,Employees.AccessLevel " +     //13
                             " ,Employees.EmployeeNo " +
                             " ,CompanyDepartments.DepartmentName " +
                             " ,CostCentres.CostCentreName" +
        
                             " FROM ((EmployeePayments " +
                             "LEFT JOIN Employees " +
                             "ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                             "LEFT JOIN CompanyDepartments " +
                             "ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                             "LEFT JOIN CostCentres " +
                             "ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";
            }
        }

        public override string SqlWhere
		{
			get
			{
                StringBuilder sb = new StringBuilder();

                // The base condition keeps out negative employee numbers and gives the helper
                // clauses that follow something to attach to. Each helper is handed the builder as
                // built so far, and its result is appended.
                sb.Append(" ((EmployeePayments.EmployeeNo) >= 0) ");

                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));
                sb.Append(GetAdditionalSelectionSQL(sb));

                return sb.ToString();
            }
		}

        public override bool PerformPreProcessing()
		{
			DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            // If base preprocessing fails, or the progress call throws and the error is shown,
            // control falls through to the 75 percent report below and false is returned.
            if (base.PerformPreProcessing())
            {
                try 
			    {
                    ReportPercentageCompleted(75);

                    return true;
			    }
                catch (Exception exception)
			    {
				    ShowPreprocessingErrorMessage(exception);
			    }
            }

            ReportPercentageCompleted(75);

			return false;
		}

		public override string GetSortOrder()
		{
			// SortByNumber and SortByCode both order by EmployeeCode, and any unlisted order falls
			// back to the SortByDeptNumber ordering. Department and cost centre sorts use the
			// names, then employee code or surname and first forename.
			switch (Options.Order)
			{
				case SortOrder.SortByNumber:
					return " Order By Employees.EmployeeCode";
                case SortOrder.SortByCode:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.SortByName:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.SortByDeptNumber:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.SortByDeptName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.SortByCCNumber:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.SortByCCName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
				default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
			}
		}
	}
}
