using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
	/// <summary>
	///  This is to be put in the adapter dll's SegmentHostSideAdapter assembly
	///  An adapter is required between the Pipeline Segment and the Client Application.
	///  This is because the Pipeline wants the Segment to work with contract interfaces 
	///  e.g. IHeaderContract, but the Client will want a view object instance. This adapter 
	///  performs the pipeline object marshalling
	/// </summary>
	public class HeaderContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.Header
	{
		/// <summary>
		/// The contract behind this header view; each nested object is fetched from it afresh on
		/// every get.
		/// </summary>
		IHeaderContract _contract;
		/// <summary>
		/// The handle holds the contract's lifetime token for as long as this view is alive.
		/// </summary>
		ContractHandle _handle;

		public HeaderContractToViewHostSideAdapter(IHeaderContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

		#region Properties

		/// <summary>
		/// Each get goes through EmployerHostAdapter, so a nested contract that came from a host
		/// view returns that view, and any other gets a new wrapper each time.
		/// </summary>
		public override LorvaTro.HostViewAdapter.Employer Employer	
		{
			get  { return EmployerHostAdapter.ContractToViewAdapter(_contract.Employer);  }
			// Setting turns the view back into a contract first, so an employer view that wraps a
			// contract hands over that original contract.
			set  { _contract.Employer = EmployerHostAdapter.ViewToContractAdapter(value); }
		}

		public override LorvaTro.HostViewAdapter.PaymentSource PaymentSource	
		{
			get  { return PaymentSourceHostAdapter.ContractToViewAdapter(_contract.PaymentSource);  }
			set  { _contract.PaymentSource = PaymentSourceHostAdapter.ViewToContractAdapter(value); }
		}

		public override LorvaTro.HostViewAdapter.Frequency Frequency	
		{
			get  { return FrequencyHostAdapter.ContractToViewAdapter(_contract.Frequency);  }
			set  { _contract.Frequency = FrequencyHostAdapter.ViewToContractAdapter(value); }
		}

		public override LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails ScheduleAndBulkUpdateDetails	
		{
			get  { return ScheduleAndBulkUpdateDetailsHostAdapter.ContractToViewAdapter(_contract.ScheduleAndBulkUpdateDetails);  }
			set  { _contract.ScheduleAndBulkUpdateDetails = ScheduleAndBulkUpdateDetailsHostAdapter.ViewToContractAdapter(value); }
		}

		/// <summary>
		/// PensionRefDetails is passed through its own host adapter, in the same way as the other
		/// nested objects.
		/// </summary>
		public override LorvaTro.HostViewAdapter.PensionRefDetails PensionRefDetails	
		{
			get  { return PensionRefDetailsHostAdapter.ContractToViewAdapter(_contract.PensionRefDetails);  }
			set  { _contract.PensionRefDetails = PensionRefDetailsHostAdapter.ViewToContractAdapter(value); }
		}

		#endregion

		/// <summary>
		/// The finalizer does no work of its own.
		/// </summary>
		~HeaderContractToViewHostSideAdapter(){}

 		#region Helpers for getting the contract behind the real view
 
 		/// <summary>
		/// Return the target IHeaderContract passed to the constructor.
		/// This access is allowed to allow us to cooperative HeaderContractToViewHostSideAdapter objects generated 
		/// by the adapters that produced the IHeaderContract without crossing any remoting boundaries.
		/// </summary>
		internal IHeaderContract GetSourceContract() { return (_contract as IHeaderContract); }

		#endregion
}
}
