/*
 * Holds one message with a severity, a short text and optional detail, exposed to COM with a dual
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisibleAttribute(true)]
    public class RemoteEntryMessage : IMessage
    {
        public LogType Severity { get; set; }

        public String Message { get; set; }

        public String Detail { get; set; }
      
        /// <summary>
        /// `Detail` stays null with this constructor. The three-argument overload runs this one
        /// first and then sets `Detail`.
        /// </summary>
        public RemoteEntryMessage(LogType severity, String message)
        {
            this.Severity = severity;
            this.Message = message;
        }

        public RemoteEntryMessage(LogType severity, String message, String detail) : this(severity, message)
        {
            this.Detail = detail;
        }
    }
}
