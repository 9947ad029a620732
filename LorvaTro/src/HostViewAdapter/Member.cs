/*
 * Abstract serializable COM contract for one worker's record. It holds identity and contact
 * details, an Address, enrolment and scheme dates, salary and contribution figures, and status
 * flags, with nested Group, PaymentSource and PensionRefDetails objects. Three flags come in
 * pairs: a plain bool and an underscore-prefixed Nullable<bool> twin. Only the nullable twin can
 * express that no value was given.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class Member
    {
        public abstract string UniqueRecordIdentifier { get; set; }

        public abstract string Surname { get; set; }

        public abstract string NINumber { get; set; }

        public abstract string AlternativeUniqueId { get; set; }

        public abstract string Title { get; set; }

        public abstract string Forename { get; set; }

        public abstract string Middlename { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset date here reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public abstract DateTime DateOfBirth { get; set; }

        //this field is a bool or string in the COM interfaces, depending on dotnet version
        public abstract bool IsNINumberUnavailable { get; set; }

        /// <summary>
        /// Nullable twin of IsNINumberUnavailable; null means no value was supplied, a state the
        /// plain bool cannot hold.
        /// </summary>
        public abstract Nullable<bool> _isNINumberUnavailable { get; set; }

        public abstract Address Address { get; set; }

        public abstract string WorkEmailAddress { get; set; }

        public abstract string PersonalEmailAddress { get; set; }

        public abstract string Gender { get; set; }

        //this field is a bool or string in the COM interfaces, depending on dotnet version            
        public abstract bool InformationAboutWorkerEnrolmentReceived { get; set; }

        /// <summary>
        /// Nullable twin of InformationAboutWorkerEnrolmentReceived; null stands for unset.
        /// </summary>
        public abstract Nullable<bool> _informationAboutWorkerEnrolmentReceived { get; set; }

        public abstract string EnrolmentType { get; set; }

        public abstract Group Group { get; set; }

        public abstract PaymentSource PaymentSource { get; set; }

        public abstract DateTime StartDate { get; set; }

        //this field is a bool or string in the COM interfaces, depending on dotnet version
        public abstract bool IsMemberAnOverseasNationalAwaitingAnNINumber { get; set; }

        /// <summary>
        /// Nullable twin of IsMemberAnOverseasNationalAwaitingAnNINumber; null stands for unset.
        /// </summary>
        public abstract Nullable<bool> _isMemberAnOverseasNationalAwaitingAnNINumber { get; set; }

        public abstract DateTime AEDate { get; set; }

        public abstract DateTime CompanyLeaveDate { get; set; }

        public abstract DateTime CompanyStartDate { get; set; }

        public abstract DateTime JoinDate { get; set; }

        public abstract DateTime OptInDate { get; set; }

        public abstract DateTime PayDate { get; set; }

        public abstract DateTime PostponementDate { get; set; }

        public abstract PensionRefDetails PensionRefDetails { get; set; }

        /// <summary>
        /// Salary and contribution amounts and percentages are doubles, so they carry binary
        /// floating-point rounding.
        /// </summary>
        public abstract double CurrentAnnualSalary { get; set; }

        public abstract double EmployeeContribRegularAmount { get; set; }

        public abstract double EmployerContribRegularAmount { get; set; }

        public abstract double EmployeeContribRegularPercent { get; set; }

        public abstract double EmployerContribRegularPercent { get; set; }

        public abstract double PensionableAnnualSalary { get; set; }

        public abstract string PayFrequency { get; set; }

        public abstract string MaritalStatus { get; set; }

        public abstract string Telephone { get; set; }

        /// <summary>
        /// A typed enum, whereas Gender, MaritalStatus, PayFrequency and EnrolmentType are free
        /// strings with no set of allowed values here.
        /// </summary>
        public abstract WorkerStatus WorkerStatus { get; set; }

        public abstract bool WorksOutsideUK { get; set; }

        public abstract bool MemberOfQualifyingScheme { get; set; }

        public abstract bool SalaryExchange { get; set; }
    }
}
