/*
 * Holds a progress text and a completion flag as a COM-visible class that implements IMessage.
 */
using System;
using System.Runtime.InteropServices;

using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// The fixed GUID keeps the COM class identity stable across builds, and ComSourceInterfaces
    /// also names IMessage as its COM event source interface.
    /// </summary>
    [Guid("6B26661A-7E6D-43FC-A43C-31289A5205F3")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces(typeof(IMessage))]
    [ComVisible(true)]
    public class ProgressMessage : RemoteEntryWebModels.IMessage
    {
        #region Public Properties

        public string Message { get; set; }
        public Boolean Completed { get; set; }

        #endregion

        /// <summary>
        /// Sets both values at once, and both properties stay writable afterwards.
        /// </summary>
        public ProgressMessage(string message, Boolean completed)
        {
            this.Message = message;
            this.Completed = completed;
        }

    }
}
