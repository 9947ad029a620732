/*
 * Creates RunBatch rows and builds RunBatchExtended views of a run with its companies and their
 * tasks. SetRunBatches starts a run with status 0 and returns the new ID, which later
 * RunBatchCompany rows carry as their RunBatchID. MapToExtended reads back the run's
 * RunBatchCompany rows and then, for each one, its RunBatchCompanyTask rows, using one query per
 * company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class RunBatchService : BaseService<RunBatch>, IRunBatchService
    {
        private readonly IBatchRepository _batchRepository;

        private readonly IRunBatchCompanyRepository _runBatchCompanyRepository;
        private readonly IRunBatchCompanyTaskRepository _runBatchCompanyTaskRepository;

        public RunBatchService(
            IBatchRepository batchRepository,
            IRunBatchRepository runBatchRepository,
            IRunBatchCompanyRepository runBatchCompanyRepository,
            IRunBatchCompanyTaskRepository runBatchCompanyTaskRepository
            ) : base(runBatchRepository)
        {
            _batchRepository = batchRepository;

            _runBatchCompanyRepository = runBatchCompanyRepository;
            _runBatchCompanyTaskRepository = runBatchCompanyTaskRepository;
        }

        /// <summary>
        /// Gets the run batches extended.
        /// </summary>
        /// <returns>IEnumerable<RunBatchExtended></returns>
        public IEnumerable<RunBatchExtended> GetRunBatchesExtended()
        {
            var runBatches = GetItems();
            // Deferred, so each enumeration maps every run again, at a cost of one company query
            // plus one task query per company for each run.
            var runBatchExtendeds = runBatches.Select(MapToExtended);

            return runBatchExtendeds;
        }

        public RunBatchExtended GetRunBatchExtended(int id)
        {
            var runBatch = GetItem(id);

            // The id must match an existing run, because MapToExtended reads runBatch.ID without a
            // null check.
            return MapToExtended(runBatch);
        }

        private RunBatchExtended MapToExtended(RunBatch runBatch)
        {
            var runBatchComps = _runBatchCompanyRepository.GetRunBatchCompanies(runBatch.ID);
            // Keyed by the RunBatchCompany objects returned above; Dictionary.Add throws
            // ArgumentException if the same key appears twice.
            var runBatchCompTasksList = new Dictionary<RunBatchCompany, List<RunBatchCompanyTask>>();

            //fore batch companies in runbatch
            foreach (var runBatchComp in runBatchComps)
            {
                // ToList runs the task query now, so the dictionary holds fixed lists rather than
                // queries that would run again on each read.
                var runBatchCompTasks = _runBatchCompanyTaskRepository.GetRunBatchCompanyTasks(runBatchComp.ID).ToList(); //flatten the object to a list
                runBatchCompTasksList.Add(runBatchComp, runBatchCompTasks);
            }

            var runBatchExtended = new RunBatchExtended
                                       {
                                           RunBatch = runBatch,     
                                           RunBatchCompanyTasks = runBatchCompTasksList
                                       };

            return runBatchExtended;
        }

        /// <summary>
        /// Sets the run batches.
        /// </summary>
        /// <param name="batch">The batch to run or selected companies.</param>
        /// <returns></returns>
        public int SetRunBatches(Batch batch)
        {
                try
                {
                    //create the batch to run or selected Ids
                    var batchToRun = new RunBatch();
                    // A null batch is allowed and leaves BatchID null; otherwise the run points at
                    // the batch's ID.
                    batchToRun.BatchID = batch==null?null:(int?)batch.ID;
                    batchToRun.Status = 0; //Not run
                    return CreateItem(batchToRun);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
        }
    }
}
