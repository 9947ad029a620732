/*
 * Serializable, COM-visible record of one scheme member, covering identity, contact details, key
 * dates, salary and contribution figures, worker status flags, and nested address, group, payment
 * source and pension reference sections. Three yes/no values are held in nullable backing
 * properties, so an unassigned value can be told apart from an explicit false, while the public
 * bool properties read false in both cases. The constructor creates every nested section so
 * callers can fill them in place.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    class Member : HostViewAdapter.Member
    {
        public override string UniqueRecordIdentifier { get; set; }
        public override string Surname { get; set; }
        public override string NINumber { get; set; }
        public override string AlternativeUniqueId { get; set; }
        public override string Title { get; set; }
        public override string Forename { get; set; }
        public override string Middlename { get; set; }
        public override DateTime DateOfBirth { get; set; }
        public override bool IsNINumberUnavailable 
        { 
            // An unset (null) backing value reads as false. The underlying null is still visible
            // through _isNINumberUnavailable.
            get
            {
                if (_isNINumberUnavailable.HasValue)
                    return _isNINumberUnavailable.Value;
                else
                    return false;
            }
            set
            {
                // Assigning through this property always stores a non-null value, even when the
                // value is false.
                _isNINumberUnavailable = value;
            }
        }
        public override bool InformationAboutWorkerEnrolmentReceived
        {
            get
            {
                if (_informationAboutWorkerEnrolmentReceived.HasValue)
                    return _informationAboutWorkerEnrolmentReceived.Value;
                else
                    return false;
            }
            set
            {
                _informationAboutWorkerEnrolmentReceived = value;
            }
        }
        public override bool IsMemberAnOverseasNationalAwaitingAnNINumber
        {
            get
            {
                if (_isMemberAnOverseasNationalAwaitingAnNINumber.HasValue)
                    return _isMemberAnOverseasNationalAwaitingAnNINumber.Value;
                else
                    return false;
            }
            set 
            {
                _isMemberAnOverseasNationalAwaitingAnNINumber = value;
            }
        }
        /// <summary>
        /// These nullable backing values are public overrides, so a caller can read or assign null
        /// directly. Null marks a value that was never assigned.
        /// </summary>
        public override bool? _informationAboutWorkerEnrolmentReceived { get; set; }

        public override bool? _isMemberAnOverseasNationalAwaitingAnNINumber { get; set; }

        public override bool? _isNINumberUnavailable { get; set; }
        public override HostViewAdapter.Address Address { get; set; }
        public override string WorkEmailAddress { get; set; }
        public override string PersonalEmailAddress { get; set; }
        public override string Gender { get; set; }

        public override string EnrolmentType { get; set; }

        public override HostViewAdapter.Group Group { get; set; }

        public override HostViewAdapter.PaymentSource PaymentSource { get; set; }

        /// <summary>
        /// DateTime properties are not nullable, so each unset date in this class reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public override DateTime StartDate { get; set; }

        public override DateTime AEDate { get; set; }

        public override DateTime CompanyLeaveDate { get; set; }

        public override DateTime CompanyStartDate { get; set; }

        public override DateTime JoinDate { get; set; }

        public override DateTime OptInDate { get; set; }

        public override DateTime PayDate { get; set; }

        public override DateTime PostponementDate { get; set; }

        public override HostViewAdapter.PensionRefDetails PensionRefDetails { get; set; }

        /// <summary>
        /// Salary and contribution figures are doubles, so fractional amounts are stored as binary
        /// floating point and may not hold exact decimal fractions.
        /// </summary>
        public override double CurrentAnnualSalary { get; set; }

        public override double EmployeeContribRegularAmount { get; set; }

        public override double EmployerContribRegularAmount { get; set; }

        public override double EmployeeContribRegularPercent { get; set; }

        public override double EmployerContribRegularPercent { get; set; }

        public override double PensionableAnnualSalary { get; set; }

        public override string PayFrequency { get; set; }

        public override string MaritalStatus { get; set; }

        public override string Telephone { get; set; }

        public override WorkerStatus WorkerStatus { get; set; }

        public override bool WorksOutsideUK { get; set; }

        public override bool MemberOfQualifyingScheme { get; set; }

        public override bool SalaryExchange { get; set; }

        /// <summary>
        /// Address, Group, PaymentSource and PensionRefDetails are created empty here. Other
        /// reference-type properties, such as names and email addresses, stay null until set.
        /// </summary>
        public Member()
        {
            Address = new Address();
            Group = new Group();
            PaymentSource = new PaymentSource();
            PensionRefDetails = new PensionRefDetails();
        }
    }
}
