/*
 * Presents an IMemberContract to the add-in as an AddInView.Member. Scalar properties (strings,
 * dates, doubles, booleans, nullable booleans and an int) read and write the contract directly.
 * The four nested objects (Address, PensionRefDetails, Group and PaymentSource) go through their
 * static adapters on every access. Those adapters turn a round-tripped object back into its source
 * and otherwise create a fresh wrapper. The adapter keeps no copy of any value, so every read
 * reflects the contract's current state.
 */
using System;
using System.AddIn;
using System.AddIn.Pipeline;
using ExportContract;

namespace AddInSideAdapter
{
	/// <summary>
	/// Marks this class for the pipeline as the adapter that turns an IMemberContract into a Member
	/// view.
	/// </summary>
	[AddInAdapter]
	public class MemberContractToViewAddInAdapter : AddInView.Member
	{
		/// <summary>
		/// Every property reads and writes this contract; the adapter holds no state of its own
		/// beyond it.
		/// </summary>
		private ExportContract.IMemberContract _contract;
		
		private ContractHandle _handle;
		
		public MemberContractToViewAddInAdapter(ExportContract.IMemberContract contract)
		{
			this._contract = contract;
			// Creating the ContractHandle acquires a lifetime token on the contract, which is tied
			// to this handle for as long as the adapter keeps it.
			this._handle = new ContractHandle(contract);
		}
		
		~MemberContractToViewAddInAdapter()
		{
		}
		
		/// <summary>
		/// String properties pass the value through unchanged, null included.
		/// </summary>
		public override string AlternativeUniqueId
		{
			get
			{
				return this._contract.AlternativeUniqueId;
			}
			set
			{
				this._contract.AlternativeUniqueId = value;
			}
		}
		
		public override string NINumber
		{
			get
			{
				return this._contract.NINumber;
			}
			set
			{
				this._contract.NINumber = value;
			}
		}
		
		public override string Surname
		{
			get
			{
				return this._contract.Surname;
			}
			set
			{
				this._contract.Surname = value;
			}
		}
		
		public override string UniqueRecordIdentifier
		{
			get
			{
				return this._contract.UniqueRecordIdentifier;
			}
			set
			{
				this._contract.UniqueRecordIdentifier = value;
			}
		}
		
		/// <summary>
		/// The contract's address is converted on each read, so repeated reads can return different
		/// wrapper instances for the same address. Writes convert the view back to a contract
		/// first.
		/// </summary>
		public override AddInView.Address Address
		{
			get
			{
				return AddressAddInAdapter.ContractToViewAdapter(this._contract.Address);
			}
			set
			{
				this._contract.Address = AddressAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		/// <summary>
		/// Converted in both directions through PensionRefDetailsAddInAdapter, in the same way as
		/// Address.
		/// </summary>
		public override AddInView.PensionRefDetails PensionRefDetails
		{
			get
			{
				return PensionRefDetailsAddInAdapter.ContractToViewAdapter(this._contract.PensionRefDetails);
			}
			set
			{
				this._contract.PensionRefDetails = PensionRefDetailsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		/// <summary>
		/// DateTime is a value type and crosses as a copy. Kind and ticks are passed along exactly
		/// as given.
		/// </summary>
		public override System.DateTime DateOfBirth
		{
			get
			{
				return this._contract.DateOfBirth;
			}
			set
			{
				this._contract.DateOfBirth = value;
			}
		}
		
		public override string EnrolmentType
		{
			get
			{
				return this._contract.EnrolmentType;
			}
			set
			{
				this._contract.EnrolmentType = value;
			}
		}
		
		public override string Forename
		{
			get
			{
				return this._contract.Forename;
			}
			set
			{
				this._contract.Forename = value;
			}
		}
		
		public override string Gender
		{
			get
			{
				return this._contract.Gender;
			}
			set
			{
				this._contract.Gender = value;
			}
		}
		
		/// <summary>
		/// Group follows the same convert-on-access pattern: contract to view on get, and view to
		/// contract on set.
		/// </summary>
		public override AddInView.Group Group
		{
			get
			{
				return GroupAddInAdapter.ContractToViewAdapter(this._contract.Group);
			}
			set
			{
				this._contract.Group = GroupAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override bool InformationAboutWorkerEnrolmentReceived
		{
			get
			{
				return this._contract.InformationAboutWorkerEnrolmentReceived;
			}
			set
			{
				this._contract.InformationAboutWorkerEnrolmentReceived = value;
			}
		}
		
		public override bool IsMemberAnOverseasNationalAwaitingAnNINumber
		{
			get
			{
				return this._contract.IsMemberAnOverseasNationalAwaitingAnNINumber;
			}
			set
			{
				this._contract.IsMemberAnOverseasNationalAwaitingAnNINumber = value;
			}
		}
		
		public override bool IsNINumberUnavailable
		{
			get
			{
				return this._contract.IsNINumberUnavailable;
			}
			set
			{
				this._contract.IsNINumberUnavailable = value;
			}
		}
		
		/// <summary>
		/// These nullable flags are forwarded on their own, separately from the plain bool
		/// properties of similar names; this adapter does not relate the two.
		/// </summary>
		public override Nullable<bool> _informationAboutWorkerEnrolmentReceived
		{
			get
			{
				return this._contract._informationAboutWorkerEnrolmentReceived;
			}
			set
			{
				this._contract._informationAboutWorkerEnrolmentReceived = value;
			}
		}
		
		public override Nullable<bool> _isMemberAnOverseasNationalAwaitingAnNINumber
		{
			get
			{
				return this._contract._isMemberAnOverseasNationalAwaitingAnNINumber;
			}
			set
			{
				this._contract._isMemberAnOverseasNationalAwaitingAnNINumber = value;
			}
		}
		
		public override Nullable<bool> _isNINumberUnavailable
		{
			get
			{
				return this._contract._isNINumberUnavailable;
			}
			set
			{
				this._contract._isNINumberUnavailable = value;
			}
		}
		
		public override string Middlename
		{
			get
			{
				return this._contract.Middlename;
			}
			set
			{
				this._contract.Middlename = value;
			}
		}
		
		/// <summary>
		/// PaymentSource is converted through PaymentSourceAddInAdapter, which can return the
		/// original view when the contract is a local wrapper of it.
		/// </summary>
		public override AddInView.PaymentSource PaymentSource
		{
			get
			{
				return PaymentSourceAddInAdapter.ContractToViewAdapter(this._contract.PaymentSource);
			}
			set
			{
				this._contract.PaymentSource = PaymentSourceAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override string PersonalEmailAddress
		{
			get
			{
				return this._contract.PersonalEmailAddress;
			}
			set
			{
				this._contract.PersonalEmailAddress = value;
			}
		}
		
		public override System.DateTime StartDate
		{
			get
			{
				return this._contract.StartDate;
			}
			set
			{
				this._contract.StartDate = value;
			}
		}
		
		public override string Title
		{
			get
			{
				return this._contract.Title;
			}
			set
			{
				this._contract.Title = value;
			}
		}
		
		public override string WorkEmailAddress
		{
			get
			{
				return this._contract.WorkEmailAddress;
			}
			set
			{
				this._contract.WorkEmailAddress = value;
			}
		}
		
		/// <summary>
		/// The date properties from here on forward the value unchanged in both directions.
		/// </summary>
		public override DateTime AEDate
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
		
		public override DateTime CompanyLeaveDate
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
		
		public override DateTime CompanyStartDate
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
		
		public override DateTime JoinDate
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
		
		public override DateTime OptInDate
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
		
		public override DateTime PayDate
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
		
		public override DateTime PostponementDate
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
		/// Salary and contribution figures are doubles passed unchanged; no rounding, sign check or
		/// unit conversion takes place here.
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
		
		/// <summary>
		/// The int is passed as is, with no check on its range.
		/// </summary>
		public override int WorkerStatus
		{
			get
			{
				return _contract.WorkerStatus;
			}
			set
			{
				_contract.WorkerStatus = value;
			}
		}
		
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
		/// Lets a view-to-contract conversion recover this contract rather than wrapping the
		/// adapter again.
		/// </summary>
		internal IMemberContract GetSourceContract()
		{
			return _contract;
		}
	}
}
