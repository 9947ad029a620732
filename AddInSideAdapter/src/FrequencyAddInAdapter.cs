/*
 * Converts the Frequency type between its contract form and its add-in view form, in both
 * directions. A static pair of factory methods chooses between two wrapper classes, and each
 * wrapper forwards PaymentFrequency to the object it wraps. Before wrapping, each factory checks
 * whether its argument is already a local wrapper of the opposite kind. If it is, the factory
 * returns the inner object, so a Frequency sent across and back comes out as the same instance.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
	public class FrequencyAddInAdapter
	{
		/// <summary>
		/// Returns the wrapped view when the contract is a local view-to-contract wrapper.
		/// Otherwise it builds a new view wrapper, so two calls on the same contract give two
		/// distinct objects.
		/// </summary>
		internal static AddInView.Frequency ContractToViewAdapter(ExportContract.IFrequencyContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				// This is an exact type match, so a subclass of the wrapper is wrapped again
				// rather than unwrapped.
				if (contract.GetType().Equals(typeof(FrequencyViewToContractAddInAdapter)))
				{
					return ((FrequencyViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new FrequencyContractToViewAddInAdapter(contract);
		}
		
		/// <summary>
		/// Mirror of ContractToViewAdapter: a local contract-to-view wrapper yields its inner
		/// contract, and any other view gets a new contract wrapper.
		/// </summary>
		internal static ExportContract.IFrequencyContract ViewToContractAdapter(AddInView.Frequency view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(FrequencyContractToViewAddInAdapter)))
				{
					return ((FrequencyContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new FrequencyViewToContractAddInAdapter(view);
		}
	}
	
	[AddInAdapter()]
	public class FrequencyContractToViewAddInAdapter : AddInView.Frequency
	{
		private ExportContract.IFrequencyContract _contract;
		private ContractHandle _handle;
		
		public FrequencyContractToViewAddInAdapter(ExportContract.IFrequencyContract contract)
		{
			this._contract = contract;
			// The ContractHandle acquires a lifetime token on the contract, and its release is
			// tied to the handle, so the contract stays usable while this adapter holds it.
			this._handle = new ContractHandle(contract);
		}
		
		~FrequencyContractToViewAddInAdapter()
		{
		}
		
		public override string PaymentFrequency
		{
			get
			{
				return this._contract.PaymentFrequency;
			}
			set
			{
				this._contract.PaymentFrequency = value;
			}
		}
		
		internal IFrequencyContract GetSourceContract()
		{
			return _contract;
		}
	}
	
	/// <summary>
	/// Exposes an add-in view as a contract. ContractBase supplies the IContract lifetime support
	/// needed to pass it through the pipeline.
	/// </summary>
	public class FrequencyViewToContractAddInAdapter : ContractBase, ExportContract.IFrequencyContract
	{
		private AddInView.Frequency _view;
		
		public FrequencyViewToContractAddInAdapter(AddInView.Frequency view)
		{
			this._view = view;
		}
		
		public virtual string PaymentFrequency
		{
			get
			{
				return this._view.PaymentFrequency;
			}
			set
			{
				this._view.PaymentFrequency = value;
			}
		}
		
		internal AddInView.Frequency GetSourceView()
		{
			return _view;
		}
	}
}
