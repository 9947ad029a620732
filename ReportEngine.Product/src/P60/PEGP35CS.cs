/*
 * Extends the inherited P60 query with director and NI year-to-date columns, and passes the tax
 * year to the report alongside the email option. The data set list matches the base one, so P60SQL
 * here is what changes the payroll query.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.EmailPayslips;

namespace ReportEngine.Product.ReportClasses.P60
{
	public class PEGP35CS : AbstractP60
	{
		public PEGP35CS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

        public override void PopulateReportParameters(LocalReport report)
        {
            // This override replaces the base method, so EmailOption is set again here together
            // with TaxYear in a single call.
            var emailOptionParameter = new ReportParameter("EmailOption", Options.EmailFilter.ToString());
            var taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            report.SetParameters(new ReportParameter[] { emailOptionParameter, taxYear });
        }

		public override int ReportId
		{
			get { return 768; }
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
							{
								new SQLStatement(DBType.ReportEngine, "CompanyDataSet", CompanySql),
								new SQLStatement(DBType.Payroll, "P60DataSet", P60SQL, true)
							};
			}
		}

		public override string P60SQL
		{
			get
			{
				var sql = base.P60SQL;
				// Replace changes every "SELECT " in the text. The base query contains exactly
				// one, so the extra columns go to the front of its select list, and " SELECT
				// CompanyCosts.Week1..." becomes " SELECT Employees.CurrentDirector, ...,
				// CompanyCosts.Week1...".
				sql = sql.Replace("SELECT ", "SELECT Employees.CurrentDirector, Employees.InitialEmployeeNIYTD, Employees.InitialEmployerNIYTD, CompanyCosts.EmployerNIYTD, CompanyCosts.EmployeeNIYTD, ");

				return sql;
			}
		}

		public override string ReportDescription
		{
			get { return "Pegasus P35 CS"; }
		}
	}
}
