/*
 * Passes nine caller-supplied contribution and head-count figures straight to the report as
 * parameters; the only query is the company record. The constructor reads the figures from the
 * dynamic parameters into fields. PopulateReportParameters, which runs later, formats them and
 * hands them to the report under the same names they were read by. Nothing is computed here, so
 * the report shows the figures exactly as supplied.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
	public class AssesstheWorkforce : AbstractOther
	{
		/// <summary>
		/// Each figure stays 0 when DynamicParameters is null, and the reads below also pass 0 as
		/// their fallback.
		/// </summary>
		private double _EesContribution = 0;
		private double _ErsContribution = 0;
		private double _EesContributionCost = 0;
		private double _ErsContributionCost = 0;
		private int _EligibleCount = 0;
		private int _NonEligibleCount = 0;
		private int _EntitledCount = 0;
		private int _OthersCount = 0;
		private int _TotalCount = 0;

		public AssesstheWorkforce(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
		{
			if (options.DynamicParameters != null)
			{
				_EesContribution = options.DynamicParameters.GetParamValueDouble("EesContribution", 0);
				_ErsContribution = options.DynamicParameters.GetParamValueDouble("ErsContribution", 0);
				_EesContributionCost = options.DynamicParameters.GetParamValueDouble("EesContributionCost", 0);
				_ErsContributionCost = options.DynamicParameters.GetParamValueDouble("ErsContributionCost", 0);
				_EligibleCount = options.DynamicParameters.GetParamValueInteger("EligibleCount", 0);
				_NonEligibleCount = options.DynamicParameters.GetParamValueInteger("NonEligibleCount", 0);
				_EntitledCount = options.DynamicParameters.GetParamValueInteger("EntitledCount", 0);
				_OthersCount = options.DynamicParameters.GetParamValueInteger("OthersCount", 0);
				_TotalCount = options.DynamicParameters.GetParamValueInteger("TotalCount", 0);
			}
		}

		/// <summary>
		/// MainDataSet holds only the company record; the workforce figures reach the report as
		/// parameters, not as query results.
		/// </summary>
		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
					   {
						   new SQLStatement(DBType.RDB, "MainDataSet", CompanySQL)
					   };
			}
		}


		public override String ReportDescription
		{
			get { return "Assess the Workforce"; }
		}

		public override Int32 ReportId
		{
			get { return 824; }
		}

		public override void PopulateReportParameters(LocalReport report)
		{
			// Money values get two decimals in the current culture, e.g. 12.5 becomes 12.50, while
			// the counts below are plain integer text.
			var P1 = new ReportParameter("EesContribution", _EesContribution.ToString("0.00"));
			var P2 = new ReportParameter("ErsContribution", _ErsContribution.ToString("0.00"));
			var P3 = new ReportParameter("EesContributionCost", _EesContributionCost.ToString("0.00"));
			var P4 = new ReportParameter("ErsContributionCost", _ErsContributionCost.ToString("0.00"));
			var P5 = new ReportParameter("EligibleCount", _EligibleCount.ToString());
			var P6 = new ReportParameter("NonEligibleCount", _NonEligibleCount.ToString());
			var P7 = new ReportParameter("EntitledCount", _EntitledCount.ToString());
			var P8 = new ReportParameter("OthersCount", _OthersCount.ToString());
			var P9 = new ReportParameter("TotalCount", _TotalCount.ToString());

			report.SetParameters(new[] { P1, P2, P3, P4, P5, P6, P7, P8, P9 });
		}
	}
}
