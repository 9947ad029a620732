/*
 * COM interop declarations for an ActiveX control. Dzocx1 joins the dispatch interface _DDzocx1
 * with _DDzocx1Events_Event, and its CoClass attribute lets new Dzocx1() create a Dzocx1Class. The
 * control's four events, ZIPMajorStatus, ZIPMinorStatus, ZIPMessageCallBack and ZIPRenameCallBack,
 * appear as .NET events. Subscribing goes through _DDzocx1Events_EventProvider, named by the
 * ComEventInterface attribute.
 */
namespace Dzocx1Lib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control's coclass interface: its dispatch interface and its events.
    /// </summary>
    [ComImport()]
    [Guid("CEE3CDC1-A269-101C-BCB6-426094C33F90")]
    [CoClass(typeof(Dzocx1Class))]
    public interface Dzocx1 : _DDzocx1, _DDzocx1Events_Event
    {
    }

    /// <summary>
    /// The events of _DDzocx1Events as .NET events, connected through _DDzocx1Events_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DDzocx1Events), typeof(_DDzocx1Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DDzocx1Events_Event
    {
        event _DDzocx1Events_ZIPMajorStatusEventHandler ZIPMajorStatus;

        event _DDzocx1Events_ZIPMinorStatusEventHandler ZIPMinorStatus;

        event _DDzocx1Events_ZIPMessageCallBackEventHandler ZIPMessageCallBack;

        event _DDzocx1Events_ZIPRenameCallBackEventHandler ZIPRenameCallBack;
    }

    internal sealed partial class _DDzocx1Events_EventProvider
    {
        /// <summary>
        /// Explicit interface implementations, so these events are reached only through
        /// _DDzocx1Events_Event. Each accessor just forwards the handler to the provider's matching
        /// add_ or remove_ method.
        /// </summary>
        event _DDzocx1Events_ZIPMajorStatusEventHandler _DDzocx1Events_Event.ZIPMajorStatus { add { add_ZIPMajorStatus(value); } remove { remove_ZIPMajorStatus(value); } }

        event _DDzocx1Events_ZIPMinorStatusEventHandler _DDzocx1Events_Event.ZIPMinorStatus { add { add_ZIPMinorStatus(value); } remove { remove_ZIPMinorStatus(value); } }

        event _DDzocx1Events_ZIPMessageCallBackEventHandler _DDzocx1Events_Event.ZIPMessageCallBack { add { add_ZIPMessageCallBack(value); } remove { remove_ZIPMessageCallBack(value); } }

        event _DDzocx1Events_ZIPRenameCallBackEventHandler _DDzocx1Events_Event.ZIPRenameCallBack { add { add_ZIPRenameCallBack(value); } remove { remove_ZIPRenameCallBack(value); } }
    }
}
