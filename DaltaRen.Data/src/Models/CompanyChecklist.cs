/*
 * Links a checklist to a company for one pay frequency, given to the query builders as field and
 * value arrays in matching order, with ID first only when IncludeID is true.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Checklist assigned to a company for a pay frequency.
    /// </summary>
    public class CompanyChecklist : BaseModel
    {
        public int CompanyID { get; set; }
        public int ChecklistID { get; set; }
        /// <summary>
        /// Free text as stored; nothing here checks it against a known set of frequencies.
        /// </summary>
        public string PayFrequency { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyID", "ChecklistID", "PayFrequency" };
            else
                return new string[] { "CompanyID", "ChecklistID", "PayFrequency" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyID, ChecklistID, PayFrequency };
            else
                return new object[] { CompanyID, ChecklistID, PayFrequency };
        }
    }
}
