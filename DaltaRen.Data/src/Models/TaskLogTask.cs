/*
 * Holds one entry of a task log: the company, operator and pay period a task ran for, its run-type
 * and status codes, when it was last updated, and text for both codes. It declares no field or
 * value arrays, and the text getters have no setters.
 */
using DaltaRen.Data.Models.Base;
using System;

namespace DaltaRen.Data.Models
{
    public class TaskLogTask : BaseModel
    {
        public int ChecklistTaskAuditID { get; set; }
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public int OperatorID { get; set; }
        /// <summary>
        /// The period the view is selected by (its p_ parameters); in memory the rows are
        /// selected by these.
        /// </summary>
        public int TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public string TaskName { get; set; }
        public int RunType { get; set; }
        /// <summary>
        /// 1 reads Automated and 2 reads Payroll. Every other value reads Manual.
        /// </summary>
        public string RunTypeDescription
        {
            get
            {
                switch (RunType)
                {
                    case 1:
                        return "Automated";
                    case 2:
                        return "Payroll";
                    default:
                        return "Manual";
                }
            }
        }
        public int Status { get; set; }
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// 1 reads Complete and 2 reads Not Required. Anything else, including an unset 0, reads
        /// Pending.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                switch (Status)
                {
                    case 1:
                        return "Complete";
                    case 2:
                        return "Not Required";
                    default:
                        return "Pending";
                }
            }
        }
        public string OperatorName { get; set; }
    }
}
