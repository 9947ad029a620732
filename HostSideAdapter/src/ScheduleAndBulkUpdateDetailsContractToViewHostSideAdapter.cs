using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IScheduleAndBulkUpdateDetailsContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails
	{
		/// <summary>
		/// The contract is kept for the life of the view, and every property reads and writes
		/// through it.
		/// </summary>
		IScheduleAndBulkUpdateDetailsContract _contract;
		/// <summary>
		/// The ContractHandle takes a lifetime token on the contract so it stays alive across the
		/// add-in boundary while this view exists.
		/// </summary>
		ContractHandle _handle;

		public ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter(IScheduleAndBulkUpdateDetailsContract contract)
        {
			this._contract = contract;
			// The handle is made in the constructor so the contract is held from the first moment
			// the view can be used.
			this._handle = new ContractHandle(contract);
        }

		#region Properties

		public override bool BulkUpdateToNoContributionDueFlag	
		{
			get  { return _contract.BulkUpdateToNoContributionDueFlag;  }
			set  { _contract.BulkUpdateToNoContributionDueFlag = value; }
		}

		/// <summary>
		/// The nullable flag is forwarded apart from the plain bool so "not set" survives the trip.
		/// </summary>
		public override bool? _bulkUpdateToNoContributionDueFlag	
		{
			get  { return _contract._bulkUpdateToNoContributionDueFlag;  }
			set  { _contract._bulkUpdateToNoContributionDueFlag = value; }
		}

		public override System.DateTime DueDate	
		{
			get  { return _contract.DueDate;  }
			set  { _contract.DueDate = value; }
		}

		public override System.DateTime EarningsPeriodEndDate	
		{
			get  { return _contract.EarningsPeriodEndDate;  }
			set  { _contract.EarningsPeriodEndDate = value; }
		}

		public override System.DateTime EarningsPeriodStartDate	
		{
			get  { return _contract.EarningsPeriodStartDate;  }
			set  { _contract.EarningsPeriodStartDate = value; }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter(){}

		#region Helpers for getting the contract behind the real view

 		/// <summary>
		/// Return the target IScheduleAndBulkUpdateDetailsContract passed to the constructor.
		/// This access is allowed to allow us to cooperative ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IScheduleAndBulkUpdateDetailsContract without crossing any remoting boundaries.
		/// </summary>
		internal IScheduleAndBulkUpdateDetailsContract GetSourceContract() { return (_contract as IScheduleAndBulkUpdateDetailsContract); }

		#endregion
}
}
