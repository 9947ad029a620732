using System.AddIn.Pipeline;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IPaymentSourceContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class PaymentSourceViewToContractHostSideAdapter : ContractBase, ExportContract.IPaymentSourceContract
	{
		/// <summary>
		/// The name property reads and writes through this view; nothing is cached.
		/// </summary>
		LorvaTro.HostViewAdapter.PaymentSource _view;

		/// <summary>
		/// The view is taken as given, with no null check; a null one fails on first access.
		/// </summary>
		public PaymentSourceViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.PaymentSource view)
		{
			this._view = view;
		}

		public virtual string PaymentSourceName	
		{
			get  { return _view.PaymentSourceName;  }
			set  { _view.PaymentSourceName = value; }
		}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.PaymentSource passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.PaymentSource objects generated 
		/// by the adapters that produced the IPaymentSourceContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.PaymentSource GetSourceView() { return _view; }
		#endregion
	}
}
