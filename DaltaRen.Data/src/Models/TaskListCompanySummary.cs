/*
 * Summarises one company's position in a task list: the last task done, the next pending task and
 * its type, and who it is assigned to. If AssignTask receives tasks in sequence order, NextTask
 * ends as the first pending one and PreviousTask as the last one with any other status. The arrays
 * also carry these summary fields, with ID first only on request.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class TaskListCompanySummary : BaseModel
    {
        /// <summary>
        /// There is no parameterless constructor, so every instance needs a company ID.
        /// </summary>
        public TaskListCompanySummary(int companyID) { CompanyID = companyID; }
        public TaskListCompanySummary(int companyID, string assignedTo) { CompanyID = companyID; AssignedTo = assignedTo; }

        public int CompanyID { get; set; }
        public string PreviousTask { get; set; }
        public string NextTask { get; set; }
        public string NextTaskType { get; set; }
        public string AssignedTo { get; set; }


        /// <summary>
        /// Status 0 fills NextTask only while it is null or empty, and any other status overwrites
        /// PreviousTask. For calls (A,0), (B,1), (C,0), (D,1), NextTask ends as A with A's type and
        /// PreviousTask ends as D.
        /// </summary>
        public void AssignTask(string task, string taskType, int status)
        {
            if (status == 0 ) // Not Done
            {
                if(NextTask == null || NextTask == "")
                {
                    NextTask = task;
                    NextTaskType = taskType;
                }
                else
                    return;
            }
            else
                PreviousTask = task;

        }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyID", "PreviousTask", "NextTask", "NextTaskType", "AssignedTo" };
            else
                return new string[] { "CompanyID", "PreviousTask", "NextTask", "NextTaskType", "AssignedTo" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyID, PreviousTask, NextTask, NextTaskType, AssignedTo };
            else
                return new object[] { CompanyID, PreviousTask, NextTask, NextTaskType, AssignedTo };
        }
    }
}
