/*
 * Converts between IDetailContract and the host Detail view in both directions, reusing the object
 * behind an existing adapter instead of wrapping an adapter in another.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
public class DetailHostAdapter
{
	internal static LorvaTro.HostViewAdapter.Detail ContractToViewAdapter(IDetailContract contract)
	{
		// Only an in-domain object of exactly DetailViewToContractHostSideAdapter is unwrapped;
		// anything else, remote proxies included, gets a fresh adapter.
		if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
			 contract.GetType().Equals(typeof(DetailViewToContractHostSideAdapter))) 
		{
			return ((DetailViewToContractHostSideAdapter)contract).GetSourceView();
		}

		return new DetailContractToViewHostSideAdapter(contract);
	}
	
	internal static IDetailContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Detail view)
	{
		if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
			view.GetType().Equals(typeof(DetailContractToViewHostSideAdapter))) 
		{
			return ((DetailContractToViewHostSideAdapter)view).GetSourceContract();
		}

		return new DetailViewToContractHostSideAdapter(view);
	}
}
}
