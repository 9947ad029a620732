/*
 * Adapts a new or second group's contribution figures between the host view
 * NewOrSecondGroupContributions and INewOrSecondGroupContributionsContract. These figures are
 * pensionable earnings plus the employer and member contributions. The contract-to-view wrapper
 * subclasses the view and forwards to the contract. The view-to-contract wrapper derives from
 * ContractBase and forwards to the view. NewOrSecondGroupContributionsHostAdapter picks which
 * wrapper to build, and it returns the underlying object when asked to convert a wrapper back in
 * the same domain.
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
    /// Lets host code treat a contract, local or proxied from another domain, as a
    /// NewOrSecondGroupContributions view with no copy of the figures taken.
    /// </summary>
    public class NewOrSecondGroupContributionsContractToViewHostSideAdapter : NewOrSecondGroupContributions
    {
        private INewOrSecondGroupContributionsContract _contract;
        /// <summary>
        /// The handle's lifetime token keeps the contract's add-in side object alive while this
        /// adapter is reachable.
        /// </summary>
        private ContractHandle _handle;
        public NewOrSecondGroupContributionsContractToViewHostSideAdapter(INewOrSecondGroupContributionsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~NewOrSecondGroupContributionsContractToViewHostSideAdapter()
        {
        }

        /// <summary>
        /// The three figures are independent doubles. Nothing here checks that the contributions
        /// relate to pensionable earnings, and no rounding is applied on the way through.
        /// </summary>
        public override double PensionableEarnings
        {
            get
            {
                return _contract.PensionableEarnings;
            }
            set
            {
                _contract.PensionableEarnings = value;
            }
        }

        public override double EmployerContribution
        {
            get
            {
                return _contract.EmployerContribution;
            }
            set
            {
                _contract.EmployerContribution = value;
            }
        }

        public override double MemberContribution
        {
            get
            {
                return _contract.MemberContribution;
            }
            set
            {
                _contract.MemberContribution = value;
            }
        }
        /// <summary>
        /// Gives NewOrSecondGroupContributionsHostAdapter the wrapped contract, so converting this
        /// view back does not add a second layer.
        /// </summary>
        internal INewOrSecondGroupContributionsContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class NewOrSecondGroupContributionsHostAdapter
    {
        /// <summary>
        /// Unwraps only when the contract is a
        /// NewOrSecondGroupContributionsViewToContractHostSideAdapter of exactly that type and in
        /// this domain. In that case the caller gets back the same view object that was originally
        /// converted, and later writes through it reach the same instance.
        /// </summary>
        internal static NewOrSecondGroupContributions ContractToViewAdapter(INewOrSecondGroupContributionsContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(NewOrSecondGroupContributionsViewToContractHostSideAdapter))
               )
            {
                return ((NewOrSecondGroupContributionsViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new NewOrSecondGroupContributionsContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Mirror of ContractToViewAdapter: a local
        /// NewOrSecondGroupContributionsContractToViewHostSideAdapter returns its source contract,
        /// and any other view is wrapped anew on each call.
        /// </summary>
        internal static INewOrSecondGroupContributionsContract ViewToContractAdapter(NewOrSecondGroupContributions view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(NewOrSecondGroupContributionsContractToViewHostSideAdapter))
               )
            {
                return ((NewOrSecondGroupContributionsContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new NewOrSecondGroupContributionsViewToContractHostSideAdapter(view);
            }
        }
    }
    
    /// <summary>
    /// ContractBase supplies the IContract lifetime handling needed for this object to be passed
    /// across the add-in boundary.
    /// </summary>
    public class NewOrSecondGroupContributionsViewToContractHostSideAdapter : ContractBase, INewOrSecondGroupContributionsContract
    {
        private NewOrSecondGroupContributions _view;
        public NewOrSecondGroupContributionsViewToContractHostSideAdapter(NewOrSecondGroupContributions view)
        {
            _view = view;
        }
        /// <summary>
        /// Reads and writes land on the wrapped view directly, so the add-in sees the host's
        /// current values rather than a snapshot.
        /// </summary>
        public virtual System.Double PensionableEarnings
        {
            get
            {
                return _view.PensionableEarnings;
            }
            set
            {
            
                _view.PensionableEarnings = value;
            }
        }
        public virtual System.Double EmployerContribution
        {
            get
            {
                return _view.EmployerContribution;
            }
            set
            {
            
                _view.EmployerContribution = value;
            }
        }
        public virtual System.Double MemberContribution
        {
            get
            {
                return _view.MemberContribution;
            }
            set
            {
            
                _view.MemberContribution = value;
            }
        }
        internal NewOrSecondGroupContributions GetSourceView()
        {
            return _view;
        }
    }
}
