/*
 * Extends the Company service with lookups of CompanyExtended models scoped by operator ID, tax
 * year, pay frequency character and pay period. It also has queries driven by a SelectionCriteria,
 * which return companies, only their IDs, or extended companies with tasks.
 */
using System.Collections.Generic;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;
using DaltaRen.Data.Services;
using DaltaRen.Business.Utility;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface ICompanyService : IBaseService<Company>
	{
		IEnumerable<CompanyExtended> GetCompaniesExtended(int operatorID, int taxYear, char payFrequency, int payPeriod);

		CompanyExtended GetCompanyExtended(int id, int operatorID, int taxYear, char payFrequency, int payPeriod);

		IEnumerable<Company> GetRestrictedCompanies(SelectionCriteria criteria);

		IEnumerable<Company> GetCompaniesForSelection(SelectionCriteria criteria);

		IEnumerable<int> GetCompanyIDsForSelection(SelectionCriteria criteria, bool forceUpdate = false);

		IEnumerable<CompanyExtendedWithTasks> GetExtCompaniesWithTasks(SelectionCriteria criteria);

		/// <summary>
		/// Unlike the other members, this takes the tax year as a string and returns the pay date
		/// as a string.
		/// </summary>
		string GetClientPayDate(int companyID, string taxYear, char payFrequency, int payPeriod);
	}
}
