/*
 * Extends the ReportPackTemplate service with extended lookups by ID or in full and a conversion
 * back to ReportPackTemplate. It has two company lookups: one returns every matching template, the
 * other a single template.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IReportPackTemplateService : IBaseService<ReportPackTemplate>
	{
		ReportPackTemplateExtended GetReportPackTemplateExtended(int id);
		IEnumerable<ReportPackTemplateExtended> GetReportPackTemplatesExtended();
		IEnumerable<ReportPackTemplate> GetReportPackTemplatesByCompanyID(int companyID);
		ReportPackTemplate ConvertFromExtended(ReportPackTemplateExtended rpe);
		ReportPackTemplate GetReportPackTemplateForCompany(int companyID);

	}
}
