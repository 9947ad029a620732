/*
 * Declares the abstract view types a host exposes over COM; each class is an abstract base whose
 * properties a concrete class overrides. Header, Detail and the response types compose the smaller
 * views into whole records. AutoDual makes COM generate a dual class interface, so clients can
 * bind to these members either early or late. Serializable on a base does not pass to its
 * implementations, so each implementing class must carry the attribute as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    /// <summary>
    /// Marks a message the event aggregator can publish.
    /// </summary>
    public interface IMessage
    {
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class Detail
    {
        public abstract Member Member { get; set; }

        public abstract Schedule Schedule { get; set; }

        public abstract ContributionReasonsRelatedFields ContributionReasonsRelatedFields { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Header
    {
        public abstract Employer Employer { get; set; }

        public abstract PaymentSource PaymentSource { get; set; }

        public abstract Frequency Frequency { get; set; }

        public abstract ScheduleAndBulkUpdateDetails ScheduleAndBulkUpdateDetails { get; set; }

        public abstract PensionRefDetails PensionRefDetails { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Employer
    {
        public abstract string NESTEmployerReferenceNumber { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Frequency
    {
        public abstract string PaymentFrequency { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class PaymentSource
    {
        public abstract string PaymentSourceName { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class Group
    {
        public abstract string NewOrSecondGroupName { get; set; }

        public abstract string GroupName { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime. In an auto-property implementation such as LorvaTro's
        /// Group, an unset value therefore reads as DateTime.MinValue.
        /// </summary>
        public abstract DateTime GroupChangeEffectiveDate { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class PensionRefDetails
    {
        public abstract string UniqueIdOrERCode { get; set; }

        public abstract string SchemeRef { get; set; }

        public abstract string CategoryOrSchemeCode { get; set; }

        public abstract string WorkerGroup { get; set; }

        public abstract string PayGroupOrPayCode { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class MemberEarningsForFamilyLeave
    {
        public abstract double EmployeeEarningsFamilyLeave { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class NewOrSecondGroupContributions
    {
        public abstract double PensionableEarnings { get; set; }

        public abstract double EmployerContribution { get; set; }

        public abstract double MemberContribution { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class SecondEnrolmentContributions
    {
        public abstract double PensionableEarnings { get; set; }

        public abstract double EmployerContribution { get; set; }

        public abstract double MemberContribution { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class FileLocationConfiguration
    {
        public abstract string FileOutputLocation { get; set; }

        public abstract string LogLocation { get; set; }

        public abstract string XsdFolder { get; set; }

        public abstract string DatabaseConnectionString { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class PostOrCheckResponse : Response
    {
        public abstract string Location { get; set; }

        public abstract DateTime ExpectedCompletionTime { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class RetrieveUpdateContributionsResponse : Response
    {
        /// <summary>
        /// COM clients cannot use generic interfaces such as IList&lt;Detail&gt;. The non-generic
        /// ArrayList property below is the form they can enumerate.
        /// </summary>
        public abstract IList<Detail> SuccessfulEmployees { get; set; }

        /// <summary>
        /// Read-only here; implementations build it from SuccessfulEmployees.
        /// </summary>
        public abstract ArrayList SuccessfulEmployeesList { get; }

        public abstract AmountAndCounts AmountsAndCounts { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class RetrieveMemberEnrolmentResponse : Response
    {
        public abstract Success Success { get; set; }

        public abstract Header Header { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class AmountAndCounts
    {
        public abstract double AmountForCorrectedMembers { get; set; }

        public abstract double TotalAmountPayable { get; set; }

        /// <summary>
        /// Typed as double, so a count reaches COM clients as a floating-point value.
        /// </summary>
        public abstract double CountOfPendingMembers { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Success
    {
        /// <summary>
        /// Count of records that succeeded; LorvaTro's Success stores it in an int auto-property.
        /// </summary>
        public abstract int SuccessRecordCount { get; set; }
    }
}
