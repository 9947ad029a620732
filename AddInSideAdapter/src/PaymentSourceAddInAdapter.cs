/*
 * Converts PaymentSource between contract and add-in view forms. Static factories pick the right
 * wrapper, and each wrapper forwards PaymentSourceName to what it wraps. If the object passed in
 * is a local wrapper of the opposite direction, it is unwrapped, so a round trip returns the
 * original instance rather than a wrapper of a wrapper.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
	public class PaymentSourceAddInAdapter
	{
		/// <summary>
		/// A local PaymentSourceViewToContractAddInAdapter yields its view; anything else,
		/// including a contract from another app domain, gets a new view wrapper.
		/// </summary>
		internal static AddInView.PaymentSource ContractToViewAdapter(ExportContract.IPaymentSourceContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(PaymentSourceViewToContractAddInAdapter)))
				{
					return ((PaymentSourceViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new PaymentSourceContractToViewAddInAdapter(contract);
		}
		
		/// <summary>
		/// A local contract-to-view wrapper gives back its contract; otherwise a new contract
		/// wrapper is built around the view.
		/// </summary>
		internal static ExportContract.IPaymentSourceContract ViewToContractAdapter(AddInView.PaymentSource view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(PaymentSourceContractToViewAddInAdapter)))
				{
					return ((PaymentSourceContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new PaymentSourceViewToContractAddInAdapter(view);
		}
	}
	
	[AddInAdapter()]
	public class PaymentSourceContractToViewAddInAdapter : AddInView.PaymentSource
	{
		private ExportContract.IPaymentSourceContract _contract;
		private ContractHandle _handle;
		
		public PaymentSourceContractToViewAddInAdapter(ExportContract.IPaymentSourceContract contract)
		{
			this._contract = contract;
			// The ContractHandle takes a lifetime token on the contract, held through this
			// adapter's reference to the handle.
			this._handle = new ContractHandle(contract);
		}
		
		~PaymentSourceContractToViewAddInAdapter()
		{
		}
		
		public override string PaymentSourceName
		{
			get
			{
				return this._contract.PaymentSourceName;
			}
			set
			{
				this._contract.PaymentSourceName = value;
			}
		}
		
		internal IPaymentSourceContract GetSourceContract()
		{
			return _contract;
		}
	}
	
	/// <summary>
	/// Exposes the view as a contract, with ContractBase providing IContract lifetime support.
	/// </summary>
	public class PaymentSourceViewToContractAddInAdapter : ContractBase, ExportContract.IPaymentSourceContract
	{
		private AddInView.PaymentSource _view;
		
		public PaymentSourceViewToContractAddInAdapter(AddInView.PaymentSource view)
		{
			this._view = view;
		}
		
		public virtual string PaymentSourceName
		{
			get
			{
				return this._view.PaymentSourceName;
			}
			set
			{
				this._view.PaymentSourceName = value;
			}
		}
		
		internal AddInView.PaymentSource GetSourceView()
		{
			return _view;
		}
	}
}
