/*
 * Holds the state behind a batch configuration screen: the batches, the company groups, all
 * runnable tasks and the tasks selected for one batch, plus a cloned snapshot of that selection.
 * The lists are public fields that callers fill through the Populate methods. MatchTaskLists then
 * removes the selected tasks from AllTasks so that no task ID sits in both lists. Saving writes
 * the batch header first and then replaces all of its BatchTask links with one link per selected
 * task.
 */
using System.Collections.Generic;
using System.Linq;
using DaltaRen.UI.Controller.Base;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;
using DaltaRen.Business.Utility;


namespace DaltaRen.UI.Controller
{
    public class ConfigureBatchProcessingController : BaseController
    {
        public List<Batch> Batches = new List<Batch>();
        public List<CompanyGroup> CompanyGroups = new List<CompanyGroup>();
        /// <summary>
        /// Clones of the tasks in SelectedTasks, taken when a saved batch is loaded and kept apart
        /// from the working selection.
        /// </summary>
        public List<Task> OrigSelectedTasks = new List<Task>();
        public List<Task> SelectedTasks = new List<Task>();
        public List<Task> AllTasks = new List<Task>();


        public ConfigureBatchProcessingController()
        {
        }

        public void PopulateBatches()
        {
            Batches = GetBatches();
        }

        public void PopulateCompanyGroups()
        {
            CompanyGroups = GetCompanyGroups();
        }

        /// <summary>
        /// Tasks linked to the batch whose lookup returns null are skipped. Only tasks with RunType
        /// 1 are kept, and they are ordered by Sequence.
        /// </summary>
        public void PopulateTasksLists(int batchID)
        {
                  
            SelectedTasks.Clear();


            // If batchID = 0 then we are for a new batch and so there will be no BatchTask's or Task's => so just return an empty list
            if (batchID != 0)
            {

                Task task;

                // First find which Tasks are associated to the selected Batch
                List<BatchTask> selectedBatchTasks = GetBatchTaskWithBatchID(batchID).ToList();

                // If there are any tasks for the selected batch add them to the SecectedTask List
                foreach (BatchTask bt in selectedBatchTasks)
                {
                    task = GetTask(bt.TaskID);

                    if (task != null)
                    {
                        SelectedTasks.Add(task);
                    }
                }

                SelectedTasks = SelectedTasks.Where(t => t.RunType == 1).ToList();

                OrderTaskLists();

                // Rebuilt on each load of a saved batch, so it mirrors the filtered and ordered
                // selection.
                OrigSelectedTasks = new List<Task>();

                if (SelectedTasks != null && SelectedTasks.Count > 0)
                {
                    foreach (Task t in SelectedTasks)
                    {
                        OrigSelectedTasks.Add((Task) t.Clone());
                    }
                }
            }

            else
            {
                SelectedTasks = new List<Task>(); 
            }
        }

        /// <summary>
        /// Replaces AllTasks with every task of RunType 1 ordered by Sequence. Call MatchTaskLists
        /// after loading a selection to drop the tasks already chosen.
        /// </summary>
        public void PopulateAllTasks()
        {
            AllTasks.Clear();

            AllTasks = GetTasks();

            AllTasks = AllTasks.Where(t => t.RunType == 1).ToList();

            OrderTaskLists();

        }

        /// <summary>
        /// Links are deleted before the batch itself, and an ID of 0 does nothing. The
        /// PopulateTasksLists call also reloads SelectedTasks for the batch being deleted.
        /// </summary>
        public void DeleteBatch(int batchID)
        {            
            if (batchID != 0)
            {
                PopulateTasksLists(batchID);
                
                foreach (BatchTask batchTask in GetBatchTaskWithBatchID(batchID).ToList())
                {                    
                    // The BatchTask ID is passed to DeleteBatchTask here, as
                    // CheckForAlreadyExistingBatchTasks also does.
                    DeleteBatchTask(batchTask.ID);
                }

                base.DeleteBatch(batchID);
            }
        }

        /// <summary>
        /// The header is saved first because a new batch (ID zero or less) only gets its ID from
        /// CreateBatch, and SaveBatchTasks needs that ID.
        /// </summary>
        public void SaveBatch(Batch currentBatch, List<Task> selectedTasks)
        {
            if (currentBatch.ID <= 0)
            {
                currentBatch.ID = CreateBatch(currentBatch);
            }
            else
            {
                UpdateBatch(currentBatch);
            }


            SaveBatchTasks(currentBatch.ID, selectedTasks);
        }

        //*******************************************************************
        // get the main data methods
        //*******************************************************************

        public int CreateBatch(Batch batch)
        {
            return base.CreateBatch(batch);
        }
        public void UpdateBatch(Batch batch)
        {
            base.UpdateBatch(batch);
        }        
        
        /// <summary>
        /// Replaces rather than merges: every existing link for the batch is deleted, then one link
        /// is created per task, copying that task's own Sequence. An empty list leaves the batch
        /// with no tasks.
        /// </summary>
        public void SaveBatchTasks(int batchID, List<Task> tasksInBatch)
        {
           CheckForAlreadyExistingBatchTasks(batchID);
                
            foreach(Task task in tasksInBatch)
            {
                CreateBatchTask(new BatchTask() { BatchID = batchID, Sequence  = task.Sequence, TaskID = task.ID });
            }
        }

        public void MatchTaskLists()
        {
            //keep only the tasks that are not already among the selected tasks
            AllTasks = AllTasks.Where(t => !SelectedTasks.Any(x => x.ID == t.ID)).ToList();
            OrderTaskLists();
        }

        public void CheckForAlreadyExistingBatchTasks(int batchID)
        {
            IEnumerable<BatchTask> existingBatchTasksList = GetBatchTaskWithBatchID(batchID);
                                   
            foreach (BatchTask task in existingBatchTasksList)
            {
                DeleteBatchTask(task.ID);
            }

            OrderTaskLists();
        }

		public CompanyGroup GetConfiguredCompanyGroup(int companyGroupID)
		{
			return GetCompanyGroup(companyGroupID);
		}

        /// <summary>
        /// Any exception while sorting is swallowed, and a list whose sort throws keeps its
        /// previous order.
        /// </summary>
        public void OrderTaskLists()
        {
            try
            {
                AllTasks = AllTasks.OrderBy(t => t.Sequence).ToList();
                SelectedTasks = SelectedTasks.OrderBy(t => t.Sequence).ToList();
            }

            catch
            {
               
            }
        }

		/// <summary>
		/// Counts the membership rows for the group and returns 0 when none match.
		/// </summary>
		public int GetNumberOfCompanies(int companyGroupID)
		{
            return GetCompanyGroupCompanies()
                .Where(c => c.CompanyGroupID == companyGroupID)
                .Select(c => c.ID).ToList().Count;
		}
    }
}
