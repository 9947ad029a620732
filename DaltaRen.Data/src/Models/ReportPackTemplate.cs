/*
 * Describes a report pack template row by name and company, handed to the query builders as
 * matching field and value arrays with ID first only on request, and IdAsString gives the ID as
 * text.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Report pack template, for a company or shared; also an add or edit item.
    /// </summary>
    public class ReportPackTemplate : BaseModel, IAddEditItem
    {
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }
        /// <summary>
        /// Plain int, so an unset company holds 0 and is written as 0.
        /// </summary>
        public int CompanyID { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name", "CompanyID" };
            else
                return new string[] { "Name", "CompanyID" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name, CompanyID };
            else
                return new object[] { Name, CompanyID };
        }
    }
}
