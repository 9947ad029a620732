/*
 * Links a variance template to a company for one pay frequency, handed to the query builders as
 * field and value arrays in matching order, with ID first only when IncludeID is true.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Variance template assigned to a company for a pay frequency.
    /// </summary>
    public class CompanyVariances : BaseModel
    {
        public int CompanyID { get; set; }
        public int VarianceTemplateID { get; set; }
        public string PayFrequency { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyID", "VarianceTemplateID", "PayFrequency" };
            else
                return new string[] { "CompanyID", "VarianceTemplateID", "PayFrequency" };
        }

        /// <summary>
        /// Both arrays must keep the order CompanyID, VarianceTemplateID, PayFrequency, since
        /// values are matched to names by index alone.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyID, VarianceTemplateID, PayFrequency };
            else
                return new object[] { CompanyID, VarianceTemplateID, PayFrequency };
        }
    }
}
