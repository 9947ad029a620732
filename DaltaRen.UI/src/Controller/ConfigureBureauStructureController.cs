/*
 * Reads and updates the per-user data behind a bureau structure screen. This covers each user's
 * name, job title, reassignment permission and the user they report to, and how many companies are
 * assigned to a user. A settings record is optional for each user, so reads fall back to defaults
 * and UpdateUser creates the record when none exists.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DevExpress.XtraEditors;
using DaltaRen.UI.Controller;

namespace DaltaRen.UI.Controller
{
    class ConfigureBureauStructureController : BaseController
    {

        /// <summary>
        /// Retirns a UserOrganisationDetails objects holding a list of user information.
        /// This list contains a list of all users and assigned  information.
        /// </summary>
        /// <returns></returns>
        public List<UserOrganisationDetails> OrganisationalList()
        {
            List<User> users = GetUsers();
            List<UserOrganisationDetails> organisationList = new List<UserOrganisationDetails>();

            foreach (User user in users)
            {
                UserSettings settings = GetUsersSettings(user.ID);
                UserOrganisationDetails uDetail = new UserOrganisationDetails();
                uDetail.userID = user.ID;
                uDetail.FullName = user.FullName;
                // A user with no settings record shows a blank job title and is not allowed to
                // reassign.
                if (settings != null)
                {
                    uDetail.JobTitle = settings.JobTitle;
                    uDetail.AllowedToReAssign = settings.AllowReAssignment;
                }
                else
                {
                    uDetail.JobTitle = "";
                    uDetail.AllowedToReAssign = false;
                }
                uDetail.ReportsToID = GetReportsTo(user.ID);
                // ReportsTo stays unset when the user reports to no one; otherwise the manager's
                // name is looked up by that ID.
                if (uDetail.ReportsToID != null)
                    uDetail.ReportsTo = GetUser((int)uDetail.ReportsToID).FullName;

                organisationList.Add(uDetail);
            }
            return organisationList;
        }

        /// <summary>
        /// Returns the count of user assigned companies
        /// </summary>
        /// <param name="p_userID"></param>
        /// <returns></returns>
        public int UserAssignedCompanyCount(int p_userID)
        {
            return GetAssignedCompanies(p_userID).Count;

        }

        /// <summary>
        /// Only UserID, JobTitle, AllowReAssignment and OrganisationalHierarchy are copied from the
        /// argument. Other fields of an existing record, such as PayFrequency, keep their stored
        /// values. A new record starts with PayFrequency "M" and is created rather than updated.
        /// </summary>
        public void UpdateUser(UserSettings userDetails)
        {
            bool updateSettings = true;
            UserSettings settings = GetUsersSettings(userDetails.UserID);
            if (settings == null)
            {
                settings = new UserSettings();
                settings.PayFrequency = "M";
                updateSettings = false;
            }
            settings.UserID = userDetails.UserID;
            settings.JobTitle = userDetails.JobTitle;
            settings.AllowReAssignment = userDetails.AllowReAssignment;
            settings.OrganisationalHierarchy = userDetails.OrganisationalHierarchy;

            if (updateSettings)
                UpdateUserSettings(settings);
            else
                CreateUserSettings(settings);
        }
    }
}
