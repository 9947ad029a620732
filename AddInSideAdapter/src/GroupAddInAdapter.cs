/*
 * Converts Group objects between view and contract form, unwrapping an existing adapter when it
 * can. A round trip therefore returns the original object rather than an adapter of an adapter.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class GroupAddInAdapter
	{
		
		internal static Group ContractToViewAdapter(IGroupContract contract)
		{
			// Unwrapping is tried only for objects in this AppDomain; anything out of domain is
			// always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				// The type must match exactly, so a subclass of the adapter gets wrapped instead
				// of unwrapped.
				if (contract.GetType().Equals(typeof(GroupViewToContractAddInAdapter)))
				{
					return ((GroupViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new GroupContractToViewAddInAdapter(contract);
		}
		
		internal static IGroupContract ViewToContractAdapter(Group view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				if (view.GetType().Equals(typeof(GroupContractToViewAddInAdapter)))
				{
					return ((GroupContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new GroupViewToContractAddInAdapter(view);
		}
	}
}
