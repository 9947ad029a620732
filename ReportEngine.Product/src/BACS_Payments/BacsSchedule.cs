/*
 * Provides a BACS schedule report that adds nothing of its own. Both constructors pass the
 * prerequisites, options and operator id to AbstractBACSSchedule, so all of its behaviour comes
 * from that base class.
 */
namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	using System.Data.OleDb;



	using ReportEngine.Common.Database;

	using ReportEngine.Common.Enums;

	using ReportEngine.Common.Logging;

	using ReportEngine.Common.Utilities;

	public class BacsSchedule : AbstractBACSSchedule
	{
		#region Constructors

		public BacsSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId) { }

		public BacsSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion
	}
}
