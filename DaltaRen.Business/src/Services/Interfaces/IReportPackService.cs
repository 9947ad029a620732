/*
 * Extends the ReportPack service with ReportPackExtended lookups by ID or in full, lookups of
 * packs by report pack template ID in plain or extended form, and a conversion back to ReportPack.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IReportPackService : IBaseService<ReportPack>
	{
		ReportPackExtended GetReportPackExtended(int id);
		IEnumerable<ReportPackExtended> GetReportPacksExtended();
		IEnumerable<ReportPack> GetReportPacksInReportPackTemplate(int reporPackTemplateID);
		IEnumerable<ReportPackExtended> GetReportPacksInReportPackTemplateExtended(int reporPackTemplateID);
		ReportPack ConvertFromExtended(ReportPackExtended rpe);
	}
}
