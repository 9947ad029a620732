/*
 * Shows reconciliation rows from RPEReconcileData under a company header. Each row has an employee
 * code, an element or employee name, download and payroll values, and a matched flag. The
 * constructor reads title, subtitle, period, tax year and frequency from the dynamic parameters.
 * Title and subtitle become report parameters, and the title also customises the published file
 * name. Tax year, frequency and period form the publish file prefix. If DynamicParameters is null,
 * every one of these fields stays null.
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
    public class RemoteDataEntryDetail : AbstractSummary
    {
        private string _reportTitle;
        private string _reportSubTitle;
        private string _reportPeriod;
        private string _reportTaxYear;
        private string _reportFrequency;

        public RemoteDataEntryDetail (ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _reportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
                _reportSubTitle = options.DynamicParameters.GetParamValueString("ReportSubTitle", "");
                _reportPeriod = options.DynamicParameters.GetParamValueString("ReportPeriod", "");
                _reportTaxYear = options.DynamicParameters.GetParamValueString("ReportTaxYear", "");
                _reportFrequency = options.DynamicParameters.GetParamValueString("ReportFrequency", "");
            }
        }

        public override string ReportDescription
        {
            get { return "Remote Data Entry Detail"; }
        }

        public override int ReportId
        {
            get { return 836; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> {
                    new SQLStatement(DBType.Company, "MainDataSet", CompanySQL),
                    new SQLStatement(DBType.Company, "RPEReconcileDataSet", RPEDetailSQL)
                };
            }
        }

        public string RPEDetailSQL
        {
            get
            {
                // No filter or ordering is applied; every row present in RPEReconcileData is
                // returned.
                return
                    "SELECT EmployeeCode, ElementOrEmployeeName, DownloadValue, PayrollValue, Matched FROM RPEReconcileData";
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Only title and subtitle reach the report; period, tax year and frequency are used
            // only in the publish file prefix.
            var rptPara_ReportTitle = new ReportParameter("parmReportTitle", _reportTitle);
            var rptPara_ReportSubTitle = new ReportParameter("parmReportSubTitle", _reportSubTitle);

            report.SetParameters(new[] { rptPara_ReportTitle, rptPara_ReportSubTitle });
        }

        public override string PublishFilePrefix
        {
            get
            {
                // Place all the bits together
                // Tax Year using hyphen, Pay Frequency Descrription (Weekly not W),
                // Pay Period or Month e.g. 13 or OCT
                var sb = new System.Text.StringBuilder();
                sb.Append(_reportTaxYear);
                sb.Append("-");
                // The tax year is parsed as a 16-bit integer and the following year appended. With
                // tax year 10, frequency 4 and period 13, the prefix is "10-11 Four Weekly Week
                // 13". An empty or non-numeric tax year throws FormatException here, while a null
                // one converts to 0.
                sb.Append((Convert.ToInt16(_reportTaxYear) + 1).ToString());
                sb.Append(" ");
                sb.Append(PayFrequencyDescription(_reportFrequency));
                sb.Append(" ");
                sb.Append(_reportPeriod);

                return sb.ToString();
            }
        }

        public override string PublishFileNameCustomisation
        {
            get { return _reportTitle; }
        }

        /// <summary>
        /// Unrecognised codes, including null, fall back to the same text as W; Q takes a Month
        /// wording like M.
        /// </summary>
        private string PayFrequencyDescription(string freq)
        {
            switch (freq)
            {
                // tried using the descriptive text, 
                // but it means preceeding it with a Week or Month anyway
                // and as this will be a blend of both...
                case "W":
                    return "Weekly Week";
                case "2":
                    return "Two Weekly Week";
                case "4":
                    return "Four Weekly Week";
                case "M":
                    return "Monthly Month";
                case "Q":
                    return "Quarterly Month";
                default:
                    return "Weekly Week";
            }
        }
        
    }
}
