/*
 * Base class for summary reports. It sets the report type, the default publish prefix and the
 * description, and holds the SQL text that derived summaries pick from to fill their datasets. The
 * WHERE clause extends the base report's clause with an optional active-employee filter. Before
 * rendering, PerformPreProcessing runs the base steps and then builds REPO copies of departments,
 * employees, cost centres and the payment table for the chosen period, plus extra tables for
 * advanced reports. Advanced reports are prepared and printed through an Engine stored on the
 * report, so PrepareAdvancedReport must run before PrintAdvancedReport.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using System;
using AdvancedReportEngine;
using ReportEngine.Product.Factories;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public abstract class AbstractSummary : AbstractReport
    {
        /// <summary>
        /// Adds no state of its own; all inputs are handed to AbstractReport.
        /// </summary>
        public AbstractSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// The default dataset list is a single company query named "MainDataSet". Summaries that
        /// need other data override this list, and some reuse CompanySQL under a different dataset
        /// name.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> statements = new List<SQLStatement>();
                statements.Add(new SQLStatement(DBType.COMPANY, "MainDataSet", CompanySQL));
                return statements;
            }
        }

        /// <summary>
        /// Every derived report counts as a summary unless it overrides this property.
        /// </summary>
        public override ReportType Type
        {
            get
            {
                return ReportType.SUMMARY;
            }
        }

        public override string PublishFilePrefix
        {
            get
            {
                // Builds "<tax year> <period>" from Options.TaxYear and OpenSpacePeriodString.
                // Derived reports that build their own full file name return an empty prefix
                // instead.
                StringBuilder sb = new StringBuilder();
                sb.Append(Options.TaxYear);
                sb.Append(" ");
                sb.Append(OpenSpacePeriodString);

                return sb.ToString();
            }
        }

        public override string ReportDescription
        {
            get
            {
                // Uses the description override held by the base report; derived reports with a
                // fixed title override this property.
                return this.ReportDescriptionOverride;
            }
        }

        #region Report queries getters

        /// <summary>
        /// Selects the company header fields, including address lines, tax office references, levy
        /// values and the preference and option strings. The property is virtual, so a derived
        /// report can select different company columns while keeping the dataset wiring in
        /// SqlStatements.
        /// </summary>
        public virtual string CompanySQL
        {
            get
            {
                return "SELECT " +
                      "Name, " +
                      "Address1, " +
                      "Address2, " +
                      "Address3, " +
                      "Address4, " +
                      "Address5, " +
                      "EnhancedHolidayEnabled, " +
                      "CurrentTaxYear, " +
                      "TaxDistrictNo, " +
                      "TaxDistrictName, " +
                      "TaxAccountNumber, " +
                      "LastPayrollDate, " +
                      "EmploymentAllowance, " +
                      "EmploymentAllowanceLastSent, " +
                      "PreferencesString, " +
                      "ReportOptionsString," +
                      "NoEmployeesCurrent, " +
                      "NoEmployees, " +
                      "TaxDistrictName, " +
                      "CMSRef, " +
                      "TaxEmployerRef, " +
                      "ApprenticeshipLevy, " +
                       "MaxApprenticeshipLevy " +
                      "FROM Company";
            }
        }

        /// <summary>
        /// Starts from Employees and left-joins departments and then payments. An employee with no
        /// payment row therefore still returns one row, with null payment columns. The query text
        /// carries no WHERE clause of its own.
        /// </summary>
        public string NotPaidSQL
        {
            get
            {
                return "SELECT " +
                       "EmployeePayments.PayrunPeriodNo, " +
                       "Employees.EmploymentStatus, " +
                       "Employees.EmployeeCode, " +
                       "Employees.Surname, " +
                       "Employees.Forename1, " +
                       "Employees.Forename2, " +
                       "Employees.FinishDate, " +
                       "Employees.CurrentPayFrequency, " +
                       "CompanyDepartments.DepartmentID, " +
                       "CompanyDepartments.DepartmentName " +
                       "FROM ((Employees LEFT OUTER JOIN CompanyDepartments " +
                       "ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN EmployeePayments " +
                       "ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ";
            }
        }

        /// <summary>
        /// Selects period-to-date and year-to-date pay, tax, NI and statutory payment figures for
        /// each employee payment row. The property is virtual, so derived reports can change the
        /// column list or joins.
        /// </summary>
        public virtual string SummarySQL
        {
            get
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT Employees.EmployeeNo ");
                sql.Append(" ,EmployeePayments.GrossTaxableYTD ");
                sql.Append(" ,EmployeePayments.TaxPaidYTD ");
                sql.Append(" ,EmployeePayments.PreviousEmploymentGrossTaxable ");
                sql.Append(" ,CostCentres.CostCentreName ");
                sql.Append(" ,EmployeePayments.PreviousEmploymentTaxPaid ");
                sql.Append(" ,EmployeePayments.Week1 ");
                sql.Append(" ,EmployeePayments.TaxCode ");
                sql.Append(" ,EmployeePayments.WeeklyPay ");
                sql.Append(" ,EmployeePayments.DepartmentNo ");
                sql.Append(" ,EmployeePayments.PayrunPeriodNo ");
                sql.Append(" ,CompanyDepartments.DepartmentName ");
                sql.Append(" ,EmployeePayments.PayrollDate ");
                sql.Append(" ,EmployeePayments.NIAdjEmployer ");
                sql.Append(" ,EmployeePayments.NIAdjEmployee ");
                sql.Append(" ,EmployeePayments.SalaryPaidTP ");
                sql.Append(" ,EmployeePayments.GrossTaxableTP ");
                sql.Append(" ,EmployeePayments.TaxPaidTP ");
                sql.Append(" ,EmployeePayments.EmployeeNITP ");
                sql.Append(" ,EmployeePayments.EmployerNITP ");
                sql.Append(" ,EmployeePayments.SMPPaidTP ");
                sql.Append(" ,EmployeePayments.SSPPaidTP ");
                sql.Append(" ,EmployeePayments.ActualPayTP ");
                sql.Append(" ,EmployeePayments.BeforeTaxAdditionsTP ");
                sql.Append(" ,EmployeePayments.AfterTaxAdditionsTP ");
                sql.Append(" ,EmployeePayments.BeforeTaxDeductionsTP ");
                sql.Append(" ,EmployeePayments.AfterTaxDeductionsTP ");
                sql.Append(" ,EmployeePayments.TotalHoursTP ");
                sql.Append(" ,EmployeePayments.TotalHoursPayTP ");
                sql.Append(" ,EmployeePayments.HolidayTakenTP ");
                sql.Append(" ,EmployeePayments.HolidayValueTP ");
                sql.Append(" ,EmployeePayments.HolidayPeriod ");
                sql.Append(" ,EmployeePayments.SAPPaidTP ");
                sql.Append(" ,EmployeePayments.SPPPaidTP ");
                sql.Append(" ,EmployeePayments.SPBPPaidTP ");
                sql.Append(" ,Employees.ActiveStatus ");
                sql.Append(" ,Employees.EmployeeCode ");
                sql.Append(" ,Employees.Surname ");
                sql.Append(" ,Employees.Forename1 ");
                sql.Append(" ,Employees.Forename2 ");
                sql.Append(" ,EmployeePayments.NICode ");
                sql.Append(" ,EmployeePayments.GrossNIableTP ");
                sql.Append(" ,EmployeePayments.NIEarnings1cTP ");
                sql.Append(" ,EmployeePayments.NIEarnings1aTP ");
                sql.Append(" ,EmployeePayments.NIEarnings1bTP ");
                sql.Append(" ,EmployeePayments.NIEarnings1dTP ");
                sql.Append(" ,Employees.NINo ");
                sql.Append(" ,EmployeePayments.ASPPPaidTP ");
                sql.Append(" ,EmployeePayments.Class1ATP ");
                sql.Append(" ,EmployeePayments.SNCPPaidTP ");
                // Bespoke runs use plain table names. Otherwise Employees, CompanyDepartments and
                // CostCentres are read from the company database file at Options.CompanyDBPath
                // through the Jet "[;database=path]" prefix. EmployeePayments stays unqualified,
                // so it comes from the database the query runs against.
                if (Options.IsBespoke)
                {
                    sql.Append(" FROM (((Employees");
                    // The INNER JOIN keeps only employees that have payment rows. Departments and
                    // cost centres are both matched on EmployeePayments.DepartmentNo, and either
                    // may come back null.
                    sql.Append(" INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ");
                    sql.Append(" ) LEFT OUTER JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");
                    sql.Append(" ) LEFT OUTER JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) ");
                }
                else
                {
                    // Each join is wrapped in its own parentheses because the Jet SQL dialect
                    // requires nesting when more than two tables are joined.
                    sql.Append(" FROM ((([;database=" + Options.CompanyDBPath + "].Employees ");
                    sql.Append(" INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ");
                    sql.Append(" ) LEFT OUTER JOIN [;database=" + Options.CompanyDBPath + "].CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");
                    sql.Append(" ) LEFT OUTER JOIN [;database=" + Options.CompanyDBPath + "].CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) ");
                }
                return sql.ToString();
            }
        }

        public string CashAnalysisSQL
        {
            get
            {
                // Anchored on EmployeePayments with only left joins, so every payment row appears.
                // When its cost centre, department or employee record is missing, the matching
                // columns are null.
                return @" SELECT        CompanyDepartments.DepartmentID, CompanyDepartments.DepartmentName, EmployeePayments.PayrollDate, EmployeePayments.ActualPayTP, 
                         EmployeePayments.PayMethod, Employees.EmployeeNo, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, 
                         Employees.CurrentPayMethod, CostCentres.CostCentreName 
FROM            (((EmployeePayments LEFT OUTER JOIN 
                         CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) LEFT OUTER JOIN 
                         CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN 
                         Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) ";
            }
        }

        public string GrossToNetSQL
        {
            get
            {
                // Gives one row per payment, multiplied by that employee's deductions and
                // additions in the same period. For example, an employee period with two
                // deductions and three additions yields six rows, and the payment columns repeat
                // on all six. Blank and null department names both become 'BLANK', so they fall
                // under one label. The hour-rate factor row is matched on both period and employee
                // number. CompanyAdjustments is joined twice, once directly for additions and once
                // as CompanyAdjustments_1 for deductions, which is why the two description and
                // type columns are aliased.
                return "SELECT " +
                " IIF(CompanyDepartments.DepartmentName = '' OR CompanyDepartments.DepartmentName IS NULL, 'BLANK', CompanyDepartments.DepartmentName)" +
                " AS " +
                "DepartmentName" +
                " , " +
                "EmployeePayments.PayrollDate, " +
                "EmployeePayments.NIAdjEmployer, " +
                "EmployeePayments.NIAdjEmployee, " +
                "EmployeePayments.SalaryPaidTP, " +
                "EmployeePayments.NIRebateTP, " +
                "EmployeePayments.TaxPaidTP, " +
                "EmployeePayments.EmployeeNITP, " +
                "EmployeePayments.EmployerNITP, " +
                "EmployeePayments.SMPPaidTP, " +
                "EmployeePayments.SSPPaidTP, " +
                "EmployeePayments.ActualPayTP, " +
                "EmployeePayments.BeforeTaxAdditionsTP, " +
                "EmployeePayments.AfterTaxAdditionsTP, " +
                "EmployeePayments.BeforeTaxDeductionsTP, " +
                "EmployeePayments.AfterTaxDeductionsTP, " +
                "EmployeePayments.TotalHoursTP, " +
                "EmployeePayments.TotalHoursPayTP, " +
                "EmployeePayments.HolidayValueTP, " +
                "EmployeePayments.NIRebateEETP, " +
                "EmployeePayments.StudentLoanTP, " +
                "EmployeePayments.SAPPaidTP, " +
                "EmployeePayments.SPPPaidTP, " +
                "EmployeePayments.ASPPPaidTP, " +
                "EmployeePayments.PayrunPeriodNo, " +
                "Employees.EmployeeCode, " +
                "Employees.Surname, " +
                "Employees.Forename1, " +
                "Employees.Forename2, " +
                "Employees.CurrentPayMethod, " +
                "EmployeePayments.TaxPeriods, " +
                "CompanyAdjustments_1.Description AS DedDesc, " +
                "CompanyAdjustments_1.Type AS DedType, " +
                "EmployeeDeductions.[Value] AS DedValue, " +
                "CompanyAdjustments.Description AS AddDesc, " +
                "CompanyAdjustments.Type AS AddType, " +
                "EmployeeAdditions.[Value] AS AddValue, " +
                "EmployeePayments.HolidayTakenTP, " +
                "EmployeePayments.HolidayPeriod, "+
                "EmployeePayments.TaxCreditTP, " + 
                "CompanyDepartments.DepartmentID, " +

                "EmpHourRateFactor.HoursAtRate1, " +
                "EmpHourRateFactor.HoursAtRate2, " +
                "EmpHourRateFactor.HoursAtRate3, " +
                "EmpHourRateFactor.HoursAtRate4, " +
                "EmpHourRateFactor.HoursAtRate5, " +
                "EmpHourRateFactor.HoursAtRate6, " +
                "EmpHourRateFactor.HoursAtRate7, " +
                "EmpHourRateFactor.HoursAtRate8, " +
                "EmpHourRateFactor.HoursAtRate9, " +
                "EmpHourRateFactor.HoursAtRate10, " +
                "EmpHourRateFactor.HoursAtRate11, " +
                "EmpHourRateFactor.PayAtRate1, " +
                "EmpHourRateFactor.PayAtRate2, " +
                "EmpHourRateFactor.PayAtRate3, " +
                "EmpHourRateFactor.PayAtRate4, " +
                "EmpHourRateFactor.PayAtRate5, " +
                "EmpHourRateFactor.PayAtRate6, " +
                "EmpHourRateFactor.PayAtRate7, " +
                "EmpHourRateFactor.PayAtRate8, " +
                "EmpHourRateFactor.PayAtRate9, " +
                "EmpHourRateFactor.PayAtRate10, " +
                "EmpHourRateFactor.PayAtRate11 " +

                "FROM (((" +
                "EmployeeDeductions " +
                "LEFT OUTER JOIN " +
                "CompanyAdjustments CompanyAdjustments_1 " +
                "ON EmployeeDeductions.AdjustmentNo = CompanyAdjustments_1.AdjustmentNo) " +
                "RIGHT OUTER JOIN " +
                "((EmpHourRateFactor " +
                "RIGHT OUTER JOIN " +
                "(Employees " +
                "INNER JOIN " +
                "EmployeePayments " +
                "ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) " +
                "ON EmpHourRateFactor.PeriodNo = EmployeePayments.PayrunPeriodNo " +
                "AND EmpHourRateFactor.EmployeeNumber = EmployeePayments.EmployeeNo) " +
                "LEFT OUTER JOIN " +
                "(EmployeeAdditions " +
                "LEFT OUTER JOIN " +
                "CompanyAdjustments " +
                "ON EmployeeAdditions.AdjustmentNo = CompanyAdjustments.AdjustmentNo) " +
                "ON EmployeePayments.PayrunPeriodNo = EmployeeAdditions.PeriodNo " +
                "AND EmployeePayments.EmployeeNo = EmployeeAdditions.EmployeeNo) " +
                "ON EmployeeDeductions.PeriodNo = EmployeePayments.PayrunPeriodNo " +
                "AND EmployeeDeductions.EmployeeNo = EmployeePayments.EmployeeNo) " +
                "LEFT OUTER JOIN " +
                "CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        /// <summary>
        /// The PensionSummary join is INNER, so only payments with a pension summary row for the
        /// same employee and payroll period appear. A payment with two pension summary rows, such
        /// as two funds, appears twice. Employees is left-joined, so a payment without an employee
        /// record still appears, with null names.
        /// </summary>
        public string PensionSummaryBySQL
        {
            get
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT EmployeePayments.NICode");
                sql.Append(" ,Employees.EmployeeCode");
                sql.Append(" ,Employees.Surname");
                sql.Append(" ,Employees.Forename1");
                sql.Append(" ,Employees.Forename2");
                sql.Append(" ,Employees.NINo");
                sql.Append(" ,PensionSummary.AdjTP");
                sql.Append(" ,PensionSummary.AdjYTD");
                sql.Append(" ,PensionSummary.AdjEesPension");
                sql.Append(" ,PensionSummary.AdjErsPension");
                sql.Append(" ,PensionSummary.FundName");
                sql.Append(" ,PensionSummary.FundSchemeRef");
                sql.Append(" FROM ((EmployeePayments LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo");
                sql.Append(" ) INNER JOIN PensionSummary ON (EmployeePayments.EmployeeNo = PensionSummary.EmployeeNo)");
                sql.Append(" AND (EmployeePayments.PayrunPeriodNo = PensionSummary.PayrollPeriodNo))");
                sql.Append(" LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");
   
                return sql.ToString();
            }
        }

        /// <summary>
        /// Built only from left joins on EmployeePayments, so each payment appears even without a
        /// cost centre, adjustment or employee record. EmpPayDeds1 is matched on both employee and
        /// period, and it supplies the seven EmployeeAdjustment columns for that pay run.
        /// </summary>
        public string CISSummarySQL
        {
            get
            {
                return
                    " SELECT "
                    +
                    " EmployeePayments.PayrollDate, "
                    +
                    " EmployeePayments.TaxPaidTP, "
                    +
                    " EmployeePayments.EmployeeNITP, "
                    +
                    " EmployeePayments.ActualPayTP, "
                    +
                    " Employees.ActiveStatus, "
                    +
                    " Employees.EmploymentStatus, "
                    +
                    " Employees.EmployeeCode, "
                    +
                    " Employees.Surname, "
                    +
                    " Employees.Forename1, "
                    +
                    " Employees.Forename2, "
                    +
                    " Employees.UniqueTaxRef, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment001TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment002TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment003TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment004TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment005TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment006TP, "
                    +
                    " EmpPayDeds1.EmployeeAdjustment007TP, "
                    +
                    " CompanyDepartments.DepartmentID, "
                    +
                    " CompanyDepartments.DepartmentName, "
                    +
                    " EmployeePayments.GrossTaxableTP, "
                    +
                    " EmployeePayments.SalaryPaidTP, "
                    +
                    " EmployeePayments.BeforeTaxAdditionsTP, "
                    +
                    " EmployeePayments.AfterTaxAdditionsTP, "
                    +
                    " EmployeePayments.BeforeTaxDeductionsTP, "
                    +
                    " EmployeePayments.AfterTaxDeductionsTP, "
                    +
                    " CostCentres.CostCentreName, "
                    +
                    " EmployeePayments.VATReverseChargeEnabled, "
                    +
                    " EmployeePayments.VATReverseChargeAmount "
                    +
                    " FROM ((((EmployeePayments "
                    +
                    " LEFT OUTER JOIN "
                    +
                    " CostCentres "
                    +
                    " ON EmployeePayments.DepartmentNo = CostCentres.MyKey) "
                    +
                    " LEFT OUTER JOIN "
                    +
                    " EmpPayDeds1 ON EmployeePayments.EmployeeNo = EmpPayDeds1.EmployeeNo "
                    +
                    " AND EmployeePayments.PayrunPeriodNo = EmpPayDeds1.PeriodNo) "
                    +
                    " LEFT OUTER JOIN "
                    +
                    " Employees "
                    +
                    " ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) "
                    +
                    " LEFT OUTER JOIN "
                    +
                    " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        /// <summary>
        /// Returns one row per job card hour line attached to each payment, with rate and factor
        /// details. The outer joins are anchored on EmployeePayments, so every payment row
        /// survives, even one with no job card. Job cards are matched on employee and period, and
        /// hours, standard rates, factors and narratives hang off them. CompanyRateFactorNarratives
        /// is joined twice, as FactorNarratives through CompanyFactors.NarrativeNo and as
        /// RateNarratives through CompanyRates.NarrativeNo, so each narrative column is aliased.
        /// </summary>
        protected string JobCardSQL
        {
            get
            {
                return
                    " SELECT "
                    +
                    " AnalysisSetups.Level1, "
                    +
                    " AnalysisSetups.Level2, "
                    +
                    " AnalysisSetups.Level3, "
                    +
                    " AnalysisSetups.Level4, "
                    +
                    " AnalysisSetups.Level5, "
                    +
                    " AnalysisSetups.Level7, "
                    +
                    " AnalysisSetups.Level6, "
                    +
                    " AnalysisSetups.Level8, "
                    +
                    " AnalysisSetups.Level9, "
                    +
                    " AnalysisSetups.Level10, "
                    +
                    " CostCentres.CostCentreName, "
                    +
                    " EmployeeJobCards.Salary , "
                    +
                    " EmployeeJobCards.ID, "
                    +
                    " EmployeeJobCards.JobRef, "
                    +
                    " EmployeePayments.PayrollDate, "
                    +
                    " Employees.Surname, "
                    +
                    " Employees.Forename1, "
                    +
                    " Employees.Forename2, "
                    +
                    " Employees.EmployeeCode, "
                    +
                    " CompanyFactors.FactorValue, "
                    +
                    " FactorNarratives.Narrative AS FactorNarrative, "
                    +
                    " RateNarratives.Narrative AS RateNarrative, "
                    +
                    " CompanyRates.IsFixed, "
                    +
                    " CompanyRates.DefaultValue, "
                    +
                    " EmployeeStandardRates.Rate, "
                    +
                    " JobCardHours.Hours, "
                    +
                    " JobCardHours.RatePaid, "
                    +
                    " JobCardHours.JobCardID, "
                    +
                    " Employees.EmployeeNo, "
                    +
                    " EmployeePayments.WeeklyPay, "
                    +
                    " EmployeePayments.PayrunPeriodNo, "
                    +
                    " JobCardHours.RecordNo "
                    +
                    " FROM (((CostCentres RIGHT OUTER JOIN "
                    +
                    " ((AnalysisSetups RIGHT OUTER JOIN "
                    +
                    " EmployeeJobCards ON AnalysisSetups.ID = EmployeeJobCards.AnalysisID) LEFT OUTER JOIN "
                    +
                    " ((EmployeeStandardRates RIGHT OUTER JOIN " +
                    " JobCardHours ON EmployeeStandardRates.RateNo = JobCardHours.RateNo AND " +
                    " EmployeeStandardRates.EmployeeNo = JobCardHours.EmployeeNo) " +
                    " LEFT OUTER JOIN " +
                    " (CompanyFactors LEFT OUTER JOIN " +
                    " CompanyRateFactorNarratives FactorNarratives " +
                    " ON CompanyFactors.NarrativeNo = FactorNarratives.ID)" +
                    " ON JobCardHours.FactorNo = CompanyFactors.FactorNo) " +
                    " ON EmployeeJobCards.ID = JobCardHours.JobCardID) " +
                    " ON CostCentres.MyKey = EmployeeJobCards.CostCentreID) " +
                    " RIGHT OUTER JOIN " +
                    " (Employees RIGHT OUTER JOIN " +
                    " (CompanyDepartments RIGHT OUTER JOIN " +
                    " EmployeePayments ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo) ON Employees.EmployeeNo" +
                    " = EmployeePayments.EmployeeNo) " +
                    " ON EmployeeJobCards.PeriodNo = EmployeePayments.PayrunPeriodNo AND" +
                    " EmployeeJobCards.EmployeeNumber = EmployeePayments.EmployeeNo) " +
                    " LEFT OUTER JOIN " +
                    " (CompanyRateFactorNarratives RateNarratives RIGHT OUTER JOIN " +
                    " CompanyRates ON RateNarratives.ID = CompanyRates.NarrativeNo) ON JobCardHours.RateNo = CompanyRates.RateNo) ";
            }
        }

        /// <summary>
        /// The right join keeps every job card, with its adjustments and their descriptions when
        /// present. A card with no adjustments gives one row with null adjustment columns.
        /// </summary>
        protected string AdjustmentsSQL
        {
            get
            {
                return
                    " SELECT CompanyAdjustments.AdjustmentNo, CompanyAdjustments.Description, EmployeeJobCards.JobRef, JobCardAdjustments.JobCardID, " +
                    " JobCardAdjustments.ValueEntered, EmployeeJobCards.EmployeeNumber " +
                    " FROM ((JobCardAdjustments RIGHT OUTER JOIN " +
                    " EmployeeJobCards ON JobCardAdjustments.JobCardID = EmployeeJobCards.ID) LEFT OUTER JOIN " +
                    " CompanyAdjustments ON JobCardAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) ";
            }
        }

        #endregion

        /// <summary>
        /// Starts from the base report's clause and may add the active-status test below.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);
                //Criteria for the report query based on the leavers prerequisite. Restricts
                //the query to active employees only.
                if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.Leavers)
                {
                    // AND is added only when the base produced a non-blank clause. An empty base
                    // gives " Employees.ActiveStatus = 1", while a base of "A = 1" gives "A = 1
                    // AND  Employees.ActiveStatus = 1".
                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(" Employees.ActiveStatus = 1"); 
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns true once the engine has prepared the report. Exceptions from LoadMargins, the
        /// Engine constructor or PrepareReport are not caught here and reach the caller.
        /// </summary>
        public override bool PrepareAdvancedReport(string reportName)
        {
            // A name ending in ".rdlx", in any letter case, is swapped for the same path with "e"
            // appended when that file exists; otherwise the given name is used unchanged.
            if (reportName.ToLower().EndsWith(".rdlx") && File.Exists(reportName + "e"))
            {
                reportName = reportName + "e";
            }

            LoadMargins();

            // The engine receives this report, the current SqlWhere and GetSortOrder results, and
            // the advanced parameter pairs. Any override of those members in a derived report
            // therefore takes effect here.
            Dictionary<string, string> parameterPair = GetParametersForAdvanced();
            AdvancedReportEngine = new Engine(this, reportName, SqlWhere, GetSortOrder(),
                parameterPair);

            //Advanced reports are engine specific so we can't just prepare the report like any other report type... we have to call
            //a class method to do it.
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");

            return true;
        }

        /// <summary>
        /// Uses the engine stored by PrepareAdvancedReport, so that call has to come first.
        /// </summary>
        protected override void PrintAdvancedReport()        
        {            
            AdvancedReportEngine.PrintReport();        
        }

        /// <summary>
        /// Extra pages are built through ReportFactory from the given type, prerequisites, options
        /// and report name.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        /// <summary>
        /// Runs the base preprocessing first and, only if it succeeds, builds the REPO tables,
        /// reporting progress at 65, 70 and 75 percent. Returns true only when every step finishes.
        /// If any step throws, the remaining steps are skipped, an error message is shown and the
        /// method returns false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            StringBuilder sb = new StringBuilder();
            // The extra selection SQL is taken from an empty builder before any preprocessing
            // runs, and is later passed to CreateREPOPaymentTable as periodSQL.
            sb.Append(GetAdditionalSelectionSQL(sb));

            string periodSQL = sb.ToString();

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

             if (base.PerformPreProcessing())
             {
                 try
                 {
                     // Departments, employees and cost centres are set up in the REPO database
                     // before the payment table is built.
                     dbAdmin.CreateREPOCompanyDepartments();
                     dbAdmin.CreateREPOEmployees();
                     dbAdmin.CopyCostCentresToREPO();
                     ReportPercentageCompleted(65);

                     //Create paymenttable for the report.
                     String period;
                     // The payment table uses the ONE_OTHERWISE_TREE period form, while the
                     // advanced-report tables use MONTH_IF_BREAKDOWN_OR_PER_PERIOD, so the same
                     // variable is reassigned between the calls.
                     period = GetPeriodString(PeriodStringType.ONE_OTHERWISE_TREE);
                     dbAdmin.CreateREPOPaymentTable(Options, PreRequisites, period, periodSQL);

                     ReportPercentageCompleted(70);
                     // Only advanced reports build the pay deductions and hour-rate factor tables;
                     // both calls also receive this report's options and prerequisites.
                     if (IsAdvancedReport)
                     {
                         period = GetPeriodString(PeriodStringType.MONTH_IF_BREAKDOWN_OR_PER_PERIOD);
                        dbAdmin.CreateEmpPayDedsDatabase(this.Options, this.PreRequisites, this, period);
                        dbAdmin.CreateREPOEmpHourRateFactor(this.PreRequisites, this.Options, this.Type);

                     }

                     ReportPercentageCompleted(75);


                     return true;
                 }
                 catch (Exception e)
                 {
                     // The exception goes to ShowPreprocessingErrorMessage and is not rethrown, so
                     // the caller sees only a false result.
                     ShowPreprocessingErrorMessage(e);
                 }
             }

            // Reached when the base preprocessing fails or any REPO step throws.
            return false;
        }
 
    }
}
