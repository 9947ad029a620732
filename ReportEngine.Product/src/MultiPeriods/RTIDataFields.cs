/*
 * Builds the RTI data fields report: per-period payment figures, tax and NI codes and the numbered
 * RTI fields for each employee, with department and cost centre names. The header dataset comes
 * from the company query, and the detail rows come from RTIDataFieldsSQL, ordered by the clause
 * GetSortOrder picks for the chosen sort option. When that option sorts by cost centre,
 * PerformPreProcessing first creates the costing database. It then passes the last payroll date to
 * the REPO payment consolidation; otherwise only the base preparation runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class RTIDataFields : AbstractMulti
    {
        public RTIDataFields(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "RTI Data Fields"; }
        }

        public override int ReportId
        {
            get { return 424; }
        }

        /// <summary>
        /// Each parameter is matched to the layout by name, so the array order does not matter.
        /// WeekNo and MonthNo are the From values and HistoryWeekTo and HistoryMonthTo the To
        /// values.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var parDept = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var parOrder = new ReportParameter("Order", Options.Order.ToString());
            var parWeekTo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var parMonthTo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var parWeekFrom = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var parMonthFrom = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());

            report.SetParameters(new[] { parDept, parOrder, parWeekTo, parMonthTo, parWeekFrom, parMonthFrom });
        }

        /// <summary>
        /// HeaderDataSet is read from REP with CompanySQL, and RTIDataFieldsDataSet is read from
        /// CMP with the detail query.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.REP, "HeaderDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "RTIDataFieldsDataSet", RTIDataFieldsSQL, true)
                           };
            }
        }

        /// <summary>
        /// Unlike EmployeeNumberAll, EmployeeNumberEmployed groups by department before employee
        /// code. No ordering here includes PayrunPeriodNo, so the order of one employee's periods
        /// is left to the database. Any unlisted option falls back to department then employee
        /// code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeNumberAll:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeNumberEmployed:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.EmployeeName:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.DepartmentEmployeeNumberAll:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentEmployeeName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.CostCentreEmployeeNumberAll:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.CostCentreEmployeeName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";

            }
            return
                " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
        }

        /// <summary>
        /// The inner join to Employees drops payment rows with no matching employee. The left joins
        /// keep rows whose DepartmentNo has no department or cost centre, leaving those names null.
        /// Cost centres are matched on DepartmentNo against MyKey, and the text has no WHERE or
        /// ORDER BY of its own.
        /// </summary>
        public virtual string RTIDataFieldsSQL
        {
            get
            {
                return
                    " SELECT EmployeePayments.WeeklyPay\t,EmployeePayments.PayrunPeriodNo\t,EmployeePayments.NICode\t,EmployeePayments.NIAdjEmployer  ,EmployeePayments.NIAdjEmployee\t,EmployeePayments.SalaryPaidTP\t,EmployeePayments.GrossTaxableTP\t,EmployeePayments.TaxPaidTP  ,EmployeePayments.EmployeeNITP\t,EmployeePayments.EmployerNITP\t,EmployeePayments.SMPPaidTP\t,EmployeePayments.SSPPaidTP  ,EmployeePayments.ActualPayTP\t,EmployeePayments.BeforeTaxAdditionsTP\t,EmployeePayments.AfterTaxAdditionsTP\t,EmployeePayments.BeforeTaxDeductionsTP  ,EmployeePayments.AfterTaxDeductionsTP\t,EmployeePayments.TotalHoursTP\t,EmployeePayments.TotalHoursPayTP\t,EmployeePayments.HolidayTakenTP  ,EmployeePayments.HolidayValueTP\t,EmployeePayments.HolidayPeriod\t,EmployeePayments.SAPPaidTP\t,EmployeePayments.SPPPaidTP  ,EmployeePayments.ASPPPaidTP\t,Employees.EmployeeNo\t,Employees.EmployeeCode\t,Employees.Surname\t,Employees.Forename1\t,Employees.Forename2  ,EmployeePayments.TaxCode\t,EmployeePayments.GrossNIableTP\t,EmployeePayments.NIEarnings1cTP\t,EmployeePayments.NIEarnings1aTP\t,EmployeePayments.NIEarnings1bTP  ,EmployeePayments.NIEarnings1dTP\t,CompanyDepartments.DepartmentName\t,EmployeePayments.RTIField58A\t,EmployeePayments.RTIField58B  ,EmployeePayments.RTIField59\t,EmployeePayments.RTIField60\t,EmployeePayments.RTIField60A\t,EmployeePayments.RTIField60B  ,EmployeePayments.RTIField61\t,EmployeePayments.RTIField62\t,EmployeePayments.RTIField65\t,CostCentres.CostCentreName  FROM (  (  EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo  ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID  )  LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";
            }
        }


        /// <summary>
        /// Costing work runs only for the two cost-centre sort options, in this order: the costing
        /// database is created first, then the last payroll date is read and passed to the
        /// consolidation. A failure there shows a message and returns false, and both paths report
        /// 75 percent.
        /// </summary>
        public override bool PerformPreProcessing()
        {

            var databaseAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    if (Options.Order == SortOrder.CostCentreEmployeeName ||
                        Options.Order == SortOrder.CostCentreEmployeeNumberAll)
                    {
                        CreateCostingDatabase();
                        var PayrollDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(PayrollDate);
                    }

                    ReportPercentageCompleted(75);
                    return true;

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }
    }
}
