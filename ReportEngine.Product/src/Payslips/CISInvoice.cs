/*
 * Defines a CIS-only invoice report that pulls company details plus one row per employee payment,
 * joined to payslip adjustments, department and employee records. SqlStatements pairs each query
 * with a dataset name. SqlWhere extends the inherited filter to drop non-positive employee
 * numbers, and GetSortOrder turns the chosen sort option into an ORDER BY clause.
 * PopulateReportParameters hands the email and publish settings to the rendered report. The
 * invoice query has no WHERE or ORDER BY text of its own, so filtering and ordering come only from
 * those two overrides.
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
    public class CISInvoice : AbstractPayslip
    {
        public override int ReportId { get { return 31; } }

        public CISInvoice( ReportPrerequisites preRequisites, ReportOptions options, int operatorId )
            : base( preRequisites, options, operatorId )
        {
            
        }

        public override string ReportDescription
        {
            get { return "Invoice (CIS Only)"; }
        }

        /// <summary>
        /// Two statements are returned, each paired with a dataset name: CompanyDataSet comes from
        /// CompanySql and InvoiceDataSet from the invoice query below.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.uSQL, "CompanyDataSet", CompanySql),
                    new SQLStatement(DBType.mySQL, "InvoiceDataSet", CISInvoiceSQL, true),
                };
            }
        }

        public override string CompanySql
        {
            get { return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear " +
                         "FROM Company "; }
        }

        /// <summary>
        /// The right outer join keeps every EmployeePayments row even when no AdjustmentsforPayslip
        /// row matches; the eight name, amount and contra adjustment groups are then null. The left
        /// joins likewise keep payments whose department or employee is missing, so Employees and
        /// department columns can be null too.
        /// </summary>
        string CISInvoiceSQL
        {
            get
            {
                return
                    " SELECT AdjustmentsforPayslip.AddsDedsName1, AdjustmentsforPayslip.AddsDedsAmount1, AdjustmentsforPayslip.AddsDedsContra1,  AdjustmentsforPayslip.AddsDedsName2, AdjustmentsforPayslip.AddsDedsAmount2, AdjustmentsforPayslip.AddsDedsContra2,  AdjustmentsforPayslip.AddsDedsName3, AdjustmentsforPayslip.AddsDedsAmount3, AdjustmentsforPayslip.AddsDedsContra3,  AdjustmentsforPayslip.AddsDedsName4, AdjustmentsforPayslip.AddsDedsAmount4, AdjustmentsforPayslip.AddsDedsContra4,  AdjustmentsforPayslip.AddsDedsName5, AdjustmentsforPayslip.AddsDedsAmount5, AdjustmentsforPayslip.AddsDedsContra5,  AdjustmentsforPayslip.AddsDedsName6, AdjustmentsforPayslip.AddsDedsAmount6, AdjustmentsforPayslip.AddsDedsContra6,  AdjustmentsforPayslip.AddsDedsName7, AdjustmentsforPayslip.AddsDedsAmount7, AdjustmentsforPayslip.AddsDedsContra7,  AdjustmentsforPayslip.AddsDedsName8, AdjustmentsforPayslip.AddsDedsAmount8, AdjustmentsforPayslip.AddsDedsContra8, EmployeePayments.WeeklyPay,  EmployeePayments.PayrollDate, EmployeePayments.PaidUpTo, EmployeePayments.SalaryPaidTP, EmployeePayments.GrossTaxableTP,  EmployeePayments.GrossNIableTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, EmployeePayments.NetPayTP,  EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.AfterTaxAdditionsTP, EmployeePayments.BeforeTaxDeductionsTP,  EmployeePayments.AfterTaxDeductionsTP, EmployeePayments.TotalHoursPayTP, EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayValueTP,  EmployeePayments.VATReverseChargeEnabled, EmployeePayments.VATReverseChargeAmount,  Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.Address1, Employees.Address2,  Employees.Address3, Employees.Address4, Employees.Address5, Employees.PhoneNo, Employees.HolidayPeriod, Employees.VATNo,  CompanyDepartments.DepartmentName, EmployeePayments.EmployeeNo, Employees.EMailAddress  FROM (((AdjustmentsforPayslip RIGHT OUTER JOIN  EmployeePayments ON AdjustmentsforPayslip.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN  CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN  Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) ";
            }
        }

        /// <summary>
        /// Starts from the inherited filter and appends the employee-number test, adding AND only
        /// when the inherited text has non-whitespace content. Example: a base of "" gives "
        /// (EmployeePayments.EmployeeNo &gt; 0) ", and a base of "A = 1" gives "A = 1 AND
        /// (EmployeePayments.EmployeeNo &gt; 0) ". Either way, payment rows with an employee number
        /// of 0 or below are excluded.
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
        /// Each ascending choice shares one clause with its descending counterpart, and no clause
        /// adds DESC, so every result sorts ascending. Department-name ascending is grouped with
        /// cost-centre descending (department, then code), and department-name descending with
        /// cost-centre ascending (department, then name). Any other value falls back to EmployeeNo.
        /// </summary>
        public override string GetSortOrder()
        {
            switch ( Options.Order )
            {
                case SortOrder.EmployeeNoAscending:
                case SortOrder.EmployeeNoDescending:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.NameAscending:
                case SortOrder.NameDescending:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.DeptNameAscending:
                case SortOrder.CostCentreDescending:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DeptNameDescending:
                case SortOrder.CostCentreAscending:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeNo";
            }
        }

        /// <summary>
        /// Both values go to the report as strings under the names EmailOption and
        /// EmployeeToPublish, which must be declared as parameters in the report definition for
        /// SetParameters to accept them.
        /// </summary>
        public override void PopulateReportParameters( LocalReport report )
        {
            ReportParameter pEmailOption = new ReportParameter( "EmailOption", IncludeEmailEmployees() );
            ReportParameter pEmployeeToPublish = new ReportParameter( "EmployeeToPublish", EmployeeToPublish.ToString() );

            report.SetParameters( new ReportParameter[] { pEmailOption, pEmployeeToPublish } );
        }

    }
}
