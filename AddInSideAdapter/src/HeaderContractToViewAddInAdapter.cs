/*
 * Adapts the Header and Employer types between contract and add-in view form. Header is composite:
 * each of its five nested properties is converted on every get and set through the matching static
 * adapter. Because of this, a header read from a contract hands back views that forward to the
 * contract's live nested objects. The two static adapters, EmployerAddInAdapter and
 * HeaderAddInAdapter, unwrap round-tripped objects. For example, a view that came from a contract
 * turns back into that same contract, which keeps chains of wrappers from building up when objects
 * cross the boundary repeatedly.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;

namespace AddInSideAdapter
{
	/// <summary>
	/// The AddInAdapter attribute marks this class as the add-in-side adapter the pipeline builds
	/// from an IHeaderContract.
	/// </summary>
	[AddInAdapter()]
	public class HeaderContractToViewAddInAdapter : AddInView.Header
	{
		private ExportContract.IHeaderContract _contract;
		private ContractHandle _handle;
		
		public HeaderContractToViewAddInAdapter(ExportContract.IHeaderContract contract)
		{
			this._contract = contract;
			// Holding the ContractHandle keeps a lifetime token on the contract for as long as
			// this adapter keeps the handle.
			this._handle = new ContractHandle(contract);
		}
		
		~HeaderContractToViewAddInAdapter()
		{
		}
		
		/// <summary>
		/// The getter calls EmployerAddInAdapter.ContractToViewAdapter, which wraps the contract's
		/// Employer anew on each read unless it is a local view-to-contract wrapper. In that case
		/// the original view comes back. The setter converts the other way before storing.
		/// </summary>
		public override AddInView.Employer Employer
		{
			get
			{
				return EmployerAddInAdapter.ContractToViewAdapter(_contract.Employer);
			}
			set
			{
				_contract.Employer = EmployerAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override AddInView.PaymentSource PaymentSource
		{
			get
			{
				return PaymentSourceAddInAdapter.ContractToViewAdapter(_contract.PaymentSource);
			}
			set
			{
				_contract.PaymentSource = PaymentSourceAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override AddInView.Frequency Frequency
		{
			get
			{
				return FrequencyAddInAdapter.ContractToViewAdapter(_contract.Frequency);
			}
			set
			{
				_contract.Frequency = FrequencyAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override AddInView.ScheduleAndBulkUpdateDetails ScheduleAndBulkUpdateDetails
		{
			get
			{
				return ScheduleAndBulkUpdateDetailsAddInAdapter.ContractToViewAdapter(_contract.ScheduleAndBulkUpdateDetails);
			}
			set
			{
				_contract.ScheduleAndBulkUpdateDetails = ScheduleAndBulkUpdateDetailsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override AddInView.PensionRefDetails PensionRefDetails
		{
			get
			{
				return PensionRefDetailsAddInAdapter.ContractToViewAdapter(_contract.PensionRefDetails);
			}
			set
			{
				_contract.PensionRefDetails = PensionRefDetailsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		/// <summary>
		/// HeaderAddInAdapter.ViewToContractAdapter uses this to unwrap the adapter instead of
		/// wrapping it a second time.
		/// </summary>
		internal IHeaderContract GetSourceContract()
		{
			return _contract;
		}
	}
	
	/// <summary>
	/// The add-in view over an IEmployerContract. Its only property, NESTEmployerReferenceNumber,
	/// reads and writes straight through to the contract.
	/// </summary>
	[AddInAdapter()]
	public class EmployerContractToViewAddInAdapter : AddInView.Employer
	{
		private ExportContract.IEmployerContract _contract;
		private ContractHandle _handle;
		
		public EmployerContractToViewAddInAdapter(ExportContract.IEmployerContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~EmployerContractToViewAddInAdapter()
		{
		}
		
		public override string NESTEmployerReferenceNumber
		{
			get
			{
				return this._contract.NESTEmployerReferenceNumber;
			}
			set
			{
				this._contract.NESTEmployerReferenceNumber = value;
			}
		}
		
		internal IEmployerContract GetSourceContract()
		{
			return _contract;
		}
	}
	
	/// <summary>
	/// Presents an Employer view as an IEmployerContract, forwarding the reference number to the
	/// view.
	/// </summary>
	public class EmployerViewToContractAddInAdapter : ContractBase, ExportContract.IEmployerContract
	{
		private AddInView.Employer _view;
		
		public EmployerViewToContractAddInAdapter(AddInView.Employer view)
		{
			this._view = view;
		}
		
		public virtual string NESTEmployerReferenceNumber
		{
			get
			{
				return this._view.NESTEmployerReferenceNumber;
			}
			set
			{
				this._view.NESTEmployerReferenceNumber = value;
			}
		}
		
		internal AddInView.Employer GetSourceView()
		{
			return _view;
		}
	}
	
	/// <summary>
	/// Factory pair for Employer. Each method checks for an in-domain wrapper of the exact opposite
	/// type and returns its source, and otherwise creates a new wrapper.
	/// </summary>
	public class EmployerAddInAdapter
	{
		internal static AddInView.Employer ContractToViewAdapter(ExportContract.IEmployerContract contract)
		{
			if (!System.Runtime.Remoting.RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(EmployerViewToContractAddInAdapter)))
				{
					return ((EmployerViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new EmployerContractToViewAddInAdapter(contract);
		}
		
		internal static ExportContract.IEmployerContract ViewToContractAdapter(AddInView.Employer view)
		{
			if (!System.Runtime.Remoting.RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(EmployerContractToViewAddInAdapter)))
				{
					return ((EmployerContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new EmployerViewToContractAddInAdapter(view);
		}
	}
	
	public class HeaderAddInAdapter
	{
		/// <summary>
		/// Header factory. It returns the original view when given a local
		/// HeaderViewToContractAddInAdapter, and otherwise returns a new
		/// HeaderContractToViewAddInAdapter over the contract.
		/// </summary>
		internal static AddInView.Header ContractToViewAdapter(ExportContract.IHeaderContract contract)
		{
			if (!System.Runtime.Remoting.RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(HeaderViewToContractAddInAdapter)))
				{
					return ((HeaderViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new HeaderContractToViewAddInAdapter(contract);
		}
		
		/// <summary>
		/// A local HeaderContractToViewAddInAdapter is turned back into its source contract; every
		/// other view gets a new contract wrapper.
		/// </summary>
		internal static ExportContract.IHeaderContract ViewToContractAdapter(AddInView.Header view)
		{
			if (!System.Runtime.Remoting.RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(HeaderContractToViewAddInAdapter)))
				{
					return ((HeaderContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new HeaderViewToContractAddInAdapter(view);
		}
	}
}
