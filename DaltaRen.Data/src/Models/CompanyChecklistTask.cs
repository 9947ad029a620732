using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Progress row of a company's checklist task in a period (read from a query, not saved).
    /// </summary>
    public class CompanyChecklistTask : BaseModel
    {
        public int PeriodID { get; set; }
        public int CompanyID { get; set; }
        /// <summary>
        /// The period the view is selected by (its p_ parameters); in memory the rows are
        /// selected by these.
        /// </summary>
        public int TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public DateTime DueDate { get; set; }
        public int DueIn { get; set; }
        public int ChecklistTaskID { get; set; }
        public int TaskID { get; set; }
        public int Sequence { get; set; }
        public string TaskName { get; set; }
        public string TaskDescription { get; set; }
        public int RunType { get; set; }
        public int Status { get; set; }
        public DateTime LastUpdate { get; set; }
        public int OperatorID { get; set; }
        public string FullName { get; set; }
    }
}
