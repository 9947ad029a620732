/*
 * Declares two dispatch callbacks, one taking a ProgressMessage and one a RemoteEntryMessage,
 * pinned to DispIds 1 and 2 so an IDispatch call to either is routed by number.
 */
using System;
using System.Runtime.InteropServices;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    // http://msdn.microsoft.com/en-us/library/hfdf1zbz.aspx
    // http://www.codeproject.com/Articles/27833/DLL-COM-server-in-C

    [ComVisible(true)]
    [Guid("1F2FCD96-07C4-4458-A293-E2E9F9926E47")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRemoteEntryPayrollEvents
    {
        [DispId(1)]
        void ProgressChangedEvent(ProgressMessage message);
        
        [DispId(2)]
        void MessageEvent(RemoteEntryMessage message);
    }
}
