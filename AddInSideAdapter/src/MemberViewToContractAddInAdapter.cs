/*
 * Presents an add-in's Member view as an IMemberContract, the reverse of the contract-to-view
 * Member adapter. Scalar properties read and write the view directly. The four nested objects
 * (Address, PensionRefDetails, Group and PaymentSource) go the other way: view to contract on get,
 * and contract to view on set. These conversions use the same static adapters, which return a
 * round-tripped object's source instead of wrapping it twice. The view stays the single store of
 * every value; this class only forwards.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;

namespace AddInSideAdapter
{
	/// <summary>
	/// Deriving from ContractBase gives this wrapper the IContract lifetime-token handling needed
	/// to pass it through the pipeline.
	/// </summary>
	public class MemberViewToContractAddInAdapter : ContractBase, ExportContract.IMemberContract
	{
		/// <summary>
		/// The one source of every value exposed by this contract.
		/// </summary>
		private AddInView.Member _view;
		
		/// <summary>
		/// Only the reference is stored; the view is not copied or checked.
		/// </summary>
		public MemberViewToContractAddInAdapter(AddInView.Member view)
		{
			this._view = view;
		}
		
		/// <summary>
		/// Scalar getters and setters forward to the view without conversion.
		/// </summary>
		public virtual string AlternativeUniqueId
		{
			get
			{
				return this._view.AlternativeUniqueId;
			}
			set
			{
				this._view.AlternativeUniqueId = value;
			}
		}
		
		public virtual string NINumber
		{
			get
			{
				return this._view.NINumber;
			}
			set
			{
				this._view.NINumber = value;
			}
		}
		
		public virtual string Surname
		{
			get
			{
				return this._view.Surname;
			}
			set
			{
				this._view.Surname = value;
			}
		}
		
		public virtual string UniqueRecordIdentifier
		{
			get
			{
				return this._view.UniqueRecordIdentifier;
			}
			set
			{
				this._view.UniqueRecordIdentifier = value;
			}
		}
		
		/// <summary>
		/// Getting the address wraps the view's Address as a contract on each call, unless it is
		/// already a local contract-to-view wrapper, whose inner contract is returned. Setting it
		/// converts the incoming contract back to a view.
		/// </summary>
		public virtual ExportContract.IAddressContract Address
		{
			get
			{
				return AddressAddInAdapter.ViewToContractAdapter(this._view.Address);
			}
			set
			{
				this._view.Address = AddressAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		/// <summary>
		/// Same two-way conversion as Address, through PensionRefDetailsAddInAdapter.
		/// </summary>
		public virtual ExportContract.IPensionRefFieldsContract PensionRefDetails
		{
			get
			{
				return PensionRefDetailsAddInAdapter.ViewToContractAdapter(this._view.PensionRefDetails);
			}
			set
			{
				this._view.PensionRefDetails = PensionRefDetailsAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual System.DateTime DateOfBirth
		{
			get
			{
				return this._view.DateOfBirth;
			}
			set
			{
				this._view.DateOfBirth = value;
			}
		}
		
		public virtual string EnrolmentType
		{
			get
			{
				return this._view.EnrolmentType;
			}
			set
			{
				this._view.EnrolmentType = value;
			}
		}
		
		public virtual string Forename
		{
			get
			{
				return this._view.Forename;
			}
			set
			{
				this._view.Forename = value;
			}
		}
		
		public virtual string Gender
		{
			get
			{
				return this._view.Gender;
			}
			set
			{
				this._view.Gender = value;
			}
		}
		
		/// <summary>
		/// Group is turned into a contract on read and back into a view on write.
		/// </summary>
		public virtual ExportContract.IGroupContract Group
		{
			get
			{
				return GroupAddInAdapter.ViewToContractAdapter(this._view.Group);
			}
			set
			{
				this._view.Group = GroupAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual bool InformationAboutWorkerEnrolmentReceived
		{
			get
			{
				return this._view.InformationAboutWorkerEnrolmentReceived;
			}
			set
			{
				this._view.InformationAboutWorkerEnrolmentReceived = value;
			}
		}
		
		public virtual bool IsMemberAnOverseasNationalAwaitingAnNINumber
		{
			get
			{
				return this._view.IsMemberAnOverseasNationalAwaitingAnNINumber;
			}
			set
			{
				this._view.IsMemberAnOverseasNationalAwaitingAnNINumber = value;
			}
		}
		
		public virtual bool IsNINumberUnavailable
		{
			get
			{
				return this._view.IsNINumberUnavailable;
			}
			set
			{
				this._view.IsNINumberUnavailable = value;
			}
		}
		
		/// <summary>
		/// The nullable flags are forwarded separately from the plain bool flags of similar names.
		/// </summary>
		public virtual Nullable<bool> _informationAboutWorkerEnrolmentReceived
		{
			get
			{
				return this._view._informationAboutWorkerEnrolmentReceived;
			}
			set
			{
				this._view._informationAboutWorkerEnrolmentReceived = value;
			}
		}
		
		public virtual Nullable<bool> _isMemberAnOverseasNationalAwaitingAnNINumber
		{
			get
			{
				return this._view._isMemberAnOverseasNationalAwaitingAnNINumber;
			}
			set
			{
				this._view._isMemberAnOverseasNationalAwaitingAnNINumber = value;
			}
		}
		
		public virtual Nullable<bool> _isNINumberUnavailable
		{
			get
			{
				return this._view._isNINumberUnavailable;
			}
			set
			{
				this._view._isNINumberUnavailable = value;
			}
		}
		
		public virtual string Middlename
		{
			get
			{
				return this._view.Middlename;
			}
			set
			{
				this._view.Middlename = value;
			}
		}
		
		/// <summary>
		/// PaymentSource uses PaymentSourceAddInAdapter in the view-to-contract direction on get
		/// and the reverse on set.
		/// </summary>
		public virtual ExportContract.IPaymentSourceContract PaymentSource
		{
			get
			{
				return PaymentSourceAddInAdapter.ViewToContractAdapter(this._view.PaymentSource);
			}
			set
			{
				this._view.PaymentSource = PaymentSourceAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual string PersonalEmailAddress
		{
			get
			{
				return this._view.PersonalEmailAddress;
			}
			set
			{
				this._view.PersonalEmailAddress = value;
			}
		}
		
		public virtual System.DateTime StartDate
		{
			get
			{
				return this._view.StartDate;
			}
			set
			{
				this._view.StartDate = value;
			}
		}
		
		public virtual string Title
		{
			get
			{
				return this._view.Title;
			}
			set
			{
				this._view.Title = value;
			}
		}
		
		public virtual string WorkEmailAddress
		{
			get
			{
				return this._view.WorkEmailAddress;
			}
			set
			{
				this._view.WorkEmailAddress = value;
			}
		}
		
		/// <summary>
		/// The date properties from here forward the view's DateTime values as is.
		/// </summary>
		public virtual DateTime AEDate
		{
			get
			{
				return _view.AEDate;
			}
			set
			{
				_view.AEDate = value;
			}
		}
		
		public virtual DateTime CompanyLeaveDate
		{
			get
			{
				return _view.CompanyLeaveDate;
			}
			set
			{
				_view.CompanyLeaveDate = value;
			}
		}
		
		public virtual DateTime CompanyStartDate
		{
			get
			{
				return _view.CompanyStartDate;
			}
			set
			{
				_view.CompanyStartDate = value;
			}
		}
		
		public virtual DateTime JoinDate
		{
			get
			{
				return _view.JoinDate;
			}
			set
			{
				_view.JoinDate = value;
			}
		}
		
		public virtual DateTime OptInDate
		{
			get
			{
				return _view.OptInDate;
			}
			set
			{
				_view.OptInDate = value;
			}
		}
		
		public virtual DateTime PayDate
		{
			get
			{
				return _view.PayDate;
			}
			set
			{
				_view.PayDate = value;
			}
		}
		
		public virtual DateTime PostponementDate
		{
			get
			{
				return _view.PostponementDate;
			}
			set
			{
				_view.PostponementDate = value;
			}
		}
		
		/// <summary>
		/// Salary and contribution doubles are forwarded with no rounding or validation.
		/// </summary>
		public virtual double CurrentAnnualSalary
		{
			get
			{
				return _view.CurrentAnnualSalary;
			}
			set
			{
				_view.CurrentAnnualSalary = value;
			}
		}
		
		public virtual double EmployeeContribRegularAmount
		{
			get
			{
				return _view.EmployeeContribRegularAmount;
			}
			set
			{
				_view.EmployeeContribRegularAmount = value;
			}
		}
		
		public virtual double EmployerContribRegularAmount
		{
			get
			{
				return _view.EmployerContribRegularAmount;
			}
			set
			{
				_view.EmployerContribRegularAmount = value;
			}
		}
		
		public virtual double EmployeeContribRegularPercent
		{
			get
			{
				return _view.EmployeeContribRegularPercent;
			}
			set
			{
				_view.EmployeeContribRegularPercent = value;
			}
		}
		
		public virtual double EmployerContribRegularPercent
		{
			get
			{
				return _view.EmployerContribRegularPercent;
			}
			set
			{
				_view.EmployerContribRegularPercent = value;
			}
		}
		
		public virtual double PensionableAnnualSalary
		{
			get
			{
				return _view.PensionableAnnualSalary;
			}
			set
			{
				_view.PensionableAnnualSalary = value;
			}
		}
		
		public virtual string PayFrequency
		{
			get
			{
				return _view.PayFrequency;
			}
			set
			{
				_view.PayFrequency = value;
			}
		}
		
		public virtual string MaritalStatus
		{
			get
			{
				return _view.MaritalStatus;
			}
			set
			{
				_view.MaritalStatus = value;
			}
		}
		
		public virtual string Telephone
		{
			get
			{
				return _view.Telephone;
			}
			set
			{
				_view.Telephone = value;
			}
		}
		
		/// <summary>
		/// Passed as the raw int with no range check.
		/// </summary>
		public virtual int WorkerStatus
		{
			get
			{
				return _view.WorkerStatus;
			}
			set
			{
				_view.WorkerStatus = value;
			}
		}
		
		public virtual bool WorksOutsideUK
		{
			get
			{
				return _view.WorksOutsideUK;
			}
			set
			{
				_view.WorksOutsideUK = value;
			}
		}
		
		public virtual bool MemberOfQualifyingScheme
		{
			get
			{
				return _view.MemberOfQualifyingScheme;
			}
			set
			{
				_view.MemberOfQualifyingScheme = value;
			}
		}
		
		public virtual bool SalaryExchange
		{
			get
			{
				return _view.SalaryExchange;
			}
			set
			{
				_view.SalaryExchange = value;
			}
		}
		
		/// <summary>
		/// Used by a contract-to-view conversion to hand back the original view instead of wrapping
		/// this contract.
		/// </summary>
		internal AddInView.Member GetSourceView()
		{
			return _view;
		}
	}
}
