/*
 * Links a task to a batch at a run position, given to the query builders as matching name and
 * value arrays with ID first only when asked.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Task in a batch, in run order.
    /// </summary>
    public class BatchTask : BaseModel
    {
        public int BatchID { get; set; }
        public int TaskID { get; set; }
        /// <summary>
        /// Run position within the batch, stored as given, with no check here for gaps or repeats.
        /// </summary>
        public int Sequence { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "BatchID", "TaskID", "Sequence" };
            else
                return new string[] { "BatchID", "TaskID", "Sequence" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, BatchID, TaskID, Sequence };
            else
                return new object[] { BatchID, TaskID, Sequence };
        }
    }
}
