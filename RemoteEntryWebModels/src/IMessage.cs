using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// A message the event aggregator publishes; also the COM source interface of the message classes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMessage
    {
    }
}
