/*
 * Converts the single success record count between the host view Success and ISuccessContract.
 * SuccessHostSideAdapter either unwraps a local adapter or builds a new one, and both adapters
 * forward the count on every get and set.
 */
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
    public class SuccessHostSideAdapter
    {
        internal static Success ContractToViewAdapter(ISuccessContract contract)
        {
            // Only a local object of exactly this adapter type is unwrapped, and the domain test
            // runs before GetType and the cast.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(SuccessViewToContractHostAdapter)))
            {
                return ((SuccessViewToContractHostAdapter)contract).GetSourceView();
            }
            return new SuccessContractToViewHostAdapter(contract);
        }

        internal static ISuccessContract ViewToContractAdapter(Success view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(SuccessContractToViewHostAdapter)))
            {
                return ((SuccessContractToViewHostAdapter)view).GetSourceContract();
            }
            return new SuccessViewToContractHostAdapter(view);
        }
    }

    /// <summary>
    /// HostAdapterAttribute marks this class for pipeline discovery as the host-side adapter for
    /// ISuccessContract.
    /// </summary>
    [HostAdapter]
    public class SuccessContractToViewHostAdapter : Success
    {
        private ISuccessContract _contract;
        /// <summary>
        /// Held only to keep the lifetime token the ContractHandle acquired on the contract.
        /// </summary>
        private ContractHandle _handle;
        public SuccessContractToViewHostAdapter(ISuccessContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~SuccessContractToViewHostAdapter() { }




        public override int SuccessRecordCount
        {
            get
            {
                return _contract.SuccessRecordCount;
            }
            set
            {
                _contract.SuccessRecordCount = value;
            }
        }

        internal ISuccessContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Wraps a host Success as a contract; ContractBase supplies the IContract lifetime members.
    /// </summary>
    public class SuccessViewToContractHostAdapter : ContractBase, ISuccessContract
    {
        private Success _view;
        public SuccessViewToContractHostAdapter(Success view)
        {
            this._view = view;
        }

        public virtual int SuccessRecordCount
        {
            get
            {
                return _view.SuccessRecordCount;
            }
            set
            {
                _view.SuccessRecordCount = value;
            }
        }

        /// <summary>
        /// Called by SuccessHostSideAdapter.ContractToViewAdapter to return the original view.
        /// </summary>
        internal Success GetSourceView()
        {
            return _view;
        }
    }

}
