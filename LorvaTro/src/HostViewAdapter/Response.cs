/*
 * Abstract COM contract for a web-service reply carrying a status code, acknowledgement ID,
 * request status and messages. MessageList has only a getter and gives COM clients a non-generic
 * view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Response
    {
        public abstract int StatusCode { get; set; }

        public abstract string AcknowledgementID { get; set; }

        public abstract eWebRequestStatus Status { get; set; }

        public abstract IList<Message> Messages { get; set; }

        public abstract ArrayList MessageList { get; }

    }
}
