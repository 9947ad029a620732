/*
 * Adds to the RunBatchCompany service a call that sets a batch's companies from company IDs,
 * returning ints, and a lookup by batch ID.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface IRunBatchCompanyService : IBaseService<RunBatchCompany>
	{
		List<int> SetRunBatchCompanies(int batchToRunID, List<int> companyIDs);
		List<RunBatchCompany> GetRunBatchCompaniesWithRunBatchID(int batchID);
	}
}
