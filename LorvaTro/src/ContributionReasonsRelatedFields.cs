/*
 * Serializable, COM-visible set of contribution-reason fields for one member. It holds a reason
 * value, an integer reason code, an effective date, and six nested sections for family-leave
 * earnings, payment source, group, new or second group contributions, opt-out, and second
 * enrolment contributions.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    class ContributionReasonsRelatedFields : HostViewAdapter.ContributionReasonsRelatedFields
    {
        public override ReasonForReducedPaymentNEST Reason { get; set; }

        public override int ReasonForReducedOrLeaver { get; set; }

        public override DateTime ContributionReasonEffectiveDate { get; set; }

        public override HostViewAdapter.MemberEarningsForFamilyLeave MemberEarningsForFamilyLeave { get; set; }
        public override HostViewAdapter.PaymentSource NewPaymentSource { get; set; }
        public override HostViewAdapter.Group Group { get; set; }

        public override HostViewAdapter.NewOrSecondGroupContributions NewOrSecondGroupContributions { get; set; }
        public override HostViewAdapter.OptOutDetails OptOutDetails { get; set; }
        public override HostViewAdapter.SecondEnrolmentContributions SecondEnrolmentContributions { get; set; }

        /// <summary>
        /// Every nested section is created empty, so a caller or COM client can fill in its fields
        /// straight away. The scalar Reason, the code and the date keep their type defaults, so
        /// ContributionReasonEffectiveDate reads DateTime.MinValue until it is set.
        /// </summary>
        public ContributionReasonsRelatedFields()
        {
            MemberEarningsForFamilyLeave = new MemberEarningsForFamilyLeave();
            NewPaymentSource = new PaymentSource();
            Group = new Group();
            NewOrSecondGroupContributions = new NewOrSecondGroupContributions();
            OptOutDetails = new OptOutDetails();
            SecondEnrolmentContributions = new SecondEnrolmentContributions();

        }
    }
}
