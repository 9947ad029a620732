/*
 * Defines a concrete monthly report that keeps the inherited month-end pre-processing and supplies
 * four data sets. Company details and company SSP/SMP totals come from the Access database. The
 * monthly employee summary and employment allowance come from the REPO working tables built during
 * pre-processing.
 */
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Monthlys
{
    /// <summary>
    /// Adds only identity and queries; period handling and pre-processing come from
    /// AbstractMonthly.
    /// </summary>
    public class BaseAdvancedMonthly : AbstractMonthly
    {
        public BaseAdvancedMonthly(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) {}

        public override string ReportDescription
        {
            // The description string is returned exactly as written.
            get { return "Advanced Mothly"; }
        }

        public override ReportType Type
        {
            get { return ReportType.Monthly; }
        }

        public override int ReportId
        {
            // Fixed identifier 903 for this report.
            get { return 903; }
        }

        
        /// <summary>
        /// Rebuilt on each read. MonthlySummaryDataSet is the only statement given a fourth
        /// argument, true.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                           {
                               new SQLStatement(DBType.MSAccess, "CompanyDataSet", CompanySql),
                               new SQLStatement(DBType.REPO, "MonthlySummaryDataSet", MonthlySummarySQL, true),
                               new SQLStatement(DBType.MSAccess, "SSPSMPDataSet", SSPSMPSQL),
                               new SQLStatement(DBType.REPO, "EmpAllowDataSet", EmpAllowSQL)
                           };
            }
        }

        /// <summary>
        /// Virtual, so derived reports can replace the company query; the aliases become the field
        /// names.
        /// </summary>
        public virtual string CompanySql { get { return "SELECT Name AS Company_Name, PreferencesString AS Company_Preference_String FROM Company"; } }

        public string MonthlySummarySQL
        { get {
            // The inner joins drop employees without payment rows and payments whose DepartmentNo
            // has no cost centre. The LEFT OUTER JOIN keeps rows without a department, whose
            // Department columns come back null. No WHERE clause is included here.
            return
" SELECT        CompanyDepartments.DepartmentName AS Department_Name, CompanyDepartments.DepartmentID AS Department_No, Employees.EmployeeNo AS Employee_No, " + 
" Employees.EmployeeCode AS Employee_Code, Employees.Surname, Employees.Forename1 AS Forename_1, Employees.Forename2 AS Forename_2, " + 
"  Employees.GrossTaxableCM AS Taxable_Gross_Pay_Current_Month, Employees.TaxPaidCM AS Tax_Paid_Current_Month, " + 
"  Employees.EmployerNICM AS Employer_NI_Current_Month, Employees.EmployeeNICM AS Employee_NI_Current_Month, " + 
"  Employees.SSPCM AS SSP_Current_Month, Employees.SMPCM AS SMP_Current_Month, Employees.ActualPayCM AS Actual_Pay_Current_Month, " + 
"  Employees.ASPPCM AS ASPP_Current_Month, Employees.StudentLoanCM AS Student_Loan_Current_Month, Employees.SAPCM AS SAP_Current_Month, " + 
"  Employees.SPPCM AS SPP_Current_Month, EmployeePayments.NIAdjEmployer AS NI_Adjusted_Employer, " + 
"  EmployeePayments.NIAdjEmployee AS NI_Adjusted_Employee, EmployeePayments.GrossTaxableTP AS Taxable_Gross_Pay_TP, " + 
"  EmployeePayments.TaxPaidTP AS Tax_Paid_TP, EmployeePayments.EmployeeNITP AS Employee_NI_TP, EmployeePayments.EmployerNITP AS Employer_NI_TP, " + 
"  EmployeePayments.SMPPaidTP AS SMP_Paid_TP, EmployeePayments.SSPPaidTP AS SSP_Paid_TP, EmployeePayments.ActualPayTP AS Actual_Pay_TP, " + 
"  EmployeePayments.StudentLoanTP AS Student_Loan_TP, EmployeePayments.SPPPaidTP AS SPP_Paid_TP, EmployeePayments.SAPPaidTP AS SAP_Paid_TP, " + 
"  EmployeePayments.ASPPPaidTP AS ASPP_Paid_TP, EmployeePayments.StudentLoanRefund AS Student_Loan_Refund, " + 
"  EmployeePayments.PayrunPeriodNo AS Period_No, CostCentres.CostCentreName AS Account_Group_Name " +
" FROM            (((Employees INNER JOIN " + 
" EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) INNER JOIN " + 
                          " CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN " + 
                         " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)";
                }
        }

        public string SSPSMPSQL
        {
            get
            {
                // Reads current-month statutory payment amounts and their reclaimed totals from
                // CompanySSPSMP, with no filter.
                return " SELECT        SMPCM AS SMP_Current_Month, SMPRecCM AS Total_SMP_Reclaimed_Current_Month, SAPCM AS SAP_Current_Month, " + 
                    " SAPRecCM AS Total_SAP_Reclaimed_Current_Month, SPPCM AS SPP_Current_Month, SPPRecCM AS Total_SPP_Reclaimed_Current_Month, " + 
                    " ASPPCM AS ASPP_Current_Month, ASPPRecCM AS Total_ASPP_Reclaimed_Current_Month, SSPRecCM AS Total_SSP_Reclaimed_Current_Month " + 
                    " FROM            CompanySSPSMP";
            }
        }

        protected string EmpAllowSQL
        {
            // Returns one column, renamed Employment_Allowance, read from the REPO EmpAllow table.
            get { return "SELECT EmpAllow AS Employment_Allowance FROM EmpAllow"; }
        }
    }
}
