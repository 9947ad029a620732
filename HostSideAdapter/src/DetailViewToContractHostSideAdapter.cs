using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IDetailContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class DetailViewToContractHostSideAdapter : ContractBase, IDetailContract
	{
		/// <summary>
		/// Each nested member, schedule and reasons object is converted on every access; only the
		/// view is stored.
		/// </summary>
		LorvaTro.HostViewAdapter.Detail _view;

		public DetailViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.Detail view)
		{
			this._view = view;
		}

		/// <summary>
		/// Conversion goes through MemberHostAdapter, so a member contract made here from a host
		/// view comes back as that same view when set.
		/// </summary>
		public virtual IMemberContract Member	
		{
			get  { return MemberHostAdapter.ViewToContractAdapter(_view.Member);  }
			set  { _view.Member = MemberHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual IScheduleContract Schedule	
		{
			get  { return ScheduleHostAdapter.ViewToContractAdapter(_view.Schedule);  }
			set  { _view.Schedule = ScheduleHostAdapter.ContractToViewAdapter(value); }
		}

		/// <summary>
		/// ContributionReasonsRelatedFields is converted through its own host adapter in both
		/// directions.
		/// </summary>
		public virtual IContributionReasonsRelatedFieldsContract ContributionReasonsRelatedFields	
		{
			get  { return ContributionReasonsRelatedFieldsHostAdapter.ViewToContractAdapter(_view.ContributionReasonsRelatedFields);  }
			set  { _view .ContributionReasonsRelatedFields = ContributionReasonsRelatedFieldsHostAdapter.ContractToViewAdapter(value); }
		}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.Detail passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.Detail objects generated 
		/// by the adapters that produced the IDetailContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.Detail GetSourceView() { return _view; }

		#endregion
	}
}
