using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IEmployerContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class EmployerContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.Employer
	{
		/// <summary>
		/// Every property call on this view goes through to this contract.
		/// </summary>
		IEmployerContract _contract;
		/// <summary>
		/// The handle keeps the contract's lifetime token while this view is reachable.
		/// </summary>
		ContractHandle _handle;

		public EmployerContractToViewHostSideAdapter(IEmployerContract contract)
		{
			this._contract = contract;
			// Taken at construction so the contract is held for as long as the view exists.
			this._handle = new ContractHandle(contract);
		}

		#region Properties

		public override string NESTEmployerReferenceNumber	
		{
			get  { return _contract.NESTEmployerReferenceNumber;  }
			set  { _contract.NESTEmployerReferenceNumber = value; }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~EmployerContractToViewHostSideAdapter(){}

		#region Helpers for getting the contract behind the real view

		/// <summary>
		/// Return the target IEmployerContract passed to the constructor.
		/// This access is allowed to allow us to cooperative EmployerContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IEmployerContract without crossing any remoting boundaries.
		/// </summary>
		internal IEmployerContract GetSourceContract() { return (_contract as IEmployerContract); }

		#endregion
}
}
