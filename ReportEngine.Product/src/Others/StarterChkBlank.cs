/*
 * Produces the blank starter checklist. It keeps its parent's company query and sort order, has
 * its own description and id, and fills StarterChkDataSet from BlankSQL instead of the employee
 * query.
 */
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    internal class StarterChkBlank : StarterChk
    {
        public StarterChkBlank(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "StarterChk Blank"; }
        }

        public override int ReportId
        {
            get { return 912; }
        }

        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                // The blank statement is built without the true argument that the parent passes
                // for its employee statement.
                return new System.Collections.Generic.List<SQLStatement>
					       {
						       new SQLStatement(ReportEngine.Common.Enums.DBType.ReportEngine, "CompanyDataSet", CompanySQL),
						       new SQLStatement(ReportEngine.Common.Enums.DBType.ReportEngine, "StarterChkDataSet", BlankSQL)
					       };
            }
        }
    }
}
