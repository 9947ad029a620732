/*
 * Company assignment service whose extra methods each cast the base repository to
 * ICompanyAssignmentRepository, forward their arguments unchanged and return its result. The cast
 * always succeeds because the constructor only takes that interface. Two kinds of assignment are
 * exposed: a standing one per company and user, and a temporary one that is also keyed by tax
 * year, pay frequency and pay period.
 */
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class CompanyAssignmentService : BaseService<CompanyAssignment>, ICompanyAssignmentService
    {
        public CompanyAssignmentService(ICompanyAssignmentRepository repository)
            : base(repository)
        { }

        public IEnumerable<int> GetAssignedCompanies(int UserID)
        {
            return ((ICompanyAssignmentRepository)_repository).GetAssignedCompanies(UserID);
        }

        /// <summary>
        /// Same period key as the temporary-assignment methods: tax year, single-character pay
        /// frequency and pay period number.
        /// </summary>
        public IEnumerable<int> GetAssignedCompaniesForPeriod(int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            return ((ICompanyAssignmentRepository)_repository).GetAssignedCompaniesForPeriod(UserID, TaxYear, PayFrequency, PayPeriod);
        }

        public int GetAssignedUser(int CompanyID)
        {
            return ((ICompanyAssignmentRepository)_repository).GetAssignedUser(CompanyID);
        }

        /// <summary>
        /// Period-scoped counterpart of GetAssignedUser. CompanyService uses the same repository
        /// call as the fallback assignee when a company has no task-list summary for the period.
        /// </summary>
        public int GetTempAssignedUser(int CompanyID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            return ((ICompanyAssignmentRepository)_repository).GetTempAssignedUser(CompanyID, TaxYear, PayFrequency, PayPeriod);
        }

        public void SetCompanyAssignment(int companyID, int UserID)
        {
            ((ICompanyAssignmentRepository)_repository).SetCompanyAssignment(companyID, UserID);
        }

        public void UpdateAssignCompany(int companyID, int UserID)
        {
            ((ICompanyAssignmentRepository)_repository).UpdateAssignCompany(companyID, UserID);
        }

        public void SetCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            ((ICompanyAssignmentRepository)_repository).SetCompanyTempAssignment(companyID, UserID, TaxYear, PayFrequency, PayPeriod);
        }

        /// <summary>
        /// Takes the same five values that SetCompanyTempAssignment is given, user included, rather
        /// than just the company.
        /// </summary>
        public void DeleteCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            ((ICompanyAssignmentRepository)_repository).DeleteCompanyTempAssignment(companyID, UserID, TaxYear, PayFrequency, PayPeriod);
        }
    }
}
