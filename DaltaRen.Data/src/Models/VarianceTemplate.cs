/*
 * Defines a named variance template with a description and an IsTemplate flag. It exposes its ID
 * as text for IAddEditItem consumers and maps its values to matching column-name and value arrays.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    public class VarianceTemplate : BaseModel, IAddEditItem
    {
        /// <summary>
        /// Computed from ID on each read; it is not stored.
        /// </summary>
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsTemplate { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name", "Description", "IsTemplate" };
            else
                return new string[] { "Name", "Description", "IsTemplate" };
        }
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name, Description, IsTemplate };
            else
                return new object[] { Name, Description, IsTemplate };
        }
    }
}
