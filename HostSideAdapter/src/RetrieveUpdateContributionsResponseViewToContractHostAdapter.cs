/*
 * Wraps a host-side RetrieveUpdateContributionsResponse view as an
 * IRetrieveUpdateContributionsResponseContract. Each member reads or writes the view. Messages and
 * SuccessfulEmployees are exposed as IListContract wrappers, and the amounts-and-counts value is
 * converted to a contract when read and back to a view when written.
 */
using System.AddIn.Pipeline;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// ContractBase supplies the IContract lifetime members, so this class only implements the
    /// response properties.
    /// </summary>
    public class RetrieveUpdateContributionsResponseViewToContractHostAdapter : ContractBase, IRetrieveUpdateContributionsResponseContract
    {
        /// <summary>
        /// This is a plain host object, so no ContractHandle is kept.
        /// </summary>
        private RetrieveUpdateContributionsResponse _view;

        public RetrieveUpdateContributionsResponseViewToContractHostAdapter(RetrieveUpdateContributionsResponse view)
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
            // The cast works by underlying number, the reverse of the cast in the contract-to-view
            // adapter.
            get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (LorvaTro.eWebRequestStatus)value; }
        }

        public virtual System.AddIn.Contract.IListContract<IMessageContract> Messages
        {
            get
            {
                return CollectionAdapters.ToIListContract(_view.Messages, MessageHostAdapter.ViewToContractAdapter,
                                                          MessageHostAdapter.ContractToViewAdapter);
            }
            set
            {
                _view.Messages = CollectionAdapters.ToIList(value, MessageHostAdapter.ContractToViewAdapter,
                                                            MessageHostAdapter.ViewToContractAdapter);
            }
        }

        public virtual System.AddIn.Contract.IListContract<IDetailContract> SuccessfulEmployees
        {
            get
            {
                // Employees are converted with the detail converters, view to contract on reads
                // and contract to view on writes.
                return CollectionAdapters.ToIListContract(_view.SuccessfulEmployees, DetailHostAdapter.ViewToContractAdapter,
                                                          DetailHostAdapter.ContractToViewAdapter);
            }
            set
            {
                _view.SuccessfulEmployees = CollectionAdapters.ToIList(value, DetailHostAdapter.ContractToViewAdapter,
                                                                       DetailHostAdapter.ViewToContractAdapter);
            }
        }

        public virtual IAmountAndCountsContract AmountAndCounts
        {
            // The contract's AmountAndCounts is backed by the view's AmountsAndCounts; the names
            // differ by one letter.
            get { return AmountAndCountsHostAdapter.ViewToContractAdapter(_view.AmountsAndCounts); }
            set { _view.AmountsAndCounts = AmountAndCountsHostAdapter.ContractToViewAdapter(value); }
        }

        internal RetrieveUpdateContributionsResponse GetSourceView()
        {
            // Returns the view itself to other code in this assembly.
            return _view;
        }
    }
}
