/*
 * Reads per-user settings and the reporting hierarchy between users: whom a user reports to, their
 * direct reports and all reports, the hierarchy roots, and the users who have reports. Each method
 * casts the base _repository to IUserSettingsRepository and returns its result unchanged.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class UserSettingsService : BaseService<UserSettings>, IUserSettingsService
    {

        public UserSettingsService(IUserSettingsRepository repository) : base(repository) { }

        public UserSettings GetUsersSettings(int UserID)
        {
            return ((IUserSettingsRepository)_repository).GetUsersSettings(UserID);
        }

        /// <summary>
        /// Returns the nullable ID exactly as the repository gives it; none of the methods that
        /// return user IDs filter or order the results themselves.
        /// </summary>
        public Int32? GetReportsTo(int UserID)
        {
            return ((IUserSettingsRepository)_repository).GetReportsTo(UserID); 
        }

        public IEnumerable<int> GetDirectReports(int UserID)
        {
            return ((IUserSettingsRepository)_repository).GetDirectReports(UserID);
        }

        public IEnumerable<int> GetAllReports(int UserID)
        {
            return ((IUserSettingsRepository)_repository).GetAllReports(UserID); 
        }

        public IEnumerable<int> GetHierarchyRoots()
        {
            return ((IUserSettingsRepository)_repository).GetHierarchyRoots();
        }

        public IEnumerable<int> GetAllHasReports()
        {
            return ((IUserSettingsRepository)_repository).GetAllHasReports();
        }
    }
}
