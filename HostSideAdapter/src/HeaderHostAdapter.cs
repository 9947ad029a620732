/*
 * Converts IHeaderContract to and from the host Header view, handing back the original object when
 * given one of its own in-domain adapters.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
public class HeaderHostAdapter
{
	internal static LorvaTro.HostViewAdapter.Header ContractToViewAdapter(IHeaderContract contract)
	{
		if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
			 contract.GetType().Equals(typeof(HeaderViewToContractHostSideAdapter))) 
		{
			return ((HeaderViewToContractHostSideAdapter)contract).GetSourceView();
		}

		return new HeaderContractToViewHostSideAdapter(contract);
	}
	
	internal static IHeaderContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Header view)
	{
		// GetType().Equals matches the exact class, so a subclass of
		// HeaderContractToViewHostSideAdapter is wrapped again rather than unwrapped.
		if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
			view.GetType().Equals(typeof(HeaderContractToViewHostSideAdapter))) 
		{
			return ((HeaderContractToViewHostSideAdapter)view).GetSourceContract();
		}

		return new HeaderViewToContractHostSideAdapter(view);
	}
}
}
