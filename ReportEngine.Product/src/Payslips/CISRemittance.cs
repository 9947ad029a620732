/*
 * Produces a CIS-only remittance by pairing a company query with a per-payment query. That query
 * adds the employee's CIS name, tax reference, VAT and verification numbers, the AdjGroups
 * Group4TP value and four EmpPayDeds1 adjustment columns. SqlWhere narrows the inherited filter to
 * positive employee numbers. GetSortOrder always sorts by payrun period first, so a run spanning
 * several periods lists each period's remittances together.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

using System.Text;

namespace ReportEngine.Product.ReportClasses.Payslips
{
    public class CISRemittance : AbstractPayslip
    {
        public override int ReportId { get { return 33; } }

        public CISRemittance( ReportPrerequisites preRequisites, ReportOptions options, int operatorId )
            : base( preRequisites, options, operatorId )
        {
        }

        public override string ReportDescription
        {
            get { return "Remittance (CIS Only)"; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.uSQL, "CompanyDataSet", CompanySql),
                    new SQLStatement(DBType.mySQL, "CISRemittanceDataSet", CISRemittanceSQL , true),
                };
            }
        }

        public override string CompanySql
        {
            get { return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear " +
                         "FROM Company "; }
        }

        /// <summary>
        /// EmpPayDeds1 and AdjGroups are matched on both period and employee, so each payment row
        /// picks up only that period's figures. Every join is a left outer join from
        /// EmployeePayments, so a payment keeps its row when any joined table has no match.
        /// CompanyDepartments is joined through Employees.DepartmentNo rather than the payment's
        /// department, and it contributes no selected columns.
        /// </summary>
        public string CISRemittanceSQL
        {
            get
            {
                return "SELECT Employees.EmploymentStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.Address1, Employees.Address2, Employees.Address3, Employees.Address4, Employees.Address5, Employees.AccessLevel, Employees.CISName, Employees.UniqueTaxRef, Employees.VATNo, Employees.VerificationNo, AdjGroups.Group4TP, EmployeePayments.PayrunPeriodNo, EmployeePayments.EmployeeNo, EmployeePayments.WeeklyPay, EmployeePayments.PayrollDate, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, EmployeePayments.ActualPayTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP, EmployeePayments.TaxCreditDaysTP, EmpPayDeds1.EmployeeAdjustment005TP, EmpPayDeds1.EmployeeAdjustment006TP, EmpPayDeds1.EmployeeAdjustment007TP, EmpPayDeds1.EmployeeAdjustment008TP,Employees.EMailAddress, EmployeePayments.VATReverseChargeAmount, EmployeePayments.VATReverseChargeEnabled FROM (((EmployeePayments LEFT OUTER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN EmpPayDeds1 ON EmployeePayments.PayrunPeriodNo = EmpPayDeds1.PeriodNo AND EmployeePayments.EmployeeNo = EmpPayDeds1.EmployeeNo)  LEFT OUTER JOIN AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) LEFT OUTER JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = Employees.DepartmentNo";
            }
        }

        /// <summary>
        /// AND is added only when the inherited filter is non-blank; with an empty base, the whole
        /// clause is just the test that the payment's employee number is above zero.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( base.SqlWhere );

                if ( !string.IsNullOrWhiteSpace( sb.ToString() ) )
                {
                    sb.Append( " AND " );
                }

                sb.Append( " (EmployeePayments.EmployeeNo > 0) " );

                return sb.ToString();
            }
        }

        /// <summary>
        /// Every branch, including default, leads with EmployeePayments.PayrunPeriodNo.
        /// Employee-number, department-ascending and cost-centre-descending orders then sort by
        /// employee code, while name, department-descending and cost-centre-ascending orders sort
        /// by surname, forename and code. No clause sorts descending.
        /// </summary>
        public override string GetSortOrder()
        {
            switch ( Options.Order )
            {
                case SortOrder.EmployeeNoAscending:
                case SortOrder.CostCentreDescending:
                case SortOrder.DeptNameAscending:
                case SortOrder.EmployeeNoDescending:
                    return " Order By EmployeePayments.PayrunPeriodNo, Employees.EmployeeCode";
                case SortOrder.NameAscending:
                case SortOrder.DeptNameDescending:
                case SortOrder.CostCentreAscending:
                case SortOrder.NameDescending:
                    return " Order By EmployeePayments.PayrunPeriodNo, Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                default:
                    return " Order By EmployeePayments.PayrunPeriodNo, Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// Passes only the email option and the employee to publish, as strings; unlike the plain
        /// paper payslip, no rate, holiday or narrative parameters are set.
        /// </summary>
        public override void PopulateReportParameters( LocalReport report )
        {
            ReportParameter pEmailOption = new ReportParameter( "EmailOption", IncludeEmailEmployees() );
            ReportParameter pEmployeeToPublish = new ReportParameter( "EmployeeToPublish", EmployeeToPublish.ToString() );

            report.SetParameters( new ReportParameter[] { pEmailOption, pEmployeeToPublish } );
        }

    }
}
