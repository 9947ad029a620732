using System.AddIn.Pipeline;

namespace HostSideAdapter
{
	/// <summary>
	/// This is to be put in the adapter dll's SegmentHostSideAdapter  assembly
	/// An adapter is required between the Pipeline Segment and the Client Application.
	/// This is because the Pipeline wants the Segment to work with contract interfaces 
	/// e.g. IEmployerContract, but the Client will want a view object instance. This adapter 
	/// performs the pipeline object marshalling
	/// </summary>
	public class EmployerViewToContractHostSideAdapter : ContractBase, ExportContract.IEmployerContract
	{
		/// <summary>
		/// The reference number passes straight through to this view; nothing is stored here.
		/// </summary>
		LorvaTro.HostViewAdapter.Employer _view;

		/// <summary>
		/// No null check is made; a null view fails when the property is first used.
		/// </summary>
		public EmployerViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.Employer view)
		{
			this._view = view;
		}

		public virtual string NESTEmployerReferenceNumber	
		{
			get  { return _view.NESTEmployerReferenceNumber;  }
			set  { _view.NESTEmployerReferenceNumber = value; }
		}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target LorvaTro.HostViewAdapter.Employer passed to the constructor.
		/// This access is allowed to allow us to cooperative LorvaTro.HostViewAdapter.Employer objects generated 
		/// by the adapters that produced the IEmployerContract without crossing any remoting boundaries.
		/// </summary>
		internal LorvaTro.HostViewAdapter.Employer GetSourceView() { return _view; }
		#endregion
	}
}
