/*
 * Converts SecondEnrolmentContributions objects between view and contract form for the
 * ContributionReasonsRelatedFields adapters. Each direction returns the original object when it is
 * given its own opposite adapter from this AppDomain. Otherwise it wraps the input in a new
 * adapter, so round trips never stack wrappers.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class SecondEnrolmentContributionsAddInAdapter
	{
		
		internal static SecondEnrolmentContributions ContractToViewAdapter(ISecondEnrolmentContributionsContract contract)
		{
			// An out-of-domain contract skips the unwrapping test and is always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(SecondEnrolmentContributionsViewToContractAddInAdapter)))
				{
					return ((SecondEnrolmentContributionsViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new SecondEnrolmentContributionsContractToViewAddInAdapter(contract);
		}
		
		internal static ISecondEnrolmentContributionsContract ViewToContractAdapter(SecondEnrolmentContributions view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// Exact type comparison; a derived adapter class is not unwrapped.
				if (view.GetType().Equals(typeof(SecondEnrolmentContributionsContractToViewAddInAdapter)))
				{
					return ((SecondEnrolmentContributionsContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			// Builds a new wrapper on each call; no adapter is cached per view.
			return new SecondEnrolmentContributionsViewToContractAddInAdapter(view);
		}
	}
}
