using System;
using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

    /// <summary>
	/// Repository for HMRCMessageAudit
	/// </summary>
	public interface IHMRCMessageRepository : IBaseRepository<HMRCMessageAudit>
	{

		/// <summary>
		/// Gets the hmrc messages.
		/// </summary>
		/// <param name="p_StartDate">The start date.</param>
		/// <param name="p_EndDate">The end date.</param>
		/// <param name="FilterType">The filter type.</param>
		/// <returns>List of HMRC Messages</returns>
		IEnumerable<HMRCMessageAudit> GetHMRCMessages(DateTime p_StartDate, DateTime p_EndDate, string FilterType);
    }
}
