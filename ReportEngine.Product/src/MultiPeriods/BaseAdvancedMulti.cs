/*
 * Defines the advanced multi-period payroll report by overriding AbstractMulti's identity, queries
 * and pre-processing. Company details come from the pay database and per-period employee payment
 * rows from the repo database. Pre-processing runs the base preparation, calls
 * CopyCostCentresToREPO and, for the two cost-centre-first sort orders only, builds costing and
 * consolidated payment data from the last payroll date. Errors are shown in a message box rather
 * than rethrown.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class BaseAdvancedMulti : AbstractMulti
    {
        public BaseAdvancedMulti(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription => "Advanced Multi-period";
        public override ReportType Type => ReportType.Multi;
        public override int ReportId => 906;

        /// <summary>
        /// A new list is built on each read. It pairs the company query (pay database) and the
        /// payroll query (repo database) with the dataset names "CompanyDataSet" and
        /// "MultiPeriodPayrollDataSet".
        /// </summary>
        public override List<SQLStatement> SqlStatements => new List<SQLStatement>
        {
            new SQLStatement(DBType.pay, "CompanyDataSet", CompanySQL),
            new SQLStatement(DBType.repo, "MultiPeriodPayrollDataSet", MultiPeriodPayrollSQL, true)
        };

        /// <summary>
        /// The underscore aliases are the column names in the result, such as Company_Name, not the
        /// table's own names.
        /// </summary>
        public override string CompanySQL => "SELECT Name AS Company_Name, TaxDistrictName AS Tax_District_Name, TaxEmployerRef AS Tax_Ref_No FROM Company";      

        /// <summary>
        /// Cost centre and department are outer joins on EmployeePayments.DepartmentNo. A payment
        /// row whose department number matches neither table is still returned, with null
        /// Account_Group_Name or Department_Name. The text ends after FROM with a trailing space
        /// and has no WHERE or ORDER BY.
        /// </summary>
        public override string MultiPeriodPayrollSQL =>
@" SELECT        CompanyDepartments.DepartmentName AS Department_Name, EmployeePayments.DepartmentNo AS Department_No, Employees.EmployeeNo AS Employee_No, 
                         Employees.EmploymentStatus AS Employment_Status, Employees.EmployeeCode AS Employee_Code, Employees.Surname, 
                         Employees.Forename1 AS Forename_1, Employees.Forename2 AS Forename_2, Employees.GrossTaxableCM AS Taxable_Gross_Pay_Current_Month, 
                         Employees.TaxPaidCM AS Tax_Paid_Current_Month, Employees.EmployeeNICM AS Employee_NI_Current_Month, 
                         Employees.FreepayCM AS Freepay_Current_Month, Employees.ActualPayCM AS Actual_Pay_Current_Month, Employees.UniqueTaxRef AS Unique_Tax_Ref, 
                         EmployeePayments.PayrunPeriodNo AS Period_No, EmployeePayments.WeeklyPay AS Weekly_Paid, 
                         EmployeePayments.NIAdjEmployer AS NI_Adjusted_Employer, EmployeePayments.NIAdjEmployee AS NI_Adjusted_Employee, 
                         EmployeePayments.SalaryPaidTP AS Salary_Paid_TP, EmployeePayments.GrossTaxableTP AS Taxable_Gross_Pay_TP, 
                         EmployeePayments.TaxPaidTP AS Tax_Paid_TP, EmployeePayments.EmployeeNITP AS Employee_NI_TP, EmployeePayments.EmployerNITP AS Employer_NI_TP, 
                         EmployeePayments.SMPPaidTP AS SMP_Paid_TP, EmployeePayments.SSPPaidTP AS SSP_Paid_TP, EmployeePayments.ActualPayTP AS Actual_Pay_TP, 
                         EmployeePayments.BeforeTaxAdditionsTP AS Pay_before_Tax_Additions_TP, EmployeePayments.AfterTaxAdditionsTP AS Pay_after_Tax_Additions_TP, 
                         EmployeePayments.BeforeTaxDeductionsTP AS Pay_before_Tax_Deductions_TP, EmployeePayments.AfterTaxDeductionsTP AS Pay_after_Tax_Deductions_TP, 
                         EmployeePayments.TotalHoursTP AS Total_Hours_TP, EmployeePayments.TotalHoursPayTP AS Pay_for_Total_Hours_TP, 
                         EmployeePayments.HolidayTakenTP AS Holidays_Taken_TP, EmployeePayments.HolidayValueTP AS Holiday_Value_TP, 
                         EmployeePayments.HolidayPeriod AS Holiday_Period, EmployeePayments.SAPPaidTP AS SAP_Paid_TP, EmployeePayments.SPPPaidTP AS SPP_Paid_TP, 
                         EmployeePayments.ASPPPaidTP AS ASPP_Paid_TP, EmployeePayments.NICode AS NI_Rate, EmployeePayments.TaxCode AS Tax_Code, 
                         EmployeePayments.NIEarnings1cTP AS NI_Earnings_PT_to_UEL_TP, EmployeePayments.NIEarnings1aTP AS NI_Earnings_to_LEL_TP, 
                         EmployeePayments.NIEarnings1bTP AS NIEarnings_LEL_to_PT_TP, EmployeePayments.GrossNIableTP AS Gross_NIable_Pay_TP, 
                         CostCentres.CostCentreName AS Account_Group_Name, EmployeePayments.NIEarnings1dTP AS NI_Earnings_UAP_to_UEL_TP
FROM            (((Employees INNER JOIN 
                         EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN 
                         CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN 
                         CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";

        public override bool PerformPreProcessing()
        {
            // This one instance is built from the current Options and serves every later step.
            var dbAdmin = new DatabaseAdmin(Options);

            // If base preparation fails, the try block is skipped and the method reports 75
            // percent and returns false.
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.CopyCostCentresToREPO();
                    ReportPercentageCompleted(70);

                    // Only these two orders build costing data; any other order goes straight from
                    // 70 to 75 percent.
                    if (Options.Order == SortOrder.CostCentreThenDepartmentSecondPage || Options.Order == SortOrder.CostCentreThenDepartment)
                    {
                        CreateCostingDatabase();
                        // CreateCostingDatabase has already run; the last payroll date read here
                        // is handed to the consolidation step.
                        var date = dbAdmin.GetLastPayrollDate();
                        dbAdmin.CreateREPOEmpPayFromREPOCostConsolidation(date);
                    }

                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (System.Exception e)
                {
                    // After the message the method falls through to return false. A failed base
                    // step and a thrown error look the same to the caller.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Failure paths end at 75 percent, the same figure the success path reaches.
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
