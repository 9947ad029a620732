/*
 * Converts five pension reference strings between the host view PensionRefDetails and
 * IPensionRefFieldsContract; the two types have different names but the same property names.
 * PensionRefDetailsHostAdapter either unwraps a local adapter or builds a new one. Both adapter
 * classes forward each get and set to the wrapped object and store no values.
 */
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Presents an IPensionRefFieldsContract as a PensionRefDetails view;
    /// PensionRefDetailsHostAdapter.ViewToContractAdapter checks for this exact type so it can
    /// unwrap it.
    /// </summary>
    public class PensionRefDetailsContractToViewHostSideAdapter : PensionRefDetails
    {
        private IPensionRefFieldsContract _contract;
        /// <summary>
        /// Never read; kept so the lifetime token the ContractHandle acquired on the contract stays
        /// held while this view is reachable.
        /// </summary>
        private ContractHandle _handle;
        public PensionRefDetailsContractToViewHostSideAdapter(IPensionRefFieldsContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~PensionRefDetailsContractToViewHostSideAdapter() { }




        /// <summary>
        /// Each property below reads or writes the contract on every access, so a contract in
        /// another AppDomain is called remotely each time.
        /// </summary>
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

        /// <summary>
        /// Lets the helper return the original contract when this view is sent back, so the same
        /// contract object is kept across a round trip.
        /// </summary>
        internal IPensionRefFieldsContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class PensionRefDetailsHostAdapter
    {
        internal static PensionRefDetails ContractToViewAdapter(IPensionRefFieldsContract contract)
        {
            // Unwrapping happens only for a local object of exactly this adapter type; a subclass
            // or a remote proxy is wrapped instead. The domain test comes first so GetType and the
            // cast run only locally.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(PensionRefDetailsViewToContractHostSideAdapter)))
            {
                return ((PensionRefDetailsViewToContractHostSideAdapter)contract).GetSourceView();
            }
            // Each call for any other contract builds a new view wrapper.
            return new PensionRefDetailsContractToViewHostSideAdapter(contract);
        }

        internal static IPensionRefFieldsContract ViewToContractAdapter(PensionRefDetails view)
        {
            // Mirror of the check above: a view that came from a contract is turned back into that
            // contract rather than wrapped.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(PensionRefDetailsContractToViewHostSideAdapter)))
            {
                return ((PensionRefDetailsContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new PensionRefDetailsViewToContractHostSideAdapter(view);
        }
    }

    /// <summary>
    /// Wraps a host PensionRefDetails as an IPensionRefFieldsContract; ContractBase supplies the
    /// IContract lifetime members.
    /// </summary>
    public class PensionRefDetailsViewToContractHostSideAdapter : ContractBase, IPensionRefFieldsContract
    {
        private PensionRefDetails _view;
        public PensionRefDetailsViewToContractHostSideAdapter(PensionRefDetails view)
        {
            this._view = view;
        }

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
        /// Called by PensionRefDetailsHostAdapter.ContractToViewAdapter to undo the wrapping.
        /// </summary>
        internal PensionRefDetails GetSourceView()
        {
            return _view;
        }
    }

}
