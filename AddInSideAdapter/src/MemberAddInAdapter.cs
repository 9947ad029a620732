/*
 * Converts Member objects between view and contract form. When it receives one of its own adapters
 * from this AppDomain it returns the wrapped original object; otherwise it builds a new adapter.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class MemberAddInAdapter
	{
		
		internal static Member ContractToViewAdapter(IMemberContract contract)
		{
			// An out-of-domain contract skips the type check and is always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(MemberViewToContractAddInAdapter)))
				{
					return ((MemberViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new MemberContractToViewAddInAdapter(contract);
		}
		
		internal static IMemberContract ViewToContractAdapter(Member view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// Only an exact MemberContractToViewAddInAdapter is unwrapped; a derived type gets
				// a new wrapper.
				if (view.GetType().Equals(typeof(MemberContractToViewAddInAdapter)))
				{
					return ((MemberContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new MemberViewToContractAddInAdapter(view);
		}
	}
}
