/*
 * Defines the advanced summary report as a PDF with a fixed report id. It pairs a company header
 * query run on the SqlServer connection with a payroll summary query run on the AccessTemp
 * connection. The summary query joins each employee to their payment rows, then left-joins cost
 * centres and departments on the payment's department number, so payments without a match still
 * appear with null names. Pre-processing runs the base step first and, only for team sorts, builds
 * the costing data and consolidates it for the last payroll date. Progress is reported as 75
 * percent whether pre-processing succeeds or fails.
 */
using System;
using System.Collections.Generic;

using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class BaseAdvancedSummary : AbstractSummary
    {

        /// <summary>
        /// Adds no state of its own; all behaviour comes from the overrides below and the inherited
        /// base.
        /// </summary>
        public BaseAdvancedSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

        }

        public override string ReportDescription
        {
            get
            {
                return "Advanced Summary";
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.PDF;
            }
        }

        public override int ReportId
        {
            get
            {
                return 902;
            }
        }

        /// <summary>
        /// A new list is built on each read, with the header statement first and the summary
        /// second; the extra true argument is passed only to the summary statement.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SqlServer, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.AccessTemp, "PayrollSummaryDataSet", SummarySQL,true)
                };
            }
        }

        /// <summary>
        /// Every column is aliased, so the dataset exposes the alias names rather than the table's
        /// column names; renaming an alias renames the field the report sees.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return
                    " SELECT        Name AS Company_Name, EnhancedHolidayEnabled AS Enhanded_Rate_Holiday_Pay_Enabled, " +
                    "NoEmployeesCurrent AS No_of_Current_Employees,   NoEmployees AS No_of_Employees_Inc_Leavers, " +
                    "PreferencesString AS Preference_String, EmploymentAllowance AS EPS_Employment_Allowance,   EmploymentAllowanceLastSent AS EPS_Employment_Allowance_Amount, " +
                    "CurrentTaxYear AS Current_Tax_Year, ApprenticeshipLevy AS Apprenticeship_Levy,   MaxApprenticeshipLevy AS Max_Apprenticeship_Levy " +
                    " FROM            Company";
            }
        }

        /// <summary>
        /// The joins are nested in parentheses pair by pair, the form Access SQL needs when more
        /// than two tables are joined, so keep that nesting when adding a join.
        /// </summary>
        public override string SummarySQL
        {
            get
            {
                return
                    " SELECT        Employees.EmployeeNo AS Employee_No, EmployeePayments.GrossTaxableYTD AS Taxable_Gross_Pay_YTD,   EmployeePayments.TaxPaidYTD AS Tax_Paid_YTD, " +
                    "EmployeePayments.PreviousEmploymentGrossTaxable AS Previous_Employment_Gross_Taxable_Pay,    EmployeePayments.PreviousEmploymentTaxPaid AS Previous_Employment_Tax_Paid, " +
                    "EmployeePayments.Week1 AS Wk1_Mth1,    EmployeePayments.TaxCode AS Tax_Code, EmployeePayments.WeeklyPay AS Weekly_Paid, EmployeePayments.DepartmentNo AS Department_No,  " +
                    "  EmployeePayments.PayrunPeriodNo AS Period_No, CompanyDepartments.DepartmentName AS Department_Name,    EmployeePayments.PayrollDate AS Payroll_Date, " +
                    "EmployeePayments.NIAdjEmployer AS NI_Adjusted_Employer,    EmployeePayments.NIAdjEmployee AS NI_Adjusted_Employee, EmployeePayments.SalaryPaidTP AS Salary_Paid_TP,    " +
                    "EmployeePayments.GrossTaxableTP AS Taxable_Gross_Pay_TP, EmployeePayments.TaxPaidTP AS Tax_Paid_TP,    EmployeePayments.EmployeeNITP AS Employee_NI_TP, " +
                    "EmployeePayments.EmployerNITP AS Employer_NI_TP,    EmployeePayments.SMPPaidTP AS SMP_Paid_TP, EmployeePayments.SSPPaidTP AS SSP_Paid_TP, EmployeePayments.ActualPayTP AS Actual_Pay_TP,    " +
                    "EmployeePayments.BeforeTaxAdditionsTP AS Pay_before_Tax_Additions_TP, EmployeePayments.AfterTaxAdditionsTP AS Pay_after_Tax_Additions_TP,    " +
                    "EmployeePayments.BeforeTaxDeductionsTP AS Pay_before_Tax_Deductions_TP, EmployeePayments.AfterTaxDeductionsTP AS Pay_after_Tax_Deductions_TP,    " +
                    "EmployeePayments.TotalHoursTP AS Total_Hours_TP, EmployeePayments.TotalHoursPayTP AS Pay_for_Total_Hours_TP,    EmployeePayments.HolidayTakenTP AS Holiday_Taken_TP, " +
                    "EmployeePayments.HolidayValueTP AS Holiday_Value_TP,    EmployeePayments.HolidayPeriod AS Holiday_Period, EmployeePayments.SAPPaidTP AS SAP_Paid_TP, " +
                    "EmployeePayments.SPPPaidTP AS SPP_Paid_TP,    Employees.ActiveStatus AS Active_Status, Employees.EmployeeCode AS Employee_Code, Employees.Surname, " +
                    "Employees.Forename1 AS Forename_1,    Employees.Forename2 AS Forename_2, EmployeePayments.NICode AS NI_Rate, EmployeePayments.GrossNIableTP AS Gross_Niable_Pay_TP,   " +
                    " EmployeePayments.NIEarnings1cTP AS NI_Earnings_PT_to_UEL_TP, EmployeePayments.NIEarnings1aTP AS NI_Earnings_to_LEL_TP,    " +
                    "EmployeePayments.NIEarnings1bTP AS NI_Earnings_LEL_to_PT_TP, EmployeePayments.NIEarnings1dTP AS NI_Earnings_UAP_to_UEL_TP,    " +
                    "Employees.NINo AS NI_Number, EmployeePayments.ASPPPaidTP AS ASPP_Paid_TP, CostCentres.CostCentreName AS Account_Group_Name  " +
                    "FROM            (((Employees INNER JOIN   EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN   CostCentres " +
                    "ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN   CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)";
            }
        }

        public override bool PerformPreProcessing()
        {
            // Created before the base step runs, but used only in the team branch below.
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {

                    // Only the Team and TeamAscending sorts need the costing data; every other
                    // sort goes straight to the progress report.
                    if (Options.Order == SortOrder.Team || Options.Order == SortOrder.TeamAscending)
                    {
                        // Keeps the order: costing data is built first, then the last payroll date
                        // is read and passed to the consolidation step.
                        CreateCostingDatabase();

                        DateTime payrollDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(payrollDate);
                    }

                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception from the team steps is shown here and not rethrown, so control
                    // falls through to return false.
                    ShowPreprocessingErrorMessage(ex);
                }
            }

            // Reached when base pre-processing fails or an exception was caught; progress is still
            // set to 75.
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
