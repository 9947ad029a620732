using System;
using System.Collections.Generic;
using System.Linq;

namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for CompanyAssignment
	/// </summary>
	public interface ICompanyAssignmentRepository : IBaseRepository<CompanyAssignment>
	{
		/// <summary>
		/// Gets the assigned companies.
		/// </summary>
		/// <param name="UserID">The user ID.</param>
		/// <returns>List of assigned company ids</returns>
		IEnumerable<int> GetAssignedCompanies(int UserID);

		/// <summary>
		/// Gets the assigned companies for period.
		/// </summary>
		/// <param name="UserID">The user ID.</param>
		/// <param name="TaxYear">The tax year.</param>
		/// <param name="PayFrequency">The pay frequency.</param>
		/// <param name="PayPeriod">The pay period.</param>
		/// <returns>List of assigned company ids</returns>
		IEnumerable<int> GetAssignedCompaniesForPeriod(int UserID, int TaxYear, Char PayFrequency, int PayPeriod);

		/// <summary>
		/// Gets the assigned user.
		/// </summary>
		/// <param name="CompanyID">The company ID.</param>
		/// <returns>The user assigned to a company - 0 if not assigned</returns>
		int GetAssignedUser(int CompanyID);

		/// <summary>
		/// Gets the temp assigned user.
		/// </summary>
		/// <param name="CompanyID">The company ID.</param>
		/// <param name="TaxYear">The tax year.</param>
		/// <param name="PayFrequency">The pay frequency.</param>
		/// <param name="PayPeriod">The pay period.</param>
		/// <returns>The user temporarily assgned to a company - 0 if not assigned</returns>
		int GetTempAssignedUser(int CompanyID, int TaxYear, Char PayFrequency, int PayPeriod);
		/// <summary>
		/// Sets the company assignment.
		/// </summary>
		/// <param name="companyID">The company ID.</param>
		/// <param name="UserID">The user ID.</param>
		void SetCompanyAssignment(int companyID, int UserID);
		/// <summary>
		/// Updates the assigned company.
		/// </summary>
		/// <param name="companyID">The company ID.</param>
		/// <param name="UserID">The user ID.</param>
		void UpdateAssignCompany(int companyID, int UserID);

		/// <summary>
		/// Sets the company temp assignment.
		/// </summary>
		/// <param name="companyID">The company ID.</param>
		/// <param name="UserID">The user ID.</param>
		/// <param name="TaxYear">The tax year.</param>
		/// <param name="PayFrequency">The pay frequency.</param>
		/// <param name="PayPeriod">The pay period.</param>
		void SetCompanyTempAssignment(int companyID, int UserID, int TaxYear, Char PayFrequency, int PayPeriod);
		/// <summary>
		/// Deletes the company temp assignment.
		/// </summary>
		/// <param name="companyID">The company ID.</param>
		/// <param name="UserID">The user ID.</param>
		/// <param name="TaxYear">The tax year.</param>
		/// <param name="PayFrequency">The pay frequency.</param>
		/// <param name="PayPeriod">The pay period.</param>
		void DeleteCompanyTempAssignment(int companyID, int UserID, int TaxYear, Char PayFrequency, int PayPeriod);

        /// <summary>
        /// Gets the accessable companies.
        /// </summary>
        /// <param name="UserID">The user ID.</param>
        /// <returns>IEnumerable&lt;System.Int32&gt;.</returns>
        IEnumerable<int> GetAccessableCompanies(int UserID, bool forceUpdate = false);

        /// <summary>
        /// Gets a list of companies that the user has been restricted from accessing.
        /// </summary>
        /// <param name="UserID">The user ID.</param>
        /// <returns></returns>
	    IEnumerable<int> GetRestrictedCompanies(int UserID);
	}
}
