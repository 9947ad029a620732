using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IPaymentSourceContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class PaymentSourceContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.PaymentSource
	{
		/// <summary>
		/// Every property call on this view goes through to this contract.
		/// </summary>
		IPaymentSourceContract _contract;
		/// <summary>
		/// The ContractHandle holds the contract's lifetime token so it outlives calls made across
		/// the boundary.
		/// </summary>
		ContractHandle _handle;

		public PaymentSourceContractToViewHostSideAdapter(IPaymentSourceContract contract)
		{
			this._contract = contract;
			// Taken at construction so the contract is held for the whole life of the view.
			this._handle = new ContractHandle(contract);
		}

		#region Properties

		public override string PaymentSourceName	
		{
			get  { return _contract.PaymentSourceName;  }
			set  { _contract.PaymentSourceName = value; }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~PaymentSourceContractToViewHostSideAdapter(){}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target IPaymentSourceContract passed to the constructor.
		/// This access is allowed to allow us to cooperative PaymentSourceContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IPaymentSourceContract without crossing any remoting boundaries.
		/// </summary>
		internal IPaymentSourceContract GetSourceContract() { return (_contract as IPaymentSourceContract); }

		#endregion
}
}
