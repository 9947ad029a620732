/*
 * Moves pension reference details, five string fields, across the add-in boundary in both
 * directions. The contract type is IPensionRefFieldsContract and the view type is
 * AddInView.PensionRefDetails, so the two adapter classes bridge differently named types whose
 * properties share names. PensionRefDetailsAddInAdapter builds whichever adapter is needed, and it
 * returns the original object when given an adapter of the opposite direction from this AppDomain.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    /// <summary>
    /// AddInAdapter marks this class for the pipeline, which constructs it with the contract it
    /// hands over.
    /// </summary>
    [AddInAdapter]
    public class PensionRefDetailsContractToViewAddInAdapter : AddInView.PensionRefDetails
    {
        /// <summary>
        /// Every property below reads and writes this contract directly, so values set on the view
        /// are visible on the contract at once.
        /// </summary>
        private ExportContract.IPensionRefFieldsContract _contract;
        /// <summary>
        /// Keeps a lifetime token on the contract while this view adapter is alive.
        /// </summary>
        private ContractHandle _handle;

        public PensionRefDetailsContractToViewAddInAdapter(ExportContract.IPensionRefFieldsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~PensionRefDetailsContractToViewAddInAdapter()
        {
        }

        #region "Overridden Properties"

        public override string CategoryOrSchemeCode
        {
            get
            {
                return _contract.CategoryOrSchemeCode;
            }
            set
            {
                _contract.CategoryOrSchemeCode = value;
            }
        }

        public override string PayGroupOrPayCode
        {
            get
            {
                return _contract.PayGroupOrPayCode;
            }
            set
            {
                _contract.PayGroupOrPayCode = value;
            }
        }

        public override string SchemeRef
        {
            get
            {
                return _contract.SchemeRef;
            }
            set
            {
                _contract.SchemeRef = value;
            }
        }

        public override string UniqueIdOrERCode
        {
            get
            {
                return _contract.UniqueIdOrERCode;
            }
            set
            {
                _contract.UniqueIdOrERCode = value;
            }
        }

        public override string WorkerGroup
        {
            get
            {
                return _contract.WorkerGroup;
            }
            set
            {
                _contract.WorkerGroup = value;
            }
        }
        #endregion

        /// <summary>
        /// Used by ViewToContractAdapter to unwrap this adapter back to its contract.
        /// </summary>
        internal ExportContract.IPensionRefFieldsContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class PensionRefDetailsAddInAdapter
    {
        /// <summary>
        /// Example: a PensionRefDetailsViewToContractAddInAdapter created around view V and passed
        /// back in returns V. Any other contract, or a proxy from another AppDomain, is wrapped in
        /// a new PensionRefDetailsContractToViewAddInAdapter.
        /// </summary>
        internal static AddInView.PensionRefDetails ContractToViewAdapter(ExportContract.IPensionRefFieldsContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(PensionRefDetailsViewToContractAddInAdapter)))
                return ((PensionRefDetailsViewToContractAddInAdapter)contract).GetSourceView();
            else
                return new PensionRefDetailsContractToViewAddInAdapter(contract);
        }

        /// <summary>
        /// Mirror check on the view side: an exact PensionRefDetailsContractToViewAddInAdapter in
        /// this domain is unwrapped, while subclasses and other views are wrapped.
        /// </summary>
        internal static ExportContract.IPensionRefFieldsContract ViewToContractAdapter(AddInView.PensionRefDetails view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(PensionRefDetailsContractToViewAddInAdapter)))
                return ((PensionRefDetailsContractToViewAddInAdapter)view).GetSourceContract();
            else
                return new PensionRefDetailsViewToContractAddInAdapter(view);
        }

    }


    /// <summary>
    /// ContractBase supplies the lifetime token members the contract must expose when it crosses
    /// the boundary.
    /// </summary>
    public class PensionRefDetailsViewToContractAddInAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IPensionRefFieldsContract
    {
        private AddInView.PensionRefDetails _view;

        public PensionRefDetailsViewToContractAddInAdapter(AddInView.PensionRefDetails view)
        {
            _view = view;
        }

        #region "IPensionRefFieldsContract Implementations"

        public virtual string CategoryOrSchemeCode
        {
            get
            {
                return _view.CategoryOrSchemeCode;
            }
            set
            {
                _view.CategoryOrSchemeCode = value;
            }
        }
        public virtual string PayGroupOrPayCode
        {
            get
            {
                return _view.PayGroupOrPayCode;
            }
            set
            {
                _view.PayGroupOrPayCode = value;
            }
        }
        public virtual string SchemeRef
        {
            get
            {
                return _view.SchemeRef;
            }
            set
            {
                _view.SchemeRef = value;
            }
        }
        public virtual string UniqueIdOrERCode
        {
            get
            {
                return _view.UniqueIdOrERCode;
            }
            set
            {
                _view.UniqueIdOrERCode = value;
            }
        }
        public virtual string WorkerGroup
        {
            get
            {
                return _view.WorkerGroup;
            }
            set
            {
                _view.WorkerGroup = value;
            }
        }

        /// <summary>
        /// Read by ContractToViewAdapter so it returns the view rather than a second wrapper.
        /// </summary>
        internal AddInView.PensionRefDetails GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
