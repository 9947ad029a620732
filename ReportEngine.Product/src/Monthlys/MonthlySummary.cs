/*
 * Builds the full month-end summary. It combines four datasets: company, employee pay, company
 * statutory-payment totals and the employment allowance. It also supplies the statutory payment
 * percentages read through DatabaseAdmin. The report can be configured in two ways.
 * GetParametersForAdvanced returns every value as a dictionary, while PopulateReportParameters
 * sets them on a LocalReport and includes the newer statutory payments only for later tax years.
 * SqlWhere does more than filter the main employee query. It appends a UNION with a placeholder
 * row, so the text it returns is only valid SQL when placed after the main SELECT.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Reporting.WinForms;

using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Attributes;

namespace ReportEngine.Product.ReportClasses.Monthlys
{
    /// <summary>
    /// This report can be constructed via Futher Information->Monthlys->Month End Report
    /// </summary>
    [Report(group = "Pre-Payroll Reports", key = "InputsMonthEnd")]
    public class MonthlySummary : AbstractMonthly
    {
        #region Accessors

        /// <summary>
        /// Read once in the constructor and used by both parameter methods; stays 0 when no dynamic
        /// parameters were supplied.
        /// </summary>
        private double ApprenticeshipLevy;

        #endregion Accessors

        #region Instantiation


        public MonthlySummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // When the options carry no dynamic parameters, the lookup is skipped and the levy
            // keeps its default of 0.
            if (options.DynamicParameters != null)
            {
                ApprenticeshipLevy = options.DynamicParameters.GetParamValueDouble("ApprenticeshipLevy", 0);
            }
        }

        #endregion

        #region Implementation of AbstractMonthly

        public override string ReportDescription
        {
            get { return "Month End Summary"; }
        }

        public override int ReportId
        {
            get { return 120; }
        }

        /// <summary>
        /// Overridden to add advanced Customizations
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, string> GetParametersForAdvanced()
        {
            // Keys are compared case-insensitively, so "title" and "Title" would be the same key,
            // and Dictionary.Add throws if any key is added twice.
            Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            //----- Add the Global Parameters 
            parameters.Add("Title", GetTitle());
            parameters.Add("MonthlySummaryPrereq", PreRequisites.MonthlySummary.ToString());

            //-- Now the parameters that are specific to this report 

            double SSPEmpPct = 0;
            double SMPEmpPct = 0;
            double SMPSmallEmpPct = 0;
            double SAPEmpPct = 0;
            double SAPSmallEmpPct = 0;
            double SPPEmpPct = 0;
            double SPPSmallEmpPct = 0;
            double ASPPEmpPct = 0;
            double ASPPSmallEmpPct = 0;
            double SPBPEmpPct = 0;
            double SPBPSmallEmpPct = 0;
            double SNCPEmpPct = 0;
            double SNCPSmallEmpPct = 0;
            DatabaseAdmin aDBCall = new DatabaseAdmin(Options);
            // GetStatPaymentTaxData fills all thirteen percentages through ref arguments. C#
            // requires ref arguments to be assigned before the call, which is why each starts at
            // 0; any value the call does not set is passed on as 0.
            aDBCall.GetStatPaymentTaxData(Options, ref SSPEmpPct, ref SMPEmpPct, ref SMPSmallEmpPct,
                                          ref SAPEmpPct, ref SAPSmallEmpPct, ref SPPEmpPct, ref SPPSmallEmpPct,
                                          ref ASPPEmpPct, ref ASPPSmallEmpPct, ref SPBPEmpPct, ref SPBPSmallEmpPct,
                                          ref SNCPEmpPct, ref SNCPSmallEmpPct);

            // Values become text with double.ToString under the current culture, so a fractional
            // rate carries that culture's decimal separator.
            parameters.Add("SSPEmpPct", SSPEmpPct.ToString());
            parameters.Add("SMPEmpPct", SMPEmpPct.ToString());
            parameters.Add("SMPSmallEmpPct", SMPSmallEmpPct.ToString());
            parameters.Add("SAPEmpPct", SAPEmpPct.ToString());
            parameters.Add("SAPSmallEmpPct", SAPSmallEmpPct.ToString());
            parameters.Add("SPPEmpPct", SPPEmpPct.ToString());
            parameters.Add("SPPSmallEmpPct", SPPSmallEmpPct.ToString());
            parameters.Add("ASPPEmpPct", ASPPEmpPct.ToString());
            parameters.Add("ASPPSmallEmpPct", ASPPSmallEmpPct.ToString());
            parameters.Add("SPBPEmpPct", SPBPEmpPct.ToString());
            parameters.Add("SPBPSmallEmpPct", SPBPSmallEmpPct.ToString());
            parameters.Add("SNCPEmpPct", SNCPEmpPct.ToString());
            parameters.Add("SNCPSmallEmpPct", SNCPSmallEmpPct.ToString());
            // Unlike PopulateReportParameters, this dictionary holds every percentage and the levy
            // whatever the tax year.
            parameters.Add("ApprenticeshipLevy", ApprenticeshipLevy.ToString());
            return parameters;
        }

        /// <summary>
        /// Populate Parameters that are a part of the Report . These would be parameters like number of copies , which printer, File Name etc 
        /// These are the Family of parameters that make up the configuration 
        /// This overridisable thus a report can decide it's own inherent parametersneither specified nor required by the Queueing service 
        /// </summary>
        /// <param name="report"></param>
        public override void PopulateReportParameters(LocalReport report)
        {
            // The same DatabaseAdmin lookup as GetParametersForAdvanced is repeated here, so each
            // path reads the rates on its own.
            double SSPEmpPct = 0;
            double SMPEmpPct = 0;
            double SMPSmallEmpPct = 0;
            double SAPEmpPct = 0;
            double SAPSmallEmpPct = 0;
            double SPPEmpPct = 0;
            double SPPSmallEmpPct = 0;
            double ASPPEmpPct = 0;
            double ASPPSmallEmpPct = 0;
            double SPBPEmpPct = 0;
            double SPBPSmallEmpPct = 0;
            double SNCPEmpPct = 0;
            double SNCPSmallEmpPct = 0;
            DatabaseAdmin aDBCall = new DatabaseAdmin(Options);
            aDBCall.GetStatPaymentTaxData(Options, ref SSPEmpPct, ref SMPEmpPct, ref SMPSmallEmpPct,
                                          ref SAPEmpPct, ref SAPSmallEmpPct, ref SPPEmpPct, ref SPPSmallEmpPct,
                                          ref ASPPEmpPct, ref ASPPSmallEmpPct, ref SPBPEmpPct, ref SPBPSmallEmpPct,
                                          ref SNCPEmpPct, ref SNCPSmallEmpPct);

            var reportParameters = new List<ReportParameter>();

            reportParameters.Add(new ReportParameter("Title", GetTitle()));
            reportParameters.Add(new ReportParameter("Order", Options.Order.ToString()));
            reportParameters.Add(new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString()));
            // MonthPeriodNo is passed as it stands and, along with Order and DetailLevel, appears
            // only in this path, not in the advanced dictionary.
            reportParameters.Add(new ReportParameter("MonthNo", MonthPeriodNo));
            reportParameters.Add(new ReportParameter("TaxYear", Options.TaxYear.ToString()));
            reportParameters.Add(new ReportParameter("MonthlySummaryPrereq", PreRequisites.MonthlySummary.ToString()));

            reportParameters.Add(new ReportParameter("SSPEmpPct", SSPEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SMPEmpPct", SMPEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SMPSmallEmpPct", SMPSmallEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SAPEmpPct", SAPEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SAPSmallEmpPct", SAPSmallEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SPPEmpPct", SPPEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("SPPSmallEmpPct", SPPSmallEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("ASPPEmpPct", ASPPEmpPct.ToString()));
            reportParameters.Add(new ReportParameter("ASPPSmallEmpPct", ASPPSmallEmpPct.ToString()));
            // Later statutory items are added only for the tax years where they apply. Worked
            // example: TaxYear 2020 adds ApprenticeshipLevy (greater than 2016) and both SPBP
            // rates (greater than 2019) but no SNCP rates, because 2020 is not greater than 2024.
            if (Options.TaxYear > 2016)
            {
                reportParameters.Add(new ReportParameter("ApprenticeshipLevy", ApprenticeshipLevy.ToString()));
            }
            if (Options.TaxYear > 2019)
            {
                reportParameters.Add(new ReportParameter("SPBPEmpPct", SPBPEmpPct.ToString()));
                reportParameters.Add(new ReportParameter("SPBPSmallEmpPct", SPBPSmallEmpPct.ToString()));
            }
            // SNCP rates are passed only from tax year 2025, so the report definition must not
            // require them for earlier years.
            if (Options.TaxYear > 2024)
            {
                reportParameters.Add(new ReportParameter("SNCPEmpPct", SNCPEmpPct.ToString()));
                reportParameters.Add(new ReportParameter("SNCPSmallEmpPct", SNCPSmallEmpPct.ToString()));
            }
            // The list length changes with the tax year: from nine statutory percentages up to
            // thirteen, plus the six general values and the optional levy.
            report.SetParameters(reportParameters);
        }

        /// <summary>
        /// Gets the SQL statements .Child classes must implement this
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Four datasets: the company and CompanySSPSMP totals come from the enterprise
                // database, while the employee pay rows and the EmpAllow value come from the
                // standard one.
                return new List<SQLStatement>()
                           {
                               new SQLStatement(DBType.ENTERPRISE, "CompanyDataSet", CompanySql),
                               new SQLStatement(DBType.STANDARD,"MonthlySummaryDataSet", MonthlySummarySQL,true),
                               new SQLStatement(DBType.ENTERPRISE,"SSPSMPDataSet",SSPSMPSQL),
                               new SQLStatement(DBType.STANDARD,"EmpAllowDataSet",EmpAllowSQL)
                           };
            }
        }

        #endregion Implementation of AbstractMonthly

        #region SQL

        /// <summary>
        /// Report Sql
        /// </summary>
        /// <value>The company SQL.</value>
        public virtual string CompanySql
        {
            // Only the name and preferences string are read for the header; the property is
            // virtual, so a derived report can substitute its own company query.
            get { return "SELECT Name, PreferencesString FROM Company"; }
        }

        public string MonthlySummarySQL
        {
            get
            {
                // Employees must have matching Employees2 and EmployeePayments rows because of the
                // inner joins. CostCentres and CompanyDepartments are both left-joined on the same
                // EmployeePayments.DepartmentNo, so a department number can fill either name, and
                // a missing match leaves that name null.
                return
                    " SELECT CompanyDepartments.DepartmentName, CompanyDepartments.DepartmentID, Employees.EmployeeNo, Employees.EmployeeCode, Employees.Surname, " +
                    " Employees.Forename1, Employees.Forename2, Employees.GrossTaxableCM, Employees.TaxPaidCM, Employees.EmployerNICM, Employees.EmployeeNICM, " +
                    " Employees.SSPCM, Employees.SMPCM, Employees.ActualPayCM, Employees.ASPPCM, Employees.StudentLoanCM, Employees.SAPCM, Employees.SPPCM, Employees2.Class1ACM, " +
                    " EmployeePayments.NIAdjEmployer, EmployeePayments.NIAdjEmployee, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, " +
                    " EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP, EmployeePayments.SMPPaidTP, EmployeePayments.SSPPaidTP, " +
                    " EmployeePayments.ActualPayTP, EmployeePayments.StudentLoanTP, EmployeePayments.SPPPaidTP, EmployeePayments.SAPPaidTP, EmployeePayments.Class1ATP, " +
                    " EmployeePayments.ASPPPaidTP, EmployeePayments.SPBPPaidTP, Employees2.SPBPCM, EmployeePayments.SNCPPaidTP, Employees2.SNCPCM, " +
                    " EmployeePayments.StudentLoanRefund, EmployeePayments.PGLRefundThisPeriod, EmployeePayments.PayrunPeriodNo, CostCentres.CostCentreName " +
                    " FROM ((((Employees INNER JOIN " +
                    " Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) INNER JOIN " +
                    " EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " +
                    " CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN " +
                    " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        public string SSPSMPSQL
        {
            get
            {
                // Reads the company-level current-month totals and recovered amounts for each
                // statutory payment type.
                return
                    " SELECT SMPCM, SMPRecCM, SAPCM, SAPRecCM, SPPCM, SPPRecCM, ASPPCM, ASPPRecCM, " +
                    "SSPRecCM, SPBPCM, SPBPRecCM, SNCPCM, SNCPRecCM FROM CompanySSPSMP ";
            }
        }
        protected string EmpAllowSQL
        {
            get
            {
                return "SELECT EmpAllow FROM EmpAllow";
            }
        }

        #endregion

        #region Overrides of AbstractReport

        /// <summary>
        /// Gets the SQL where clause .Child classes must implement this
        /// </summary>
        /// <value>The SQL where.</value>
        public override string SqlWhere
        {
            get
            {
                // sb2 collects the filter for the main query and sb the placeholder SELECT that is
                // joined to it by UNION at the end.
                StringBuilder sb = new StringBuilder();
                StringBuilder sb2 = new StringBuilder();
                sb2.Append(base.SqlWhere);
                // The AND is only added when the base class returned real text, so an empty or
                // whitespace base filter does not leave a dangling AND.
                if (!String.IsNullOrWhiteSpace(sb2.ToString()))
                {
                    sb2.Append(" AND ");
                }

                // When the MonthlySummary prerequisite's enum name is "P", an employee is kept if
                // any this-period payment field is nonzero. NI totals are tested after adding the
                // employee or employer adjustment, so a payment of 10 with an adjustment of -10
                // counts as zero.
                if (PreRequisites.MonthlySummary.ToString() == "P")
                {
                    sb2.Append(
                        "( (EmployeePayments.GrossTaxableTP <> 0) or (EmployeePayments.TaxPaidTP <> 0) or " +
                        "(EmployeePayments.EmployeeNITP + EmployeePayments.NIAdjEmployee <> 0) or " +
                        "(EmployeePayments.EmployerNITP + EmployeePayments.NIAdjEmployer <> 0) or " +
                        "(EmployeePayments.SSPPaidTP <> 0) or (EmployeePayments.SMPPaidTP <> 0) or (EmployeePayments.SAPPaidTP <> 0) or " +
                        "(EmployeePayments.SPPPaidTP <> 0) or (EmployeePayments.ASPPPaidTP <> 0) or (EmployeePayments.SPBPPaidTP <> 0) " +
                        "or (EmployeePayments.SNCPPaidTP <> 0) " +
                        "or (EmployeePayments.Class1ATP <> 0) or (EmployeePayments.ActualPayTP <> 0) )");
                }
                else
                {
                    // In every other mode, the test uses the current-month totals held on
                    // Employees and Employees2 instead.
                    sb2.Append(
                        "( (Employees.GrossTaxableCM <> 0) or (Employees.TaxPaidCM <> 0) or " +
                        "(Employees.EmployeeNICM <> 0) or (Employees.EmployerNICM <> 0) or " +
                        "(Employees.SSPCM <> 0) or (Employees.SMPCM <> 0) or (Employees.SAPCM <> 0) or " +
                        "(Employees.SPPCM <> 0) or (Employees.ASPPCM <> 0) or (Employees2.SPBPCM <> 0) or" +
                        " (Employees2.SNCPCM <> 0) " +
                        "or (Employees2.Class1ACM <> 0) or (Employees.ActualPayCM <> 0) )");
                }
                // Rows with EmployeeNo 0 or below are always excluded from the main query, which
                // leaves EmployeeNo 0 to mark the placeholder row.
                sb2.Append(" AND (EmployeePayments.EmployeeNo > 0) ");

                // The placeholder SELECT yields constant values only: zero numbers, and text made
                // of one space, written with double-quote string literals. Because UNION is
                // positional, a column added to MonthlySummarySQL needs a matching placeholder at
                // the same position here.
                sb.Append("  (SELECT \" \"  as DepartmentName,  0 as DepartmentID, 0 as EmployeeNo, \" \" as EmployeeCode,  \" \" as Surname, " +
                          "\" \" as Forename1,  \" \" as Forename2, 0 as GrossTaxableCM, 0 as TaxPaidCM, 0 as EmployerNICM,  0 as EmployeeNICM, " +
                          "0 as SSPCM, 0 as SMPCM, 0 as ActualPayCM, 0 as ASPPCM, 0 as StudentLoanCM, 0 as SAPCM, 0 as SPPCM, 0 as Class1ACM,  " +
                          "0 as NIAdjEmployer, 0 as NIAdjEmployee, 0 as GrossTaxableTP,0 as TaxPaidTP, 0 as EmployeeNITP, 0 as EmployerNITP," +
                          "0 as SMPPaidTP,  0 as SSPPaidTP,  0 as ActualPayTP,0 as StudentLoanTP," +
                          "0 as PGLRefundThisPeriod, 0 as SPPPaidTP, 0 as SAPPaidTP,  0 as ASPPPaidTP,  0 as SPBPPaidTP, 0 as SPBPCM, 0 as SNCPPaidTP, 0 as SNCPCM," +
                          " 0 as StudentLoanRefund,  0 as PayrunPeriodNo, 0 as Class1ATP, \" \" as CostCentreName" +
                          " FROM Employees) ");


                // UNION without ALL removes duplicate rows, so the placeholder, repeated once per
                // Employees row, collapses to a single row. If Employees is empty, no placeholder
                // row appears at all.
                sb2.Append(" UNION " + sb);

                // The returned text is a condition followed by a UNION clause, so it is only
                // usable when appended after the main SELECT's WHERE.
                return sb2.ToString();
            }
        }
        #endregion Overrides of AbstractReport
    }
}
