/*
 * Generic web response with a status code, status, acknowledgement ID and messages, exposing the
 * messages to COM as a read-only ArrayList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    class Response : HostViewAdapter.Response
    {
        public override int StatusCode { get; set; }
        public override string AcknowledgementID { get; set; }
        public override eWebRequestStatus Status { get; set; }
        public override IList<HostViewAdapter.Message> Messages { get; set; }
        public override ArrayList MessageList
        {
            get
            {
                // Each read builds a new read-only copy. Its elements are the same message objects
                // held in Messages, and a null list gives an empty copy.
                if (Messages != null)
                    return ArrayList.ReadOnly(new ArrayList(Messages.ToArray()));
                else
                    return ArrayList.ReadOnly(new ArrayList());

            }
        }

        public Response()
        {
            Messages = new List<HostViewAdapter.Message>();
        }
    }
}
