/*
 * Links one company to a run batch through RunBatchID and CompanyID and records whether that
 * company's work is done. Column names match the property names, and both arrays keep the same
 * order, with ID first only when requested.
 */
using DaltaRen.Data.Models.Base;


namespace DaltaRen.Data.Models
{
    public class RunBatchCompany : BaseModel
    {
        public int RunBatchID { get; set; }
        public int CompanyID { get; set; }
        public bool Completed { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "RunBatchID", "CompanyID", "Completed" };
            else
                return new string[] { "RunBatchID", "CompanyID", "Completed" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, RunBatchID, CompanyID, Completed };
            else
                return new object[] { RunBatchID, CompanyID, Completed };
        }
    }
}
