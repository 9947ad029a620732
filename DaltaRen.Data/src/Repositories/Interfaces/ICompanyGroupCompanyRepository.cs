using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

    /// <summary>
	/// Repository for CompanyGroupCompany
	/// </summary>
	public interface ICompanyGroupCompanyRepository : IBaseRepository<CompanyGroupCompany>
	{
        /// <summary>
        /// Gets the items with group ID.
        /// </summary>
        /// <param name="groupID">The group ID.</param>
        /// <returns>list of Company Group Companies</returns>
        IEnumerable<CompanyGroupCompany> GetItemsWithGroupID(int groupID);

	    /// <summary>
	    /// Checks the Access bit on the Group to see if the company has the permission set.
	    /// </summary>
	    /// <param name="groupID">The group ID.</param>
	    /// <param name="permission">The permission.</param>
	    /// <returns></returns>
	    bool HasPermission(int groupID, string permission);
	}
}
