using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for ReportPackReport
	/// </summary>
	public interface IReportPackReportRepository : IBaseRepository<ReportPackReport>
	{
		/// <summary>
		/// Gets the report pack reports in report pack.
		/// </summary>
		/// <param name="reportPackID">The report pack ID.</param>
		/// <returns></returns>
		IEnumerable<ReportPackReport> GetReportPackReportsInReportPack(int reportPackID);
	}
}
