/*
 * Abstract serializable COM contract that pairs a typed reason for a contribution change with the
 * data for that change. That data covers the effective date, family-leave earnings, payment
 * source, group, contribution figures, and opt-out and second-enrolment details.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class ContributionReasonsRelatedFields
    {
        public abstract ReasonForReducedPaymentNEST Reason { get; set; }

        /// <summary>
        /// A plain int kept beside the typed Reason; nothing in this contract ties the two values
        /// together.
        /// </summary>
        public abstract int ReasonForReducedOrLeaver { get; set; }

        public abstract DateTime ContributionReasonEffectiveDate { get; set; }

        public abstract MemberEarningsForFamilyLeave MemberEarningsForFamilyLeave { get; set; }

        public abstract PaymentSource NewPaymentSource { get; set; }

        public abstract Group Group { get; set; }

        public abstract NewOrSecondGroupContributions NewOrSecondGroupContributions { get; set; }

        public abstract OptOutDetails OptOutDetails { get; set; }

        public abstract SecondEnrolmentContributions SecondEnrolmentContributions { get; set; }
    }
}
