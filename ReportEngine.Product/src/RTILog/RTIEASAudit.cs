using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// This is the RTIEASAudit class.  This lists the EAS submissions recorded in the RTI audit.
    /// </summary>
    public class RTIEASAudit : AbstractRTILog
    {
        private string _WhereClause = "";

        public RTIEASAudit(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");
                _WhereClause = _WhereClause.Replace("{", "");
                _WhereClause = _WhereClause.Replace("}", "");
            }
        }
        public override string ReportDescription
        {
            get { return "RTIEASAudit"; }
        }
        public override string PublishFilePrefix
        {
            get { return ""; }
        }
        public override string PublishFileNameCustomisation
        {
            get
            {
                return "RTI EAS Audit";
            }
        }

        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                System.Collections.Generic.List<SQLStatement> SQLs = new System.Collections.Generic.List<SQLStatement>();
                SQLs.Add(new SQLStatement(DBType.Master, "CompanyDataSet", CompanySQL));
                SQLs.Add(new SQLStatement(DBType.Master, "RTIEASDataSet", RTIAuditSQL + " " + SqlWhere));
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
            get { return 793; }
        }
    }
}
