/*
 * Creates the RunBatchCompanyTask rows that record which tasks apply to each run batch company,
 * all starting as not completed. One method takes the tasks from the batch's BatchTask definitions
 * and applies them to every given run batch company. The other takes an explicit task list for
 * each run batch company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class RunBatchCompanyTaskService : BaseService<RunBatchCompanyTask>, IRunBatchCompanyTaskService
    {
        private IBatchTaskRepository _batchTaskRepository;
        

        public RunBatchCompanyTaskService(IRunBatchCompanyTaskRepository repository, IBatchTaskRepository batchTaskRepository) : base(repository)
        {
            _batchTaskRepository = batchTaskRepository;
        }

        /// <summary>
        /// Sets the run batch company tasks.
        /// </summary>
        /// <param name="batchID">The batch ID.</param>
        /// <param name="companyIDs">The company I ds.</param>
        public void SetRunBatchCompanyTasks(int batchID, List<int> companyIDs)
        {
                try
                {
                    List<int> taskIDs = new List<int>();

                    // Keeps only the TaskID of BatchTask rows whose BatchID matches; if none
                    // match, nothing is created.
                    taskIDs = _batchTaskRepository.GetItems().Where(t => t.BatchID == batchID).Select(t => t.TaskID).ToList();

                    // Each value in companyIDs is stored as RunBatchCompanyID, so the values must
                    // be run batch company row IDs, such as those SetRunBatchCompanies returns,
                    // not company IDs. Every pair is created, so 2 IDs and 3 tasks give 6 rows.
                    foreach (var rid in companyIDs)
                    {
                        foreach (var tid in taskIDs)
                        {
                            var item = new RunBatchCompanyTask();
                            item.RunBatchCompanyID = rid;
                            item.TaskID = tid;
                            item.Completed = false; //not completed by default..
                            CreateItem(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
        }
        public void SetRunBatchCompanyTasksForTaskLists(Dictionary<int, List<int>> taskPairCompany)
        {
            try
            {
                //Get values
                foreach (KeyValuePair<int, List<int>> tasklistFortasks in taskPairCompany)
                {

                    // The key is stored as RunBatchCompanyID; with {5: [1, 2], 6: [3]} this
                    // creates three rows: (5,1), (5,2) and (6,3).
                    int comapny = tasklistFortasks.Key;
                    List<int> tasks = tasklistFortasks.Value;
                    //create all combinations
                    foreach (var taskid in tasks)
                    {
                        var item = new RunBatchCompanyTask();
                        item.RunBatchCompanyID = comapny;
                        item.TaskID = taskid;
                        item.Completed = false; //not completed by default..
                        CreateItem(item);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
