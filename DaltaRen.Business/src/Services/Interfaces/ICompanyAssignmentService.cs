/*
 * Extends the CompanyAssignment service with calls that link company IDs to user IDs in two ways.
 * The plain variants are keyed only by company and user. The Temp variants also take a tax year, a
 * pay frequency character and a pay period. Each kind has its own getter and setter, and only the
 * Temp kind has a delete.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface ICompanyAssignmentService : IBaseService<CompanyAssignment>
	{
		IEnumerable<int> GetAssignedCompanies(int UserID);

		IEnumerable<int> GetAssignedCompaniesForPeriod(int UserID, int TaxYear, char PayFrequency, int PayPeriod);

		int GetAssignedUser(int CompanyID);

		int GetTempAssignedUser(int CompanyID, int TaxYear, char PayFrequency, int PayPeriod);

		void SetCompanyAssignment(int companyID, int UserID);

		void UpdateAssignCompany(int companyID, int UserID);

		void SetCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod);
		void DeleteCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod);
	}
}
