/*
 * Converts the three numeric totals between the host view AmountAndCounts and
 * IAmountAndCountsContract. AmountAndCountsHostAdapter either unwraps an existing local adapter or
 * builds a new one. Both adapter classes forward each property get and set to the object they wrap
 * and keep no copies of the values.
 */
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
    public class AmountAndCountsHostAdapter
    {
        internal static AmountAndCounts ContractToViewAdapter(IAmountAndCountsContract contract)
        {
            // Only a local object whose exact type is the view-to-contract adapter is unwrapped,
            // and the domain test runs before GetType and the cast. This means a view that went
            // out and comes back returns as the same view instance.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(AmountAndCountsViewToContractHostAdapter)))
            {
                return ((AmountAndCountsViewToContractHostAdapter)contract).GetSourceView();
            }
            // A contract from another AppDomain, or of any other type, gets a new wrapper on each
            // call.
            return new AmountAndCountsContractToViewHostAdapter(contract);
        }

        internal static IAmountAndCountsContract ViewToContractAdapter(AmountAndCounts view)
        {
            // Mirrors the contract-side check: a local contract-to-view adapter is unwrapped to
            // its original contract.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(AmountAndCountsContractToViewHostAdapter)))
            {
                return ((AmountAndCountsContractToViewHostAdapter)view).GetSourceContract();
            }
            return new AmountAndCountsViewToContractHostAdapter(view);
        }
    }

    /// <summary>
    /// HostAdapterAttribute marks this class for pipeline discovery as the host-side adapter built
    /// from an IAmountAndCountsContract.
    /// </summary>
    [HostAdapter]
    public class AmountAndCountsContractToViewHostAdapter : AmountAndCounts
    {
        private IAmountAndCountsContract _contract;
        /// <summary>
        /// Held only so that the lifetime token the ContractHandle acquired on the contract stays
        /// held while this view is reachable.
        /// </summary>
        private ContractHandle _handle;
        public AmountAndCountsContractToViewHostAdapter(IAmountAndCountsContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~AmountAndCountsContractToViewHostAdapter() { }




        public override double AmountForCorrectedMembers
        {
            get
            {
                return _contract.AmountForCorrectedMembers;
            }
            set
            {
                _contract.AmountForCorrectedMembers = value;
            }
        }
        /// <summary>
        /// This count is a double on both sides, so it passes through without conversion or
        /// rounding.
        /// </summary>
        public override double CountOfPendingMembers
        {
            get
            {
                return _contract.CountOfPendingMembers;
            }
            set
            {
                _contract.CountOfPendingMembers = value;
            }
        }
        public override double TotalAmountPayable
        {
            get
            {
                return _contract.TotalAmountPayable;
            }
            set
            {
                _contract.TotalAmountPayable = value;
            }
        }

        internal IAmountAndCountsContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Wraps a host AmountAndCounts so it can travel as a contract; ContractBase provides the
    /// IContract lifetime members.
    /// </summary>
    public class AmountAndCountsViewToContractHostAdapter : ContractBase, IAmountAndCountsContract
    {
        private AmountAndCounts _view;
        public AmountAndCountsViewToContractHostAdapter(AmountAndCounts view)
        {
            this._view = view;
        }

        public virtual double AmountForCorrectedMembers
        {
            get
            {
                return _view.AmountForCorrectedMembers;
            }
            set
            {
                _view.AmountForCorrectedMembers = value;
            }
        }
        public virtual double CountOfPendingMembers
        {
            get
            {
                return _view.CountOfPendingMembers;
            }
            set
            {
                _view.CountOfPendingMembers = value;
            }
        }
        public virtual double TotalAmountPayable
        {
            get
            {
                return _view.TotalAmountPayable;
            }
            set
            {
                _view.TotalAmountPayable = value;
            }
        }

        /// <summary>
        /// Called by AmountAndCountsHostAdapter.ContractToViewAdapter to undo the wrapping when
        /// this adapter comes back.
        /// </summary>
        internal AmountAndCounts GetSourceView()
        {
            return _view;
        }
    }

}
