/*
 * Passes a single success record count across the add-in boundary in both directions, with
 * SuccessAddInAdapter choosing between wrapping an object and unwrapping an adapter of the
 * opposite kind.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    /// <summary>
    /// AddInAdapter lets the pipeline find this add-in-side adapter.
    /// </summary>
    [AddInAdapter]
    public class SuccessContractToViewAddInAdapter : AddInView.Success
    {
        private ExportContract.ISuccessContract _contract;
        /// <summary>
        /// Holds the contract's lifetime token while this adapter is alive.
        /// </summary>
        private ContractHandle _handle;

        public SuccessContractToViewAddInAdapter(ExportContract.ISuccessContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~SuccessContractToViewAddInAdapter()
        {
        }

        #region "Overridden Properties"

        /// <summary>
        /// An int in both the view and the contract, so the value is forwarded with no conversion
        /// or rounding.
        /// </summary>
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
        #endregion

        internal ExportContract.ISuccessContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class SuccessAddInAdapter
    {
        /// <summary>
        /// An in-domain SuccessViewToContractAddInAdapter is unwrapped to its view; everything
        /// else, including cross-domain proxies, gets a new wrapper.
        /// </summary>
        internal static AddInView.Success ContractToViewAdapter(ExportContract.ISuccessContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(SuccessViewToContractAddInAdapter)))
                return ((SuccessViewToContractAddInAdapter)contract).GetSourceView();
            else
                return new SuccessContractToViewAddInAdapter(contract);
        }

        internal static ExportContract.ISuccessContract ViewToContractAdapter(AddInView.Success view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(SuccessContractToViewAddInAdapter)))
                return ((SuccessContractToViewAddInAdapter)view).GetSourceContract();
            else
                return new SuccessViewToContractAddInAdapter(view);
        }

    }


    /// <summary>
    /// Exposes a Success view as an ISuccessContract; ContractBase provides the lifetime token
    /// members.
    /// </summary>
    public class SuccessViewToContractAddInAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.ISuccessContract
    {
        private AddInView.Success _view;

        public SuccessViewToContractAddInAdapter(AddInView.Success view)
        {
            _view = view;
        }

        #region "ISuccessContract Implementations"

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
        /// Supports the unwrap path in ContractToViewAdapter.
        /// </summary>
        internal AddInView.Success GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
