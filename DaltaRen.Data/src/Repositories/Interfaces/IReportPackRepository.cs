using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for ReportPack
	/// </summary>
	public interface IReportPackRepository : IBaseRepository<ReportPack>
	{
		/// <summary>
		/// Gets the report packs in report pack template.
		/// </summary>
		/// <param name="reportPackTemplateID">The report pack template ID.</param>
		/// <returns></returns>
		IEnumerable<ReportPack> GetReportPacksInReportPackTemplate(int reportPackTemplateID);
	}
}
