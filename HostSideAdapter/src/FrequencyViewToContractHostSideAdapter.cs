using System.AddIn.Pipeline;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IFrequencyContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class FrequencyViewToContractHostSideAdapter : ContractBase, ExportContract.IFrequencyContract
	{
		/// <summary>
		/// The string property is passed straight through to this view; the adapter stores nothing
		/// else.
		/// </summary>
		LorvaTro.HostViewAdapter.Frequency _view;

		/// <summary>
		/// No null check is made; a null view fails on first access to PaymentFrequency.
		/// </summary>
		public FrequencyViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.Frequency view)
		{
			this._view = view;
		}

		public virtual string PaymentFrequency	
		{
			get  { return _view.PaymentFrequency;  }
			set  { _view.PaymentFrequency = value; }
		}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.Frequency passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.Frequency objects generated 
		/// by the adapters that produced the IFrequencyContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.Frequency GetSourceView() { return _view; }
		#endregion
	}
}
