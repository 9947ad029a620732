/*
 * Adds to the CompanyGroup service lookups returning CompanyGroupExtended models, singly by ID or
 * all together, and a check taking a group ID and permission string.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface ICompanyGroupService : IBaseService<CompanyGroup>
	{
		CompanyGroupExtended GetCompanyGroupExtended(int id);
		IEnumerable<CompanyGroupExtended> GetCompanyGroupsExtended();
		bool HasPermission(int groupID, string permission);
	}
}
