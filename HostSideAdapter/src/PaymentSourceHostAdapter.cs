/*
 * Converts IPaymentSourceContract to the host PaymentSource view and back; the Header and Member
 * adapters call it for their PaymentSource properties on every access.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
	public class PaymentSourceHostAdapter
	{
		internal static LorvaTro.HostViewAdapter.PaymentSource ContractToViewAdapter(IPaymentSourceContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
				contract.GetType().Equals(typeof(PaymentSourceViewToContractHostSideAdapter))) 
			{
				return ((PaymentSourceViewToContractHostSideAdapter)contract).GetSourceView();
			}

			return new PaymentSourceContractToViewHostSideAdapter(contract);
		}
	
		internal static IPaymentSourceContract ViewToContractAdapter(LorvaTro.HostViewAdapter.PaymentSource view)
		{
			// A view that already wraps a contract is unwrapped, so the contract side gets the
			// original contract back instead of a wrapper around a wrapper.
			if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
				view.GetType().Equals(typeof(PaymentSourceContractToViewHostSideAdapter))) 
			{
				return ((PaymentSourceContractToViewHostSideAdapter)view).GetSourceContract();
			}

			return new PaymentSourceViewToContractHostSideAdapter(view);
		}
}
}
