/*
 * Converts IFrequencyContract to the host Frequency view and back, unwrapping its own adapters
 * when they come back to it in this AppDomain.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
	public class FrequencyHostAdapter
	{
		internal static LorvaTro.HostViewAdapter.Frequency ContractToViewAdapter(IFrequencyContract contract)
		{
			// The && short-circuits, so the exact-type test only runs for in-domain objects; a
			// remote proxy always gets a new FrequencyContractToViewHostSideAdapter.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
				contract.GetType().Equals(typeof(FrequencyViewToContractHostSideAdapter))) 
			{
				return ((FrequencyViewToContractHostSideAdapter)contract).GetSourceView();
			}

			return new FrequencyContractToViewHostSideAdapter(contract);
		}
	
		internal static IFrequencyContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Frequency view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
				view.GetType().Equals(typeof(FrequencyContractToViewHostSideAdapter))) 
			{
				return ((FrequencyContractToViewHostSideAdapter)view).GetSourceContract();
			}

			return new FrequencyViewToContractHostSideAdapter(view);
		}
	}
}
