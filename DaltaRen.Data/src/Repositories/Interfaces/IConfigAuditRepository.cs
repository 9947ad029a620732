using System;
using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for ConfigAudit
	/// </summary>
	public interface IConfigAuditRepository : IBaseRepository<ConfigAudit>
	{
		/// <summary>
		/// Gets the config audit.
		/// </summary>
		/// <param name="StartDate">The start date.</param>
		/// <param name="EndDate">The end date.</param>
		/// <returns>List of Config Audits</returns>
		IEnumerable<ConfigAudit> GetConfigAudit(DateTime StartDate, DateTime EndDate);
	}
}
