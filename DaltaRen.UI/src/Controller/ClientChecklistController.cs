/*
 * Manages payroll checklists, their tasks and which checklist each company uses, reading and
 * writing through the base controller and keeping the latest results in public lists.
 * PopulateChecklistTasks loads standardTasks and AllChecklistTasks for one checklist.
 * SaveChecklistTasks, IsUserDefinedTask, IncludedTasks and DeleteSelectedChecklist all read those
 * lists, so the same checklist must be populated first. A company checklist is made by copying a
 * template row, pointing ParentID at the source and saving the source's tasks under the new ID.
 * RunTasks stores the created batch ID in BatchToRun, which UpdateErrorsWarnings later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Data;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Controller
{
    public class ClientChecklistController : BaseController
    {

        public List<Checklist> Checklists = new List<Checklist>();
        public List<Checklist> ChecklistTemplates = new List<Checklist>();
        public List<ChecklistTask> ChecklistTasks = new List<ChecklistTask>();
        /// <summary>
        /// Holds the tasks of the checklist last passed to PopulateChecklistTasks.
        /// SaveChecklistTasks treats it as the saved state, using it to choose update or create and
        /// to find tasks to delete.
        /// </summary>
        public List<ChecklistTask> AllChecklistTasks = new List<ChecklistTask>();
        public List<CompanyChecklist> CompanyChecklists = new List<CompanyChecklist>();
        public List<ChecklistTaskAudit> ChecklistTaskAuditRecords = new List<ChecklistTaskAudit>();
        /// <summary>
        /// Empty until PopulateStandardTasks runs. While empty, IsUserDefinedTask returns false for
        /// every task and IncludedTasks copies no names.
        /// </summary>
        List<Task> standardTasks = new List<Task>();
        /// <summary>
        /// Set by RunTasks; stays 0 until then, so UpdateErrorsWarnings queries batch 0 if called
        /// first.
        /// </summary>
        public int BatchToRun;
        public void PopulateChecklists()
        {
            Checklists = GetChecklists();
            // Templates are a subset of the same fetched list, so both lists reflect a single
            // fetch.
            ChecklistTemplates = Checklists.Where(c => c.IsTemplate).ToList();
        }
        public void PopulateChecklistTasks(int checklistID)
        {
            PopulateStandardTasks();
            AllChecklistTasks = GetChecklistTasks();
            // All tasks are fetched and then filtered here; an unknown checklist ID leaves the
            // list empty.
            AllChecklistTasks = AllChecklistTasks.Where(x => x.ChecklistID == checklistID).ToList();
        }
        public List<Task> PopulateStandardTasks()
        {
            standardTasks = GetTasks().ToList();
            return standardTasks;
        }
        public List<ChecklistTaskAudit> PopulateChecklistTaskAudit()
        {
            ChecklistTaskAuditRecords = GetChecklistTaskAudit();
            return ChecklistTaskAuditRecords;
        }

        public CompanyChecklist CompanyChecklist(int companyID, char frequency)
        {
            List<CompanyChecklist> _companyChecklists = new List<CompanyChecklist>();

            _companyChecklists = GetCompanyChecklist();
            // The char is compared as a one-character string, so 'M' matches PayFrequency "M".
            // Returns the first match, or null when the company has no checklist for that
            // frequency.
            CompanyChecklist checklist = _companyChecklists.FirstOrDefault(x => x.CompanyID == companyID && x.PayFrequency == frequency.ToString());
            return checklist;

        }
        public List<int> GetTasksFromChecklistTasks(List<int> companyChecklistTaskIDs)
        {
            List<ChecklistTask> checklistTasks = GetChecklistTasks();
            List<int> taskIDs = new List<int>();
            foreach (int checklistTaskID in companyChecklistTaskIDs)
            {
                // Single throws if an ID matches no checklist task or more than one. Output order
                // follows input order, and duplicate IDs give duplicate task IDs.
                int id = checklistTasks.Where(t => t.ID == checklistTaskID).Select(t => t.TaskID).Single();
                taskIDs.Add(id);
            }

            return taskIDs.ToList();
        }
        public List<ChecklistTask> IncludedTasks()
        {
            Task standardTask;
            List<ChecklistTask> finalTaskList = new List<ChecklistTask>();

            foreach (ChecklistTask checklistTask in AllChecklistTasks)
            {
                // Tasks whose TaskID has no standard task, or whose standard task has RunType 0
                // (user-defined), keep their own name and description.
                standardTask = standardTasks.FirstOrDefault(x => x.ID == checklistTask.TaskID);
                if (standardTask != null && standardTask.RunType != 0)
                {
                    // These objects belong to AllChecklistTasks, so this overwrites the cached
                    // tasks in place as well as the returned list.
                    checklistTask.Name = standardTask.Name;
                    checklistTask.Description = standardTask.Description;
                }

                finalTaskList.Add(checklistTask);
            }
            return finalTaskList;
        }
        public List<Task> StandardTasks()
        {
            return standardTasks;
        }

        public Checklist GetChecklist(int checklistID)
        {
            return base.GetChecklist(checklistID);
        }

        internal ChecklistTask GetChecklistTask(int taskID)
        {
            return base.GetChecklistTask(taskID);
        }

        internal ChecklistTaskAudit GetChecklistTaskAuditRecord(int checklistTaskID, int periodID)
        {
            ChecklistTaskAudit taskAuditRecord = new ChecklistTaskAudit();
            List<ChecklistTaskAudit> taskAuditRecords = new List<ChecklistTaskAudit>();
            taskAuditRecords = GetChecklistTaskAudit();
            // Returns null when no audit record exists for that checklist task and period pair.
            taskAuditRecord = taskAuditRecords.FirstOrDefault(x => x.ChecklistTaskID == checklistTaskID && x.PeriodID == periodID);
            return taskAuditRecord;
        }

        internal void UpdateCompanyPeriodChecklist(CompanyChecklist checklistToUpdate, int newChecklistID, int companyID, char PayFreq)
        {
            // Loads the new template but saves it under the company's existing checklist ID. The
            // company record keeps its ID while the content and ParentID change to the new
            // template.
            Checklist checkListToEdit = base.GetChecklist(newChecklistID);

            checkListToEdit.ID = checklistToUpdate.ChecklistID;
            // For example, company 42, frequency 'W' and template name "Payroll" give "Client 42
            // (W) Payroll".
            checkListToEdit.Description = "Client " + companyID.ToString() + " (" + PayFreq + ") " + checkListToEdit.Name;
            checkListToEdit.ParentID = newChecklistID;
            checkListToEdit.IsTemplate = false;
            SaveChecklist(checkListToEdit);

            // Refreshes standardTasks so that SaveChecklistTasks, reached through
            // UpdateChecklistTasks, classifies user-defined tasks against current data.
            PopulateStandardTasks();
            ChecklistTasks = GetChecklistTasks();
            // need to delete any tasks for the old checklist
            foreach (ChecklistTask task in ChecklistTasks)
            {
                if (task.ChecklistID == checklistToUpdate.ChecklistID)
                {
                    base.DeleteChecklistTask(task.ID);
                }
            }
            // Old tasks are deleted above before this copy, so the old and new task sets never
            // coexist on the checklist.
            UpdateChecklistTasks(checklistToUpdate, newChecklistID);
        }
        internal void UpdateChecklistTasks(CompanyChecklist checklistToUpdate, int parentChecklistID)
        {
            List<ChecklistTask> checklistTasks = GetChecklistTasks();
            checklistTasks = checklistTasks.Where(x => x.ChecklistID == parentChecklistID).ToList();

            // Template task objects are passed as they are. SaveChecklistTasks rewrites their
            // ChecklistID before any create, so new rows attach to the company checklist.
            SaveChecklistTasks(checklistToUpdate.ChecklistID, checklistTasks);
        }

        internal void CreateCompanyPeriodChecklist(int templateChecklistID, int companyID, char PayFreq, int currentChecklistID = -1)
        {
            PopulateStandardTasks();
            Checklist checklistToCopy = base.GetChecklist(templateChecklistID);
            List<ChecklistTask> taskList = GetChecklistTasks();
            taskList = taskList.Where(x => x.ChecklistID == templateChecklistID).ToList();
            // ParentID must be taken before ID is reset, or it would store -1.
            checklistToCopy.ParentID = checklistToCopy.ID;
            // An ID of -1 makes SaveChecklist take the create path. That call writes the new ID
            // back, and the lines below use it for the tasks and the company link.
            checklistToCopy.ID = -1;
            checklistToCopy.IsTemplate = false;
            checklistToCopy.Description = "Client " + companyID.ToString() + " (" + PayFreq + ") " + checklistToCopy.Name;
            SaveChecklist(checklistToCopy);

            if (taskList != null)
            {
                SaveChecklistTasks(checklistToCopy.ID, taskList);
            }
            ApplyChecklistToCompany(companyID, checklistToCopy.ID, PayFreq, currentChecklistID);
        }
        internal void SaveChecklist(Checklist currentChecklist, List<ChecklistTask> checkListTasks)
        {
            SaveChecklist(currentChecklist);

            if (checkListTasks != null)
            {
                SaveChecklistTasks(currentChecklist.ID, checkListTasks);
            }
        }

        internal void SaveChecklist(Checklist currentChecklist)
        {
            // IDs of zero or below mean the checklist is not stored yet. The created ID is written
            // back onto the object so callers can read it afterwards.
            if (currentChecklist.ID <= 0)
            {
                currentChecklist.ID = CreateChecklist(currentChecklist);
            }
            else
            {
                UpdateChecklist(currentChecklist);
            }
        }
        internal void SaveChecklistTasks(int checklistID, List<ChecklistTask> checkListTasks)
        {
            bool isUserDefined;
            foreach (ChecklistTask task in checkListTasks)
            {
                isUserDefined = IsUserDefinedTask(task);
                // A user-defined task with a blank name is neither created nor updated. It is
                // still in the passed list, though, so the deletion pass below does not remove it.
                if (isUserDefined && task.Name == string.Empty)
                {
                    continue;
                }

                if (!isUserDefined)
                {
                    // set name and description back as nothing so that we default to
                    // linked task name and description.
                    task.Name = string.Empty;
                    task.Description = string.Empty;
                }
                else
                {
                    task.Name = task.Name.TrimStart();
                    task.Description = task.Description.TrimStart();
                }

                // An update needs a cached task with the same TaskID on this checklist, and the
                // incoming task must already have a nonzero ID. Anything else is created as a new
                // row on checklistID.
                if (AllChecklistTasks.Exists(x => x.TaskID == task.TaskID && x.ChecklistID == checklistID && task.ID != 0))
                {
                    UpdateChecklistTask(task);
                }
                else
                {
                    task.ChecklistID = checklistID;
                    CreateChecklistTask(task);
                }
            }
            // delete any tasks in the context tasks that aren't in the newTasks.
            List<ChecklistTask> checklistTasksToDelete = AllChecklistTasks.Where(p => checkListTasks.Any(p2 => p2.ID == p.ID) == false).ToList();
            foreach (ChecklistTask task in checklistTasksToDelete)
            {
                DeleteChecklistTask(task.ID);
            }
        }
        internal CompanyChecklist GetCompanyChecklist(int companyID, char frequency)
        {
            return CompanyChecklist(companyID, frequency);
        }
        internal List<GenericAssignment> GetChecklistAssignments(int taxYear, char payFrequency, int operatorID)
        {
            return GetGenericAssignments(taxYear, payFrequency.ToString(), operatorID);
        }

        public List<CompanyChecklistTask> GetClientChecklistTasks(int companyID, string taxYear, string payFrequency, int payPeriod)
        {
            return base.GetClientChecklistTasks(companyID, taxYear, payFrequency, payPeriod);
        }

        private bool IsUserDefinedTask(ChecklistTask task)
        {
            // get list of user defined tasks, i.e.: standard tasks with runType 0.
            bool userDefined = standardTasks.Exists(t => t.ID == task.TaskID && t.RunType == 0);
            return userDefined;
        }

        internal List<Company> GetAccessableCompanies(SelectionCriteria selectionCriteria)
        {
            List<Company> companies = GetCompaniesForSelection(selectionCriteria);
            // Companies flagged as CIS companies are left out of the selectable list.
            return companies.Where(c => c.CISCompany == false).ToList();
        }

        public void DeleteSelectedChecklist(int checklistID)
        {
            // An ID of 0 means no checklist is selected, so nothing is deleted.
            if (checklistID == 0)
            {
                return;
            }

            // Tasks are deleted before their checklist, taken from AllChecklistTasks rather than
            // filtered by checklistID. PopulateChecklistTasks must have loaded the same checklist
            // first.
            DeleteChecklistTasks();
            DeleteChecklist(checklistID);
        }

        private void DeleteChecklistTasks()
        {
            foreach (ChecklistTask task in AllChecklistTasks)
            {
                base.DeleteChecklistTask(task.ID);
            }
        }
        public int CreateChecklist(Checklist checklist)
        {
            return base.CreateChecklist(checklist);
        }
        public void UpdateChecklist(Checklist checklist)
        {
            base.UpdateChecklist(checklist);
        }
        private void UpdateChecklistTask(ChecklistTask task)
        {
            base.UpdateChecklistTask(task);
        }
        private void CreateChecklistTask(ChecklistTask task)
        {
            base.CreateChecklistTask(task);
        }
        public void DeleteChecklistTask(int taskID)
        {
            base.DeleteChecklistTask(taskID);
        }
        internal void ApplyChecklistToCompany(int companyID, int checklistID, char payFreq)
        {
            // -1 is passed as the current checklist ID, matching the default in
            // CreateCompanyPeriodChecklist.
            ApplyChecklistToCompany(companyID, checklistID, payFreq, -1);
        }
        internal void UpdateCompanyChecklist(CompanyChecklist clientChecklist)
        {
            base.UpdateCompanyChecklist(clientChecklist);
        }

        public System.Threading.Tasks.Task RunTasks(Dictionary<int, List<int>> taskPairCompany, int taxYear, char frequency, int periodNo)
        {
            try
            {
                // The batch ID is kept on the controller so UpdateErrorsWarnings can report on
                // this run after the returned task finishes.
                BatchToRun = CreateRunBatch(taskPairCompany);
                return LaunchBatchProcessor(BatchToRun, taxYear, frequency.ToString(), periodNo);
            }
            catch
            {
                throw;
            }
        }

        public RunBatch GetRunBatch(int id)
        {
            return base.GetRunBatch(id);
        }
        public string UpdateErrorsWarnings()
        {

            // Both counts come from the batch stored by the last RunTasks call.
            int errorCount = GetBatchProcessorErrorCount(BatchToRun);
            int warningCount = GetBatchProcessorWarningCount(BatchToRun);
            if (errorCount > 0 || warningCount > 0)
            {
                // For example, 2 errors and 0 warnings still take this branch, printing each count
                // on its own line, separated by blank lines, followed by the dashboard note.
                return "Number of errors = " + errorCount.ToString() + Environment.NewLine + Environment.NewLine +
                    "Number of warnings = " + warningCount.ToString() + Environment.NewLine + Environment.NewLine + 
                    "Errors or warnings were detected during batch processing. You can access these from the dashboard.";
            }
            return "No errors or warnings have been detected.";
        }
    }
}
