using System.Collections.Generic;

namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
	/// Repository for ErrorWarning
	/// </summary>
	public interface IErrorWarningRepository : IBaseRepository<ErrorWarning>
	{

        /// <summary>
        /// Gets the error count.
        /// </summary>
        /// <param name="TaxYear">The tax year.</param>
        /// <param name="PayFrequency">The pay frequency.</param>
        /// <param name="PayPeriod">The pay period.</param>
        /// <param name="CompanyIDs">The company I ds.</param>
        /// <returns>Number of errors</returns>
        int GetErrorCount(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs);
        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <param name="TaxYear">The tax year.</param>
        /// <param name="PayFrequency">The pay frequency.</param>
        /// <param name="PayPeriod">The pay period.</param>
        /// <param name="CompanyIDs">The company I ds.</param>
        /// <returns>List of Errors</returns>
        IEnumerable<ErrorWarning> GetErrors(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs);
        /// <summary>
        /// Gets the errors and warnings.
        /// </summary>
        /// <param name="TaxYear">The tax year.</param>
        /// <param name="PayFrequency">The pay frequency.</param>
        /// <param name="PayPeriod">The pay period.</param>
        /// <param name="CompanyIDs">The company I ds.</param>
        /// <returns>List of Errors and Warnings</returns>
        IEnumerable<ErrorWarning> GetErrorsAndWarnings(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs);
        /// <summary>
        /// Gets the warning count.
        /// </summary>
        /// <param name="TaxYear">The tax year.</param>
        /// <param name="PayFrequency">The pay frequency.</param>
        /// <param name="PayPeriod">The pay period.</param>
        /// <param name="CompanyIDs">The company I ds.</param>
        /// <returns>Warning count</returns>
        int GetWarningCount(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs);
        /// <summary>
        /// Gets the warnings.
        /// </summary>
        /// <param name="TaxYear">The tax year.</param>
        /// <param name="PayFrequency">The pay frequency.</param>
        /// <param name="PayPeriod">The pay period.</param>
        /// <param name="CompanyIDs">The company I ds.</param>
        /// <returns>list of warnings</returns>
        IEnumerable<ErrorWarning> GetWarnings(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs);
        /// <summary>
        /// Gets the batch processor warnings.
        /// </summary>
        /// <param name="RunBatchID">The run batch ID.</param>
        /// <returns></returns>
        IEnumerable<ErrorWarning> GetBatchProcessorWarnings(int RunBatchID);
        /// <summary>
        /// Gets the batch processor errors.
        /// </summary>
        /// <param name="RunBatchID">The run batch ID.</param>
        /// <returns></returns>
        IEnumerable<ErrorWarning> GetBatchProcessorErrors(int RunBatchID);
	}
}
