/*
 * Forwards event-publishing calls across the add-in boundary: progress updates, file payloads
 * passed as strings, messages, and clearing of subscriptions. Arguments pass through unchanged
 * except messages, which MessageAddInAdapter converts in the direction of the call.
 * EventAggregatorAddInAdapter decides whether to wrap an aggregator or to unwrap an adapter that
 * already wraps one.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    /// <summary>
    /// AddInAdapter marks this class for pipeline discovery; unlike the data adapters, it
    /// implements a view interface rather than overriding a view class.
    /// </summary>
    [AddInAdapter]
    public class EventAggregatorContractToViewAddInAdapter : AddInView.IEventAggregator
    {
        private ExportContract.IEventAggregatorContract _contract;
        private ContractHandle _handle;

        public EventAggregatorContractToViewAddInAdapter(ExportContract.IEventAggregatorContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~EventAggregatorContractToViewAddInAdapter()
        {
        }

        #region "IEventAggregator Implementation"

        /// <summary>
        /// All five arguments go to the contract in the same order; percent and increment are not
        /// range-checked at this layer.
        /// </summary>
        public void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment)
        {
            _contract.PublishProgress(message, percent, cancelling, completed, increment);
        }
    

        public void PublishFile(string xDoc)
        {
            _contract.PublishFile(xDoc);
        }


        /// <summary>
        /// The view message is turned into a contract first, or back into its original contract if
        /// it already is an adapter around one, so the receiving side gets something usable across
        /// the boundary.
        /// </summary>
        public void PublishMessage(AddInView.Message message)
        {
            _contract.PublishMessage(MessageAddInAdapter.ViewToContractAdapter(message));
        }


        public void ClearAllSubscriptions()
        {
            _contract.ClearAllSubscriptions();
        }

        internal ExportContract.IEventAggregatorContract GetSourceContract()
        {
            return _contract;
        }
        #endregion
    }

    public class EventAggregatorAddInAdapter
    {
        internal static AddInView.IEventAggregator ContractToViewAdapter(ExportContract.IEventAggregatorContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(EventAggregatorViewToContractAddInAdapter)))
                return ((EventAggregatorViewToContractAddInAdapter)contract).GetSourceView();
            else
                return new EventAggregatorContractToViewAddInAdapter(contract);
        }
        /// <summary>
        /// Returns the source contract when given an EventAggregatorContractToViewAddInAdapter from
        /// this AppDomain; otherwise it wraps the view.
        /// </summary>
        internal static ExportContract.IEventAggregatorContract ViewToContractAdapter(AddInView.IEventAggregator view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(EventAggregatorContractToViewAddInAdapter)))
                return ((EventAggregatorContractToViewAddInAdapter)view).GetSourceContract();
            else
                return new EventAggregatorViewToContractAddInAdapter(view);
        }

    }


    public class EventAggregatorViewToContractAddInAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IEventAggregatorContract
    {
        private AddInView.IEventAggregator _view;

        public EventAggregatorViewToContractAddInAdapter(AddInView.IEventAggregator view)
        {
            _view = view;
        }

        #region "IEventAggregatorContract Implementations"

        public virtual void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment)
        {
            _view.PublishProgress(message, percent, cancelling, completed, increment);
        }

        public virtual void PublishFile(string xDoc)
        {
            _view.PublishFile(xDoc);
        }

 
        /// <summary>
        /// The incoming contract is converted to a view before the call, the reverse of
        /// PublishMessage on the contract-to-view adapter.
        /// </summary>
        public virtual void PublishMessage(ExportContract.IMessageContract message)
        {
            _view.PublishMessage(MessageAddInAdapter.ContractToViewAdapter(message));
        }


        public virtual void ClearAllSubscriptions()
        {
            _view.ClearAllSubscriptions();
        }

        internal AddInView.IEventAggregator GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
