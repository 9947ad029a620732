/*
 * Builds company lists and views scoped to an operator and a payroll period. CompanyAccessList
 * works from the logged-in user's accessible companies and returns either all of them or only
 * those assigned for the period to one user, or to a user and their reports. The selection methods
 * then filter GetItems by that list. Extended views copy company fields and add either an
 * accessibility flag or, for task views, the standing assignee and a task-list summary, falling
 * back to the period's temporary assignee. Other lookups forward straight to repositories.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Business.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DaltaRen.Business.Services
{
    public class CompanyService : BaseService<Company>, ICompanyService
    {
        private readonly ICompanyAssignmentRepository _companyAssignmentRepository;
        /// <summary>
        /// Holds a service rather than a repository, used only for GetAllReports.
        /// </summary>
        private readonly IUserSettingsService _userSettingsRepository;
        private readonly ITaskListRepository _taskListRepository;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Receives the constructor's second ICompanyRepository argument, separate from the base
        /// repository; only GetClientPayDate uses it.
        /// </summary>
        private readonly ICompanyRepository _companyRepository;

        public CompanyService(ICompanyRepository repository, 
            ICompanyAssignmentRepository CompanyAssignmentRepository, 
            IUserSettingsService UserSettingsRepository, 
            ITaskListRepository TaskListRepository, 
            IUserRepository UserRepository, 
            ICompanyRepository CompanyRepository
            )
            : base(repository)
        {
            _companyAssignmentRepository = CompanyAssignmentRepository;
            _userSettingsRepository = UserSettingsRepository;
            _taskListRepository = TaskListRepository;
            _userRepository = UserRepository;
            _companyRepository = CompanyRepository;
        }

        /// <summary>
        /// Lazy Select: every enumeration maps each company again, and each mapping repeats the
        /// operator's period-assignment query.
        /// </summary>
        public IEnumerable<CompanyExtended> GetCompaniesExtended(int operatorID, int taxYear, char payFrequency, int payPeriod)
        {
            return GetItems().Select(
                c => MapToExtended(c, operatorID, taxYear, payFrequency, payPeriod)
            );
        }

        public CompanyExtended GetCompanyExtended(int id, int operatorID, int taxYear, char payFrequency, int payPeriod)
        {
            return MapToExtended(GetItem(id), operatorID, taxYear, payFrequency, payPeriod);
        }

        /// <summary>
        /// Copies company fields; IsAccessible is true when the company is in the operator's
        /// assignment list for the period.
        /// </summary>
        private CompanyExtended MapToExtended(Company company, int operatorID, int taxYear,char payFrequency, int payPeriod)
        {
            // Fetched on every call rather than once per list, so callers mapping many companies
            // repeat the same query.
            IEnumerable<int> assignedcompanies = _companyAssignmentRepository.GetAssignedCompaniesForPeriod(operatorID, taxYear, payFrequency, payPeriod);

            // For example, assigned IDs {3, 7} make company 7 accessible and company 5 not.
            return new CompanyExtended(assignedcompanies.Contains(company.ID))
            {
                ID = company.ID,
                FullName = company.FullName,
                LastFPSSent = company.LastFPSSent,
                ReenrolDate = company.ReenrolDate,
                StagingDate = company.StagingDate,
                Archived = company.Archived,
                CISCompany = company.CISCompany
            };
        }


        private void MultipleMapToExtended(List<int> companyIDs, int operatorID, int taxYear,char payFrequency, int payPeriod)
        {
            List<bool> hasaccess = new List<bool>();
            foreach (int i in companyIDs)
            {
                hasaccess.Add(MapToExtended(GetItem(i), operatorID, taxYear, payFrequency, payPeriod).IsAccessible);
            }
        }
        /// <summary>
        /// The restricted ID list is fetched once per call; the company filter itself is deferred
        /// until enumeration.
        /// </summary>
        public IEnumerable<Company> GetRestrictedCompanies(SelectionCriteria criteria)
        {
            List<int> restrictlist = CompanyRestrictList(criteria);//restricted list ids of companies
            IEnumerable<Company> companies = GetItems().Where(c => IsRestricted(c, restrictlist));
            return companies;

        }

        /// <summary>
        /// The access list is built eagerly, once per call, while the Where filter runs on
        /// enumeration; the index argument is not used.
        /// </summary>
        public IEnumerable<Company> GetCompaniesForSelection(SelectionCriteria criteria)
        {
            List<int> accesslist = CompanyAccessList(criteria);//list of all users companies that are accessible for the period
            IEnumerable<Company> companies = GetItems().Where((c, i) => HasAccess(c, accesslist));
            return companies;
        }

        /// <summary>
        /// Returns the access list itself rather than companies, and passes forceUpdate through to
        /// GetAccessableCompanies.
        /// </summary>
        public IEnumerable<int> GetCompanyIDsForSelection(SelectionCriteria criteria, bool forceUpdate = false)
        {
            return CompanyAccessList(criteria, forceUpdate);
        }

        private List<int> CompanyRestrictList(SelectionCriteria criteria)
        {
            // UserID is used only when it has a positive value; null, zero or negative fall back
            // to MyUserID. For example, UserID 12 gives 12, and UserID 0 gives MyUserID.
            int userID = criteria.Who.UserID != null && criteria.Who.UserID > 0 && criteria.Who.UserID.HasValue ? criteria.Who.UserID.Value : criteria.Who.MyUserID;
            return _companyAssignmentRepository.GetRestrictedCompanies(userID).ToList();
        }

        private List<int> CompanyAccessList(SelectionCriteria criteria, bool forceUpdate = false)
        {
            // A MyUserID of zero yields an empty list before any repository call, so every
            // selection built on it is empty.
            if (criteria.Who.MyUserID == 0)
            {
                return new List<int>();
            }
            // A null UserID does not equal 0 in this comparison, so it takes the else branch.
            bool all = !criteria.Who.Individual && criteria.Who.UserID == 0;
            List<int> allcompanies = new List<int>();
            // Fetched in both branches; in the else branch it bounds every company added.
            IEnumerable<int> accessablecompanies = _companyAssignmentRepository.GetAccessableCompanies(criteria.Who.MyUserID, forceUpdate);
            if (all)
            {
                // The accessible set is returned as is, with no period-assignment check.
                allcompanies.AddRange(accessablecompanies);
            }
            else
            {
                // In the individual case UserID.Value throws if UserID is null; otherwise a null UserID falls back to MyUserID.
                List<int> users = null;
                if (criteria.Who.Individual)
                {
                    users = new List<int>();
                    users.Add(criteria.Who.UserID.Value);
                }
                else
                {
                    // Not individual here, so UserID is null or non-zero, and null falls back to
                    // MyUserID. That user is appended after their reports.
                    users = _userSettingsRepository.GetAllReports(criteria.Who.UserID ?? criteria.Who.MyUserID).ToList();
                    users.Add(criteria.Who.UserID ?? criteria.Who.MyUserID);
                }
                foreach (int usr in users)
                {
                    IEnumerable<int> userassigned = _companyAssignmentRepository.GetAssignedCompaniesForPeriod(usr, criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod);
                    foreach (int cmp in userassigned)
                    {
                        // Each company is kept once, and only if the logged-in user can access it.
                        // Reports come first, so report B assigned {2,5} followed by user A
                        // assigned {1,2}, with accessible {1,2,3}, gives [2,1].
                        if (!allcompanies.Contains(cmp) && accessablecompanies.Contains(cmp))
                        {
                            allcompanies.Add(cmp);
                        }
                    }
                }
            }
            return allcompanies;
        }

        private bool HasAccess(Company company, List<int> accesslist)
        {
            return accesslist.Contains(company.ID);
        }

        private bool IsRestricted(Company company, List<int> restrictlist)
        {
            return restrictlist.Contains(company.ID);
        }
        /// <summary>
        /// Lazy: on enumeration each company runs three repository queries, or five when no
        /// task-list summary is found.
        /// </summary>
        public IEnumerable<CompanyExtendedWithTasks> GetExtCompaniesWithTasks(SelectionCriteria criteria)
        {
            return GetCompaniesForSelection(criteria).Select(
                c => MapToExtendedWithTasks(c, criteria)
                );
        }

        private CompanyExtendedWithTasks MapToExtendedWithTasks(Company company, SelectionCriteria criteria)
        {
            // UserID is passed as is, so a null is not replaced by MyUserID here. Subordinates are
            // included unless the selection is individual, and completed tasks are always
            // included.
            Dictionary<string, object> tlparms = new Dictionary<string, object>()
            {
                {"p_TaxYear", criteria.Period.TaxYear},
                {"p_PayFrequency", criteria.Period.PayFrequencyChar.ToString()},
                {"p_PayPeriod", criteria.Period.PayPeriod},
                {"p_OperatorID", criteria.Who.UserID},
                {"p_IncludeSubordinates", criteria.Who.Individual ? 0 :1},
                {"p_IncludeCompleted",1}
            };
            // Materialised so the first row can be read by index below.
            var tasklistrecord = _taskListRepository.GetTaskListCompanySummary(company.ID, tlparms).ToList();
            int uid = _companyAssignmentRepository.GetAssignedUser(company.ID);
            User usr = _userRepository.GetItem(uid);
            CompanyExtendedWithTasks cewt = new CompanyExtendedWithTasks()
            {
                ID = company.ID,
                FullName = company.FullName,
                LastFPSSent = company.LastFPSSent,
                ReenrolDate = company.ReenrolDate,
                StagingDate = company.StagingDate,
                LastEPSSent = company.LastEPSSent,
                Archived = company.Archived,
                AssignedTo = usr == null ? "" : usr.FullName,
                CISCompany = company.CISCompany
            };
            // Only the first summary row is used. Without one, TaskAssignedTo falls back to the
            // period's temporary assignee, or an empty string when no user is found.
            if (tasklistrecord.Count() > 0)
            {
                cewt.TaskAssignedTo = tasklistrecord[0].AssignedTo;
                cewt.PreviousTask = tasklistrecord[0].PreviousTask;
                cewt.NextTask = tasklistrecord[0].NextTask;
                cewt.NextTaskType = tasklistrecord[0].NextTaskType;
            }
            else
            {
                User tempUser = _userRepository.GetItem(_companyAssignmentRepository.GetTempAssignedUser(company.ID, criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod));
                cewt.TaskAssignedTo = tempUser == null ? "" : tempUser.FullName;
            }
            return cewt;
        }

        /// <summary>
        /// Goes to the second company repository; taxYear is a string here, whereas the other
        /// methods in this class take it as an int.
        /// </summary>
        public string GetClientPayDate(int companyNo, string taxYear, char Payfrequency, int payPeriod)
        {
            return _companyRepository.GetClientPayDate(companyNo,taxYear,Payfrequency,payPeriod);
        }
    }
}
