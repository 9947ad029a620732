/*
 * Response to a retrieve or update contributions request, holding the status, acknowledgement,
 * messages, a list of successful employee Details, and amount totals. Generic lists hold the data
 * for .NET callers, while MessageList and SuccessfulEmployeesList give COM clients read-only
 * ArrayList snapshots built anew on each read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    class RetrieveUpdateContributionsResponse : HostViewAdapter.RetrieveUpdateContributionsResponse
    {
        public override int StatusCode { get; set; }
        public override string AcknowledgementID { get; set; }
        public override eWebRequestStatus Status { get; set; }
        public override IList<HostViewAdapter.Message> Messages { get; set; }
        public override ArrayList MessageList
        {
            get
            {
                // Unlike Response, messages are first copied into new HostMessage objects, so the
                // ArrayList holds HostMessage instances even when Messages holds other Message
                // subclasses.
                if (Messages != null) return ArrayList.ReadOnly(new ArrayList(ConvertMessageListToHostMessageList().ToArray()));
                else return ArrayList.ReadOnly(new ArrayList());
            }
        }
        public override IList<HostViewAdapter.Detail> SuccessfulEmployees { get; set; }
        public override ArrayList SuccessfulEmployeesList
        {
            get
            {
                // The elements are the same Detail objects as in SuccessfulEmployees, so editing
                // one through the snapshot changes the stored record.
                if (SuccessfulEmployees != null) return ArrayList.ReadOnly(new ArrayList(SuccessfulEmployees.ToArray()));
                else return ArrayList.ReadOnly(new ArrayList());
            }
        }

        public override HostViewAdapter.AmountAndCounts AmountsAndCounts { get; set; }
        /// <summary>
        /// All three collections start out non-null, and AmountsAndCounts starts with zeroed
        /// totals.
        /// </summary>
        public RetrieveUpdateContributionsResponse()
        {
            Messages = new List<HostViewAdapter.Message>();
            SuccessfulEmployees = new List<HostViewAdapter.Detail>();
            AmountsAndCounts = new AmountAndCounts();
        }

        private List<HostMessage> ConvertMessageListToHostMessageList()
        {
            // A null Messages and an empty Messages both give a fresh empty list.
            if (this.Messages != null && Messages.Count > 0)
            {
                List<HostMessage> retList = new List<HostMessage>();
                foreach (var msg in Messages)
                {
                    retList.Add(ConvertMessageToHostMessage(msg));
                }
                return retList;
            }
            else return new List<HostMessage>();
        }

        private HostMessage ConvertMessageToHostMessage(HostViewAdapter.Message msg)
        {
            // Fields are copied one by one, so the new HostMessage is independent of the source
            // object.
            return new HostMessage
               {
                   Data = msg.Data,
                   Description = msg.Description,
                   Detail = msg.Detail,
                   EmployeeName = msg.EmployeeName,
                   Field = msg.Field,
                   Severity = msg.Severity,
                   UniqueRecordIdentifier = msg.UniqueRecordIdentifier
               };
        }
    }
}
