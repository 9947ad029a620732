using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Operator a company is assigned to; with a tax year, frequency and period it is a temporary reassignment for that period.
    /// </summary>
    public class CompanyAssignment : BaseModel
    {
        public int CompanyID { get; set; }
        public int OperatorID { get; set; }
        public int? TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int? PayPeriod { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyID", "OperatorID", "TaxYear", "PayFrequency", "PayPeriod" };
            else
                return new string[] { "CompanyID", "OperatorID", "TaxYear", "PayFrequency", "PayPeriod" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyID, OperatorID, TaxYear, PayFrequency, PayPeriod };
            else
                return new object[] { CompanyID, OperatorID, TaxYear, PayFrequency, PayPeriod };
        }
    }
}
