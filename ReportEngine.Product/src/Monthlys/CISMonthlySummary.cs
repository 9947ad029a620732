/*
 * Builds the CIS-only month-end summary by supplying a company header query and an employee pay
 * query to the shared monthly report pipeline. AbstractMonthly drives the run: it reads
 * SqlStatements, takes the filter from SqlWhere, and passes the parameters from
 * PopulateReportParameters to the LocalReport. SqlWhere starts from the base class filter. It then
 * adds conditions that depend on the MonthlySummary prerequisite and on the tax year, so the rows
 * returned change with both settings.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Reporting.WinForms;

using ReportEngine.Common;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Attributes;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Monthlys
{
    /// <summary>
    /// This report can be constructed via Futher Information->Monthlys->Month End Report
    /// </summary>
    [Report(group = "Pre-Payroll Reports", key = "InputsMonthEndCIS")]
    public class CISMonthlySummary : AbstractMonthly
    {
        #region Instantiation

        public CISMonthlySummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #endregion

        #region Implementation of AbstractMonthly

        public override string ReportDescription
        {
            get { return "Month End Summary (CIS Only)"; }
        }

        public override int ReportId
        {
            // Fixed identifier 121, one below the 120 that MonthlySummary returns for the full
            // month-end summary.
            get { return 121; }
        }

        /// <summary>
        ///   Populate Parameters that are a part of the Report . These would be parameters like
        ///   number of copies , which printer, File Name etc These are the Family of parameters
        ///   that make up the configuration This overridisable thus a report can decide it's own
        ///   inherent parametersneither specified nor required by the Queueing service
        /// </summary>
        /// <param name = "report"></param>
        public override void PopulateReportParameters(LocalReport report)
        {
            // Prefixes the shared monthly title with "CIS ", so the same GetTitle text stays
            // distinguishable from the full summary's title.
            string title = "CIS " + GetTitle();
            ReportParameter rpTitle = new ReportParameter("Title", title);
            ReportParameter TaxyearRp = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            // The DeptCoTotals and MonthlySummary prerequisites reach the report as their enum
            // text, so the report definition compares against enum member names rather than
            // numbers.
            ReportParameter detailRP = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter orderRp = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter MonthlySummaryPrereq = new ReportParameter("MonthlySummaryPrereq", PreRequisites.MonthlySummary.ToString()); 
            // SetParameters takes every value in one call; a name here that the report definition
            // does not declare is not simply ignored by LocalReport.
            report.SetParameters(new[] { rpTitle, TaxyearRp, detailRP, orderRp, MonthlySummaryPrereq });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Two datasets: the company header comes from the enterprise database and the
                // employee pay rows from the standard one, and only the employee query passes true
                // as its last argument.
                return new List<SQLStatement>()
                           {
                               new SQLStatement(DBType.ENTERPRISE, "CompanyDataSet", CompanySql),
                               new SQLStatement(DBType.STANDARD,"MonthlySummaryDataSet", CISMonthlySummarySQL,true)
                           };
            }
        }
        #endregion Implementation of AbstractMonthly

        #region SQL

        /// <summary>
        ///   Report Sql
        /// </summary>
        /// <value>The company SQL.</value>
        public string CompanySql
        {
            get
            {
                return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, " +
                        "TaxDistrictNo, UniqueTaxRef, CurrentTaxYear " +
                        "FROM Company ";
            }
        }
        public string CISMonthlySummarySQL
        {
            get
            {
                // Employees rows need both a matching EmployeePayments row and a matching
                // Employees2 row because of the inner joins. The department join is a left outer
                // join, so payments with no matching department still appear with a null
                // DepartmentName.
                return
                    "SELECT CompanyDepartments.DepartmentName, CompanyDepartments.DepartmentID, Employees.EmployeeNo, Employees.EmploymentStatus, " +
                    "Employees.EmployeeCode,  Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.GrossTaxableCM, Employees.TaxPaidCM, Employees.EmployeeNICM, " +
                    " Employees.FreepayCM, Employees.ActualPayCM, Employees.UniqueTaxRef, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP,  EmployeePayments.EmployeeNITP, " +
                    "EmployeePayments.FreepayTP, EmployeePayments.ActualPayTP, EmployeePayments.NIAdjEmployee,  EmployeePayments.VATReverseChargeEnabled, " +
                    "EmployeePayments.VATReverseChargeAmount, Employees2.VATReverseChargeCM " +
                    "FROM (((Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) " +
                    "LEFT OUTER JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                    "INNER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo)";
            }
        }

        #endregion

        #region Overrides of AbstractReport

        /// <summary>
        ///   Gets the SQL where clause .Child classes must implement this
        /// </summary>
        /// <value>The SQL where.</value>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The base class filter comes first, and each added condition is joined with AND
                // only when text already exists, so the result never begins with AND.
                sb.Append(base.SqlWhere);

                // In the Employees mode, payment rows with EmployeeNo 0 or below are dropped.
                if (PreRequisites.MonthlySummary == MonthlySummaryPrereq.Employees)
                {
                    if (!String.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(" (EmployeePayments.EmployeeNo > 0) ");
                }
                // Tax years before 2017 also require current-month values. Worked example: base
                // filter empty, Employees mode, TaxYear 2016 gives " (EmployeePayments.EmployeeNo
                // > 0)  AND  (Employees.GrossTaxableCM <> 0 OR ...)"; TaxYear 2017 gives the
                // EmployeeNo condition alone.
                if (Options.TaxYear < 2017)
                {
                    if (!String.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(
                        " (Employees.GrossTaxableCM <> 0 OR Employees.FreepayCM <> 0 OR Employees.TaxPaidCM OR Employees.EmployeeNICM OR Employees.ActualPayCM)");
                }
                // The result can be empty when the base filter is blank, the mode is not Employees
                // and the tax year is 2017 or later.
                return sb.ToString();
            }
        }
        #endregion Overrides of AbstractReport
    }
}
