/*
 * Drives a batch run from selection to launch, keeping the loaded batches, the selected batch's
 * companies and tasks, and the created run's ID in public fields that later calls read.
 * PopulateBatch must run before PopulateBatchForSelectedGroup can find anything.
 * SetupRunBatchItems must run before ExecuteRunBatch, because launching uses the BatchToRun ID it
 * stores. Most methods rethrow errors to the caller, while the company list fill does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Forms;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaltaRen.UI.Controller {
    public class BatchProcessController : Base.BaseController {
        public List<Batch> Batches = new List<Batch>();
        public List<Company> CompaniesInSelectedBatch = new List<Company>();
        public List<DaltaRen.Data.Models.Task> TaskInSelectedBatch = new List<DaltaRen.Data.Models.Task>();
        /// <summary>
        /// Holds the ID returned by SetRunBatches for the current run; it stays 0 until
        /// SetupRunBatchItems has run.
        /// </summary>
        public int BatchToRun;


        public void PopulateBatch() {
            try {
                Batches = GetBatches();
            } catch (Exception e) {
                throw e;
            }
        }

        public void PopulateCompaniesInSelectedBatch(Batch batchToRun, int taxYear, PayFrequency payFrequency, int payPeriod, SelectionCriteria criteria) {
            CompaniesInSelectedBatch.Clear();
            try {
                List<Company> companies = GetCompanyGroupExtended(batchToRun.CompanyGroupID).Companies;
                List<Company> compFromSelected = GetCompaniesForSelection(criteria);

                // Keeps, in group order, the companies whose ID also appears in the selection; a
                // group of 3, 5 and 8 against a selection of 5, 8 and 9 gives 5 and 8. Because the
                // list was cleared first, an exception leaves it holding only what was added
                // before the failure.
                foreach (var comp in companies) {
                    if (compFromSelected.Any(c => c.ID.Equals(comp.ID))) {
                        CompaniesInSelectedBatch.Add(comp);
                    }
                }
            } catch { }
        }

        public void PopulateTasksInSelectedBatch(Batch batchToRun) {
            TaskInSelectedBatch.Clear();
            try {
                var batchTasks = GetBatchTaskWithBatchID(batchToRun.ID);

                // One GetTask call per batch-task link, keeping link order, so a task linked twice
                // appears twice.
                foreach (var batchTask in batchTasks)
                    TaskInSelectedBatch.Add(GetTask(batchTask.TaskID));
            } catch (Exception e) {
                throw e;
            }
        }

        public void SetupRunBatchItems(Batch batch, List<int> companyIDs) {
            try {
                // Each step feeds the next: the new run ID goes to SetRunBatchCompanies, and the
                // company IDs it returns go to SetRunBatchCompanyTasks together with the batch's
                // own ID.
                BatchToRun = SetRunBatches(batch);
                List<int> runBatchCompanies = SetRunBatchCompanies(BatchToRun, companyIDs);
                SetRunBatchCompanyTasks(batch.ID, runBatchCompanies);
            } catch (Exception e) {
                throw e;
            }
        }

        public System.Threading.Tasks.Task ExecuteRunBatch(Batch batch, List<int> companyIDs, int periodNo, int taxYear, char frequency) {
            try {
                // Launches with the stored BatchToRun rather than the batch argument, passing the
                // frequency character as a one-letter string.
                return LaunchBatchProcessor(BatchToRun, taxYear, frequency.ToString(), periodNo);
            } catch (Exception e) {
                throw e;
            }
        }

        public Batch PopulateBatchForSelectedGroup(int groupID) {
            // Returns the first loaded batch for the group, or null when no batch matches or
            // PopulateBatch has not filled the list.
            Batch _Batch = Batches.FirstOrDefault<Batch>(x => x.CompanyGroupID == groupID);
            return _Batch;
        }

        public string UpdateErrorsWarnings(int BatchToRun) {
            return GetCompletionScreenMessage(BatchToRun);
        }
    }
}
