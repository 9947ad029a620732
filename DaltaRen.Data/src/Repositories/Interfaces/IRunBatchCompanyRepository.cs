using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for RunBatchCompany
	/// </summary>
	public interface IRunBatchCompanyRepository : IBaseRepository<RunBatchCompany>
	{
		/// <summary>
		/// Gets the run batch companies.
		/// </summary>
		/// <param name="runBatchID">The run batch ID.</param>
        /// <returns>List of Companies</returns>
		IEnumerable<RunBatchCompany> GetRunBatchCompanies(int runBatchID);
	}
}
