/*
 * Adapts the schedule and bulk-update details between contract and add-in view form. The static
 * adapter picks a wrapper or, for a round-tripped local object, returns the original. There are
 * two wrappers, one for each direction, and each forwards the same five properties to the object
 * it holds: a bool flag, its nullable counterpart and three dates. Values pass through unchanged.
 * Neither wrapper checks the dates against each other, so a start date after the end date is
 * carried as given.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
	public class ScheduleAndBulkUpdateDetailsAddInAdapter
	{
		/// <summary>
		/// Unwraps a local ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter to its view. Any
		/// other contract is wrapped in a new view adapter, which makes each call return a new
		/// object.
		/// </summary>
		internal static AddInView.ScheduleAndBulkUpdateDetails ContractToViewAdapter(ExportContract.IScheduleAndBulkUpdateDetailsContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter)))
				{
					return ((ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter(contract);
		}
		
		/// <summary>
		/// The reverse direction: a local contract-to-view wrapper returns its source contract, and
		/// any other view is wrapped as a contract.
		/// </summary>
		internal static ExportContract.IScheduleAndBulkUpdateDetailsContract ViewToContractAdapter(AddInView.ScheduleAndBulkUpdateDetails view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter)))
				{
					return ((ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter(view);
		}
	}
	
	/// <summary>
	/// The attribute marks this class for the pipeline as the add-in-side adapter built from an
	/// IScheduleAndBulkUpdateDetailsContract.
	/// </summary>
	[AddInAdapter()]
	public class ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter : AddInView.ScheduleAndBulkUpdateDetails
	{
		private ExportContract.IScheduleAndBulkUpdateDetailsContract _contract;
		private ContractHandle _handle;
		
		public ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter(ExportContract.IScheduleAndBulkUpdateDetailsContract contract)
		{
			this._contract = contract;
			// Acquires a lifetime token on the contract through ContractHandle, so the contract
			// stays alive while this adapter holds the handle.
			this._handle = new ContractHandle(contract);
		}
		
		~ScheduleAndBulkUpdateDetailsContractToViewAddInAdapter()
		{
		}
		
		/// <summary>
		/// Reads and writes go straight to the contract, so a value set here is what the other side
		/// sees next.
		/// </summary>
		public override bool BulkUpdateToNoContributionDueFlag
		{
			get
			{
				return this._contract.BulkUpdateToNoContributionDueFlag;
			}
			set
			{
				this._contract.BulkUpdateToNoContributionDueFlag = value;
			}
		}
		
		/// <summary>
		/// The nullable flag is forwarded independently of BulkUpdateToNoContributionDueFlag;
		/// setting one does not change the other here.
		/// </summary>
		public override Nullable<bool> _bulkUpdateToNoContributionDueFlag
		{
			get
			{
				return this._contract._bulkUpdateToNoContributionDueFlag;
			}
			set
			{
				this._contract._bulkUpdateToNoContributionDueFlag = value;
			}
		}
		
		/// <summary>
		/// DateTime values cross as copies, passed unchanged with no ordering check against the
		/// earnings period.
		/// </summary>
		public override System.DateTime DueDate
		{
			get
			{
				return this._contract.DueDate;
			}
			set
			{
				this._contract.DueDate = value;
			}
		}
		
		public override System.DateTime EarningsPeriodEndDate
		{
			get
			{
				return this._contract.EarningsPeriodEndDate;
			}
			set
			{
				this._contract.EarningsPeriodEndDate = value;
			}
		}
		
		public override System.DateTime EarningsPeriodStartDate
		{
			get
			{
				return this._contract.EarningsPeriodStartDate;
			}
			set
			{
				this._contract.EarningsPeriodStartDate = value;
			}
		}
		
		internal IScheduleAndBulkUpdateDetailsContract GetSourceContract()
		{
			return _contract;
		}
	}
	
	/// <summary>
	/// Presents an add-in view as the details contract, with ContractBase supplying IContract
	/// lifetime handling.
	/// </summary>
	public class ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter : ContractBase, ExportContract.IScheduleAndBulkUpdateDetailsContract
	{
		private AddInView.ScheduleAndBulkUpdateDetails _view;
		
		public ScheduleAndBulkUpdateDetailsViewToContractAddInAdapter(AddInView.ScheduleAndBulkUpdateDetails view)
		{
			this._view = view;
		}
		
		/// <summary>
		/// Each property reads or writes the wrapped view directly; this class keeps no copy.
		/// </summary>
		public virtual bool BulkUpdateToNoContributionDueFlag
		{
			get
			{
				return this._view.BulkUpdateToNoContributionDueFlag;
			}
			set
			{
				this._view.BulkUpdateToNoContributionDueFlag = value;
			}
		}
		
		public virtual Nullable<bool> _bulkUpdateToNoContributionDueFlag
		{
			get
			{
				return this._view._bulkUpdateToNoContributionDueFlag;
			}
			set
			{
				this._view._bulkUpdateToNoContributionDueFlag = value;
			}
		}
		
		public virtual System.DateTime DueDate
		{
			get
			{
				return this._view.DueDate;
			}
			set
			{
				this._view.DueDate = value;
			}
		}
		
		public virtual System.DateTime EarningsPeriodEndDate
		{
			get
			{
				return this._view.EarningsPeriodEndDate;
			}
			set
			{
				this._view.EarningsPeriodEndDate = value;
			}
		}
		
		public virtual System.DateTime EarningsPeriodStartDate
		{
			get
			{
				return this._view.EarningsPeriodStartDate;
			}
			set
			{
				this._view.EarningsPeriodStartDate = value;
			}
		}
		
		/// <summary>
		/// ScheduleAndBulkUpdateDetailsAddInAdapter.ContractToViewAdapter uses this to return the
		/// original view on a round trip.
		/// </summary>
		internal AddInView.ScheduleAndBulkUpdateDetails GetSourceView()
		{
			return this._view;
		}
	}
}
