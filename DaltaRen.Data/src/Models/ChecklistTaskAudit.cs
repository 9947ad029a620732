/*
 * Records a checklist task's status in a period with its operator and update time, passed to the
 * query builders as parallel field and value arrays with ID first only when asked.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Status of one checklist task in one period, with who changed it and when.
    /// </summary>
    public class ChecklistTaskAudit : BaseModel
    {
        public int PeriodID { get; set; }
        public int ChecklistTaskID { get; set; }
        /// <summary>
        /// Holds the raw stored int; TaskStatus names 0, 1 and 2, but nothing here limits the value
        /// to those.
        /// </summary>
        public int Status { get; set; }
        public int OperatorID { get; set; }
        /// <summary>
        /// Not nullable, so an unset value goes out as DateTime's default.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "PeriodID", "ChecklistTaskID", "Status", "OperatorID", "LastUpdate" };
            else
                return new string[] { "PeriodID", "ChecklistTaskID", "Status", "OperatorID", "LastUpdate" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, PeriodID, ChecklistTaskID, Status, OperatorID, LastUpdate };
            else
                return new object[] { PeriodID, ChecklistTaskID, Status, OperatorID, LastUpdate };
        }
    }
}
