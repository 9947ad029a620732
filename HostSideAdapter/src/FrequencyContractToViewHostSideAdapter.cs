using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IFrequencyContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class FrequencyContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.Frequency
	{
		/// <summary>
		/// The contract behind this view; every property call goes through to it.
		/// </summary>
		IFrequencyContract _contract;
		/// <summary>
		/// Holding a ContractHandle keeps the contract's lifetime token for as long as this view
		/// lives.
		/// </summary>
		ContractHandle _handle;

		public FrequencyContractToViewHostSideAdapter(IFrequencyContract contract)
		{
			this._contract = contract;
			// Taken in the constructor so the contract cannot be released while the view is in
			// use.
			this._handle = new ContractHandle(contract);
		}

		#region Properties

		public override string PaymentFrequency	
		{
			get  { return _contract.PaymentFrequency;  }
			set  { _contract.PaymentFrequency = value; }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~FrequencyContractToViewHostSideAdapter(){}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target IFrequencyContract passed to the constructor.
		/// This access is allowed to allow us to cooperative FrequencyContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IFrequencyContract without crossing any remoting boundaries.
		/// </summary>
		internal IFrequencyContract GetSourceContract() { return (_contract as IFrequencyContract); }

		#endregion
	}
}
