using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IDetailContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class DetailContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.Detail
	{
		/// <summary>
		/// The contract behind this detail view; nested objects are fetched from it on every get.
		/// </summary>
		IDetailContract _contract;
		/// <summary>
		/// The handle holds the contract's lifetime token while the view is alive.
		/// </summary>
		ContractHandle _handle;

		public DetailContractToViewHostSideAdapter(IDetailContract contract)
		{
			this._contract = contract;
			// Taken at construction so the contract is held before any property is read.
			this._handle = new ContractHandle(contract);
		}

		#region Properties

		/// <summary>
		/// Each get runs the member contract through MemberHostAdapter, unwrapping it when it
		/// already wraps a local view.
		/// </summary>
		public override LorvaTro.HostViewAdapter.Member Member	
		{
			get  { return MemberHostAdapter.ContractToViewAdapter(_contract.Member);  }
			set  { _contract.Member = MemberHostAdapter.ViewToContractAdapter(value); }
		}

		public override LorvaTro.HostViewAdapter.Schedule Schedule	
		{
			get  { return ScheduleHostAdapter.ContractToViewAdapter(_contract.Schedule);  }
			set  { _contract.Schedule = ScheduleHostAdapter.ViewToContractAdapter(value); }
		}

		public override LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields ContributionReasonsRelatedFields	
		{
			get  { return ContributionReasonsRelatedFieldsHostAdapter.ContractToViewAdapter(_contract.ContributionReasonsRelatedFields);  }
			set  { _contract.ContributionReasonsRelatedFields = ContributionReasonsRelatedFieldsHostAdapter.ViewToContractAdapter(value); }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~DetailContractToViewHostSideAdapter(){}

 		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target IDetailContract passed to the constructor.
		/// This access is allowed to allow us to cooperative DetailContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IDetailContract without crossing any remoting boundaries.
		/// </summary>
		internal IDetailContract GetSourceContract() { return (_contract as IDetailContract); }

		#endregion
}
}
