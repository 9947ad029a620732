using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IHeaderContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class HeaderViewToContractHostSideAdapter : ContractBase, IHeaderContract
	{
		/// <summary>
		/// The nested objects are converted on every access; this view is the only state kept.
		/// </summary>
		LorvaTro.HostViewAdapter.Header _view;

		public HeaderViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.Header view)
		{
			this._view = view;
		}

		/// <summary>
		/// Each get wraps or unwraps the employer through EmployerHostAdapter, so repeated reads
		/// need not return the same contract instance.
		/// </summary>
		public virtual IEmployerContract Employer	
		{
			get  { return EmployerHostAdapter.ViewToContractAdapter(_view.Employer);  }
			// An employer contract made here from a host view is set back as that original view.
			set  { _view.Employer = EmployerHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual IPaymentSourceContract PaymentSource	
		{
			get  { return PaymentSourceHostAdapter.ViewToContractAdapter(_view.PaymentSource);  }
			set  { _view.PaymentSource = PaymentSourceHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual IFrequencyContract Frequency	
		{
			get  { return FrequencyHostAdapter.ViewToContractAdapter(_view.Frequency);  }
			set  { _view.Frequency = FrequencyHostAdapter.ContractToViewAdapter(value); }
		}

		public virtual IScheduleAndBulkUpdateDetailsContract ScheduleAndBulkUpdateDetails	
		{
			get  { return ScheduleAndBulkUpdateDetailsHostAdapter.ViewToContractAdapter(_view.ScheduleAndBulkUpdateDetails);  }
			set  { _view.ScheduleAndBulkUpdateDetails = ScheduleAndBulkUpdateDetailsHostAdapter.ContractToViewAdapter(value); }
		}

		/// <summary>
		/// The pension reference details cross through their own host adapter, like the other
		/// nested objects.
		/// </summary>
		public virtual IPensionRefFieldsContract PensionRefDetails	
		{
			get  { return PensionRefDetailsHostAdapter.ViewToContractAdapter(_view.PensionRefDetails);  }
			set  { _view .PensionRefDetails = PensionRefDetailsHostAdapter.ContractToViewAdapter(value); }
		}

		#region Helpers for getting the contract behind the real view
		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.Header passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.Header objects generated 
		/// by the adapters that produced the IHeaderContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.Header GetSourceView() { return _view; }
		#endregion
	}
}
