/*
 * Links one variance to a variance template with its sequence, the difference percentage and value
 * as decimals, and whether it is included. Its arrays list the same seven columns in the same
 * order, with ID first only on request. Clone builds a new instance with all seven properties
 * copied, ID among them.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class VarianceTemplateVariance : BaseModel, System.ICloneable
    {
        public int VarianceTemplateID { get; set; }
        public int VarianceID { get; set; }
        public int Sequence { get; set; }
        /// <summary>
        /// Held as decimal here, whereas VarianceGridRecord carries the same two differences as
        /// strings.
        /// </summary>
        public decimal DifferencePercentage { get; set; }
        public decimal DifferenceValue { get; set; }
        public bool IsIncluded { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "VarianceTemplateID", "VarianceID", "Sequence", "DifferencePercentage", "DifferenceValue", "IsIncluded" };
            else
                return new string[] { "VarianceTemplateID", "VarianceID", "Sequence", "DifferencePercentage", "DifferenceValue", "IsIncluded" };
        }
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, VarianceTemplateID, VarianceID, Sequence, DifferencePercentage, DifferenceValue, IsIncluded };
            else
                return new object[] { VarianceTemplateID, VarianceID, Sequence, DifferencePercentage, DifferenceValue, IsIncluded };
        }

        public object Clone()
        {
            // Every property is a value type, so the copy is fully independent of the source.
            VarianceTemplateVariance newVTV = new VarianceTemplateVariance()
            {
                DifferencePercentage = this.DifferencePercentage,
                DifferenceValue = this.DifferenceValue,
                ID = this.ID,
                IsIncluded = this.IsIncluded,
                Sequence = this.Sequence,
                VarianceID = this.VarianceID,
                VarianceTemplateID = this.VarianceTemplateID
            };
            return newVTV;
        }
    }
}
