/*
 * Presents a host Member view as an IMemberContract by forwarding every property to the wrapped
 * view, which is the only state it holds. Plain values such as strings, bools, dates and doubles
 * pass straight through. Nested objects such as Address, Group, PensionRefDetails and
 * PaymentSource go through their host converters on each access, view-to-contract on reads and
 * contract-to-view on writes. WorkerStatus is the one property that changes representation,
 * turning the view's enum into an int and an int back into the enum.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using ExportContract;
using System.AddIn.Contract;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IMemberContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
    public class MemberViewToContractHostSideAdapter : ContractBase, IMemberContract
    {
        /// <summary>
        /// Every getter and setter reads or writes this view directly, so a change made through the
        /// contract is visible on the view at once, and the reverse.
        /// </summary>
        LorvaTro.HostViewAdapter.Member _view;

		/// <summary>
		/// The view is stored as given with no check; unlike the contract-to-view adapters, no
		/// ContractHandle is created here.
		/// </summary>
		public MemberViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.Member view)
        {
			this._view = view;
        }

		/// <summary>
		/// String properties like this one hand null or empty values on as given; the adapter
		/// neither trims nor validates them.
		/// </summary>
		public virtual string AlternativeUniqueId
		{
			get { return _view.AlternativeUniqueId; }
			set { _view.AlternativeUniqueId = value; }
		}

		public virtual string NINumber	
		{
			get { return _view.NINumber;  }
			set { _view.NINumber = value; }
		}

		public virtual string Surname	
		{
			get  { return _view.Surname;  }
			set  { _view.Surname = value; }
		}

		public virtual string UniqueRecordIdentifier	
		{
			get  { return _view.UniqueRecordIdentifier;  }
			set  { _view.UniqueRecordIdentifier = value; }
		}

        /// <summary>
        /// The nested address is converted on every read and write, not cached, so this adapter
        /// keeps no separate copy that could drift from the view.
        /// </summary>
        public virtual IAddressContract Address	
		{
			get  { return AddressHostAdapter.ViewToContractAdapter(_view.Address);  }
			// A contract handed in goes through AddressHostAdapter.ContractToViewAdapter before it
			// reaches the view, matching the view-typed property.
			set  { _view.Address = AddressHostAdapter.ContractToViewAdapter(value); }
		}

		/// <summary>
		/// DateTime is a value type, so reads and writes copy the date; changing a returned value
		/// does not alter the view.
		/// </summary>
		public virtual DateTime DateOfBirth	
		{
			get  { return _view.DateOfBirth;  }
			set  { _view.DateOfBirth = value; }
		}

		public virtual string EnrolmentType	
		{
			get  { return _view.EnrolmentType;  }
			set  { _view.EnrolmentType = value; }		
		}

		public virtual string Forename	
		{
			get  { return _view.Forename;  }
			set  { _view.Forename = value; }
		}

		public virtual string Gender	
		{
			get  { return _view.Gender;  }
			set  { _view.Gender = value; }
		}

        /// <summary>
        /// Same pattern as Address: GroupHostAdapter converts in each direction on each access.
        /// </summary>
        public virtual IGroupContract Group	
		{
			get  { return GroupHostAdapter.ViewToContractAdapter(_view.Group); }
			set  { _view.Group = GroupHostAdapter.ContractToViewAdapter(value); }
		}

        public virtual IPensionRefFieldsContract PensionRefDetails	
		{
			get  { return PensionRefDetailsHostAdapter.ViewToContractAdapter(_view.PensionRefDetails); }
			set  { _view.PensionRefDetails = PensionRefDetailsHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual bool InformationAboutWorkerEnrolmentReceived	
		{
			get  { return _view.InformationAboutWorkerEnrolmentReceived;  }
			set  { _view.InformationAboutWorkerEnrolmentReceived = value; }
		}

		public virtual bool IsMemberAnOverseasNationalAwaitingAnNINumber	
		{
			get  { return _view.IsMemberAnOverseasNationalAwaitingAnNINumber;  }
			set  { _view.IsMemberAnOverseasNationalAwaitingAnNINumber = value; }
		}

		public virtual bool IsNINumberUnavailable	
		{
			get  { return _view.IsNINumberUnavailable;  }
			set  { _view.IsNINumberUnavailable = value; }
		}

		/// <summary>
		/// These nullable counterparts are forwarded on their own, separately from the bool
		/// properties above; the adapter keeps no link between, say, _isNINumberUnavailable and
		/// IsNINumberUnavailable, so any tie between them lives in the view.
		/// </summary>
		public virtual bool? _informationAboutWorkerEnrolmentReceived	
		{
			get  { return _view._informationAboutWorkerEnrolmentReceived;  }
			set  { _view._informationAboutWorkerEnrolmentReceived = value; }
		}

		public virtual bool? _isMemberAnOverseasNationalAwaitingAnNINumber	
		{
			get  { return _view._isMemberAnOverseasNationalAwaitingAnNINumber;  }
			set  { _view._isMemberAnOverseasNationalAwaitingAnNINumber = value; }
		}

		public virtual bool? _isNINumberUnavailable	
		{
			get  { return _view._isNINumberUnavailable;  }
			set  { _view._isNINumberUnavailable = value; }
		}

		public virtual string Middlename	
		{
			get  { return _view.Middlename;  }
			set  { _view.Middlename = value; }
		}
        /// <summary>
        /// On read, a view that is itself a PaymentSourceContractToViewHostSideAdapter in this
        /// AppDomain is unwrapped by PaymentSourceHostAdapter to its original contract instead of
        /// being wrapped again.
        /// </summary>
        public virtual IPaymentSourceContract PaymentSource	
		{
			get  { return PaymentSourceHostAdapter.ViewToContractAdapter(_view.PaymentSource);  }
			set  { _view.PaymentSource = PaymentSourceHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual string PersonalEmailAddress	
		{
			get  { return _view.PersonalEmailAddress;  }
			set  { _view.PersonalEmailAddress = value; }
		}

		public virtual DateTime StartDate	
		{
			get  { return _view.StartDate;  }
			set  { _view.StartDate = value; }
		}

		public virtual string Title	
		{
			get  { return _view.Title;  }
			set  { _view.Title = value; }
		}

		public virtual string WorkEmailAddress	
		{
			get  { return _view.WorkEmailAddress;  }
			set  { _view.WorkEmailAddress = value; }
		}

		public virtual DateTime AEDate	
		{
			get  { return _view.AEDate;  }
			set  { _view.AEDate = value; }
		}

		public virtual DateTime CompanyLeaveDate	
		{
			get  { return _view.CompanyLeaveDate;  }
			set  { _view.CompanyLeaveDate = value; }
		}

		public virtual DateTime CompanyStartDate	
		{
			get  { return _view.CompanyStartDate;  }
			set  { _view.CompanyStartDate = value; }
		}

		public virtual DateTime JoinDate	
		{
			get  { return _view.JoinDate;  }	
			set  { _view.JoinDate = value; }
		}

		public virtual DateTime OptInDate	
		{
			get  { return _view.OptInDate;  }
			set  { _view.OptInDate = value; }
		}

		public virtual DateTime PayDate	
		{
			get  { return _view.PayDate;  }
			set  { _view.PayDate = value; }
		}

		public virtual DateTime PostponementDate	
		{
			get  { return _view.PostponementDate;  }
			set  { _view.PostponementDate = value; }
		}

		/// <summary>
		/// The salary, amount and percent values are doubles passed through unchanged; no rounding
		/// or scaling happens here.
		/// </summary>
		public virtual double CurrentAnnualSalary	
		{
			get  { return _view.CurrentAnnualSalary;  }
			set  { _view.CurrentAnnualSalary = value; }
		}

		public virtual double EmployeeContribRegularAmount	
		{
			get  { return _view.EmployeeContribRegularAmount;  }
			set  { _view.EmployeeContribRegularAmount = value; }
		}

		public virtual double EmployerContribRegularAmount	
		{
			get  { return _view.EmployerContribRegularAmount;  }
			set  { _view.EmployerContribRegularAmount = value; }
		}

		public virtual double EmployeeContribRegularPercent	
		{
			get  { return _view.EmployeeContribRegularPercent;  }
			set  { _view.EmployeeContribRegularPercent = value; }
		}

		public virtual double EmployerContribRegularPercent	
		{
			get  { return _view.EmployerContribRegularPercent;  }
			set  { _view.EmployerContribRegularPercent = value; }
		}

		public virtual double PensionableAnnualSalary	
		{
			get  { return _view.PensionableAnnualSalary;  }
			set  { _view.PensionableAnnualSalary = value; }
		}

		public virtual string PayFrequency	
		{
			get  { return _view.PayFrequency;  }
			set  { _view.PayFrequency = value; }
		}

		public virtual string MaritalStatus	
		{
			get  { return _view.MaritalStatus;  }
			set  { _view.MaritalStatus = value; }
		}

		public virtual string Telephone	
		{
			get  { return _view.Telephone;  }
			set  { _view.Telephone = value; }
		}

		/// <summary>
		/// Exposed as an int across the contract, while the view holds a LorvaTro.WorkerStatus
		/// enum.
		/// </summary>
		public virtual int WorkerStatus	
		{
			// Convert.ToInt32 returns the enum's underlying number, so after setting 7 the read
			// gives the number of enmNone; a value set in 0 to 4 reads back unchanged only if the
			// enum's numbers match the switch cases.
			get  { return Convert.ToInt32(_view.WorkerStatus);  }
			set 
			{ 
				// Only 0 to 4 map to a named status; any other number, such as 7 or -1, is stored
				// as enmNone.
				switch(value)
				{
					case 0:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmNone;
						break;
					case 1:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmEligibleJobHolder;
						break;
					case 2:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmNonEligibleJobHolder;
						break;
					case 3:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmEntitledWorker;
						break;
					case 4:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmExcludedFromAutoEnrolment;
						break;
					// No exception is raised for an unknown number, so a bad input cannot later be
					// told apart from an explicit 0.
					default:
						_view.WorkerStatus = LorvaTro.WorkerStatus.enmNone;
						break;
				}
			}
		}

		/// <summary>
		/// The remaining bools are plain pass-throughs with no default or validation in this
		/// adapter.
		/// </summary>
		public virtual bool WorksOutsideUK	
		{
			get  { return _view.WorksOutsideUK;  }
			set  { _view.WorksOutsideUK = value; }
		}

		public virtual bool MemberOfQualifyingScheme	
		{
			get  { return _view.MemberOfQualifyingScheme;  }
			set  { _view.MemberOfQualifyingScheme = value; }
		}

		public virtual bool SalaryExchange	
		{
			get  { return _view.SalaryExchange;  }
			set  { _view.SalaryExchange = value; }
		}

		#region Helpers for getting the contract behind the real view

		/// <summary>
        /// Return the target LorvaTro.HostViewAdapter.Member passed to the constructor.
        /// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.Member objects generated 
		/// by the adapters that produced the IMemberContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.Member GetSourceView() { return _view; }
		#endregion
	}
}
