/*
 * Converts log messages between the add-in contract and the host view in both directions. The
 * static pair of methods either recovers the object an adapter already wraps or builds a new
 * adapter; the contract-to-view class forwards each property to its contract, and the
 * view-to-contract class forwards each property to its view. Only the severity is translated, by
 * casting between the two LogType enums; the strings pass through unchanged, null included.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using LorvaTro;
using ExportContract;


namespace HostSideAdapter
{
    /// <summary>
    /// These two methods are also passed as element converters when message lists are adapted in
    /// the response adapters.
    /// </summary>
    public class MessageHostAdapter
    {
        internal static LorvaTro.HostViewAdapter.Message ContractToViewAdapter(ExportContract.IMessageContract contract)
        {
            // A proxy to an object in another application domain is never unwrapped; it always
            // gets a fresh adapter.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                // Exact type match: when the contract is a local MessageViewToContractHostAdapter,
                // its original view is returned, so a message that crosses over and comes back
                // keeps its identity.
                if (contract.GetType().Equals(typeof(HostSideAdapter.MessageViewToContractHostAdapter)))
                    return ((HostSideAdapter.MessageViewToContractHostAdapter)contract).GetSourceView();
            }
            return new HostSideAdapter.MessageContractToViewHostAdapter(contract);
        }

        internal static ExportContract.IMessageContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Message view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                if (view.GetType().Equals(typeof(HostSideAdapter.MessageContractToViewHostAdapter)))
                    return ((HostSideAdapter.MessageContractToViewHostAdapter)view).GetSourceContract();
            }
            return new HostSideAdapter.MessageViewToContractHostAdapter(view);
        }
    } 


    /// <summary>
    /// The HostAdapter attribute marks this class for discovery by the add-in pipeline as the
    /// host-side adapter for the message contract.
    /// </summary>
    [HostAdapter]
    public class MessageContractToViewHostAdapter : LorvaTro.HostViewAdapter.Message
    {
        private ExportContract.IMessageContract _contract;
        /// <summary>
        /// Holding this handle keeps a lifetime token on the contract so it stays usable while this
        /// adapter exists.
        /// </summary>
        private ContractHandle _handle;

        public MessageContractToViewHostAdapter(ExportContract.IMessageContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~MessageContractToViewHostAdapter()
        {
        }

        #region Overrides of Message

        public override LorvaTro.LogType Severity
        {
            // The enum cast keeps the numeric value; a value outside the named members passes
            // through unchanged.
            get { return (LorvaTro.LogType)_contract.Severity; }
            set { _contract.Severity = (ExportContract.LogType)value; }
        }

        public override string Description
        {
            get { return _contract.Description; }
            set { _contract.Description = value; }
        }

        public override string Detail
        {
            get { return _contract.Detail; }
            set { _contract.Detail = value; }
        }

        public override string UniqueRecordIdentifier
        {
            get { return _contract.UniqueRecordIdentifier; }
            set { _contract.UniqueRecordIdentifier = value; }
        }

        public override string EmployeeName
        {
            get { return _contract.EmployeeName; }
            set { _contract.EmployeeName = value; }
        }

        public override string Field
        {
            get { return _contract.Field; }
            set { _contract.Field = value; }
        }

        public override string Data
        {
            get { return _contract.Data; }
            set { _contract.Data = value; }
        }
        #endregion

        /// <summary>
        /// Lets MessageHostAdapter.ViewToContractAdapter hand back the wrapped contract instead of
        /// adding another layer.
        /// </summary>
        internal ExportContract.IMessageContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Wraps a host-side message so it can be passed as the message contract; ContractBase provides
    /// the lifetime-token handling for the contract side.
    /// </summary>
    public class MessageViewToContractHostAdapter : ContractBase, ExportContract.IMessageContract
    {

        private LorvaTro.HostViewAdapter.Message _view;

        public MessageViewToContractHostAdapter(LorvaTro.HostViewAdapter.Message view)
        {
            _view = view;
        }

        #region IMessageContract Members

        public virtual ExportContract.LogType Severity
        {
            // LorvaTro.LogType and ExportContract.LogType share their values, so a cast converts
            // in both directions.
            get { return (ExportContract.LogType)_view.Severity; }
            set { _view.Severity = (LorvaTro.LogType)value; }
        }

        public virtual  string Description
        {
            get { return _view.Description; }
            set { _view.Description = value; }
        }

        public virtual string Detail
        {
            get { return _view.Detail; }
            set { _view.Detail = value; }
        }

        public virtual string UniqueRecordIdentifier
        {
            get { return _view.UniqueRecordIdentifier; }
            set { _view.UniqueRecordIdentifier = value; }
        }

        public virtual string EmployeeName
        {
            get { return _view.EmployeeName; }
            set { _view.EmployeeName = value; }
        }

        public  virtual string Field
        {
            get { return _view.Field; }
            set { _view.Field = value; }
        }

        public  virtual string Data
        {
            get { return _view.Data; }
            set { _view.Data = value; }
        }
        #endregion
        /// <summary>
        /// Lets MessageHostAdapter.ContractToViewAdapter return the original view when this adapter
        /// comes back.
        /// </summary>
        internal LorvaTro.HostViewAdapter.Message GetSourceView()
        {
            return _view;
        }

    }

}
