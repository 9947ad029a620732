/*
 * Holds one row of a task list view: the client, operator and pay period a checklist task belongs
 * to, its due date, and action, run-type and status codes with text getters for them. Unlike most
 * models here, it declares no field or value arrays. Each description getter is computed from its
 * integer ID on every read.
 */
using DaltaRen.Data.Models.Base;
using System;

namespace DaltaRen.Data.Models
{
    public class TaskListTask : BaseModel
    {
        public bool Selected { get; set; }
        public int ChecklistID { get; set; }
        public int ClientID { get; set; }
        public string ClientName { get; set; }
        public int OperatorID { get; set; }
        public string OperatorName { get; set; }
        public int PeriodID { get; set; }
        /// <summary>
        /// The period the view is selected by (its p_ parameters); in memory the rows are
        /// selected by these.
        /// </summary>
        public int TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public DateTime DueDate { get; set; }
        /// <summary>
        /// DueIn is stored separately from DueDate, and nothing here derives one from the other.
        /// </summary>
        public int DueIn { get; set; }
        public int TaskID { get; set; }
        public int AuditTaskID { get; set; }
        public int Sequence { get; set; }
        public string Description { get; set; }
        public int ActionID { get; set; }
        /// <summary>
        /// Computed from ActionID on each read; it has no setter.
        /// </summary>
        public string ActionDescription
        {
            get
            {
                switch (ActionID)
                {
                    case 1:
                        return "?";
                    case 2:
                        return "?";
                    default:
                        return "?";
                }
            }
        }
        public int RunTypeID { get; set; }
        /// <summary>
        /// 1 gives Automatic and 2 gives Payroll. Any other value, including 0 or a negative
        /// number, gives Manual.
        /// </summary>
        public string RunTypeDescription
        {
            get
            {
                switch (RunTypeID)
                {
                    case 1:
                        return "Automatic";
                    case 2:
                        return "Payroll";
                    default:
                        return "Manual";
                }
            }
        }

        public int AuditID { get; set; }
        public int StatusID { get; set; }
        /// <summary>
        /// Computed from StatusID on each read; it has no setter.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                switch (StatusID)
                {
                    case 1:
                        return "?";
                    case 2:
                        return "?";
                    default:
                        return "?";
                }
            }
        }
    }
}
