/*
 * Converts IScheduleAndBulkUpdateDetailsContract to the host ScheduleAndBulkUpdateDetails view and
 * back; the Header adapters use it for their ScheduleAndBulkUpdateDetails property in both
 * directions.
 */
using System;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Runtime.Remoting;
using ExportContract;

namespace HostSideAdapter
{
public class ScheduleAndBulkUpdateDetailsHostAdapter
{
	internal static LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails ContractToViewAdapter(IScheduleAndBulkUpdateDetailsContract contract)
	{
		// Unwrap only when the object is local and exactly the view-to-contract adapter; the
		// caller then gets the view it first supplied.
		if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
			 contract.GetType().Equals(typeof(ScheduleAndBulkUpdateDetailsViewToContractHostSideAdapter))) 
		{
			return ((ScheduleAndBulkUpdateDetailsViewToContractHostSideAdapter)contract).GetSourceView();
		}

		return new ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter(contract);
	}
	
	internal static IScheduleAndBulkUpdateDetailsContract ViewToContractAdapter(LorvaTro.HostViewAdapter.ScheduleAndBulkUpdateDetails view)
	{
		if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
			view.GetType().Equals(typeof(ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter))) 
		{
			return ((ScheduleAndBulkUpdateDetailsContractToViewHostSideAdapter)view).GetSourceContract();
		}

		// Any other view, including a remote one, gets a new adapter on every call, so two calls
		// with the same view return different objects.
		return new ScheduleAndBulkUpdateDetailsViewToContractHostSideAdapter(view);
	}
}
}
