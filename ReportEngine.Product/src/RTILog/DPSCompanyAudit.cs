/*
 * Builds the SQL and parameters for a report listing DPS company audit rows under a company
 * header. The constructor reads a prebuilt filter and a date range from the options' dynamic
 * parameters. SqlStatements splices the filter between the audit SELECT and its sort, and
 * PopulateReportParameters passes the dates on as text.
 */
using System;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using ReportEngine.Common;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// Lists the DPS company audit entries for the selected period.
    /// </summary>
    public class DPSCompanyAudit : AbstractRTILog
    {

        /// <summary>
        /// The filter text is spliced in verbatim after the audit SELECT, which has no WHERE of its
        /// own, so a non-empty value must start with its own WHERE keyword. It stays empty,
        /// returning all rows, when no dynamic parameters are given.
        /// </summary>
        private string _WhereClause = "";
        private string _DateFrom = "";
        private string _DateTo = "";

        /// <summary>
        /// DPS Company Audit Constructor
        /// </summary>
        /// <param name="preRequisites">preRequisites</param>
        /// <param name="options">options</param>
        /// <param name="operatorId">operatorId</param>
        public DPSCompanyAudit(ReportEngine.Common.Utilities.ReportPrerequisites preRequisites, ReportEngine.Common.Utilities.ReportOptions options, int operatorId)
        : base(preRequisites, options, operatorId)
        {
            // Get the extra parameters we need here
            if (options.DynamicParameters != null)
            {
                _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");
                // Braces are removed and * becomes the SQL % wildcard, e.g. {Smith*} turns into
                // Smith%.
                _WhereClause = _WhereClause.Replace("{", "");
                _WhereClause = _WhereClause.Replace("}", "");
                _WhereClause = _WhereClause.Replace("*", "%");

                _DateFrom = options.DynamicParameters.GetParamValueString("DateFrom", "");
                _DateTo = options.DynamicParameters.GetParamValueString("DateTo", "");
            }
        }

        public override string ReportDescription
        {
            get { return  "DPSCompanyAudit"; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> statements = new List<SQLStatement>();

                statements.Add(new SQLStatement(DBType.Default, "MainDataSet", this.CompanySQL));
                // The text is assembled as SELECT, then filter, then ORDER BY ProcessDate DESC, so
                // the newest entries come first.
                statements.Add(new SQLStatement(DBType.Default, "DPSCompanyDataSet", this.DPSAuditSQL + " " + _WhereClause + " " + this.DPSSortOrder));
                return statements;
            }
        }

        private string DPSAuditSQL
        {
            get
            {
                return "SELECT UserFullName, NINO, EmployeeName, Instruction, EffectiveDate, ProcessDate, FormType FROM DPSCompanyAudit ";
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, Address1, Address2, Address3, Address4, Address5, CurrentTaxYear, TaxDistrictNo, TaxDistrictName, TaxAccountNumber, EmploymentAllowance, PreferencesString, ReportOptionsString, TaxEmployerRef FROM Company ";
            }
        }

        public override string SqlWhere
        {
            get
            {
                return _WhereClause;
            }
        }

        private string DPSSortOrder
        {
            get
            {
                return " Order By DPSCompanyAudit.ProcessDate DESC";
            }
        }

        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // Dates go through as the strings received, and are empty when not supplied.
            Microsoft.Reporting.WinForms.ReportParameter fromDate = new Microsoft.Reporting.WinForms.ReportParameter("parmFromDate", _DateFrom.ToString());
            Microsoft.Reporting.WinForms.ReportParameter toDate = new Microsoft.Reporting.WinForms.ReportParameter("parmToDate", _DateTo.ToString());
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { fromDate, toDate });
        }

        public override bool PerformPreProcessing()
        {

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            try
            {
                // Any exception while loading pages returns false instead of propagating; progress
                // is reported as 60 only on success.
                LoadReportPages();

                ReportPercentageCompleted(60);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override int ReportId
        {
            get { return 819; }
        }
    }
}
