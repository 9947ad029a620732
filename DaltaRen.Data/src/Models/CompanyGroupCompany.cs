/*
 * Links one company to one company group, given to the query builders as field and value arrays in
 * the same order, with ID first only when asked.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Company in a company group.
    /// </summary>
    public class CompanyGroupCompany : BaseModel
    {
        public int CompanyGroupID { get; set; }
        public int CompanyID { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyGroupID", "CompanyID" };
            else
                return new string[] { "CompanyGroupID", "CompanyID" };
        }

        /// <summary>
        /// The order CompanyGroupID then CompanyID must match ToFieldArray, or the two IDs swap
        /// columns.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyGroupID, CompanyID };
            else
                return new object[] { CompanyGroupID, CompanyID };
        }
    }
}
