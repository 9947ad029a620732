/*
 * Connects the host's IEventAggregator view to IEventAggregatorContract so that messages,
 * progress, file text and subscription clearing can cross the add-in boundary.
 * EventAggregatorHostSideAdapter picks between unwrapping a local adapter and building a new one.
 * Message objects are converted by MessageHostAdapter on each publish. Progress and file data are
 * plain values and pass through unchanged.
 */
using System;
using System.Runtime.Remoting;
using ExportContract;
using System.AddIn.Pipeline;
using LorvaTro.HostViewAdapter;
using IMessage = LorvaTro.HostViewAdapter.IMessage;

namespace HostSideAdapter
{
    public class EventAggregatorHostSideAdapter
    {
        internal static IEventAggregator ContractToViewAdapter(IEventAggregatorContract contract)
        {
            // Only a local object of this exact adapter type is unwrapped; the domain test runs
            // before GetType and the cast.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(EventAggregatorViewToContractHostSideAdapter)))
            {
                return ((EventAggregatorViewToContractHostSideAdapter)contract).GetSourceView();
            }
            // Any other contract is wrapped anew on every call.
            return new EventAggregatorContractToViewHostSideAdapter(contract);
        }

        internal static IEventAggregatorContract ViewToContractAdapter(IEventAggregator view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(EventAggregatorContractToViewHostSideAdapter)))
            {
                return ((EventAggregatorContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new EventAggregatorViewToContractHostSideAdapter(view);
        }
    }

    [AddInAdapter]
    public class EventAggregatorContractToViewHostSideAdapter : IEventAggregator
    {
        private IEventAggregatorContract _contract;
        /// <summary>
        /// Never read; it holds the lifetime token the ContractHandle acquired on the contract
        /// while this adapter is reachable.
        /// </summary>
        private ContractHandle _handle;

        public System.Threading.SynchronizationContext Context { get; set; }
    

        public EventAggregatorContractToViewHostSideAdapter(IEventAggregatorContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~EventAggregatorContractToViewHostSideAdapter() { }




        /// <summary>
        /// The Message view is converted to a contract before forwarding. If the message is a
        /// wrapper around a contract, MessageHostAdapter can unwrap it instead of wrapping it
        /// again.
        /// </summary>
        public void PublishMessage(Message message)
        {
            _contract.PublishMessage(MessageHostAdapter.ViewToContractAdapter(message));
        }
        /// <summary>
        /// All five arguments are value types or a string, so they pass to the contract without
        /// conversion.
        /// </summary>
        public void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment)
        {
            _contract.PublishProgress(message, percent, cancelling, completed, increment);
        }
        public void PublishFile(string xDoc)
        {
            _contract.PublishFile(xDoc);
        }

        public ISubscription<TMessage> Subscribe<TMessage>(Action<TMessage> action) where TMessage : IMessage
        {
            return null;
        }

        public void ClearAllSubscriptions()
        {
            _contract.ClearAllSubscriptions();
        }

        internal IEventAggregatorContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Exposes a host IEventAggregator as a contract; ContractBase supplies the IContract lifetime
    /// members.
    /// </summary>
    public class EventAggregatorViewToContractHostSideAdapter : ContractBase, IEventAggregatorContract
    {
        private IEventAggregator _view;
        public EventAggregatorViewToContractHostSideAdapter(IEventAggregator view)
        {
            this._view = view;
        }

        /// <summary>
        /// Converts the incoming message contract back to a view before the host aggregator sees
        /// it.
        /// </summary>
        public virtual void PublishMessage(IMessageContract message)
        {
            _view.PublishMessage(MessageHostAdapter.ContractToViewAdapter(message));
        }
        public virtual void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment)
        {
            _view.PublishProgress(message, percent, cancelling, completed, increment);
        }
        public virtual void PublishFile(string xDoc)
        {
            _view.PublishFile(xDoc);
        }

        public virtual void ClearAllSubscriptions()
        {
            _view.ClearAllSubscriptions();
        }

        /// <summary>
        /// Called by EventAggregatorHostSideAdapter.ContractToViewAdapter to return the original
        /// aggregator.
        /// </summary>
        internal IEventAggregator GetSourceView()
        {
            return _view;
        }
    }
}
