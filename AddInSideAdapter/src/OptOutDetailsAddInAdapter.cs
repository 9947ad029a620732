/*
 * Converts OptOutDetails objects between view and contract form. It returns the original object
 * when it is given one of its own local adapters, and otherwise builds a new adapter around the
 * input.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class OptOutDetailsAddInAdapter
	{
		
		internal static OptOutDetails ContractToViewAdapter(IOptOutDetailsContract contract)
		{
			// Unwrapping applies only to objects in this AppDomain; an out-of-domain contract is
			// always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(OptOutDetailsViewToContractAddInAdapter)))
				{
					return ((OptOutDetailsViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new OptOutDetailsContractToViewAddInAdapter(contract);
		}
		
		internal static IOptOutDetailsContract ViewToContractAdapter(OptOutDetails view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// Only the exact contract-to-view adapter type is unwrapped.
				if (view.GetType().Equals(typeof(OptOutDetailsContractToViewAddInAdapter)))
				{
					return ((OptOutDetailsContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new OptOutDetailsViewToContractAddInAdapter(view);
		}
	}
}
