/*
 * Presents an update-contributions response contract as the host's
 * RetrieveUpdateContributionsResponse view. Scalar properties pass through directly, and Status is
 * cast between the two enum types by underlying value. Messages and SuccessfulEmployees are
 * wrapped two-way with CollectionAdapters. The amounts-and-counts value is converted through its
 * host adapter on every access. MessageList and SuccessfulEmployeesList give read-only ArrayList
 * snapshots built from those adapted lists.
 */
using System.Collections;
using System.Linq;
using System.AddIn.Pipeline;
using LorvaTro.HostViewAdapter;
using ExportContract;
using System.Collections.Generic;

namespace HostSideAdapter
{
    [HostAdapter]
    public class RetrieveUpdateContributionsResponseContractToViewHostAdapter : RetrieveUpdateContributionsResponse
    {
        private IRetrieveUpdateContributionsResponseContract _contract;
        /// <summary>
        /// Keeps the contract's lifetime token alive for as long as this view is alive. It is never
        /// read after construction.
        /// </summary>
        private ContractHandle _handle;

        public RetrieveUpdateContributionsResponseContractToViewHostAdapter(IRetrieveUpdateContributionsResponseContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~RetrieveUpdateContributionsResponseContractToViewHostAdapter()
        {
        }

        public override int StatusCode
        {
            get { return _contract.StatusCode; }
            set { _contract.StatusCode = value; }
        }

        public override string AcknowledgementID
        {
            get { return _contract.AcknowledgementID; }
            set { _contract.AcknowledgementID = value; }
        }

        public override LorvaTro.eWebRequestStatus Status
        {
            // The status is cast by number: a contract value of 1 becomes whichever
            // eWebRequestStatus member has the value 1.
            get { return (LorvaTro.eWebRequestStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
        }

        public override IList<Message> Messages
        {
            get
            {
                return CollectionAdapters.ToIList(_contract.Messages, MessageHostAdapter.ContractToViewAdapter,
                                                  MessageHostAdapter.ViewToContractAdapter);
            }
            set
            {
                _contract.Messages = CollectionAdapters.ToIListContract(value, MessageHostAdapter.ViewToContractAdapter,
                                                                        MessageHostAdapter.ContractToViewAdapter);
            }
        }

        public override IList<Detail> SuccessfulEmployees
        {
            get
            {
                // Successful employees use the detail converters, the same ones used for
                // ExportHVA's DetailList.
                return CollectionAdapters.ToIList(_contract.SuccessfulEmployees, DetailHostAdapter.ContractToViewAdapter,
                                                  DetailHostAdapter.ViewToContractAdapter);
            }
            set
            {
                _contract.SuccessfulEmployees = CollectionAdapters.ToIListContract(value, DetailHostAdapter.ViewToContractAdapter,
                                                                     DetailHostAdapter.ContractToViewAdapter);
            }
        }


        public override AmountAndCounts AmountsAndCounts
        {
            // The view property is named AmountsAndCounts, with an s, while the contract's
            // property is AmountAndCounts; both refer to the same value.
            get { return AmountAndCountsHostAdapter.ContractToViewAdapter(_contract.AmountAndCounts); }
            set { _contract.AmountAndCounts = AmountAndCountsHostAdapter.ViewToContractAdapter(value); }
        }

        public override ArrayList MessageList
        {
            // A null Messages gives an empty read-only list. Otherwise the adapted messages are
            // copied once into a fixed ArrayList that rejects any changes.
            get { return Messages == null ? ArrayList.ReadOnly(new ArrayList()) : ArrayList.ReadOnly(new ArrayList(Messages.ToArray())); }
        }

        public override ArrayList SuccessfulEmployeesList
        {
            // Works the same way as MessageList: two successful employees give a read-only
            // snapshot of two adapted Detail items, and a null list gives an empty one.
            get { return SuccessfulEmployees == null ? ArrayList.ReadOnly(new ArrayList()) : ArrayList.ReadOnly(new ArrayList(SuccessfulEmployees.ToArray())); }
        }

        internal IRetrieveUpdateContributionsResponseContract GetSourceContract()
        {
            // Returns the wrapped contract itself to other code in this assembly.
            return _contract;
        }

    }
}
