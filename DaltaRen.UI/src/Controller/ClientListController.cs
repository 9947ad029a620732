/*
 * Builds the data behind a client list grid for a chosen period. It loads the companies for a
 * selection and turns each extended company with task details into a flat GridClientListRecord
 * whose date columns are also exposed as text. Task, pay-date, permission and client queries are
 * passed through to the base controller. GetClientListFromSelection refreshes CompanyList as a
 * side effect before it fills and returns ClientList, so a caller reading CompanyList afterwards
 * sees the companies for that same selection. Both lists are fields that each call replaces rather
 * than merges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraEditors;
using DaltaRen.UI.Controller;
using DaltaRen.Business.Utility;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;

namespace DaltaRen.UI.Controller
{
    public class ClientListController : DaltaRen.UI.Controller.Base.BaseController
    {
        /// <summary>
        /// Public, and replaced wholesale by either Populate method; it starts empty, so it holds
        /// no companies until one of them runs.
        /// </summary>
        public List<Company> CompanyList = new List<Company>();

        /// <summary>
        /// Rebuilt from scratch by every GetClientListFromSelection call; it holds
        /// GridClientListRecord objects and is the same instance handed back to the caller.
        /// </summary>
        private ArrayList ClientList = new ArrayList();


        #region Construct & Populate..

        public ClientListController() : base(){ }       

        #endregion

        #region Gets

        public void PopulateCompanyList()
        {            
            CompanyList = GetCompanies();
        }

        public void PopulateCompanyListFromSelection(SelectionCriteria criteria)
        {
            CompanyList = GetCompaniesForSelection(criteria);
        }

        public List<TaskListTask> GetClientsFromSelection(SelectionCriteria criteria)
        {
            return GetTaskListTasks(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar.ToString(), criteria.Period.PayPeriod, 1, true, true);
        }



        /// <summary>
        /// The result keeps the order of taskIDs, not the order of the stored tasks. An ID with no
        /// matching task adds a null entry, and a repeated ID adds the same task twice; for
        /// example, IDs [5, 2] give [task 5, task 2].
        /// </summary>
        public List<Task> GetTasks(List<int> taskIDs)
        {
            // Every task is loaded once and filtered in memory, rather than looked up once per ID.
            List<Task> tasks = GetTasks();

            List<Task> selectedTasks = new List<Task>();

            foreach (int taskID in taskIDs)
            {
                selectedTasks.Add(tasks.Where(t => t.ID == taskID).FirstOrDefault());
            }
            return selectedTasks;
        }

        public ArrayList GetClientListFromSelection(SelectionCriteria criteria)
        {
            // Runs first so that CompanyList reflects the same criteria as the records built
            // below.
            this.PopulateCompanyListFromSelection(criteria);            
            
            ClientList = new ArrayList();

            List<CompanyExtendedWithTasks> companies = this.GetExtCompaniesWithTasks(criteria);

            foreach (CompanyExtendedWithTasks company in companies)
            {
                    ClientList.Add(new GridClientListRecord(company));
            }
              
            return ClientList;
        }

        public class GridClientListRecord
        {
            /// <summary>
            /// Returns an empty string for DateTime.MinValue and for the nullDateTime value, so the
            /// grid shows a blank cell for either. Any other date becomes a two-digit day,
            /// two-digit month and four-digit year separated by slashes.
            /// </summary>
            private string ConvertDateToString(DateTime dateToconvert)
            {
                DateTime nullDateTime = new DateTime(1899, 12, 30);

                if (dateToconvert == DateTime.MinValue | dateToconvert == nullDateTime)
                {
                    return "";
                }
                else
                {
                    return dateToconvert.ToString("dd/MM/yyyy");

                }
            }

            /// <summary>
            /// Defaults for a new row are not ticked and not complete; the company constructor
            /// chains here first and then overwrites TasksComplete.
            /// </summary>
            public GridClientListRecord()
            {
                Included = false;
                TasksComplete = false;
            }

            public GridClientListRecord(CompanyExtendedWithTasks company):this()
            {
                this.ClientNo = company.ID;
                this.ClientName = company.FullName;
                this.FPSLastSent = company.LastFPSSent;
                this.EPSLastSent = company.LastEPSSent;
                this.StagingDate = company.StagingDate;
                this.ReenrolmentDate = company.ReenrolDate;
                this.AssignedTo = company.AssignedTo;
                // Blank when the task is assigned to the same person as the company, so the column
                // shows a name only when the two assignees differ.
                this.ReAssignedTo = company.AssignedTo == company.TaskAssignedTo ? "" : company.TaskAssignedTo;
                this.Status = "???";
                // A task name counts as present only when it is neither null nor empty. With
                // PreviousTask empty and NextTask set, the row shows "Not Started" and then the
                // next task. With PreviousTask set and NextTask empty, it shows that task, then
                // "Complete" with a blank NextTaskType, and TasksComplete is true. With both
                // empty, both columns stay blank and TasksComplete stays false.
                bool completeTasks = (company.PreviousTask != null && company.PreviousTask != "");
                bool incompleteTasks = (company.NextTask != null && company.NextTask != "");
                this.PreviousTask = completeTasks ? company.PreviousTask : incompleteTasks ? "Not Started" : "";
                this.NextTask = incompleteTasks ? company.NextTask : completeTasks ? "Complete" : "";
                this.NextTaskType = incompleteTasks ? company.NextTaskType : "";
                this.TasksComplete = (completeTasks && !incompleteTasks);
                this.CISCompany = company.CISCompany;

            }

            public bool Included { get; set; }

            public int ClientNo { get; set; }

            public string ClientName { get; set; }

            public DateTime FPSLastSent { get; set; }

            /// <summary>
            /// The Str properties are read-only display forms that re-format their DateTime on
            /// every read, so setting the DateTime is enough to change the text.
            /// </summary>
            public string FPSLastSentStr
            {
                get
                {
                    return ConvertDateToString(FPSLastSent);
                }
            }

            public DateTime EPSLastSent { get; set; }

            public string EPSLastSentStr
            {
                get
                {
                    return ConvertDateToString(EPSLastSent);
                }
            }

            public DateTime StagingDate { get; set; }

            public string StagingDateStr
            {
                get
                {
                    return ConvertDateToString(StagingDate);
                }
            }

            public DateTime ReenrolmentDate { get; set; }
            
            public string ReenrolmentDateStr
            {
                get
                {
                    return ConvertDateToString(ReenrolmentDate);
                }
            }

            public string AssignedTo { get; set; }

            public string ReAssignedTo { get; set; }

            public string Status { get; set; }

            public string PreviousTask { get; set; }

            public string NextTask { get; set; }

            public string NextTaskType { get; set; }

            public bool TasksComplete { get; set; }

            public bool CISCompany { get; set; }
        }


        public bool UserAllowedToTempReAssign(int? userID)
        {
            return GetUserIsAllowedToTempReAssign(userID);
        }

        #endregion

        public string GetClientPayDate(int companyNo, SelectionCriteria criteria)
        {
            return base.GetClientPayDate(companyNo, criteria);
        }

        /// <summary>
        /// Unlike GetClientsFromSelection, this passes the caller's operator ID and sets the last
        /// flag from whether the selection is not for an individual.
        /// </summary>
        public List<Client> getData(SelectionCriteria criteria, int operatorID)
        {
			return this.GetClientListData(criteria.Period.TaxYear, criteria.Period.PayFrequencyChar.ToString(), criteria.Period.PayPeriod, operatorID, true, !criteria.Who.Individual);
		}
    }
}
