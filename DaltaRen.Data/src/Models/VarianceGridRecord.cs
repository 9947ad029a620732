/*
 * Represents one row of a variance grid: the included flag, the variance name and ID, and the two
 * differences already held as text for display. The constructor fills every property, and the
 * arrays list them in the same order, with ID first only when requested.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class VarianceGridRecord : BaseModel
    {
        /// <summary>
        /// The new keyword hides the inherited ID, so the constructor and ToValueArray use this
        /// property. Code holding the object as a BaseModel reads the inherited one, which this
        /// constructor does not set.
        /// </summary>
        public new int ID { get; set; }
        public bool Included { get; set; }
        public string Variance { get; set; }
        public int VarianceID { get; set; }
        public string DifferencePercentage { get; set; }
        public string DifferenceValue { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so every row must be built with all six values.
        /// </summary>
        public VarianceGridRecord(int id, bool included, string variance, int varianceID, string differencePercentage, string differenceValue)
        {
            ID = id;
            this.Included = included;
            this.Variance = variance;
            this.VarianceID = varianceID;
            this.DifferencePercentage = differencePercentage;
            this.DifferenceValue = differenceValue;
        }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Included", "Variance", "VarianceID", "DifferencePercentage", "DifferenceValue" };
            else
                return new string[] { "Included", "Variance", "VarianceID", "DifferencePercentage", "DifferenceValue" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Included, Variance, VarianceID, DifferencePercentage, DifferenceValue };
            else
                return new object[] { Included, Variance, VarianceID, DifferencePercentage, DifferenceValue };
        }
    }
}
