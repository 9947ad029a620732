/*
 * Records payroll errors and warnings as ErrorWarning rows, marks them resolved, and reads them
 * back either by pay period and company or by run batch. Errors and warnings share one model and
 * differ only in IsError, which CreateError sets true and CreateWarning sets false. Writes go
 * through the base CreateItem, GetItem and UpdateItem. Every read passes straight through to
 * IErrorWarningRepository, reached by casting the base _repository. Period reads unpack a
 * SelectionCriteria into tax year, frequency character and period number, while batch reads key on
 * the RunBatchID stored when the row was created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Utility;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class ErrorWarningService : BaseService<ErrorWarning>, IErrorWarningService
    {

        /// <summary>
        /// The repository is handed only to the base class, and the query methods below get it back
        /// by casting _repository to IErrorWarningRepository, which relies on the base keeping this
        /// same object.
        /// </summary>
        public ErrorWarningService(IErrorWarningRepository repository) : base(repository) { }


        /// <summary>
        /// Resolves the errors and warnings.
        /// </summary>
        /// <param name="employeeName">Name of the employee.</param>
        /// <param name="ids">The ids.</param>
        public void ResolveErrorsAndWarnings(string employeeName, List<int> ids)
        {
            // Each id is loaded, changed and saved on its own, so if a later id fails, the earlier
            // items have already been passed to UpdateItem; an empty list does nothing.
            foreach (var ErrorWarningID in ids)
            {
                var errorWarning = GetItem(ErrorWarningID);

                errorWarning.IsResolved = true;
                // ResolvedOn takes the local clock time, not UTC.
                errorWarning.ResolvedOn = DateTime.Now;

                errorWarning.ResolvedBy = employeeName;

                UpdateItem(errorWarning);
            }
        }

        /// <summary>
        /// Create an error
        /// </summary>
        /// <returns>ID</returns>
        public int CreateError(int? companyID, DateTime raisedOn, int taxYear, string frequency, int periodNo, string details, string employee=null, int? runBatchID=0, string activity = null,string raisedBy=null)
        {
            // runBatchID defaults to 0 rather than null, so an error raised without a batch is
            // stored with 0 unless the caller passes null explicitly; the ID returned by
            // CreateItem is handed straight back.
            var errorWarning = new ErrorWarning
            {
                CompanyID = companyID,
                Details = details,
                TaxYear = taxYear,
                PayFrequency = frequency,
                PayPeriod = periodNo,
                IsError = true,
                RaisedOn = raisedOn,
                Employee = employee,
                RunBatchID = runBatchID,
                Activity = activity,
                RaisedBy = raisedBy
            };

            int erroid = CreateItem(errorWarning);

            return erroid;
        }

        /// <summary>
        /// Creates a warning.
        /// </summary>
        /// <returns>New ID</returns>
        public int CreateWarning(int? companyID, DateTime raisedOn, int taxYear, string frequency, int periodNo, string details, string employee = null, int? runBatchID = 0, string activity = null,string raisedBy=null)
        {
            // Identical field for field to CreateError except that IsError is false.
            var errorWarning = new ErrorWarning
            {
                CompanyID = companyID,
                Details = details,
                TaxYear = taxYear,
                PayFrequency = frequency,
                PayPeriod = periodNo,
                IsError = false,
                RaisedOn = raisedOn,
                Employee = employee,
                RunBatchID = runBatchID,
                Activity = activity,
                RaisedBy = raisedBy
            };

            int warnid = CreateItem(errorWarning);

            return warnid;
        }

        /// <summary>
        /// Gets the error count.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="companyIDs">The company I ds.</param>
        /// <returns></returns>
        public int GetErrorCount(SelectionCriteria criteria, int[] companyIDs)
        {
            // Throws NullReferenceException if criteria or its Period is null; the repository does
            // the counting for the given tax year, pay frequency character, period and company
            // IDs.
            return ((IErrorWarningRepository) _repository).GetErrorCount(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod, companyIDs);
        }

        public IEnumerable<ErrorWarning> GetErrorsAndWarnings(SelectionCriteria criteria, int[] companyIDs)
        {
            // Returns both kinds together for the same period filter that GetErrors and
            // GetWarnings apply separately.
            return ((IErrorWarningRepository)_repository).GetErrorsAndWarnings(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod, companyIDs);
        }

        public IEnumerable<ErrorWarning> GetErrors(SelectionCriteria criteria, int[] companyIDs)
        {
            return ((IErrorWarningRepository)_repository).GetErrors(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod, companyIDs);
        }


        /// <summary>
        /// Gets the warning count.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="companyIDs">The company I ds.</param>
        /// <returns></returns>
        public int GetWarningCount(SelectionCriteria criteria, int[] companyIDs)
        {
            return ((IErrorWarningRepository) _repository).GetWarningCount(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod, companyIDs);
        }

        public IEnumerable<ErrorWarning> GetWarnings(SelectionCriteria criteria, int[] companyIDs)
        {
            return ((IErrorWarningRepository)_repository).GetWarnings(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod, companyIDs);
        }

        /// <summary>
        /// Gets the batch process error count.
        /// </summary>
        /// <param name="runBatchID">Batch process ID</param>
        /// <returns></returns>
        public int GetBatchProcessErrorCount(int runBatchID)
        {
            // Runs the same query as GetBatchProcessErrors and counts the returned sequence with
            // LINQ Count(), so the number matches what that method lists for the same batch at
            // that moment.
            return ((IErrorWarningRepository)_repository).GetBatchProcessorErrors(runBatchID).Count();
        }

        /// <summary>
        /// Gets the batch process warning count.
        /// </summary>
        /// <param name="runBatchID">Batch process ID</param>
        /// <returns></returns>
        public int GetBatchProcessWarningCount(int runBatchID)
        {
            return ((IErrorWarningRepository)_repository).GetBatchProcessorWarnings(runBatchID).Count();
        }

        /// <summary>
        /// Gets the batch process errors.
        /// </summary>
        /// <param name="runBatchID">Batch process ID</param>
        /// <returns></returns>
        public IEnumerable<ErrorWarning> GetBatchProcessErrors(int runBatchID)
        {
            return ((IErrorWarningRepository)_repository).GetBatchProcessorErrors(runBatchID);
        }

        /// <summary>
        /// Gets the batch process warnings.
        /// </summary>
        /// <param name="runBatchID">Batch process ID</param>
        /// <returns></returns>
        public IEnumerable<ErrorWarning> GetBatchProcessWarnings(int runBatchID)
        {
            return ((IErrorWarningRepository)_repository).GetBatchProcessorWarnings(runBatchID);
        }


    }
}
