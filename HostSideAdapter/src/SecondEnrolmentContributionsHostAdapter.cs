/*
 * Converts second-enrolment contribution figures between the add-in contract and the host view.
 * The contract-to-view class forwards the pensionable earnings and the two contribution amounts to
 * its contract, the view-to-contract class forwards them to its view, and the static pair of
 * methods unwraps an existing adapter or creates a new one. The values are doubles passed through
 * unchanged, with no rounding or checks.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using LorvaTro;
using ExportContract;
using System.AddIn.Contract;
namespace HostSideAdapter
{
    public class SecondEnrolmentContributionsContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.SecondEnrolmentContributions
    {
        private ExportContract.ISecondEnrolmentContributionsContract _contract;
        /// <summary>
        /// Holding the handle keeps a lifetime token on the contract while this adapter is alive.
        /// </summary>
        private ContractHandle _handle;

        public SecondEnrolmentContributionsContractToViewHostSideAdapter(ExportContract.ISecondEnrolmentContributionsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~SecondEnrolmentContributionsContractToViewHostSideAdapter()
        {
        }

        #region Overrides of SecondEnrolmentContributions

        /// <summary>
        /// Reads and writes go straight to the contract; nothing is stored in the adapter, so each
        /// get can reflect a change made on the other side.
        /// </summary>
        public override double PensionableEarnings
        {
            get { return _contract.PensionableEarnings; }
            set { _contract.PensionableEarnings = value; }
        }

        public override double EmployerContribution
        {
            get { return _contract.EmployerContribution; }
            set { _contract.EmployerContribution = value; }
        }

        public override double MemberContribution
        {
            get { return _contract.MemberContribution; }
            set { _contract.MemberContribution = value; }
        }

        #endregion
        /// <summary>
        /// Lets ViewToContractAdapter return this contract instead of wrapping the adapter a second
        /// time.
        /// </summary>
        internal ExportContract.ISecondEnrolmentContributionsContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Used by the contribution-reasons adapters to convert their SecondEnrolmentContributions
    /// property in each direction.
    /// </summary>
    public class SecondEnrolmentContributionsHostAdapter
    {
        internal static LorvaTro.HostViewAdapter.SecondEnrolmentContributions ContractToViewAdapter(ExportContract.ISecondEnrolmentContributionsContract contract)
        {
            // Proxies from another application domain are always wrapped; only a local adapter of
            // exactly the matching type is unwrapped, so a round trip returns the original object.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                if (contract.GetType().Equals(typeof(HostSideAdapter.SecondEnrolmentContributionsViewToContractHostSideAdapter)))
                    return ((HostSideAdapter.SecondEnrolmentContributionsViewToContractHostSideAdapter)contract).GetSourceView();
            }
            return new HostSideAdapter.SecondEnrolmentContributionsContractToViewHostSideAdapter(contract);
        }

        internal static ExportContract.ISecondEnrolmentContributionsContract ViewToContractAdapter(LorvaTro.HostViewAdapter.SecondEnrolmentContributions view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                // Example: a contract K wrapped here as a view W; passing W back returns K, not a
                // new contract around W.
                if (view.GetType().Equals(typeof(HostSideAdapter.SecondEnrolmentContributionsContractToViewHostSideAdapter)))
                    return ((HostSideAdapter.SecondEnrolmentContributionsContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new HostSideAdapter.SecondEnrolmentContributionsViewToContractHostSideAdapter(view);
        }
    } 

    /// <summary>
    /// Presents a host-side SecondEnrolmentContributions as the contract; ContractBase provides the
    /// lifetime-token handling the contract side relies on.
    /// </summary>
    public class SecondEnrolmentContributionsViewToContractHostSideAdapter : ContractBase, ExportContract.ISecondEnrolmentContributionsContract
    {
        private LorvaTro.HostViewAdapter.SecondEnrolmentContributions _view;

        public SecondEnrolmentContributionsViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.SecondEnrolmentContributions view)
        {
            _view = view;
        }

        #region ISecondEnrolmentContributionsContract Members

        public virtual double PensionableEarnings
        {
            get { return _view.PensionableEarnings; }
            set { _view.PensionableEarnings = value; }
        }

        public virtual double EmployerContribution
        {
            get { return _view.EmployerContribution; }
            set { _view.EmployerContribution = value; }
        }

        public virtual double MemberContribution
        {
            get { return _view.MemberContribution; }
            set { _view.MemberContribution = value; }
        }

        #endregion
        /// <summary>
        /// Lets ContractToViewAdapter recover the original view on a round trip.
        /// </summary>
        internal LorvaTro.HostViewAdapter.SecondEnrolmentContributions GetSourceView()
        {
            return _view;
        }

    } 
}
