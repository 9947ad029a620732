using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;

namespace DaltaRen.Business.Services.Interfaces
{
	/// <summary>
	/// Issues with companies.  This is used for Error detection, or the mishandling of
	/// contributions by a company.  Warnings are alerts about a company that the manager
	/// should take note of, such as paying when still a minor and no contributions are detected.
	/// </summary>
	public interface IErrorWarningService : IBaseService<ErrorWarning>
	{
		/// <summary>
		/// companyIDs restricts the result to those companies within the criteria.
		/// </summary>
		int GetErrorCount(SelectionCriteria criteria, int[] companyIDs);
		IEnumerable<ErrorWarning> GetErrors(SelectionCriteria criteria, int[] companyIDs);
		int GetWarningCount(SelectionCriteria criteria, int[] companyIDs);
		IEnumerable<ErrorWarning> GetWarnings(SelectionCriteria criteria, int[] companyIDs);

		/// <summary>
		/// Gets the Error Warning details
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="companyIDs"></param>
		/// <returns></returns>
		IEnumerable<ErrorWarning> GetErrorsAndWarnings(SelectionCriteria criteria, int[] companyIDs);

		/// <summary>
		/// Gets the specific error count for the specified batch instance
		/// </summary>
		/// <param name="runBatchID">The batch process identifier for which to retrieve error count</param>
		/// <returns>Integer representing the number of errors</returns>
		int GetBatchProcessErrorCount(int runBatchID);

		/// <summary>
		/// Gets a list of errors for the specified batch instance
		/// </summary>
		/// <param name="runBatchID">The batch identifier for which to retrieve errors for.</param>
		/// <returns>IEnumerable of ErrorWarnings that are errors</returns>
		IEnumerable<ErrorWarning> GetBatchProcessErrors(int runBatchID);

		/// <summary>
		/// Get a list of warnings for the specified batch instance
		/// </summary>
		/// <param name="runBatchID">The batch identifier for which to retrieve warnings</param>
		/// <returns>IEnumerable of ErrorWarnings that are warnings</returns>
		IEnumerable<ErrorWarning> GetBatchProcessWarnings(int runBatchID);

		/// <summary>
		/// Gets the specific warning count for the specified batch instance
		/// </summary>
		/// <param name="runBatchID">The batch identifier for which to retrieve warnings count for</param>
		/// <returns>Integer for number of warnings</returns>
		int GetBatchProcessWarningCount(int runBatchID);

		/// <summary>
		/// Creates a warning Error Warning entry
		/// </summary>
		/// <param name="companyID">The company identifier for which to associate the warning to.</param>
		/// <param name="raisedOn">The timestamp for which the warning was raised</param>
		/// <param name="taxYear">The branding for which tax year the warning relates to</param>
		/// <param name="frequency">The branding for which payment frequency the warning relates to</param>
		/// <param name="periodNo">The pay interval (1-52) for which the warning relates to </param>
		/// <param name="details">Additional information describing the problem (for display).</param>
		/// <returns>New LogError ID, or 0 if NewID could not be retrieved (and should not be possible)</returns>
		int CreateWarning(int? companyID, DateTime raisedOn, int taxYear, string frequency, int periodNo, string details, string employee = null, int? runBatchID = null, string activity = null, string operatorName = null);

		/// <summary>
		/// Creates an error Error Warning entry
		/// </summary>
		/// <param name="companyID">The company identifier for which to associate the error to.</param>
		/// <param name="raisedOn">The timestamp for which the error was raised</param>
		/// <param name="taxYear">The branding for which tax year the error relates to</param>
		/// <param name="frequency">The branding for which payment frequency the error relates to</param>
		/// <param name="periodNo">The pay interval (1-52) for which the error relates to </param>
		/// <param name="details">Additional information describing the problem (for display).</param>
		/// <returns>New LogError ID, or 0 if NewID could not be retrieved (and should not be possible)</returns>
		int CreateError(int? companyID, DateTime raisedOn, int taxYear, string frequency, int periodNo, string details, string employee = null, int? runBatchID = null, string activity = null, string operatorName = null);

		/// <summary>
		/// Resolves a collection of Error Warnings
		/// </summary>
		/// <param name="employeeName">Employee name who resolved the error warning</param>
		/// <param name="ids">List ID's of error warnings to be resolved</param>
		void ResolveErrorsAndWarnings(string employeeName, List<int> ids);
	}
}
