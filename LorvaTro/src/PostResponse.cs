/*
 * Result of a post or check call, holding the status code and status, acknowledgement ID, expected
 * completion time, location and a list of messages.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LorvaTro
{
    public class PostResponse : HostViewAdapter.PostOrCheckResponse
    {
        public override int StatusCode { get; set; }
        public override string AcknowledgementID { get; set; }
        public override eWebRequestStatus Status { get; set; }
        public override IList<HostViewAdapter.Message> Messages { get; set; }
        public override ArrayList MessageList
        {
            get
            {
                // COM clients get a read-only ArrayList snapshot of Messages. A null Messages
                // gives an empty list, and changes made to Messages later are not reflected in a
                // snapshot already taken.
                if (Messages != null)
                    return ArrayList.ReadOnly(new ArrayList(Messages.ToArray()));
                else
                    return ArrayList.ReadOnly(new ArrayList());

            }
        }
        public override System.DateTime ExpectedCompletionTime { get; set; }
        public override string Location { get; set; }

        public PostResponse()
        {
            Messages = new List<HostViewAdapter.Message>();
        }
    }
}
