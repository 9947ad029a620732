/*
 * Source event interface for ProvisionUserWrapper. COM sinks bind these four events by DispId, and
 * the names must match the events on the class, which publishes them through ComSourceInterfaces.
 */
using System;
using System.Runtime.InteropServices;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C2AC1D8A-29BA-4B6E-B71E-EBB97C1A0920")]
    public interface IWrapperPUEvents
    {
        [DispId(1)]
        event ProvisionUserWrapper.FormClosed FormClosedEvent;
        [DispId(2)]
        event ProvisionUserWrapper.ProvisionedFrequencySaved ProvisionedFrequencySavedEvent;
        [DispId(3)]
        event ProvisionUserWrapper.UnProvisionedFrequencySaved UnProvisionedFrequencySavedEvent;
        [DispId(4)]
        event ProvisionUserWrapper.CloseButtonClicked CloseButtonClickedEvent;               
    }
}
