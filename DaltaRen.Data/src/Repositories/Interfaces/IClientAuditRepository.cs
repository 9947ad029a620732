using System;
using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for ClientAudit
	/// </summary>
	public interface IClientAuditRepository : IBaseRepository<ClientAudit>
	{
		/// <summary>
		/// Gets the client audit.
		/// </summary>
		/// <param name="StartDate">The start date.</param>
		/// <param name="EndDate">The end date.</param>
		/// <returns>A list of client audits</returns>
		IEnumerable<ClientAudit> GetClientAudit(DateTime StartDate, DateTime EndDate);
	}
}
