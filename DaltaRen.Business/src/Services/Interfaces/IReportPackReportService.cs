/*
 * Adds to the ReportPackReport service a lookup of the ReportPackReport items in one report pack,
 * by pack ID.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IReportPackReportService : IBaseService<ReportPackReport>
	{
		IEnumerable<ReportPackReport> GetReportPackReportsInReportPack(int reporPackID);
	}
}
