/*
 * Links one task to a run-batch company entry through RunBatchCompanyID and TaskID, with a
 * Completed flag. Like the other models, it keeps names and values in the same order, with ID
 * leading only when IncludeID is true.
 */
using DaltaRen.Data.Models.Base;


namespace DaltaRen.Data.Models
{
    public class RunBatchCompanyTask : BaseModel
    {
        public int RunBatchCompanyID { get; set; }
        public int TaskID { get; set; }
        public bool Completed { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "RunBatchCompanyID", "TaskID", "Completed" };
            else
                return new string[] { "RunBatchCompanyID", "TaskID", "Completed" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, RunBatchCompanyID, TaskID, Completed };
            else
                return new object[] { RunBatchCompanyID, TaskID, Completed };
        }
    }
}
