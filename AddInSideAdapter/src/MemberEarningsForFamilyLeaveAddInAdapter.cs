/*
 * Moves MemberEarningsForFamilyLeave objects between view and contract form for the parent
 * adapters. Each direction first checks whether its input is the opposite adapter, living in this
 * AppDomain. If it is, the object underneath is returned; otherwise a new adapter is created.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	public class MemberEarningsForFamilyLeaveAddInAdapter
	{
		
		internal static MemberEarningsForFamilyLeave ContractToViewAdapter(IMemberEarningsForFamilyLeaveContract contract)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(contract))
			{
				// Unwrapping here means a view that was sent out as a contract comes back as the
				// same view.
				if (contract.GetType().Equals(typeof(MemberEarningsForFamilyLeaveViewToContractAddInAdapter)))
				{
					return ((MemberEarningsForFamilyLeaveViewToContractAddInAdapter)(contract)).GetSourceView();
				}
			}
			return new MemberEarningsForFamilyLeaveContractToViewAddInAdapter(contract);
		}
		
		internal static IMemberEarningsForFamilyLeaveContract ViewToContractAdapter(MemberEarningsForFamilyLeave view)
		{
			if (!RemotingServices.IsObjectOutOfAppDomain(view))
			{
				// The type comparison is exact; a subclass of the adapter is not unwrapped.
				if (view.GetType().Equals(typeof(MemberEarningsForFamilyLeaveContractToViewAddInAdapter)))
				{
					return ((MemberEarningsForFamilyLeaveContractToViewAddInAdapter)(view)).GetSourceContract();
				}
			}
			// A fresh wrapper is built on each call, so repeated conversions of one view produce
			// separate contract objects.
			return new MemberEarningsForFamilyLeaveViewToContractAddInAdapter(view);
		}
	}
}
