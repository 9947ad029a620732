/*
 * Summarises hours and rates paid, grouped by rate. RatesSQL reads the hours-paid lines from the
 * admin database, together with each employee's standard-rate to-date figures and the rate's
 * narrative. GetSortOrder puts rate number first in every order. This class has no SqlWhere
 * override, so filtering is whatever the base class supplies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class RatesSummary : AbstractSummary
    {
        #region Constructors
        public RatesSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Properties
        public override string ReportDescription
        {
            get
            {
                return "Rates Summary";
            }
        }

        public override int ReportId
        {
            get
            {
                return 114;
            }
        }

        /// <summary>
        /// WeekNo and MonthNo come straight from Options here, whereas the other summaries in this
        /// folder pass WeekPeriodNo and MonthPeriodNo.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            try
            {
                Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", Options.WeekNo.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", Options.MonthNo.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4 });
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                   new SQLStatement(DBType.ADMIN, "HeaderDataSet", CompanySQL),
                   new SQLStatement(DBType.ADMIN, "RatesDataSet", RatesSQL, true)
                };
            }
        }

        /// <summary>
        /// Each row is one EmployeeHoursPaid line for an employee and period that also has an
        /// EmployeePayments row, because that join is INNER on both employee and period. The later
        /// joins are outer, so a line with no employee, standard rate, company rate or narrative
        /// still appears, with those columns null. EmployeeStandardRates is matched on employee and
        /// rate, which places that rate's HoursToDate and ValueToDate beside the period's hours.
        /// </summary>
        public string RatesSQL
        {
            get
            {
               return " SELECT EmployeePayments.PayrunPeriodNo" +
			            "	,EmployeePayments.EmployeeNo" +
			            "	,EmployeePayments.PayrollDate" +
			            "  ,EmployeeHoursPaid.RatePaid" +
                        "  ,EmployeeHoursPaid.HoursWorked" +
			            "	,EmployeeHoursPaid.FactorValue" +
			            "	,Employees.EmployeeCode" +
			            "	,Employees.Surname" +
			            "	,Employees.Forename1" +
			            "  ,Employees.Forename2" +
			            "	,Employees.ActiveStatus" +
                        "	,Employees.AccessLevel" +
			            "	,CompanyRates.NarrativeNo" +
			            "	,CompanyRates.RateNo" +
			            "  ,CompanyRateFactorNarratives.Narrative" +
			            "	,CompanyRateFactorNarratives.ID" +
			            "	,EmployeeStandardRates.HoursToDate" +
			            "	,EmployeeStandardRates.ValueToDate " +
		                " FROM (((((EmployeePayments INNER JOIN EmployeeHoursPaid ON (EmployeePayments.EmployeeNo = EmployeeHoursPaid.EmployeeNo)" +
		                " AND (EmployeePayments.PayrunPeriodNo = EmployeeHoursPaid.PeriodNo)" +
		                " ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID" +
		                " ) LEFT JOIN Employees ON EmployeeHoursPaid.EmployeeNo = Employees.EmployeeNo" +
		                " ) LEFT JOIN EmployeeStandardRates ON (EmployeeHoursPaid.EmployeeNo = EmployeeStandardRates.EmployeeNo)" +
		                " AND (EmployeeHoursPaid.RateNo = EmployeeStandardRates.RateNo)" +
		                " ) LEFT JOIN CompanyRates ON EmployeeHoursPaid.RateNo = CompanyRates.RateNo)" +
		                " LEFT JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID ";
           }
        }

        /// <summary>
        /// Every order puts CompanyRates.RateNo first so each rate's lines stay together.
        /// Department and cost centre orders fall back to employee code, or to surname and
        /// forename, since no department or cost centre column is sorted on.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.ByEmpNo: return " Order By CompanyRates.RateNo,Employees.EmployeeCode"; 
                case SortOrder.ByName: return " Order By CompanyRates.RateNo,Employees.Surname,Employees.Forename1"; 
                case SortOrder.ByDep: return " Order By CompanyRates.RateNo,Employees.EmployeeCode";
                case SortOrder.ByDep2: return " Order By CompanyRates.RateNo,Employees.EmployeeCode";
                case SortOrder.ByDep3Surname: return " Order By CompanyRates.RateNo,Employees.Surname,Employees.Forename1";
                case SortOrder.COSTCENTREEMP: return " Order By CompanyRates.RateNo,Employees.EmployeeCode";
                case SortOrder.COSTCENTRENAME: return " Order By CompanyRates.RateNo,Employees.Surname,Employees.Forename1";
                default: return " Order By CompanyRates.RateNo,Employees.EmployeeCode";
            }
        }
        #endregion
    }
}
