/*
 * Splits a progress total between building the items and later weighted sections.
 * CalculateTotalPercentageCeiling must run first, because it sets the ceiling that the section
 * figures scale from and starts FinalIncrement at the part above the item count. Each
 * CalculateIncrement then deducts what it hands out, leaving FinalIncrement for the closing
 * report.
 */
using System;

namespace AddIns
{
    internal class PercentFunctions
    {
        private int detailListCount;
        private int buildWeight;
        private int otherWeight;
        private int maxPercVal;

        public int FinalIncrement { get; private set; }

        public PercentFunctions(int _detailListCount, int _buildWeight, int _otherWeight)
        {
            this.detailListCount = _detailListCount;
            this.buildWeight = _buildWeight;
            this.otherWeight = _otherWeight;
        }

        public int CalculateTotalPercentageCeiling()
        {
            // Example: 250 items, build weight 100 and other weight 50 give 2.5 × 50 = 125, so the
            // ceiling is 375 and FinalIncrement is 125. A build weight of zero or less uses a
            // ratio of 1.
            decimal total = buildWeight > 0 ? (decimal)this.detailListCount / (decimal)this.buildWeight : decimal.One;
            decimal roundedTotal = total * this.otherWeight;
            this.maxPercVal = Convert.ToInt32(Math.Ceiling(roundedTotal)) + detailListCount;
            this.FinalIncrement = this.maxPercVal - this.detailListCount;

            return this.maxPercVal;
        }

        public int CalculateIncrement(int percentageOfSection, int sectionWeight, bool takeRemainder = false)
        {
            decimal totalSectionPercentage = this.CalculateSectionPercentageCeiling(this.detailListCount, this.buildWeight, this.otherWeight, sectionWeight);

            // With a ceiling of 375 and section weight 50, the section total is 187.5; 10 percent
            // of it floors to 18.
            int floorValue = Convert.ToInt32(Math.Floor(totalSectionPercentage * ((Convert.ToDecimal(percentageOfSection)) / 100)));

            if (takeRemainder)
            {
                int remainderFloorValue = Convert.ToInt32(Math.Floor(totalSectionPercentage * ((Convert.ToDecimal(100 - percentageOfSection)) / 100)));
                // Makes the rounded pieces add up to the floored section total: here the remainder
                // floors to 168, so the result is 18 + 187 − 18 − 168 = 19.
                floorValue += Convert.ToInt32(Math.Floor(totalSectionPercentage)) - floorValue - remainderFloorValue;
            }
            this.FinalIncrement -= floorValue;
            return floorValue;
        }

        internal decimal CalculateSectionPercentageCeiling(int detailListCount, int buildWeight, int otherWeight, int SectionWeight)
        {
            return this.maxPercVal * ((decimal)SectionWeight / 100);
        }
    }
}
