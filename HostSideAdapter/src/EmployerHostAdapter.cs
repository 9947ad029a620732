/*
 * Maps IEmployerContract to the host Employer view and back, each method first checking for its
 * opposite adapter so that a round trip returns the starting object.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
	public class EmployerHostAdapter
	{
		internal static LorvaTro.HostViewAdapter.Employer ContractToViewAdapter(IEmployerContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
				contract.GetType().Equals(typeof(EmployerViewToContractHostSideAdapter))) 
			{
				return ((EmployerViewToContractHostSideAdapter)contract).GetSourceView();
			}

			return new EmployerContractToViewHostSideAdapter(contract);
		}
	
		internal static IEmployerContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Employer view)
		{
			// Example: view E passed through ViewToContractAdapter yields adapter W;
			// ContractToViewAdapter(W) then returns E itself rather than a wrapper of W.
			if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
				view.GetType().Equals(typeof(EmployerContractToViewHostSideAdapter))) 
			{
				return ((EmployerContractToViewHostSideAdapter)view).GetSourceContract();
			}

			return new EmployerViewToContractHostSideAdapter(view);
		}
}
}
