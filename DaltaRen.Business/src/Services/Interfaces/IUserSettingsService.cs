/*
 * Extends the UserSettings service with a per-user settings lookup and queries over a reporting
 * hierarchy of user IDs, where GetReportsTo may return null.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
    public interface IUserSettingsService : IBaseService<UserSettings>
    {
		UserSettings GetUsersSettings(int userID);

		int? GetReportsTo(int UserID);

		IEnumerable<int> GetDirectReports(int UserID);

		IEnumerable<int> GetAllReports(int UserID);

		IEnumerable<int> GetHierarchyRoots();

		IEnumerable<int> GetAllHasReports();
    }
}
