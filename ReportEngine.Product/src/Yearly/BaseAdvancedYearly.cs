/*
 * Yearly report 904 that swaps the inherited year-to-date query for one with readable column
 * aliases, and uses a company query aliased to Company_Name. It sets no report parameters of its
 * own. Filtering, pre-processing and advanced-engine preparation are inherited from
 * AbstractYearly.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.YearEnds;

namespace ReportEngine.Product.ReportClasses.Yearly
{
    public class BaseAdvancedYearly : AbstractYearly
    {
        public BaseAdvancedYearly(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription => ("Advanced Yearly");

        public override ReportType Type
        {
            get { return (ReportType.Yearly); }
        }

        public override int ReportId => (904);

        /// <summary>
        /// Uses YearToDateSQL instead of YTDSQL for the YTD data set, so the report sees the
        /// aliased column names.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SQLServer, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.JetEngine, "YTDDataSet", YearToDateSQL, true)
                });
            }
        }

        /// <summary>
        /// The body is empty, so no parameters are set on the LocalReport for this report.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
        }

        /// <summary>
        /// The alias exposes the company name to the report as Company_Name, and
        /// ReportOptionsString is not selected here.
        /// </summary>
        public override string CompanySQL
        {
            get { return ("SELECT Name AS Company_Name FROM Company"); }
        }

        /// <summary>
        /// The chain of RIGHT OUTER JOINs ends at Employees, so every employee row is kept, just as
        /// with the left joins in the base queries. CompanyCosts, department and cost-centre
        /// columns are null where there is no match. Report fields must use the alias names, for
        /// example Tax_Paid_YTD instead of TaxPaidYTD.
        /// </summary>
        public override string YearToDateSQL
        {
            get
            {
                return (@"SELECT        CompanyCosts.GrossTaxableYTD AS Taxable_Gross_Pay_YTD, CompanyCosts.PreviousEmploymentGrossTaxable AS Previous_Employment_Gross_Taxable_Pay,
                         CompanyCosts.TaxPaidYTD AS Tax_Paid_YTD, CompanyCosts.EmployerNIYTD AS Employer_NI_YTD, CompanyCosts.EmployeeNIYTD AS Employee_NI_ITD,
                         CompanyCosts.SSPYTD AS SSP_YTD, CompanyCosts.SMPYTD AS SMP_YTD, CompanyCosts.NetPayYTD AS Net_Pay_YTD,
                         Employees.ActiveStatus AS Active_Status, Employees.NewEmployee AS New_Employee, Employees.EmployeeCode AS Employee_Code, Employees.Surname, 
                         Employees.Forename1 AS Forename_1, Employees.Forename2 AS Forename_2, Employees.PreviousEmploymentGross AS Previous_Employment_Gross_Pay,
                         Employees.PreviousEmploymentTaxPaid AS Previous_Employment_Tax_Paid, Employees.InitialGrossTaxableYTD AS Initial_Gross_Taxable_Pay_YTD, 
                         Employees.InitialTaxPaidYTD AS Initial_Tax_Paid_YTD, Employees.InitialEmployerNIYTD AS Initial_Employer_NI_YTD, 
                         Employees.InitialEmployeeNIYTD AS Initial_Employee_NI_YTD, Employees.InitialSSPYTD AS Initial_SSP_YTD, Employees.InitialSMPYTD AS Initial_SMP_YTD, 
                         Employees.InitialNetPayYTD AS Initial_Net_Pay_YTD, Employees.CurrentPayFrequency AS Pay_Frequency, 
                         CompanyDepartments.DepartmentName AS Department_Name, CompanyCosts.PreviousEmploymentTaxPaid AS Company_Costs_Previous_Employment_Tax_Paid, 
                         Employees.NINo AS NI_Number, Employees.DOB AS Date_of_Birth, Employees.StartDate AS Started_Date, Employees.FinishDate AS Left_Date,
                         Employees.CurrentTaxCode AS Tax_Code, Employees.Week1 AS Wk1_Mth1, Employees.InitialSAPYTD AS Initial_SAP_YTD, 
                         Employees.InitialSPPYTD AS Initial_SPP_YTD, Employees.InitialASPPYTD AS Initial_ASPP_YTD, CompanyCosts.StudentLoanYTD AS Student_Loan_YTD, 
                         CompanyCosts.SAPYTD AS SAP_YTD, CompanyCosts.SPPYTD AS SPP_YTD, CompanyCosts.ASPPYTD AS ASPP_YTD, 
                         Employees.InitialStudentLoan AS Initial_Student_Loan, CostCentres.CostCentreName AS Account_Group_Name 
FROM            ((CompanyDepartments RIGHT OUTER JOIN 
                         (CompanyCosts LEFT OUTER JOIN
                         CostCentres ON CompanyCosts.DepartmentNo = CostCentres.MyKey) ON CompanyDepartments.DepartmentID = CompanyCosts.DepartmentNo) RIGHT OUTER JOIN
                         Employees ON CompanyCosts.EmployeeNo = Employees.EmployeeNo) ");
            }
        }
    }
}
