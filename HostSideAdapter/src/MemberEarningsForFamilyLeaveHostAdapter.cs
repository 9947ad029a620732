/*
 * Adapts a member's family-leave earnings figure between the host view
 * MemberEarningsForFamilyLeave and IMemberEarningsForFamilyLeaveContract. One wrapper turns a
 * contract into the view, and the other turns a view into a contract.
 * MemberEarningsForFamilyLeaveHostAdapter chooses between wrapping and unwrapping. The single
 * double property is forwarded on each access and is never copied.
 */
using System;
using System.AddIn.Pipeline;

using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using LorvaTro;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    public class MemberEarningsForFamilyLeaveContractToViewHostSideAdapter : MemberEarningsForFamilyLeave
    {
        private IMemberEarningsForFamilyLeaveContract _contract;
        /// <summary>
        /// ContractHandle holds a lifetime token on the contract, keeping the add-in side object
        /// alive for as long as this adapter is reachable.
        /// </summary>
        private ContractHandle _handle;
        public MemberEarningsForFamilyLeaveContractToViewHostSideAdapter(IMemberEarningsForFamilyLeaveContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~MemberEarningsForFamilyLeaveContractToViewHostSideAdapter()
        {
        }

        /// <summary>
        /// No rounding or conversion is done here: the double comes back exactly as the contract
        /// reports it.
        /// </summary>
        public override double EmployeeEarningsFamilyLeave
        {
            get
            {
                return _contract.EmployeeEarningsFamilyLeave;
            }
            set
            {
                _contract.EmployeeEarningsFamilyLeave = value;
            }
        }
        internal IMemberEarningsForFamilyLeaveContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class MemberEarningsForFamilyLeaveHostAdapter
    {
        /// <summary>
        /// A contract that is really a local
        /// MemberEarningsForFamilyLeaveViewToContractHostSideAdapter is unwrapped to the view it
        /// was built from. The domain check comes first, so a proxy from another domain is always
        /// wrapped afresh rather than unwrapped. The type test is exact, so a subclass is wrapped
        /// too.
        /// </summary>
        internal static MemberEarningsForFamilyLeave ContractToViewAdapter(IMemberEarningsForFamilyLeaveContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(MemberEarningsForFamilyLeaveViewToContractHostSideAdapter))
               )
            {
                return ((MemberEarningsForFamilyLeaveViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new MemberEarningsForFamilyLeaveContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Mirror of ContractToViewAdapter; passing back a view that was built from a contract in
        /// this domain returns that contract itself.
        /// </summary>
        internal static IMemberEarningsForFamilyLeaveContract ViewToContractAdapter(MemberEarningsForFamilyLeave view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(MemberEarningsForFamilyLeaveContractToViewHostSideAdapter))
               )
            {
                return ((MemberEarningsForFamilyLeaveContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new MemberEarningsForFamilyLeaveViewToContractHostSideAdapter(view);
            }
        }
    }
    
    /// <summary>
    /// Derives from ContractBase so a host-side view can be passed out as an IContract whose
    /// lifetime the base class manages.
    /// </summary>
    public class MemberEarningsForFamilyLeaveViewToContractHostSideAdapter : ContractBase, IMemberEarningsForFamilyLeaveContract
    {
        private MemberEarningsForFamilyLeave _view;
        public MemberEarningsForFamilyLeaveViewToContractHostSideAdapter(MemberEarningsForFamilyLeave view)
        {
            _view = view;
        }
        public virtual System.Double EmployeeEarningsFamilyLeave
        {
            get
            {
                return _view.EmployeeEarningsFamilyLeave;
            }
            set
            {
                _view.EmployeeEarningsFamilyLeave = value;
            }
        }
        internal MemberEarningsForFamilyLeave GetSourceView()
        {
            return _view;
        }
    }
}
