using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// This is the RTIEPS Audit class.  This lists the EPS submissions recorded in the RTI audit.
    /// </summary>
    public class RTIEPSAudit : AbstractRTILog
    {
        private string _WhereClause = "";

        public RTIEPSAudit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");
                _WhereClause = _WhereClause.Replace("{", "");
                _WhereClause = _WhereClause.Replace("}", "");
            }
        }
        /// <summary>
        /// Overrides the default and returns the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get { return "RTIEPSAudit"; }
        }

        public override string OverridePageName
        {
            get { return "EPS Audit"; }
        }

        public override string PublishFileNameCustomisation
        {
            get
            {
                return "RTI EPS Audit";
            }
        }

        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> SQLs = new List<SQLStatement>();
                SQLs.Add(new SQLStatement(DBType.Master, "RTIEPSDataSet", RTIEPSAuditSQL + " " + _WhereClause));
                SQLs.Add(new SQLStatement(DBType.Master, "CompanyDataSet", CompanySQL));
                return SQLs;
            }
        }

        private string RTIEPSAuditSQL
        {
            get
            {
                return "SELECT SubmissionDate, UserFullName, SubmissionStatus, CorrelationID, PayrollMonth, Period, IsFinal, SubmissionType FROM RTIAudit ";
            }
        }


        /// <summary>
        /// Gets the ID of the Report used for the Excel Footer item.  This can be found in the database Reports 
        /// table.  The ID should c=correspond to a record in the database for this report.
        /// </summary>
        public override int ReportId
        {
            get { return 794; }
        }
    }
}
