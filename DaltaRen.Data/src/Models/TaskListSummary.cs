/*
 * Holds per-date counts of clients, tasks and overdue tasks, along with a read-only display form
 * of the date that is also written out as its own column.
 */
using DaltaRen.Data.Models.Base;
using System;

namespace DaltaRen.Data.Models
{
    public class TaskListSummary : BaseModel
    {

        public DateTime ReportingDate { get; set; }
        /// <summary>
        /// Formats the date as the abbreviated day name followed by the two-digit day and month.
        /// The day name comes from the current culture.
        /// </summary>
        public string FormatedDate { get { 
            return ReportingDate.ToString("ddd dd/MM");
        }}
        public int ClientCount { get; set; }
        public int TaskCount { get; set; }
        public int OverdueCount { get; set; }
  
        public override string[] ToFieldArray(bool IncludeID)
        {
            // FormatedDate is listed as a column even though it has no setter; its value is always
            // recomputed from ReportingDate.
            if (IncludeID)
                return new string[] { "ID", "ReportingDate", "FormatedDate", "ClientCount", "TaskCount", "OverdueCount" };
            else
                return new string[] { "ReportingDate", "FormatedDate", "ClientCount", "TaskCount", "OverdueCount" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, ReportingDate, FormatedDate, ClientCount, TaskCount, OverdueCount };
            else
                return new object[] { ReportingDate, FormatedDate, ClientCount, TaskCount, OverdueCount };
        }
    }
}
