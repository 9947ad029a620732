using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// This is the RTINVR Audit class.  This lists all the documents that Earnie has sent off with an NVR number.
    /// </summary>
    public class RTINVRAudit : AbstractRTILog
    {
        private string _WhereClause = "";

        public RTINVRAudit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
            get { return "RTI NVR Audit"; }
        }
        public override string PublishFileNameCustomisation
        {
            get { return "RTI NVR Audit"; }
        }

        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                System.Collections.Generic.List<SQLStatement> SQLs = new System.Collections.Generic.List<SQLStatement>();
                SQLs.Add(new SQLStatement(DBType.Master, "CompanyDataSet", CompanySQL));
                SQLs.Add(new SQLStatement(DBType.Master, "RTIAuditDataSet", RTIAuditSQL + " " + SqlWhere));
                return SQLs;
            }
        }

        public override string SqlWhere
        {
            get
            {
                return _WhereClause;
            }
        }

        /// <summary>
        /// Gets the ID of the Report used for the Excel Footer item.  This can be found in the database Reports 
        /// table.  The ID should c=correspond to a record in the database for this report.
        /// </summary>
        public override int ReportId
        {
            get { return 831; }
        }
    }
}
