/*
 * Hands the entire BACS export to ExportController.ExportGeneralBACSOut and returns that call's
 * result. It passes this report, its ReportId, the ordered export SQL, ObvezoKey and the
 * upper-cased ExportFileName.
 */
namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	using System;


	using System.Data.OleDb;



	using ReportEngine.Common.Database;

	using ReportEngine.Common.Enums;

	using ReportEngine.Common.Logging;

	using ReportEngine.Common.Utilities;

	/// <summary>
	/// BACS Export Bacsout
	/// </summary>
	public class bacsout : AbstractBACSSchedule
	{
		#region Constructors

        int _ReportId = 0;
		public bacsout(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
			: base(preRequisites, options, operatorId, reportId) { this._ReportId = reportId; }

		public bacsout(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		/// <summary>
		/// IReport ReportID
		/// </summary>
		public override int ReportId
		{
			// The id is read from Options.LibraryId each time, not taken from the constructor's
			// reportId argument.
			get { return Options.LibraryId; }
		}

		#endregion

		#region CreateBACSExport
		/// <summary>
		/// Create the BACS Export
		/// </summary>
		/// <param name="reportName">report name</param>
		/// <returns>true/false</returns>
		public override bool CreateBACSExport(string reportName = null)
		{
			ExportController controller = new ExportController();
			bool ret = false;

			try
			{
				ret = controller.ExportGeneralBACSOut(this, ReportId, BACSExportSQLWithOrder, ObvezoKey, ExportFileName.ToUpper());

				// Progress is reported only when the export call returns. An exception skips this
				// line and is rethrown unchanged.
				base.ReportPercentageCompleted(110);
				return ret;
			}
			catch
			{
				throw;
			}
			finally
			{
				controller = null;
			}
		}
		#endregion

	}
}
