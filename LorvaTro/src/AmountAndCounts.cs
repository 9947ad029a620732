/*
 * Holds a response's amount totals and its pending-member count, all stored as doubles.
 */
namespace LorvaTro
{
    class AmountAndCounts : HostViewAdapter.AmountAndCounts
    {
        public override double AmountForCorrectedMembers { get; set; }
        public override double TotalAmountPayable { get; set; }
        public override double CountOfPendingMembers { get; set; }
    }
}
