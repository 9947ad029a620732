using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for ReportPackTemplate
	/// </summary>
	public interface IReportPackTemplateRepository : IBaseRepository<ReportPackTemplate>
	{
		/// <summary>
		/// Gets the report pack template for client.
		/// </summary>
		/// <param name="clientID">The client ID.</param>
		/// <returns></returns>
		ReportPackTemplate GetReportPackTemplateForClient(int clientID);
        /// <summary>
        /// Gets the report pack templates by company ID.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns>Report Pack Templates</returns>
		IEnumerable<ReportPackTemplate> GetReportPackTemplatesByCompanyID(int companyID);
	}
}
