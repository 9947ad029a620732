/*
 * Builds a CIS-only plain paper payslip from a company query and a wide per-payment query. That
 * query brings together payslip additions and deductions, eight pay-rate slots, this-period and
 * year-to-date pay figures, holiday figures and employee details. SqlStatements pairs the two
 * queries with their dataset names, and SqlWhere adds a positive-employee-number test to the
 * inherited filter. GetSortOrder supplies the ORDER BY text, because the payslip query ends at its
 * FROM clause. PopulateReportParameters passes holiday, rate, gross pay, publishing, email and
 * narrative settings into the report.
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
    public class CISPlainPaperPayslip : AbstractPayslip
    {
        public override int ReportId { get { return 32; } }

        public CISPlainPaperPayslip( ReportPrerequisites preRequisites, ReportOptions options, int operatorId )
            : base( preRequisites, options, operatorId )
        {
        }

        public override string ReportDescription
        {
            get { return "Plain Paper Payslip (CIS Only)"; }
        }

        /// <summary>
        /// Unlike the invoice query, employees is inner joined to employeepayments, so a payment
        /// row with no matching employee is dropped. addsdedsforpayslip and ratesforpayslip are
        /// outer joined, so a payment with no additions, deductions or rate lines still appears
        /// with those slots null. employees.holidayperiod is aliased Expr1 because
        /// employeepayments.holidayperiod is also selected, and the two would otherwise share a
        /// column name. companydepartments is joined even though none of its columns are selected,
        /// which lets GetSortOrder order by CompanyDepartments.DepartmentName.
        /// </summary>
        string CISPayslipSQL
        {
            get
            {
                return
                    " SELECT employees.EmployeeNo, addsdedsforpayslip.deductionname1,addsdedsforpayslip.deductionamount1,addsdedsforpayslip.deductioncontra1,addsdedsforpayslip.deductionname2,  addsdedsforpayslip.deductionamount2,addsdedsforpayslip.deductioncontra2,addsdedsforpayslip.deductionname3,addsdedsforpayslip.deductionamount3,  addsdedsforpayslip.deductioncontra3,addsdedsforpayslip.deductionname4,addsdedsforpayslip.deductionamount4,addsdedsforpayslip.deductioncontra4,  addsdedsforpayslip.deductionname5,addsdedsforpayslip.deductionamount5,addsdedsforpayslip.deductioncontra5,addsdedsforpayslip.deductionname6,  addsdedsforpayslip.deductionamount6,addsdedsforpayslip.deductioncontra6,addsdedsforpayslip.deductionname7,addsdedsforpayslip.deductionamount7,  addsdedsforpayslip.deductioncontra7,addsdedsforpayslip.deductionname8,addsdedsforpayslip.deductionamount8,addsdedsforpayslip.deductioncontra8,  employeepayments.weeklypay,employeepayments.payrolldate,employeepayments.paidupto,employeepayments.salarypaidtp, employeepayments.grosstaxabletp,  employeepayments.grossniabletp,employeepayments.taxpaidtp,employeepayments.employeenitp, employeepayments.netpaytp, employeepayments.actualpaytp,  employeepayments.beforetaxadditionstp,employeepayments.aftertaxadditionstp,employeepayments.beforetaxdeductionstp, employeepayments.aftertaxdeductionstp,  employeepayments.totalhourspaytp,employeepayments.grosstaxableytd, employeepayments.previousemploymentgrosstaxable,employeepayments.grossniableytd,  employeepayments.taxpaidytd,employeepayments.employeeniytd, employeepayments.netpayytd, employeepayments.salaryytd,employeepayments.paymethod,  employeepayments.beforetaxadditionsytd,employeepayments.aftertaxadditionsytd, employeepayments.totalhourspayytd,employeepayments.holidayratetp,  employeepayments.holidayvaluetp,employeepayments.holidayvalueytd, employeepayments.holidayleftytd,employeepayments.holidayperiod,employeepayments.holidayaccruedytd,  employeepayments.nirebateeetp, employeepayments.taxcredittp,employees.employeecode,employees.surname,employees.forename1,employees.forename2,  employees.nino, employees.holidayperiod AS Expr1,employees.verificationno,employees.uniquetaxref,ratesforpayslip.ratesratename1,ratesforpayslip.rateshours1,  ratesforpayslip.ratesratename2,ratesforpayslip.rateshours2,ratesforpayslip.ratesamount1,ratesforpayslip.ratesamount2, ratesforpayslip.ratesratename3,  ratesforpayslip.rateshours3,ratesforpayslip.ratesamount3,ratesforpayslip.ratesratename4,ratesforpayslip.rateshours4, ratesforpayslip.ratesamount4,  ratesforpayslip.ratesratename5,ratesforpayslip.rateshours5,ratesforpayslip.ratesamount5, ratesforpayslip.ratesratename6, ratesforpayslip.rateshours6,  ratesforpayslip.ratesamount6,ratesforpayslip.ratesratename7,ratesforpayslip.rateshours7, ratesforpayslip.ratesamount7,ratesforpayslip.ratesratename8,  ratesforpayslip.rateshours8,ratesforpayslip.ratesamount8, employees.emailaddress,addsdedsforpayslip.additionname1,  addsdedsforpayslip.additionamount1,addsdedsforpayslip.additioncontra1, addsdedsforpayslip.additionname2,addsdedsforpayslip.additionamount2,  addsdedsforpayslip.additioncontra2,addsdedsforpayslip.additionname3, addsdedsforpayslip.additionamount3,addsdedsforpayslip.additioncontra3,  addsdedsforpayslip.additionname4,addsdedsforpayslip.additionamount4, addsdedsforpayslip.additioncontra4,addsdedsforpayslip.additionname5,  addsdedsforpayslip.additionamount5,addsdedsforpayslip.additioncontra5, addsdedsforpayslip.additionamount6,addsdedsforpayslip.additionname6,  addsdedsforpayslip.additioncontra6,addsdedsforpayslip.additionname7, addsdedsforpayslip.additionamount7,addsdedsforpayslip.additioncontra7,  addsdedsforpayslip.additionname8,addsdedsforpayslip.additionamount8, addsdedsforpayslip.additioncontra8,employeepayments.holidaytakentp,  employeepayments.holidaytakenytd,employeepayments.actualpayytd, EmployeePayments.TaxCreditDaysTP, EmployeePayments.HolidayEnhancedTaken,  employeepayments.VATReverseChargeEnabled, employeepayments.VATReverseChargeAmount FROM ((addsdedsforpayslip RIGHT OUTER JOIN ((employees INNER JOIN employeepayments  ON employees.employeeno = employeepayments.employeeno) LEFT OUTER JOIN companydepartments ON employeepayments.departmentno = companydepartments.departmentid)  ON addsdedsforpayslip.employeeno = employeepayments.employeeno) LEFT OUTER JOIN ratesforpayslip ON employeepayments.employeeno = ratesforpayslip.employeeno) ";
            }
        }

        /// <summary>
        /// Sets seven parameters, each converted to a string. Holiday display, maximum rates,
        /// figure type, gross pay and narrative come from PreRequisites; EmployeeToPublish and the
        /// email option come from the base class. Some names differ from their sources: MaxRates is
        /// sent as NumberOfRates and Figure as RateType. Each name must be declared in the report
        /// definition.
        /// </summary>
        public override void PopulateReportParameters( LocalReport report )
        {
            ReportParameter pIncludeHolidays = new ReportParameter( "IncludeHolidays", PreRequisites.DisplayHolidayRemaining.ToString() );
            ReportParameter pMaxRates = new ReportParameter( "NumberOfRates", PreRequisites.MaxRates.ToString() );

            ReportParameter pRateType = new ReportParameter( "RateType", PreRequisites.Figure.ToString() );
            ReportParameter pGrossPay = new ReportParameter( "GrossPay", PreRequisites.GrossPay.ToString() );

            ReportParameter pEmployeeToPublish = new ReportParameter( "EmployeeToPublish", EmployeeToPublish.ToString() );
            ReportParameter pEmailOption = new ReportParameter( "EmailOption", IncludeEmailEmployees() );

            ReportParameter pNarrative = new ReportParameter( "Narrative", PreRequisites.PayslipNarrative.ToString() );

            report.SetParameters( new ReportParameter[] { pIncludeHolidays, pMaxRates, pRateType, pGrossPay, pEmployeeToPublish, pEmailOption, pNarrative } );
        }

        /// <summary>
        /// The company statement uses this class's CompanySql override, which adds
        /// EnhancedHolidayEnabled to the company columns; the payslip statement fills
        /// PayslipDataSet.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.uSQL, "CompanyDataSet" , CompanySql ),
                    new SQLStatement(DBType.mySQL, "PayslipDataSet" , CISPayslipSQL , true),
                };
            }
        }

        /// <summary>
        /// Follows the same construction as the other CIS reports: AND is inserted only after a
        /// non-blank inherited filter. Example: a base filter of "" yields just "
        /// (EmployeePayments.EmployeeNo &gt; 0) ", so rows whose payment employee number is zero or
        /// negative never reach the payslip.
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
        /// Ascending and descending choices return the same ascending clause. The cost-centre
        /// orders sort by employee code (descending) or by name (ascending), not by any cost-centre
        /// column. Department-name descending breaks ties by surname, forename and then code, and
        /// unlisted values fall back to Employees.EmployeeNo.
        /// </summary>
        public override string GetSortOrder()
        {
            switch ( Options.Order )
            {
                case SortOrder.EmployeeNoAscending:
                case SortOrder.CostCentreDescending:
                case SortOrder.EmployeeNoDescending:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.NameAscending:
                case SortOrder.CostCentreAscending:
                case SortOrder.NameDescending:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.DeptNameAscending:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DeptNameDescending:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                default:
                    return " Order By Employees.EmployeeNo";
            }
        }

        /// <summary>
        /// Adds EnhancedHolidayEnabled, which the invoice and remittance company queries leave out;
        /// it pairs with the HolidayEnhancedTaken column in the payslip query.
        /// </summary>
        public override string CompanySql
        {
            get { return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear, " +
                         "EnhancedHolidayEnabled FROM Company "; }
        }

    }
}
