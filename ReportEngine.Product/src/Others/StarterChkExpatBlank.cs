/*
 * Produces the blank expat starter checklist. It inherits everything from StarterChkExpat except
 * its description and id, and it binds StarterChkDataSet to BlankSQL instead of the employee
 * query.
 */
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    internal class StarterChkExpatBlank : StarterChkExpat
    {
        public StarterChkExpatBlank(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "StarterChk Expat Blank"; }
        }

        public override int ReportId
        {
            get { return 914; }
        }

        public override System.Collections.Generic.List<SQLStatement> SqlStatements
        {
            get
            {
                // Unlike the parent's employee statement, the blank statement here is built
                // without the trailing true argument.
                return new System.Collections.Generic.List<SQLStatement>
					       {
						       new SQLStatement(ReportEngine.Common.Enums.DBType.ReportEngine, "CompanyDataSet", CompanySQL),
						       new SQLStatement(ReportEngine.Common.Enums.DBType.ReportEngine, "StarterChkDataSet", BlankSQL)
					       };
            }
        }
    }
}
