/*
 * Describes a company group row by name; the query builders get matching field and value arrays
 * with ID first only on request, and IdAsString gives the ID as text.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Group of companies, also an add or edit item.
    /// </summary>
    public class CompanyGroup : BaseModel, IAddEditItem
    {
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name" };
            else
                return new string[] { "Name" };
        }

        /// <summary>
        /// Without ID the value array holds just Name, matching the single field name.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name };
            else
                return new object[] { Name };
        }
    }
}
