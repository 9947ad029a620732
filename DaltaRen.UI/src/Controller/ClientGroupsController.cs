/*
 * Keeps the in-memory lists behind a client group editor and writes group and membership changes
 * back through the inherited data calls. PopulateGroups and PopulateCompanyInSelectedGroup load
 * state. PopulateCompanyNotInSelectedGroup filters the selectable companies against the loaded
 * members, so it must follow the member load. SaveGroup creates or updates the group row, then
 * reconciles its membership links: listed companies already in the group are updated, new ones are
 * created, and members missing from the list are deleted. Deleting a group removes its link rows
 * before the group row itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Models;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;

namespace DaltaRen.UI.Controller
{
    public class ClientGroupsController : BaseController
    {
        internal List<CompanyGroup> CompanyGroups = new List<CompanyGroup>();
        /// <summary>
        /// Members of the group last loaded. SaveCompanyGroups and RemoveCompaniesNotInGroup read
        /// it as the stored membership to compare the caller's list against.
        /// </summary>
        internal List<Company> CompanyInSelectedGroup = new List<Company>();
        internal List<Company> CompanyNotInSelectedGroup = new List<Company>();
        /// <summary>
        /// All group-company link rows. The list is reloaded before each delete, so matches are
        /// made against current data.
        /// </summary>
        List<CompanyGroupCompany> CompanyGroupCompanies = new List<CompanyGroupCompany>();
        List<Checklist> CheckLists = new List<Checklist>();

        internal void PopulateGroups()
        {
            CompanyGroups = GetCompanyGroups();
        }

        internal void PopulateCompanyInSelectedGroup(int groupID)
        {
            // A non-positive ID stands for a group that has not been saved, so the member list is
            // cleared instead of queried.
            if (groupID > 0)
            {
                CompanyGroupExtended companyGroup = GetCompanyGroupExtended(groupID);
                CompanyInSelectedGroup = companyGroup.Companies;
            }
            else
            {
                CompanyInSelectedGroup = new List<Company>();
            }
        }

        /// <summary>
        /// Criteria from the last PopulateCompanyNotInSelectedGroup or PopulateAvailableCompanies
        /// call. SaveCompanyGroups reuses it to refresh the non-member list.
        /// </summary>
        SelectionCriteria criteria;
        internal void PopulateCompanyNotInSelectedGroup(SelectionCriteria selectionCriteria)
        {
            criteria = selectionCriteria;
            List<Company> all = GetCompaniesForSelection(criteria);
            IEnumerable<int> companyIDsInSelectedGroup = CompanyInSelectedGroup.Select(c => c.ID);
            // Keeps companies that are not members, not CIS companies and not archived. For
            // example, with members 1 and 2, companies 1, 2 and 3 leave only 3, provided 3 is
            // neither CIS nor archived.
            CompanyNotInSelectedGroup = all.Where(c => !companyIDsInSelectedGroup.Contains(c.ID) && !c.CISCompany && !c.Archived).ToList();
        }

        internal void PopulateCompanyGroupCompanies()
        {
            CompanyGroupCompanies = GetCompanyGroupCompanies();
        }

        internal void DeleteGroup(CompanyGroup group)
        {
            // ID 0 marks a group that was never saved, so there is nothing to delete. Link rows go
            // first, so none are left pointing at a removed group.
            if (group.ID != 0)
            {
                DeleteCompanyGroupCompanies(group);
                DeleteCompanyGroup(group.ID);
            }
        }

        internal void DeleteCompanyGroupCompanies(CompanyGroup group)
        {
            //These companies are unassigned from the company group
            PopulateCompanyGroupCompanies();

            // Every link row whose group ID matches is deleted, with one data call per row.
            foreach (CompanyGroupCompany item in CompanyGroupCompanies)
            {
                if (item.CompanyGroupID == group.ID)
                {
                    DeleteCompanyGroupCompany(item.ID);
                }
            }

        }

        internal int CreateCompanyGroup(CompanyGroup group)
        {
            return base.CreateCompanyGroup(group);
        }

        internal void UpdateCompanyGroup(CompanyGroup group)
        {
            base.UpdateCompanyGroup(group);
        }

        internal void CreateCompanyGroupCompany(CompanyGroupCompany item)
        {
            base.CreateCompanyGroupCompany(item);
        }

        internal void UpdateCompanyGroupCompany(CompanyGroupCompany item)
        {
            base.UpdateCompanyGroupCompany(item);
        }

        /// <summary>
        /// Callers in this class pass the ID of a link row, taken from CompanyGroupCompany.ID.
        /// </summary>
        internal void DeleteCompanyGroupCompany(int groupID)
        {
            base.DeleteCompanyGroupCompany(groupID);
        }

        /// <summary>
        /// Deletes every link row that pairs this group with this company, so duplicate pairs are
        /// all removed. For example, group 4 and company 9 match each row with CompanyGroupID 4 and
        /// CompanyID 9.
        /// </summary>
        internal void DeleteCompanyGroupCompany(int groupID, int groupCompanyID)
        {
            CompanyGroupCompany groupToDelete = new CompanyGroupCompany();

            PopulateCompanyGroupCompanies();
            List<CompanyGroupCompany> companyGroupCompanies = CompanyGroupCompanies;

            foreach (var item in companyGroupCompanies)
            {
                groupToDelete = item;
                if (groupToDelete.CompanyGroupID == groupID && groupToDelete.CompanyID == groupCompanyID)
                {
                    DeleteCompanyGroupCompany(groupToDelete.ID);
                }
            }
        }

        /// <summary>
        /// An ID of 0 or below means a new group. The created ID is written back onto the object so
        /// the membership save uses it. A null company list saves only the group row, while an
        /// empty list removes every member.
        /// </summary>
        internal void SaveGroup(CompanyGroup currentGroup, List<Company> currentGroupCompanies)
        {
            if (currentGroup.ID <= 0)
            {
                currentGroup.ID = CreateCompanyGroup(currentGroup);
            }
            else
            {
                UpdateCompanyGroup(currentGroup);
            }

            if (currentGroupCompanies != null)
            {
                SaveCompanyGroups(currentGroup.ID, currentGroupCompanies);
            }
        }

        private void SaveCompanyGroups(int groupID, List<Company> companiesInGroup)
        {
            List<Company> currentGroupCompanies = new List<Company>(); ;

            //If the group has no ID yet (ie it's a new group) take the last group
            if (groupID <= 0)
            {
                PopulateGroups();
                groupID = CompanyGroups[CompanyGroups.Count - 1].ID;
            }

            //Loop through the companies in the company selection listbox
            //If the company isn't in the current group yet then create else update
            PopulateCompanyInSelectedGroup(groupID);
            // Uses the criteria stored by an earlier selection call.
            PopulateCompanyNotInSelectedGroup(criteria);
            currentGroupCompanies = CompanyInSelectedGroup;

            // Example: stored members A and B with a list of A and C update A's link and create
            // C's link. RemoveCompaniesNotInGroup then deletes B's link.
            foreach (var item in companiesInGroup)
            {
                Company groupCompany = item;
                CompanyGroupCompany cgc = new CompanyGroupCompany();
                cgc.CompanyGroupID = groupID;
                cgc.CompanyID = groupCompany.ID;

                if (currentGroupCompanies.Exists(x => x.ID == groupCompany.ID))
                {
                    UpdateCompanyGroupCompany(cgc);
                }
                else
                {
                    CreateCompanyGroupCompany(cgc);
                }
            }

            //Remove companies which are not in the company selection listbox
            RemoveCompaniesNotInGroup(groupID, companiesInGroup);
        }

        /// <summary>
        /// Relies on CompanyInSelectedGroup holding the stored members that SaveCompanyGroups
        /// loaded. Each removal reloads all link rows before deleting.
        /// </summary>
        private void RemoveCompaniesNotInGroup(int groupID, List<Company> companiesInGroup)
        {
            List<Company> currentGroupCompanies = new List<Company>();

            currentGroupCompanies = CompanyInSelectedGroup;

            foreach (var item in currentGroupCompanies)
            {
                Company groupCompany = item;

                if (!companiesInGroup.Exists(x => x.ID == groupCompany.ID))
                {
                    DeleteCompanyGroupCompany(groupID, groupCompany.ID);
                }
            }
        }

        /// <summary>
        /// The new group is named from the source, so Payroll becomes Copy of Payroll. It gets ID
        /// 0, so SaveGroup creates it. Its members come from companiesInGroup, not from the source
        /// group.
        /// </summary>
        internal void CopyExistingGroup(int groupIDToCopy, List<Company> companiesInGroup)
        {
            CompanyGroup groupToCopy = new CompanyGroup();
            List<Company> copyOfCurrentGroupCompanies = new List<Company>();
            //First get group that is to be copied
            groupToCopy = GetCompanyGroup(groupIDToCopy);
            //Get group companies
            GetCompanyGroupCompanies();

            string strGroupName = "Copy of " + groupToCopy.Name;

            CompanyGroup group = new CompanyGroup()
            {
                ID = 0,
                Name = strGroupName
            };


            //Save the new group
            SaveGroup(group, companiesInGroup);
        }

        /// <summary>
        /// Stores the criteria for later saves as well as returning the matching companies. The
        /// result is not filtered by membership.
        /// </summary>
        internal List<Company> PopulateAvailableCompanies(SelectionCriteria selectionCriteria)
        {
            criteria = selectionCriteria;
            return GetCompaniesForSelection(selectionCriteria);
        }

        /// <summary>
        /// Performs the same load as PopulateCompanyInSelectedGroup and also returns the list it
        /// stored.
        /// </summary>
        internal List<Company> PopulateCompanyGroupCompanies(int groupID)
        {
            // if selected from dropdown with ID
            if (groupID > 0)
            {
                CompanyGroupExtended companyGroup = GetCompanyGroupExtended(groupID);
                CompanyInSelectedGroup = companyGroup.Companies;
            }
            else
            {
                CompanyInSelectedGroup = new List<Company>();
            }

            return CompanyInSelectedGroup;
        }

    }




}
