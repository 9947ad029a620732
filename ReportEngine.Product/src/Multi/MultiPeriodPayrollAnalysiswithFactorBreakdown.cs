/*
 * Builds a multi-period payroll analysis with per-employee hour and pay factor columns, factor
 * names, and addition and deduction totals at employee, department and company level.
 * PerformPreProcessing runs the base step first, then uses one DatabaseAdmin to clear duplicate
 * payment records, build REPO tables for the selected periods and copy company adjustments.
 * SqlStatements pairs a dataset name with each query. Company comes from the SQL database and the
 * other eight from Access. The six adjustment queries share one join and differ only in grouping
 * level and in Type: 0 selects additions and 1 selects deductions. Report parameters carry the
 * week and month range, the tax year and the detail level.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Multi
{
    /// <summary>
    /// Report class used through the AbstractMulti overrides: description, id, parameters,
    /// statements, sort order and pre-processing.
    /// </summary>
    public class MultiPeriodPayrollAnalysiswithFactorBreakdown : AbstractMulti
    {
        public MultiPeriodPayrollAnalysiswithFactorBreakdown(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }

        public override string ReportDescription
        {
            get { return "Multi Period Payroll Analysis with Factor Breakdown"; }
        }

        public override int ReportId
        {
            get { return (int)Reports.MultiPeriodPayrollAnalysiswithFactorBreakdown; }
        }

        /// <summary>
        /// Each "From" parameter comes from Options.WeekNo or MonthNo and each "To" from
        /// HistoryWeekTo or HistoryMonthTo. Every value is passed as text through ToString.
        /// DetailLevel comes from PreRequisites rather than Options.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var param1 = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var param2 = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var param3 = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            var param4 = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var param5 = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var param6 = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            // All six parameters are set in one call, so one report holds the whole range plus the
            // tax year and detail level.
            report.SetParameters(new[] { param1, param2, param3, param4, param5, param6 });
        }

        /// <summary>
        /// A new list is built on every get. Only the payroll analysis statement passes the extra
        /// true argument, and only the company statement uses DBType.SQL.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.SQL, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.ACCESS, "PayrollAnalysisDataSet", PayrollAnalysisSQL, true),
                    new SQLStatement(DBType.ACCESS, "FactorNameDataSet", FactorNamesSQL),
                    new SQLStatement(DBType.ACCESS, "EmployeeAdditionsDataSet", EmployeeAdditionsSQL),
                    new SQLStatement(DBType.ACCESS, "EmployeeDeductionsDataSet", EmployeeDeductionsSQL),
                    new SQLStatement(DBType.ACCESS, "DepartmentAdditionsDataSet", DepartmentAdditionsSQL),
                    new SQLStatement(DBType.ACCESS, "DepartmentDeductionsDataSet", DepartmentDeductionsSQL),
                    new SQLStatement(DBType.ACCESS, "CompanyAdditionsDataSet", CompanyAdditionsSQL),
                    new SQLStatement(DBType.ACCESS, "CompanyDeductionsDataSet", CompanyDeductionsSQL)
                };
            }
        }

        public override string CompanySQL
        {
            get { return @"SELECT Name FROM Company "; }
        }

        /// <summary>
        /// The inner join keeps only employees that have payment rows. The two left outer joins
        /// keep a payment row even when it has no factor row for that period or no matching
        /// department; those columns then come back null. A factor row must match on both period
        /// number and employee number. Options.CompanyID is concatenated in as a literal CoNo
        /// column, so every row carries the company number. The string has no WHERE or ORDER BY
        /// clause.
        /// </summary>
        protected virtual string PayrollAnalysisSQL
        {
            get
            {
                return @" SELECT CompanyDepartments.DepartmentName, EmployeePayments.PayrollDate, EmployeePayments.NIAdjEmployer, EmployeePayments.NIAdjEmployee, 
                    EmployeePayments.SalaryPaidTP, EmployeePayments.NIRebateTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, 
                    EmployeePayments.EmployerNITP, EmployeePayments.SMPPaidTP, EmployeePayments.SSPPaidTP, EmployeePayments.ActualPayTP, 
                    EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, 
                    EmployeePayments.AfterTaxDeductionsTP, EmployeePayments.TotalHoursTP, EmployeePayments.TotalHoursPayTP, EmployeePayments.HolidayValueTP, 
                    EmployeePayments.NIRebateEETP, EmployeePayments.StudentLoanTP, EmployeePayments.SAPPaidTP, EmployeePayments.SPPPaidTP, EmployeePayments.SPBPPaidTP, 
                    EmployeePayments.ASPPPaidTP, EmployeePayments.PayrunPeriodNo, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, 
                    Employees.Forename2, Employees.CurrentPayMethod, EmployeePayments.TaxPeriods, EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayPeriod, 
                    EmployeePayments.TaxCreditTP, CompanyDepartments.DepartmentID, EmpHourRateFactor.HoursAtFactor1, EmpHourRateFactor.HoursAtFactor2, 
                    EmpHourRateFactor.HoursAtFactor3, EmpHourRateFactor.HoursAtFactor4, EmpHourRateFactor.HoursAtFactor5, EmpHourRateFactor.HoursAtFactor6, 
                    EmpHourRateFactor.HoursAtFactor7, EmpHourRateFactor.HoursAtFactor8, EmpHourRateFactor.HoursAtFactor9, EmpHourRateFactor.HoursAtFactor10, 
                    EmpHourRateFactor.HoursAtFactor11, EmpHourRateFactor.HoursAtFactor12, EmpHourRateFactor.PayAtFactor1, EmpHourRateFactor.PayAtFactor2, 
                    EmpHourRateFactor.PayAtFactor3, EmpHourRateFactor.PayAtFactor4, EmpHourRateFactor.PayAtFactor5, EmpHourRateFactor.PayAtFactor6, 
                    EmpHourRateFactor.PayAtFactor7, EmpHourRateFactor.PayAtFactor8, EmpHourRateFactor.PayAtFactor9, EmpHourRateFactor.PayAtFactor10, 
                    EmpHourRateFactor.PayAtFactor11, EmpHourRateFactor.PayAtFactor12, Employees.EmployeeNo, Employees.DepartmentNo, " +
                    Options.CompanyID +
                    @" As CoNo, EmployeePayments.Class1ATP, 
                    EmployeePayments.SNCPPaidTP 
                    FROM 
                    (((Employees INNER JOIN 
                    EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN 
                    EmpHourRateFactor ON EmployeePayments.PayrunPeriodNo = EmpHourRateFactor.PeriodNo AND 
                    EmployeePayments.EmployeeNo = EmpHourRateFactor.EmployeeNumber) LEFT OUTER JOIN 
                    CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }
        /// <summary>
        /// Reads the twelve factor names, numbered 1 to 12 like the HoursAtFactor and PayAtFactor
        /// columns above.
        /// </summary>
        protected virtual string FactorNamesSQL
        {
            get
            {
                return @" SELECT FactorName1, FactorName2, FactorName3, FactorName4, FactorName5, FactorName6, FactorName7, FactorName8, FactorName9, FactorName10, FactorName11, 
                   FactorName12 
                   FROM FactorNarratives ";
            }
        }
        /// <summary>
        /// Lists each company adjustment with its number, description and Type, the same Type that
        /// separates additions (0) from deductions (1) in the queries below.
        /// </summary>
        protected virtual string CompanyAdjustmentsSQL
        {
            get
            {
                return @" SELECT AdjustmentNo, Description, Type FROM CompanyAdjustments ";
            }
        }

        /// <summary>
        /// Sums CalculatedValue per employee and adjustment across every joined payment period,
        /// keeping only Type 1 adjustments. Max(DepartmentNo) reduces an employee who moved
        /// department to a single department number. Totals that net to zero are dropped: values of
        /// 10 and -10 give 0, so no row appears. Type is in the GROUP BY so that HAVING can test
        /// it.
        /// </summary>
        public string EmployeeDeductionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.EmployeeNo
  ,EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,Max(EmployeePayments.DepartmentNo) As DepartmentNo
  ,CompanyAdjustments.Description As Description
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.EmployeeNo
  ,EmployeeAdjustments.AdjustmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING Sum(EmployeeAdjustments.CalculatedValue)<>0 AND CompanyAdjustments.Type=1
ORDER BY EmployeeAdjustments.AdjustmentNo
";
            }
        }

        /// <summary>
        /// Works like EmployeeDeductionsSQL except that HAVING keeps Type 0 adjustments, so the two
        /// queries split the same joined rows between them.
        /// </summary>
        public string EmployeeAdditionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.EmployeeNo
  ,EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,Max(EmployeePayments.DepartmentNo) As DepartmentNo
  ,CompanyAdjustments.Description As Description
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.EmployeeNo
  ,EmployeeAdjustments.AdjustmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING Sum(EmployeeAdjustments.CalculatedValue)<>0 AND CompanyAdjustments.Type=0
ORDER BY EmployeeAdjustments.AdjustmentNo
";
            }
        }

        /// <summary>
        /// Groups by the department on each payment row rather than the employee's latest one. An
        /// employee paid under two departments therefore adds to both totals. Rows are ordered by
        /// description, not by adjustment number.
        /// </summary>
        public string DepartmentAdditionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,EmployeePayments.DepartmentNo
  ,CompanyAdjustments.Description As Description
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.AdjustmentNo
  ,EmployeePayments.DepartmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING Sum(EmployeeAdjustments.CalculatedValue)<>0 AND CompanyAdjustments.Type=0
ORDER BY CompanyAdjustments.Description
";
            }
        }
        /// <summary>
        /// Department-level totals for Type 1 adjustments. Zero net totals are omitted, as in the
        /// additions query.
        /// </summary>
        public string DepartmentDeductionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,EmployeePayments.DepartmentNo
  ,CompanyAdjustments.Description As Description
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.AdjustmentNo
  ,EmployeePayments.DepartmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING Sum(EmployeeAdjustments.CalculatedValue)<>0 AND CompanyAdjustments.Type=1
ORDER BY CompanyAdjustments.Description
";
            }
        }
        /// <summary>
        /// Totals each Type 0 adjustment across all employees and periods, with no department
        /// split. CompanyID is concatenated in as the literal CoNo column, as in the payroll
        /// analysis query.
        /// </summary>
        public string CompanyAdditionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,CompanyAdjustments.Description As Description
  ," + Options.CompanyID +
                   @" As CoNo
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.AdjustmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0) AND (CompanyAdjustments.Type=0)
ORDER BY CompanyAdjustments.Description
";
            }
        }
        /// <summary>
        /// Company-wide totals for Type 1 adjustments, with the same CoNo literal and zero filter
        /// as CompanyAdditionsSQL.
        /// </summary>
        public string CompanyDeductionsSQL
        {
            get
            {
                return @" SELECT EmployeeAdjustments.AdjustmentNo
  ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value]
  ,CompanyAdjustments.Description As Description
  ," + Options.CompanyID +
                   @" As CoNo
FROM (
  EmployeePayments
  INNER JOIN EmployeeAdjustments ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo)
  AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo)
  )
  INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo
GROUP BY EmployeeAdjustments.AdjustmentNo
  ,CompanyAdjustments.Description
  ,CompanyAdjustments.Type
HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0) AND (CompanyAdjustments.Type=1)
ORDER BY CompanyAdjustments.Description
";
            }
        }

        /// <summary>
        /// The plain order and the three grouping orders all sort by employee code. The Alpha
        /// variants sort by surname, then first forename, with employee code breaking ties.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.Normal:
                case SortOrder.Cost_Centre:
                case SortOrder.Department:
                case SortOrder.Branch:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.Alpha:
                case SortOrder.Alpha_Cost_Centre:
                case SortOrder.Alpha_Department:
                case SortOrder.Alpha_Branch:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
            }

            // Any SortOrder value not listed above also falls back to employee code.
            return " Order By Employees.EmployeeCode";
        }

        /// <summary>
        /// dbAdmin is built before the base check, even though it is only used on success. Any
        /// exception in the steps below is reported in a message box and turned into a false result
        /// instead of being rethrown.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // Duplicate payment records are cleared first, before the REPO tables below
                    // are created.
                    dbAdmin.ClearDuplicatePaymentRecords();
                    ReportPercentageCompleted(65);

                    // The period filter string (type P) is built once and goes only to
                    // CreateREPOPayDedsTable; the additions and deductions builders receive only
                    // Options.
                    string dateFilter = GetPeriodString(PeriodStringType.P);
                    dbAdmin.CreateREPOPayDedsTable(Options, dateFilter);
                    dbAdmin.CreateREPOEmployeeAdditionsTable(Options);
                    dbAdmin.CreateREPOEmployeeDeductions(Options);
                    dbAdmin.CopyCompanyAdjustments();

                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Reached when the base step fails or after an exception. Progress is still moved to
            // 75 before false is returned.
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
