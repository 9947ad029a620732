/*
 * Lists the payroll calendar rows for one pay frequency and one tax year from the company
 * database, alongside a company header dataset. The constructor reads both filter values from the
 * dynamic parameters, defaulting to "W" and the options tax year. They are quoted into the query
 * text through EscapeSqlLiteral.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Properties;
using ReportEngineCommon.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PayrollCalendar : AbstractSummary
    {
        private string _PayFrequency = "";
        private string _TaxYear = "";

        public PayrollCalendar (ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // If DynamicParameters is null, both fields stay empty strings, so the query filters
            // on empty frequency and tax year values.
            if (options.DynamicParameters != null)
            {
                _PayFrequency = options.DynamicParameters.GetParamValueString("PayFrequency", "W");
                _TaxYear = options.DynamicParameters.GetParamValueString("TaxYearSelected", Options.TaxYear.ToString());
            }
        }

        public override string ReportDescription
        {
            get { return "Payroll Calendar"; }
        }

        public override int ReportId
        {
            get { return 147; }
        }

        /// <summary>
        /// Published files get an empty prefix.
        /// </summary>
        public override string PublishFilePrefix
        {
        			get { return ""; }

        }
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> {
                    new SQLStatement(DBType.Company, "Company", CompanySQL),
                    new SQLStatement(DBType.Company, "PayrollCalendar", PayrollCalendarSQL, false)
                };
            }
        }

        public string PayrollCalendarSQL
        {
            get
            {
                // Both filters compare as quoted text, so TaxYear is matched as a string, not a
                // number.
                return "SELECT PayrollCalendar.PayFrequency, " +
                    "PayrollCalendar.PayPeriod, " + 
                    "PayrollCalendar.StartDate, " + 
                    "PayrollCalendar.EndDate, " +
                    "PayrollCalendar.TaxYear, " +
                    "PayrollCalendar.PayDate, " + 
                    "PayrollCalendar.TaxStartDate, " +
                    "PayrollCalendar.TaxEndDate, " + 
                    "PayrollCalendar.BACSCreationDate, " + 
                    "PayrollCalendar.BACSProcessingDate, " + 
                    "PayrollCalendar.RPEIssueDate, " + 
                    "PayrollCalendar.RPECutOffDate " +
                    "FROM     PayrollCalendar WHERE    PayrollCalendar.PayFrequency = '" + EscapeSqlLiteral(_PayFrequency) + "' AND PayrollCalendar.TaxYear = '" + EscapeSqlLiteral(_TaxYear) + "'";
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, and treats
        /// null as empty; for example O'B becomes O''B.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        
        public override void PopulateReportParameters(LocalReport report)
        {
            // The TaxYear parameter comes from Options.TaxYear, not from the TaxYearSelected value
            // that filters the query.
            var taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { taxYear });
        }

        public override bool PerformPreProcessing()
        {
            return true;
        }

    }
}
