/*
 * Adapts a member record between the host's Member view and IMemberContract.
 * MemberContractToViewHostSideAdapter exposes a contract as a Member. It forwards the scalar
 * properties unchanged, and it routes the nested address, pension reference, group and payment
 * source values through their own host adapters on every access. MemberHostAdapter decides whether
 * to wrap or unwrap, pairing with MemberViewToContractHostSideAdapter for the view-to-contract
 * direction. Worker status is the one value whose form changes: it travels as an int across the
 * boundary and appears as the LorvaTro.WorkerStatus enum on the host side.
 */
using System;
using System.AddIn.Pipeline;

using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using LorvaTro;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Holds no member data itself; each getter and setter is a call on _contract. A value written
    /// here is visible only through the contract, and two reads can differ if the add-in side
    /// changes the value in between.
    /// </summary>
    public class MemberContractToViewHostSideAdapter : Member
    {
        private IMemberContract _contract;
        /// <summary>
        /// ContractHandle keeps a lifetime token on the contract so the add-in side member stays
        /// alive while this wrapper is in use.
        /// </summary>
        private ContractHandle _handle;
        public MemberContractToViewHostSideAdapter(IMemberContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~MemberContractToViewHostSideAdapter()
        {
        }

        public override string AlternativeUniqueId
        {
            get
            {
                return _contract.AlternativeUniqueId;
            }
            set
            {
                _contract.AlternativeUniqueId = value;
            }
        }

        /// <summary>
        /// The NI number passes through as a plain string with no format check.
        /// IsNINumberUnavailable and IsMemberAnOverseasNationalAwaitingAnNINumber are separate
        /// members and are not derived from it here.
        /// </summary>
        public override string NINumber
        {
            get
            {
                return _contract.NINumber;
            }
            set
            {
                _contract.NINumber = value;
            }
        }

        public override string Surname
        {
            get
            {
                return _contract.Surname;
            }
            set
            {
                _contract.Surname = value;
            }
        }

        public override string UniqueRecordIdentifier
        {
            get
            {
                return _contract.UniqueRecordIdentifier;
            }
            set
            {
                _contract.UniqueRecordIdentifier = value;
            }
        }

        /// <summary>
        /// Address is not cached. Each read converts the current contract value through
        /// AddressHostAdapter.ContractToViewAdapter. Each write converts the given view with
        /// AddressHostAdapter.ViewToContractAdapter before storing it on the contract.
        /// </summary>
        public override Address Address
        {
            get
            {
                return AddressHostAdapter.ContractToViewAdapter(_contract.Address);
            }
            set
            {
                _contract.Address = AddressHostAdapter.ViewToContractAdapter(value);
            }
        }

        /// <summary>
        /// Same per-access conversion as Address, but through PensionRefDetailsHostAdapter.
        /// </summary>
        public override PensionRefDetails PensionRefDetails
        {
            get
            {
                return PensionRefDetailsHostAdapter.ContractToViewAdapter(_contract.PensionRefDetails);
            }
            set
            {
                _contract.PensionRefDetails = PensionRefDetailsHostAdapter.ViewToContractAdapter(value);
            }
        }

        public override System.DateTime DateOfBirth
        {
            get
            {
                return _contract.DateOfBirth;
            }
            set
            {
                _contract.DateOfBirth = value;
            }
        }

        public override string EnrolmentType
        {
            get
            {
                return _contract.EnrolmentType;
            }
            set
            {
                _contract.EnrolmentType = value;
            }
        }

        public override string Forename
        {
            get
            {
                return _contract.Forename;
            }
            set
            {
                _contract.Forename = value;
            }
        }

        public override string Gender
        {
            get
            {
                return _contract.Gender;
            }
            set
            {
                _contract.Gender = value;
            }
        }

        /// <summary>
        /// Goes through GroupHostAdapter. If the contract returns a
        /// GroupViewToContractHostSideAdapter from this domain, the read yields the very Group that
        /// was assigned earlier. Otherwise each read builds a new
        /// GroupContractToViewHostSideAdapter, so two reads compared by reference can differ.
        /// </summary>
        public override Group Group
        {
            get
            {
                return GroupHostAdapter.ContractToViewAdapter(_contract.Group);
            }
            set
            {
                _contract.Group = GroupHostAdapter.ViewToContractAdapter(value);
            }
        }

        public override bool InformationAboutWorkerEnrolmentReceived
        {
            get
            {
                return _contract.InformationAboutWorkerEnrolmentReceived;
            }
            set
            {
                _contract.InformationAboutWorkerEnrolmentReceived = value;
            }
        }

        public override bool IsMemberAnOverseasNationalAwaitingAnNINumber
        {
            get
            {
                return _contract.IsMemberAnOverseasNationalAwaitingAnNINumber;
            }
            set
            {
                _contract.IsMemberAnOverseasNationalAwaitingAnNINumber = value;
            }
        }

        public override bool IsNINumberUnavailable
        {
            get
            {
                return _contract.IsNINumberUnavailable;
            }
            set
            {
                _contract.IsNINumberUnavailable = value;
            }
        }

        /// <summary>
        /// The nullable form is forwarded on its own, apart from
        /// InformationAboutWorkerEnrolmentReceived. This adapter never derives either value from
        /// the other, and null passes through as null.
        /// </summary>
        public override bool? _informationAboutWorkerEnrolmentReceived
        {
            get
            {
                return _contract._informationAboutWorkerEnrolmentReceived;
            }
            set
            {
                _contract._informationAboutWorkerEnrolmentReceived = value;
            }
        }

        /// <summary>
        /// Forwarded independently of IsMemberAnOverseasNationalAwaitingAnNINumber, with null kept
        /// as null.
        /// </summary>
        public override bool? _isMemberAnOverseasNationalAwaitingAnNINumber
        {
            get
            {
                return _contract._isMemberAnOverseasNationalAwaitingAnNINumber;
            }
            set
            {
                _contract._isMemberAnOverseasNationalAwaitingAnNINumber = value;
            }
        }

        /// <summary>
        /// Forwarded independently of IsNINumberUnavailable, with null kept as null.
        /// </summary>
        public override bool? _isNINumberUnavailable
        {
            get
            {
                return _contract._isNINumberUnavailable;
            }
            set
            {
                _contract._isNINumberUnavailable = value;
            }
        }

        public override string Middlename
        {
            get
            {
                return _contract.Middlename;
            }
            set
            {
                _contract.Middlename = value;
            }
        }

        /// <summary>
        /// Converted through PaymentSourceHostAdapter on every read and write, in the same way as
        /// Address.
        /// </summary>
        public override PaymentSource PaymentSource
        {
            get
            {
                return PaymentSourceHostAdapter.ContractToViewAdapter(_contract.PaymentSource);
            }
            set
            {
                _contract.PaymentSource = PaymentSourceHostAdapter.ViewToContractAdapter(value);
            }
        }

        public override string PersonalEmailAddress
        {
            get
            {
                return _contract.PersonalEmailAddress;
            }
            set
            {
                _contract.PersonalEmailAddress = value;
            }
        }

        public override System.DateTime StartDate
        {
            get
            {
                return _contract.StartDate;
            }
            set
            {
                _contract.StartDate = value;
            }
        }

        public override string Title
        {
            get
            {
                return _contract.Title;
            }
            set
            {
                _contract.Title = value;
            }
        }

        public override string WorkEmailAddress
        {
            get
            {
                return _contract.WorkEmailAddress;
            }
            set
            {
                _contract.WorkEmailAddress = value;
            }
        }

        /// <summary>
        /// Each date is a DateTime value passed through unchanged, with no translation of default
        /// or minimum values in either direction.
        /// </summary>
        public override System.DateTime AEDate
        {
            get
            {
                return _contract.AEDate;
            }
            set
            {
                _contract.AEDate = value;
            }
        }

        public override System.DateTime CompanyLeaveDate
        {
            get
            {
                return _contract.CompanyLeaveDate;
            }
            set
            {
                _contract.CompanyLeaveDate = value;
            }
        }

        public override System.DateTime CompanyStartDate
        {
            get
            {
                return _contract.CompanyStartDate;
            }
            set
            {
                _contract.CompanyStartDate = value;
            }
        }

        public override System.DateTime JoinDate
        {
            get
            {
                return _contract.JoinDate;
            }
            set
            {
                _contract.JoinDate = value;
            }
        }

        public override System.DateTime OptInDate
        {
            get
            {
                return _contract.OptInDate;
            }
            set
            {
                _contract.OptInDate = value;
            }
        }

        public override System.DateTime PayDate
        {
            get
            {
                return _contract.PayDate;
            }
            set
            {
                _contract.PayDate = value;
            }
        }

        public override System.DateTime PostponementDate
        {
            get
            {
                return _contract.PostponementDate;
            }
            set
            {
                _contract.PostponementDate = value;
            }
        }

        /// <summary>
        /// Salary and contribution figures are plain doubles copied straight across. No rounding is
        /// applied, and no check ties the percent fields to the amount fields.
        /// </summary>
        public override double CurrentAnnualSalary
        {
            get
            {
                return _contract.CurrentAnnualSalary;
            }
            set
            {
                _contract.CurrentAnnualSalary = value;
            }
        }

        public override double EmployeeContribRegularAmount
        {
            get
            {
                return _contract.EmployeeContribRegularAmount;
            }
            set
            {
                _contract.EmployeeContribRegularAmount = value;
            }
        }

        public override double EmployerContribRegularAmount
        {
            get
            {
                return _contract.EmployerContribRegularAmount;
            }
            set
            {
                _contract.EmployerContribRegularAmount = value;
            }
        }

        public override double EmployeeContribRegularPercent
        {
            get
            {
                return _contract.EmployeeContribRegularPercent;
            }
            set
            {
                _contract.EmployeeContribRegularPercent = value;
            }
        }

        public override double EmployerContribRegularPercent
        {
            get
            {
                return _contract.EmployerContribRegularPercent;
            }
            set
            {
                _contract.EmployerContribRegularPercent = value;
            }
        }

        public override double PensionableAnnualSalary
        {
            get
            {
                return _contract.PensionableAnnualSalary;
            }
            set
            {
                _contract.PensionableAnnualSalary = value;
            }
        }

        /// <summary>
        /// PayFrequency, MaritalStatus and Telephone are free strings to this adapter: whatever the
        /// contract holds, including null, is returned untouched.
        /// </summary>
        public override string PayFrequency
        {
            get
            {
                return _contract.PayFrequency;
            }
            set
            {
                _contract.PayFrequency = value;
            }
        }

        public override string MaritalStatus
        {
            get
            {
                return _contract.MaritalStatus;
            }
            set
            {
                _contract.MaritalStatus = value;
            }
        }

        public override string Telephone
        {
            get
            {
                return _contract.Telephone;
            }
            set
            {
                _contract.Telephone = value;
            }
        }

        public override LorvaTro.WorkerStatus WorkerStatus
        {
            get
            {
                // The contract carries the worker status as an int. Codes 0 to 4 map to named
                // statuses. Any other code, including one the enum gains later, falls through and
                // reads back as enmNone.
                switch (_contract.WorkerStatus)
                {
                    case 0:
                        return LorvaTro.WorkerStatus.enmNone;
                    case 1:
                        return LorvaTro.WorkerStatus.enmEligibleJobHolder;
                    case 2:
                        return LorvaTro.WorkerStatus.enmNonEligibleJobHolder;
                    case 3:
                        return LorvaTro.WorkerStatus.enmEntitledWorker;
                    case 4:
                        return LorvaTro.WorkerStatus.enmExcludedFromAutoEnrolment;
                }
                return LorvaTro.WorkerStatus.enmNone;
            }
            // Convert.ToInt32 on the enum writes its underlying numeric value. The getter maps
            // codes back through its fixed table, so a status reads back unchanged only when its
            // underlying value equals its code there. For example, if enmEntitledWorker's
            // underlying value is 3, writing it stores 3 and a read returns enmEntitledWorker.
            set
            {
                _contract.WorkerStatus = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// WorksOutsideUK, MemberOfQualifyingScheme and SalaryExchange have no nullable counterpart
        /// in this adapter, unlike the three flags above.
        /// </summary>
        public override bool WorksOutsideUK
        {
            get
            {
                return _contract.WorksOutsideUK;
            }
            set
            {
                _contract.WorksOutsideUK = value;
            }
        }

        public override bool MemberOfQualifyingScheme
        {
            get
            {
                return _contract.MemberOfQualifyingScheme;
            }
            set
            {
                _contract.MemberOfQualifyingScheme = value;
            }
        }

        public override bool SalaryExchange
        {
            get
            {
                return _contract.SalaryExchange;
            }
            set
            {
                _contract.SalaryExchange = value;
            }
        }
        /// <summary>
        /// Used by MemberHostAdapter.ViewToContractAdapter to hand back the original contract
        /// instead of wrapping this adapter.
        /// </summary>
        internal IMemberContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class MemberHostAdapter
    {
        /// <summary>
        /// Returns the original Member when the contract is a MemberViewToContractHostSideAdapter
        /// living in this domain. The type test is exact, so a subclass of that adapter, or any
        /// proxy from another domain, gets a new MemberContractToViewHostSideAdapter.
        /// </summary>
        internal static Member ContractToViewAdapter(IMemberContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(MemberViewToContractHostSideAdapter))
               )
            {
                return ((MemberViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new MemberContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Example: a contract C read from the add-in becomes view V, a new
        /// MemberContractToViewHostSideAdapter over C. Passing V back here in the same domain
        /// returns C itself, not a contract adapter over V.
        /// </summary>
        internal static IMemberContract ViewToContractAdapter(Member view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(MemberContractToViewHostSideAdapter))
               )
            {
                return ((MemberContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new MemberViewToContractHostSideAdapter(view);
            }
        }
    }
}
