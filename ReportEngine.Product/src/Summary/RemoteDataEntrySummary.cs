/*
 * Produces the remote data entry summary, listing each element or employee name from
 * RPEReconcileData with its download value, payroll value and match flag. The constructor copies
 * five strings from the dynamic parameters. Title and subtitle go to the report. Tax year,
 * frequency and period build the published file prefix, and the title becomes the file name
 * customisation.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class RemoteDataEntrySummary : AbstractSummary
    {
        private string _reportTitle;
        private string _reportSubTitle;
        private string _reportPeriod;
        private string _reportTaxYear;
        private string _reportFrequency;
        
        public RemoteDataEntrySummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // Without dynamic parameters all five fields stay null.
            if(options.DynamicParameters!=null)
            {
                _reportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
                _reportSubTitle = options.DynamicParameters.GetParamValueString("ReportSubTitle", "");
                _reportPeriod = options.DynamicParameters.GetParamValueString("ReportPeriod", "");
                _reportTaxYear = options.DynamicParameters.GetParamValueString("ReportTaxYear", "");
                _reportFrequency = options.DynamicParameters.GetParamValueString("ReportFrequency", "");
            }
        }

        public override string ReportDescription { get { return "Remote Data Entry Summary"; } }
        public override int ReportId { get { return 835; } }
        public override List<SQLStatement> SqlStatements {
            get {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.SQLServer, "MainDataSet", CompanySQL),
                               new SQLStatement(DBType.SQLServer, "RPEReconcileDataSet", RPESummarySQL)
                           };
            }
        }

        public string RPESummarySQL
        {
            get { return "SELECT ElementOrEmployeeName, DownloadValue, PayrollValue, Matched FROM RPEReconcileData"; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            var titleparam = new ReportParameter("parmReportTitle", _reportTitle);
            var subtitleparm = new ReportParameter("parmReportSubTitle", _reportSubTitle);
            // Only the title and subtitle are passed; period, tax year and frequency appear only
            // in the file name.
            report.SetParameters(new[] { titleparam, subtitleparm });
        }
        public override string PublishFilePrefix
        {
            get
            {
                // Builds "year-nextyear frequency period". For example, tax year "15", frequency
                // "M" and period "3" give "15-16 Monthly Month 3". The tax year must parse as a
                // 16-bit number, otherwise Convert.ToInt16 throws.
                StringBuilder sb = new StringBuilder();
                sb.Append(_reportTaxYear);
                sb.Append("-");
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
            get
            {
                return _reportTitle;
            }
        }
        private string PayFrequencyDescription(string freq)
        {
            // Each text pairs the pay cycle with its period unit: weeks for weekly cycles, months
            // for monthly and quarterly ones. An unknown or empty code gives the weekly text, the
            // same as "W".
            switch (freq)
            {
                case "W": return "Weekly Week";
                case "2": return "Two Weekly Week";
                case "4": return "Four Weekly Week";
                case "M": return "Monthly Month";
                case "Q": return "Quarterly Month";
                default: return "Weekly Week";
            }
        }
    }
}
