/*
 * Describes a checklist or template row for the query builders as two parallel arrays, names and
 * values, with ID leading only when IncludeID is true, and IdAsString gives the ID as text for add
 * or edit lists.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Checklist, or checklist template when IsTemplate is set; also an add or edit item.
    /// </summary>
    public class Checklist : BaseModel, IAddEditItem
    {
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Plain int, so a checklist with no parent holds 0 unless set, and 0 is what gets written.
        /// </summary>
        public int ParentID { get; set; }
        public bool IsTemplate { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name", "Description", "ParentID", "IsTemplate" };
            else
                return new string[] { "Name", "Description", "ParentID", "IsTemplate" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name, Description, ParentID, IsTemplate };
            else
                return new object[] { Name, Description, ParentID, IsTemplate };
        }
    }
}
