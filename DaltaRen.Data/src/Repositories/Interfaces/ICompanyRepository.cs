namespace DaltaRen.Data.Repositories.Interfaces
{
	using DaltaRen.Data.Models;
	using DaltaRen.Data.Repositories.Base;

	/// <summary>
	/// Repository for Company
	/// </summary>
	public interface ICompanyRepository : IBaseRepository<Company>
	{
		/// <summary>
		/// Gets the client pay date.
		/// </summary>
		/// <param name="CompanyID">The company ID.</param>
		/// <param name="TaxYear">The tax year.</param>
		/// <param name="PayFrequency">The pay frequency.</param>
		/// <param name="PayPeriod">The pay period.</param>
		/// <returns></returns>
		string GetClientPayDate(int CompanyID, string TaxYear, char PayFrequency, int PayPeriod);
	}
}
