using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for UserSettings
	/// </summary>
	public interface IUserSettingsRepository : IBaseRepository<UserSettings>
    {
        /// <summary>
        /// Gets the users settings.
        /// </summary>
        /// <param name="UserID">The user ID.</param>
        /// <returns>The user's settings</returns>
        UserSettings GetUsersSettings(int UserID);

        /// <summary>
        /// Gets the reports to.
        /// </summary>
        /// <param name="UserID">The user ID.</param>
        /// <returns>The boss's ID</returns>
        int? GetReportsTo(int UserID);

        /// <summary>
        /// Gets the direct reports.
        /// </summary>
        /// <param name="UserID">The user ID.</param>
        /// <returns>The list of people who report to the manager</returns>
        IEnumerable<int> GetDirectReports(int UserID);

		/// <summary>
		/// Gets all reports.
		/// </summary>
		/// <param name="UserID">The user ID.</param>
        /// <returns>A recursive list of all people who report to the manager</returns>
		IEnumerable<int> GetAllReports(int UserID);

        /// <summary>
        /// Gets the hierarchy roots.
        /// </summary>
        /// <returns>A list of users who do not report to any user</returns>
        IEnumerable<int> GetHierarchyRoots();

        /// <summary>
        /// Gets all has reports.
        /// </summary>
        /// <returns>List of all users who have reports</returns>
        IEnumerable<int> GetAllHasReports();
	}
}
