/*
 * Represents a task list that ties a checklist to a company and a pay frequency, and exposes its
 * ID as text for IAddEditItem consumers.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    public class TaskList : BaseModel, IAddEditItem
    {

        /// <summary>
        /// Name is in neither array, so this model never writes it.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Computed from ID on each read; it has no setter and is not stored.
        /// </summary>
        public string IdAsString { get { return ID.ToString(); } }
 
        public int CompanyID { get; set; }
        public int ChecklistID { get; set; }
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
