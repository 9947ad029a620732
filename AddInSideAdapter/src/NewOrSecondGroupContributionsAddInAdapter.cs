/*
 * Converts NewOrSecondGroupContributions objects between view and contract form for the
 * ContributionReasonsRelatedFields adapters. A matching local adapter is unwrapped to the object
 * it holds, so the view and contract sides never build adapter chains. Every other input gets a
 * new adapter.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class NewOrSecondGroupContributionsAddInAdapter
	{
		
		internal static NewOrSecondGroupContributions ContractToViewAdapter(INewOrSecondGroupContributionsContract contract)
		{
			// Out-of-domain contracts bypass the unwrapping test and are always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(NewOrSecondGroupContributionsViewToContractAddInAdapter)))
				{
					return ((NewOrSecondGroupContributionsViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new NewOrSecondGroupContributionsContractToViewAddInAdapter(contract);
		}
		
		internal static INewOrSecondGroupContributionsContract ViewToContractAdapter(NewOrSecondGroupContributions view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// Exact type match only; a derived class of the contract-to-view adapter is
				// treated like any other view.
				if (view.GetType().Equals(typeof(NewOrSecondGroupContributionsContractToViewAddInAdapter)))
				{
					return ((NewOrSecondGroupContributionsContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			// Creates a new wrapper on every call; no cache keeps one adapter per view.
			return new NewOrSecondGroupContributionsViewToContractAddInAdapter(view);
		}
	}
}
