/*
 * Wraps a host-side RetrieveMemberEnrolmentResponse view as an
 * IRetrieveMemberEnrolmentResponseContract, working in the opposite direction to the
 * contract-to-view adapter. Each contract member reads or writes the view. Nested header, success
 * and message values become contracts on the way out and views on the way in. The view is held
 * directly, so every contract call acts on that one host object.
 */
using System.AddIn.Pipeline;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// ContractBase supplies the IContract members, including lifetime-token handling, so this
    /// class only implements the response properties.
    /// </summary>
    public class RetrieveMemberEnrolmentResponseViewToContractHostAdapter : ContractBase, IRetrieveMemberEnrolmentResponseContract
    {
        /// <summary>
        /// This is a plain host object, so no ContractHandle is needed to keep it alive.
        /// </summary>
        private RetrieveMemberEnrolmentResponse _view;

        public RetrieveMemberEnrolmentResponseViewToContractHostAdapter(RetrieveMemberEnrolmentResponse view)
        {
            _view = view;
        }

        public virtual int StatusCode
        {
            get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
        }

        public virtual string AcknowledgementID
        {
            get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
        }

        public virtual eResponseStatus Status
        {
            // The enum cast works by underlying number in both directions, matching the cast in
            // the contract-to-view adapter.
            get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (LorvaTro.eWebRequestStatus)value; }
        }

        public virtual System.AddIn.Contract.IListContract<IMessageContract> Messages
        {
            get
            {
                // The view's message list is exposed as an IListContract, converting messages to
                // contracts on reads and back to views on writes.
                return CollectionAdapters.ToIListContract(_view.Messages, MessageHostAdapter.ViewToContractAdapter,
                                                          MessageHostAdapter.ContractToViewAdapter);
            }
            set
            {
                _view.Messages = CollectionAdapters.ToIList(value, MessageHostAdapter.ContractToViewAdapter,
                                                            MessageHostAdapter.ViewToContractAdapter);
            }
        }

        public virtual IHeaderContract Header
        {
            get { return HeaderHostAdapter.ViewToContractAdapter(_view.Header); }
            set { _view.Header = HeaderHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ISuccessContract Success
        {
            get { return SuccessHostSideAdapter.ViewToContractAdapter(_view.Success); }
            set { _view.Success = SuccessHostSideAdapter.ContractToViewAdapter(value); }
        }

        internal RetrieveMemberEnrolmentResponse GetSourceView()
        {
            return _view;
        }
    }
}
