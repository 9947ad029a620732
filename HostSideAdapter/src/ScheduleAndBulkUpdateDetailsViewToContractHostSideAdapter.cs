using System;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IScheduleAndBulkUpdateDetailsContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class ScheduleAndBulkUpdateDetailsViewToContractHostSideAdapter : ContractBase, IScheduleAndBulkUpdateDetailsContract
	{
		/// <summary>
		/// All members read and write through this view; the contract keeps no copy of its own.
		/// </summary>
		LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails _view;

		/// <summary>
		/// The view is not checked for null here, so a null one fails only when a property is used.
		/// </summary>
		public ScheduleAndBulkUpdateDetailsViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails view)
		{
			this._view = view;
		}

		public virtual bool BulkUpdateToNoContributionDueFlag	
		{
			get  { return _view.BulkUpdateToNoContributionDueFlag;  }
			set  { _view.BulkUpdateToNoContributionDueFlag = value; }
		}

		/// <summary>
		/// The nullable flag travels separately from the bool so an unset value is not turned into
		/// false.
		/// </summary>
		public virtual bool? _bulkUpdateToNoContributionDueFlag	
		{
			get  { return _view._bulkUpdateToNoContributionDueFlag;  }
			set  { _view._bulkUpdateToNoContributionDueFlag = value; }
		}

		public virtual DateTime DueDate	
		{
			get  { return _view.DueDate;  }
			set  { _view.DueDate = value; }
		}

		public virtual DateTime EarningsPeriodEndDate	
		{
			get  { return _view.EarningsPeriodEndDate;  }
			set  { _view.EarningsPeriodEndDate = value; }
		}

		public virtual DateTime EarningsPeriodStartDate	
		{
			get  { return _view.EarningsPeriodStartDate;  }
			set  { _view.EarningsPeriodStartDate = value; }
		}


		#region Helpers for getting the contract behind the real view
		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails objects generated 
		/// by the adapters that produced the IScheduleAndBulkUpdateDetailsContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails GetSourceView() { return _view; }
		#endregion
	}
}
