/*
 * Adapts a member's opt-out details between the host view OptOutDetails and
 * IOptOutDetailsContract. These details are a reference number, a received-in-time flag in plain
 * and nullable forms, and two dates. The contract-to-view adapter forwards each member to the
 * contract, and the view-to-contract adapter forwards each member to the view.
 * OptOutDetailsHostAdapter chooses which to build, and it unwraps an adapter that comes back in
 * the same domain so a round trip returns the original object.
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
    /// Presents a contract, which may be a proxy from another domain, as an OptOutDetails view; it
    /// holds no values of its own.
    /// </summary>
    public class OptOutDetailsContractToViewHostSideAdapter : OptOutDetails
    {
        private IOptOutDetailsContract _contract;
        /// <summary>
        /// ContractHandle keeps a lifetime token on the contract for as long as this adapter is
        /// reachable.
        /// </summary>
        private ContractHandle _handle;
        public OptOutDetailsContractToViewHostSideAdapter(IOptOutDetailsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~OptOutDetailsContractToViewHostSideAdapter()
        {
        }

        public override string OptOutReferenceNumber
        {
            get
            {
                return _contract.OptOutReferenceNumber;
            }
            set
            {
                _contract.OptOutReferenceNumber = value;
            }
        }

        /// <summary>
        /// OptOutNoticeReceivedInTime and _optOutNoticeReceivedInTime are separate contract
        /// members. Writing one here does not touch the other, and a null in the nullable form is
        /// passed through as null.
        /// </summary>
        public override bool OptOutNoticeReceivedInTime
        {
            get
            {
                return _contract.OptOutNoticeReceivedInTime;
            }
            set
            {
                _contract.OptOutNoticeReceivedInTime = value;
            }
        }

        public override bool? _optOutNoticeReceivedInTime
        {
            get
            {
                return _contract._optOutNoticeReceivedInTime;
            }
            set
            {
                _contract._optOutNoticeReceivedInTime = value;
            }
        }

        /// <summary>
        /// Both dates are forwarded as DateTime values with no adjustment, and no ordering is
        /// enforced between ContributionsCeasedDate and OptOutDate.
        /// </summary>
        public override DateTime ContributionsCeasedDate
        {
            get
            {
                return _contract.ContributionsCeasedDate;
            }
            set
            {
                _contract.ContributionsCeasedDate = value;
            }
        }

        public override DateTime OptOutDate
        {
            get
            {
                return _contract.OptOutDate;
            }
            set
            {
                _contract.OptOutDate = value;
            }
        }
        /// <summary>
        /// Lets OptOutDetailsHostAdapter.ViewToContractAdapter recover the original contract
        /// instead of wrapping this view again.
        /// </summary>
        internal IOptOutDetailsContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class OptOutDetailsHostAdapter
    {
        /// <summary>
        /// A local OptOutDetailsViewToContractHostSideAdapter of exactly that type is unwrapped to
        /// its source view. A proxy from another domain is always wrapped, because its source view
        /// is not in this domain.
        /// </summary>
        internal static OptOutDetails ContractToViewAdapter(IOptOutDetailsContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(OptOutDetailsViewToContractHostSideAdapter))
               )
            {
                return ((OptOutDetailsViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new OptOutDetailsContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Mirror of ContractToViewAdapter. Example: a view V built over contract C and passed back
        /// here in the same domain yields C, not a new contract adapter around V.
        /// </summary>
        internal static IOptOutDetailsContract ViewToContractAdapter(OptOutDetails view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(OptOutDetailsContractToViewHostSideAdapter))
               )
            {
                return ((OptOutDetailsContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new OptOutDetailsViewToContractHostSideAdapter(view);
            }
        }
    }
    
    /// <summary>
    /// Derives from ContractBase so a host OptOutDetails can be handed to the add-in as an
    /// IContract with base-class lifetime handling.
    /// </summary>
    public class OptOutDetailsViewToContractHostSideAdapter : ContractBase, IOptOutDetailsContract
    {
        private OptOutDetails _view;
        public OptOutDetailsViewToContractHostSideAdapter(OptOutDetails view)
        {
            _view = view;
        }
        public virtual System.String OptOutReferenceNumber
        {
            get
            {
                return _view.OptOutReferenceNumber;
            }
            set
            {
            
                _view.OptOutReferenceNumber = value;
            }
        }
        public virtual System.Boolean OptOutNoticeReceivedInTime
        {
            get
            {
                return _view.OptOutNoticeReceivedInTime;
            }
            set
            {
            
                _view.OptOutNoticeReceivedInTime = value;
            }
        }
        /// <summary>
        /// The nullable flag is forwarded apart from OptOutNoticeReceivedInTime; this adapter keeps
        /// no link between the two.
        /// </summary>
        public virtual System.Nullable<System.Boolean> _optOutNoticeReceivedInTime
        {
            get
            {
                return _view._optOutNoticeReceivedInTime;
            }
            set
            {
            
                _view._optOutNoticeReceivedInTime = value;
            }
        }
        public virtual System.DateTime ContributionsCeasedDate
        {
            get
            {
                return _view.ContributionsCeasedDate;
            }
            set
            {
            
                _view.ContributionsCeasedDate = value;
            }
        }
        public virtual System.DateTime OptOutDate
        {
            get
            {
                return _view.OptOutDate;
            }
            set
            {
            
                _view.OptOutDate = value;
            }
        }
        internal OptOutDetails GetSourceView()
        {
            return _view;
        }
    }
}
