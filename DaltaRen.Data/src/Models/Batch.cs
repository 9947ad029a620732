/*
 * Gives a batch row to the query builders as two parallel arrays, field names and values, with ID
 * first only when IncludeID is set, and IdAsString shows the ID as text for add or edit lists.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Batch of tasks run for a company group, also an add or edit item.
    /// </summary>
    public class Batch : BaseModel, IAddEditItem
    {
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }
        public string Description { get; set; }
        public int CompanyGroupID { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name", "Description", "CompanyGroupID" };
            else
                return new string[] { "Name", "Description", "CompanyGroupID" };
        }

        /// <summary>
        /// Each value sits at the index of its field name in ToFieldArray, so reordering one list
        /// without the other pairs values with the wrong fields.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name, Description, CompanyGroupID };
            else
                return new object[] { Name, Description, CompanyGroupID };
        }
    }
}
