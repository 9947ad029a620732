/*
 * Converts Schedule objects between view and contract form. An input that is the opposite local
 * adapter is unwrapped to its original object; anything else gets a new adapter.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class ScheduleAddInAdapter
	{
		
		internal static Schedule ContractToViewAdapter(IScheduleContract contract)
		{
			// An out-of-domain contract is never unwrapped and always gets a new view adapter.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				if (contract.GetType().Equals(typeof(ScheduleViewToContractAddInAdapter)))
				{
					return ((ScheduleViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new ScheduleContractToViewAddInAdapter(contract);
		}
		
		internal static IScheduleContract ViewToContractAdapter(Schedule view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// The type match is exact, so a subclass of the adapter is wrapped instead of
				// unwrapped.
				if (view.GetType().Equals(typeof(ScheduleContractToViewAddInAdapter)))
				{
					return ((ScheduleContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			return new ScheduleViewToContractAddInAdapter(view);
		}
	}
}
