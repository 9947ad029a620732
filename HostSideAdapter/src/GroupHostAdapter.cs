/*
 * Converts group data between the host's Group view and the IGroupContract that crosses the add-in
 * boundary, in both directions. GroupContractToViewHostSideAdapter presents a contract as a Group,
 * and GroupViewToContractHostSideAdapter presents a Group as a contract. GroupHostAdapter chooses
 * between building a new wrapper and unwrapping an existing one. Each property read or write is
 * forwarded straight to the wrapped object, so neither wrapper keeps values of its own.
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
    /// <summary>
    /// Subclasses the abstract Group view so host code can use a contract, which may be a proxy
    /// from another application domain, as an ordinary Group.
    /// </summary>
    public class GroupContractToViewHostSideAdapter : Group
    {
        private IGroupContract _contract;
        /// <summary>
        /// ContractHandle takes a lifetime token on the contract, so the add-in side object stays
        /// alive while this adapter is reachable.
        /// </summary>
        private ContractHandle _handle;
        public GroupContractToViewHostSideAdapter(IGroupContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~GroupContractToViewHostSideAdapter()
        {
        }

        public override string NewOrSecondGroupName
        {
            get
            {
                return _contract.NewOrSecondGroupName;
            }
            set
            {
                _contract.NewOrSecondGroupName = value;
            }
        }

        public override DateTime GroupChangeEffectiveDate
        {
            get
            {
                return _contract.GroupChangeEffectiveDate;
            }
            set
            {
                _contract.GroupChangeEffectiveDate = value;
            }
        }

        public override string GroupName
        {
            get
            {
                return _contract.GroupName;
            }
            set
            {
                _contract.GroupName = value;
            }
        }
        /// <summary>
        /// Lets GroupHostAdapter.ViewToContractAdapter return the original contract instead of
        /// wrapping this adapter a second time.
        /// </summary>
        internal IGroupContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class GroupHostAdapter
    {
        /// <summary>
        /// Unwraps rather than wraps when the contract is a GroupViewToContractHostSideAdapter in
        /// this domain and of exactly that type. A Group that was turned into a contract and passed
        /// back therefore comes out as the same Group object. A cross-domain proxy, or any other
        /// type including a subclass, gets a new wrapper on every call.
        /// </summary>
        internal static Group ContractToViewAdapter(IGroupContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(GroupViewToContractHostSideAdapter))
               )
            {
                return ((GroupViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new GroupContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Mirror of ContractToViewAdapter: a local GroupContractToViewHostSideAdapter yields its
        /// original contract, so a round trip does not stack wrappers.
        /// </summary>
        internal static IGroupContract ViewToContractAdapter(Group view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(GroupContractToViewHostSideAdapter))
               )
            {
                return ((GroupContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new GroupViewToContractHostSideAdapter(view);
            }
        }
    }
    
    /// <summary>
    /// Derives from ContractBase so a host Group can be handed out as an IContract, with lifetime
    /// handling supplied by the base class.
    /// </summary>
    public class GroupViewToContractHostSideAdapter : ContractBase, IGroupContract
    {
        private Group _view;
        public GroupViewToContractHostSideAdapter(Group view)
        {
            _view = view;
        }
        public virtual System.String NewOrSecondGroupName
        {
            get
            {
                return _view.NewOrSecondGroupName;
            }
            set
            {
            
                _view.NewOrSecondGroupName = value;
            }
        }
        public virtual System.DateTime GroupChangeEffectiveDate
        {
            get
            {
                return _view.GroupChangeEffectiveDate;
            }
            set
            {
            
                _view.GroupChangeEffectiveDate = value;
            }
        }
        public virtual System.String GroupName
        {
            get
            {
                return _view.GroupName;
            }
            set
            {
            
                _view.GroupName = value;
            }
        }
        internal Group GetSourceView()
        {
            return _view;
        }
    }
}
