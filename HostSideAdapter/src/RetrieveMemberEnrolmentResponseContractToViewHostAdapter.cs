/*
 * Presents a member-enrolment response contract as the host's RetrieveMemberEnrolmentResponse
 * view. Scalar properties pass through directly, and Status is cast between the contract's and the
 * host's enum types. Header, success and message values are converted through their host adapters
 * each time they are accessed. MessageList builds a read-only ArrayList snapshot from the adapted
 * Messages list.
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
    public class RetrieveMemberEnrolmentResponseContractToViewHostAdapter : RetrieveMemberEnrolmentResponse
    {
        private IRetrieveMemberEnrolmentResponseContract _contract;
        /// <summary>
        /// Keeps the contract's lifetime token alive for as long as this view is alive. It is never
        /// read after construction.
        /// </summary>
        private ContractHandle _handle;

        public RetrieveMemberEnrolmentResponseContractToViewHostAdapter(
            IRetrieveMemberEnrolmentResponseContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~RetrieveMemberEnrolmentResponseContractToViewHostAdapter()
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
            // The enum cast goes by underlying number, not by name: a contract status stored as 2
            // becomes the eWebRequestStatus member whose value is 2.
            get { return (LorvaTro.eWebRequestStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
        }

        public override IList<Message> Messages
        {
            get
            {
                // The contract's message list is wrapped, and each message is converted as it is
                // read or written.
                return CollectionAdapters.ToIList(_contract.Messages, MessageHostAdapter.ContractToViewAdapter,
                                                  MessageHostAdapter.ViewToContractAdapter);
            }
            set
            {
                _contract.Messages = CollectionAdapters.ToIListContract(value, MessageHostAdapter.ViewToContractAdapter,
                                                                        MessageHostAdapter.ContractToViewAdapter);
            }
        }

        public override Header Header
        {
            get { return HeaderHostAdapter.ContractToViewAdapter(_contract.Header); }
            set { _contract.Header = HeaderHostAdapter.ViewToContractAdapter(value); }
        }

        public override Success Success
        {
            get { return SuccessHostSideAdapter.ContractToViewAdapter(_contract.Success); }
            set { _contract.Success = SuccessHostSideAdapter.ViewToContractAdapter(value); }
        }

        public override ArrayList MessageList
        {
            // A null Messages gives an empty read-only list. Otherwise the adapted messages are
            // copied into a new ArrayList, so three messages give a fixed snapshot of three, and
            // calling Add on it throws NotSupportedException.
            get { return Messages == null ? ArrayList.ReadOnly(new ArrayList()) : ArrayList.ReadOnly(new ArrayList(Messages.ToArray())); }
        }

        internal IRetrieveMemberEnrolmentResponseContract GetSourceContract()
        {
            // Returns the wrapped contract itself to other code in this assembly.
            return _contract;
        }

    }
}
