using System;
using System.Collections.Generic;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Client list row: one client's checklist task with its progress (read from a query, not
    /// saved), and the client's task summary the screens fill in.
    /// </summary>
    public class Client : BaseModel
    {
        public bool Selected { get; set; }
        public int ClientID { get; set; }
        public string ClientName { get; set; }
        public DateTime? LastFPSSent { get; set; }
        public DateTime? LastEPSSent { get; set; }
        public DateTime? StagingDate { get; set; }
        public DateTime? ReEnrolDate { get; set; }
        public string OperatorName { get; set; }
        public string TempOperatorName { get; set; }
        public int OperatorID { get; set; }
        /// <summary>
        /// The period the view is selected by (its p_ parameters); in memory the rows are
        /// selected by these.
        /// </summary>
        public int TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public int ChecklistID { get; set; }
        public int TaskID { get; set; }
        public int Sequence { get; set; }
        public string TaskName { get; set; }
        public int Action { get; set; }
        public int RunType { get; set; }
        public int Status { get; set; }
        public string NextTask { get; set; }
        public int NextTaskID { get; set; }
        public string NextTaskType { get; set; }
        public int NextTaskSequence { get; set; }
        public string PreviousTask { get; set; }
        public List<Task> AllTasks { get; set; }
    }
}
