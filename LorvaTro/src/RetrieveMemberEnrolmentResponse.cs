/*
 * Concrete response for member-enrolment retrieval. The constructor starts it with an empty
 * message list and new Header and Success objects. Messages are held as adapter Message objects.
 * Reading MessageList copies each one into a new HostMessage and wraps the copies in a read-only
 * ArrayList for COM callers.
 */
using System.Collections.Generic;
using System.Collections;

namespace LorvaTro
{
    internal class RetrieveMemberEnrolmentResponse : HostViewAdapter.RetrieveMemberEnrolmentResponse
    {
        public override int StatusCode { get; set; }
        public override string AcknowledgementID { get; set; }
        public override eWebRequestStatus Status { get; set; }
        public override IList<HostViewAdapter.Message> Messages { get; set; }
        public override ArrayList MessageList
        {
            get
            {
                if (Messages != null)
                {
                    // A new snapshot is built on every read, so later changes to Messages show up
                    // on the next read. Adding to the returned list throws NotSupportedException.
                    return ArrayList.ReadOnly(new ArrayList(ConvertMessageListToHostMessageList().ToArray()));
                }

                // Messages can be set to null after construction; callers still receive an empty
                // read-only list rather than null.
                return ArrayList.ReadOnly(new ArrayList());
            }
        }
        public override HostViewAdapter.Success Success { get; set; }
        public override HostViewAdapter.Header Header { get; set; }

        public RetrieveMemberEnrolmentResponse()
        {
            Messages = new List<HostViewAdapter.Message>();
            Header = new Header();
            Success = new Success();
        }

        private List<HostMessage> ConvertMessageListToHostMessageList()
        {
            if ((Messages != null) && (Messages.Count > 0))
            {
                List<HostMessage> hostMessages = new List<HostMessage>();

                foreach (HostViewAdapter.Message m in Messages)
                {
                    hostMessages.Add(ConvertMessageToHostMessage(m));
                }

                return hostMessages;
            }

            return new List<HostMessage>();
        }

        private HostMessage ConvertMessageToHostMessage(HostViewAdapter.Message msg)
        {
            // A field-by-field copy; the HostMessage keeps no link back to its source message.
            return new HostMessage { Data = msg.Data, Description = msg.Description, Detail = msg.Detail, EmployeeName = msg.EmployeeName, Field = msg.Field, Severity = msg.Severity, UniqueRecordIdentifier = msg.UniqueRecordIdentifier };
        }
    }
}
