/*
 * Managed interop declarations for a COM zip control. Dzocx1Class is a wrapper implemented by the
 * runtime: its properties and methods reach the control through IDispatch by DispId, and
 * _DDzocx1Events describes the event calls the control makes outward. To receive those events,
 * _DDzocx1Events_EventProvider wraps the control's IConnectionPointContainer and looks up one
 * connection point lazily, when the first handler is added. It then advises one
 * _DDzocx1Events_SinkHelper per managed handler; each helper keeps its Advise cookie and one
 * delegate, and forwards the control's by-reference arguments to that delegate. Removing the last
 * handler unadvises, releases the connection point and resets the provider, so the next add starts
 * over.
 */
namespace Dzocx1Lib
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The object passed to IConnectionPoint.Advise, so the control calls these methods when it
    /// raises an event. ClassInterface None means COM sees only the implemented _DDzocx1Events
    /// dispatch interface, not an extra class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DDzocx1Events_SinkHelper : _DDzocx1Events
    {
        /// <summary>
        /// Cookie returned by Advise for this helper; remove_* hands it to Unadvise, so it must
        /// stay unchanged while the helper is in the provider's list.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Only one of the four delegate fields is set on any helper, by the add_* method that
        /// created it; the others stay null, so events of other kinds reach this helper and are
        /// dropped.
        /// </summary>
        public _DDzocx1Events_ZIPMajorStatusEventHandler m_ZIPMajorStatusDelegate;
        
        public _DDzocx1Events_ZIPMinorStatusEventHandler m_ZIPMinorStatusDelegate;
        
        public _DDzocx1Events_ZIPMessageCallBackEventHandler m_ZIPMessageCallBackDelegate;
        
        public _DDzocx1Events_ZIPRenameCallBackEventHandler m_ZIPRenameCallBackDelegate;
        
        /// <summary>
        /// Forwards the event to the stored handler with the same references, so any value the
        /// handler writes into a, b or c goes back to the control through the by-ref parameters;
        /// with no handler set, the call does nothing.
        /// </summary>
        public void ZIPMajorStatus(ref string a, ref int b, ref short c)
        {
            if (this.m_ZIPMajorStatusDelegate != null)
            {
                this.m_ZIPMajorStatusDelegate(ref a, ref b, ref c);
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding as ZIPMajorStatus, for the minor-status delegate; a null delegate makes
        /// the event a no-op for this helper.
        /// </summary>
        public void ZIPMinorStatus(ref string a, ref int b, ref short c)
        {
            if (this.m_ZIPMinorStatusDelegate != null)
            {
                this.m_ZIPMinorStatusDelegate(ref a, ref b, ref c);
                return;
            }
        }
        
        /// <summary>
        /// Forwards all seven by-ref arguments in their declared order; a handler's writes, for
        /// example to g, are returned to the control.
        /// </summary>
        public void ZIPMessageCallBack(ref short a, ref short b, ref short c, ref short d, ref string e, ref string f, ref short g)
        {
            if (this.m_ZIPMessageCallBackDelegate != null)
            {
                this.m_ZIPMessageCallBackDelegate(ref a, ref b, ref c, ref d, ref e, ref f, ref g);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the six by-ref arguments unchanged to the rename delegate, if this helper holds
        /// one, so the handler can rewrite them in place.
        /// </summary>
        public void ZIPRenameCallBack(ref string a, ref short b, ref short c, ref int d, ref string e, ref short f)
        {
            if (this.m_ZIPRenameCallBackDelegate != null)
            {
                this.m_ZIPRenameCallBackDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }
        
        /// <summary>
        /// Starts with cookie 0 and no delegates; add_* fills in the cookie and exactly one
        /// delegate after Advise succeeds.
        /// </summary>
        internal _DDzocx1Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ZIPMajorStatusDelegate = null;
            this.m_ZIPMinorStatusDelegate = null;
            this.m_ZIPMessageCallBackDelegate = null;
            this.m_ZIPRenameCallBackDelegate = null;
        }
    }
    
    internal sealed partial class _DDzocx1Events_EventProvider : _DDzocx1Events_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared; Init needs it every time the connection
        /// point has been released and must be looked up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Список помощников для синков
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Интерфейс точки подключения
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Здесь мы должны инициализировать переменные.
        /// </summary>
        private void Init()
        {
            // Looks up the connection point for the event interface identified by the GUID built
            // from the byte array below, then starts an empty helper list. Called under the lock
            // from add_* whenever m_ConnectionPoint is null.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid g = new System.Guid(new byte[] {194, 
                    205, 
                    227, 
                    206, 
                    105, 
                    162, 
                    28, 
                    16, 
                    188, 
                    182, 
                    66, 
                    96, 
                    148, 
                    195, 
                    63, 
                    144});
            // The ComTypes interface is not PreserveSig, so a failing HRESULT (for example, an
            // unsupported interface) surfaces as an exception, and neither field below gets
            // assigned.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out connectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            // A fresh list replaces any earlier one; remove_* sets it to null when the last helper
            // leaves, and this line makes it usable again.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one handler by advising a new sink helper. Adding the same delegate twice
        /// creates two helpers and two advisories, so the handler runs twice per event until it is
        /// removed twice.
        /// </summary>
        public void add_ZIPMajorStatus(_DDzocx1Events_ZIPMajorStatusEventHandler a)
        {
            // Locking on the provider keeps the lazy Init, the Advise call and the list update
            // together, so concurrent add and remove calls cannot see a half-set connection point
            // or list.
            lock(this)
            {
                // Null both before the first add and after the last remove, so this also
                // re-initialises after a full unsubscribe.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DDzocx1Events_SinkHelper sinkHelper = new _DDzocx1Events_SinkHelper();
                int cookie = 0;
                // Advise is called before the delegate is stored. An event that arrives in between
                // reaches a helper with a null delegate and is ignored, and if Advise throws,
                // nothing is added to the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ZIPMajorStatusDelegate = a;
                // Keeping the helper in the list holds it alive and keeps its cookie available for
                // remove_ZIPMajorStatus.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose major-status delegate equals a. Delegate equality
        /// compares target and method, so a newly created delegate for the same method on the same
        /// object matches. A handler that was never added, or a call before any add, changes
        /// nothing.
        /// </summary>
        public void remove_ZIPMajorStatus(_DDzocx1Events_ZIPMajorStatusEventHandler a)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // i is the list count taken before the scan. It bounds the loop and later
                    // tells whether the helper being removed was the last one.
                    int i = this.m_aEventSinkHelpers.Count;
                    int j = 0;
                    if ((0 < i))
                    {
                        do 
                        {
                            // Every helper is cast to _DDzocx1Events_SinkHelper; the list only
                            // ever receives that type from the add_* methods.
                            _DDzocx1Events_SinkHelper sinkHelper = ((_DDzocx1Events_SinkHelper)(this.m_aEventSinkHelpers[j]));
                            // Helpers created by the other add_* methods have null in this field
                            // and are skipped here.
                            if ((((sinkHelper.m_ZIPMajorStatusDelegate != null) 
                                        && sinkHelper.m_ZIPMajorStatusDelegate.Equals(a)) 
                                        == true))
                            {
                                // The index is removed before Unadvise. The loop breaks right
                                // after either way, so the shifted indices are never read.
                                this.m_aEventSinkHelpers.RemoveAt(j);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Trace: with two helpers, i is 2 and the provider keeps its
                                // connection point. With one helper, i is 1 and execution falls
                                // through to the release below.
                                if ((1 < i))
                                {
                                    break;
                                }
                                // The last subscription is gone, so the connection point's COM
                                // reference is released and both fields are cleared; the next
                                // add_* call runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            j = (j + 1);
                        }
                        while ((j < i));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same flow as add_ZIPMajorStatus, but the new helper carries only the minor-status
        /// delegate.
        /// </summary>
        public void add_ZIPMinorStatus(_DDzocx1Events_ZIPMinorStatusEventHandler a)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DDzocx1Events_SinkHelper sinkHelper = new _DDzocx1Events_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ZIPMinorStatusDelegate = a;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors remove_ZIPMajorStatus, matching on the minor-status delegate. Since the count
        /// covers helpers of every event kind, the connection point is released only when the list
        /// holds nothing else.
        /// </summary>
        public void remove_ZIPMinorStatus(_DDzocx1Events_ZIPMinorStatusEventHandler a)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int i = this.m_aEventSinkHelpers.Count;
                    int j = 0;
                    if ((0 < i))
                    {
                        do 
                        {
                            _DDzocx1Events_SinkHelper sinkHelper = ((_DDzocx1Events_SinkHelper)(this.m_aEventSinkHelpers[j]));
                            if ((((sinkHelper.m_ZIPMinorStatusDelegate != null) 
                                        && sinkHelper.m_ZIPMinorStatusDelegate.Equals(a)) 
                                        == true))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(j);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < i))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            j = (j + 1);
                        }
                        while ((j < i));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same flow as add_ZIPMajorStatus for the message callback: lazy Init, Advise, store the
        /// cookie and the delegate, then record the helper.
        /// </summary>
        public void add_ZIPMessageCallBack(_DDzocx1Events_ZIPMessageCallBackEventHandler a)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DDzocx1Events_SinkHelper sinkHelper = new _DDzocx1Events_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ZIPMessageCallBackDelegate = a;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors remove_ZIPMajorStatus for message-callback delegates; only the first equal
        /// delegate is unadvised per call.
        /// </summary>
        public void remove_ZIPMessageCallBack(_DDzocx1Events_ZIPMessageCallBackEventHandler a)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int i = this.m_aEventSinkHelpers.Count;
                    int j = 0;
                    if ((0 < i))
                    {
                        do 
                        {
                            _DDzocx1Events_SinkHelper sinkHelper = ((_DDzocx1Events_SinkHelper)(this.m_aEventSinkHelpers[j]));
                            if ((((sinkHelper.m_ZIPMessageCallBackDelegate != null) 
                                        && sinkHelper.m_ZIPMessageCallBackDelegate.Equals(a)) 
                                        == true))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(j);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < i))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            j = (j + 1);
                        }
                        while ((j < i));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same flow as add_ZIPMajorStatus, storing the rename-callback delegate on a helper of its
        /// own.
        /// </summary>
        public void add_ZIPRenameCallBack(_DDzocx1Events_ZIPRenameCallBackEventHandler a)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DDzocx1Events_SinkHelper sinkHelper = new _DDzocx1Events_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ZIPRenameCallBackDelegate = a;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors remove_ZIPMajorStatus for rename-callback delegates. Removing the only remaining
        /// helper of any kind releases and clears the connection point.
        /// </summary>
        public void remove_ZIPRenameCallBack(_DDzocx1Events_ZIPRenameCallBackEventHandler a)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int i = this.m_aEventSinkHelpers.Count;
                    int j = 0;
                    if ((0 < i))
                    {
                        do 
                        {
                            _DDzocx1Events_SinkHelper sinkHelper = ((_DDzocx1Events_SinkHelper)(this.m_aEventSinkHelpers[j]));
                            if ((((sinkHelper.m_ZIPRenameCallBackDelegate != null) 
                                        && sinkHelper.m_ZIPRenameCallBackDelegate.Equals(a)) 
                                        == true))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(j);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < i))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            j = (j + 1);
                        }
                        while ((j < i));
                    }
                }
            }
        }
        /// <summary>
        /// The cast requires the event source to implement IConnectionPointContainer and throws
        /// InvalidCastException otherwise. No connection point is looked up until the first add_*
        /// call.
        /// </summary>
        public _DDzocx1Events_EventProvider(object b)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(b));
        }
        
        public void Dispose()
        {
            // Invokes Finalize through reflection. Reflection invocation dispatches virtually, so
            // a finalizer declared for this type would run here.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Keeps the garbage collector from calling the finalizer a second time after Dispose
            // has run it.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ComImport marks this as a wrapper for the COM class with this CLSID, and the runtime
    /// supplies every extern member. ComSourceInterfaces names the event interface as a
    /// null-terminated list, which ties the class's events to _DDzocx1Events.
    /// </summary>
    [Guid("CEE3CDC0-A269-101C-BCB6-426094C33F90"), ComSourceInterfaces("Dzocx1Lib._DDzocx1Events\0\0"), ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [DefaultMember("_ActionDZ")]
    [TypeLibType((short)6)]
    public class Dzocx1Class : _DDzocx1, Dzocx1, _DDzocx1Events_Event
    {
        /// <summary>
        /// DispId 0 is the dispatch default value, which matches the DefaultMember attribute on the
        /// class.
        /// </summary>
        [DispId(0)]
        public virtual extern short _ActionDZ { get; set; }

        [DispId(1)]
        public virtual extern string ZIPFile { get; set; }

        [DispId(2)]
        public virtual extern string ItemList { get; set; }

        [DispId(3)]
        public virtual extern bool BackgroundProcessFlag { get; set; }

        [DispId(4)]
        public virtual extern bool MajorStatusFlag { get; set; }

        [DispId(5)]
        public virtual extern bool MinorStatusFlag { get; set; }

        [DispId(6)]
        public virtual extern bool DosifyFlag { get; set; }

        [DispId(7)]
        public virtual extern bool RecurseFlag { get; set; }

        [DispId(8)]
        public virtual extern short CompressionFactor { get; set; }

        [DispId(9)]
        public virtual extern bool QuietFlag { get; set; }

        [DispId(10)]
        public virtual extern bool PathForTempFlag { get; set; }

        [DispId(11)]
        public virtual extern string TempPath { get; set; }

        [DispId(12)]
        public virtual extern bool FixFlag { get; set; }

        [DispId(13)]
        public virtual extern bool FixHarderFlag { get; set; }

        [DispId(14)]
        public virtual extern bool IncludeVolumeFlag { get; set; }

        [DispId(15)]
        public virtual extern bool DeleteOriginalFlag { get; set; }

        [DispId(16)]
        public virtual extern bool GrowExistingFlag { get; set; }

        [DispId(17)]
        public virtual extern bool NoDirectoryNamesFlag { get; set; }

        [DispId(18)]
        public virtual extern bool ConvertLFtoCRLFFlag { get; set; }

        [DispId(19)]
        public virtual extern bool AddCommentFlag { get; set; }

        [DispId(20)]
        public virtual extern string Comment { get; set; }

        [DispId(21)]
        public virtual extern bool AfterDateFlag { get; set; }

        [DispId(22)]
        public virtual extern string Date { get; set; }

        [DispId(23)]
        public virtual extern bool OldAsLatestFlag { get; set; }

        [DispId(24)]
        public virtual extern bool IncludeOnlyFollowingFlag { get; set; }

        [DispId(25)]
        public virtual extern string IncludeFollowing { get; set; }

        [DispId(26)]
        public virtual extern bool ExcludeFollowingFlag { get; set; }

        [DispId(27)]
        public virtual extern string ExcludeFollowing { get; set; }

        [DispId(28)]
        public virtual extern bool NoDirectoryEntriesFlag { get; set; }

        [DispId(29)]
        public virtual extern bool IncludeSysandHiddenFlag { get; set; }

        [DispId(30)]
        public virtual extern bool DontCompressTheseSuffixesFlag { get; set; }

        [DispId(31)]
        public virtual extern string StoreSuffixes { get; set; }

        [DispId(32)]
        public virtual extern bool DiagnosticFlag { get; set; }

        [DispId(33)]
        public virtual extern bool EncryptFlag { get; set; }

        [DispId(34)]
        public virtual extern string EncryptCode { get; set; }

        [DispId(35)]
        public virtual extern bool MessageCallbackFlag { get; set; }

        [DispId(36)]
        public virtual extern short MultiVolumeControl { get; set; }

        [DispId(37)]
        public virtual extern short ZipSubOptions { get; set; }

        [DispId(38)]
        public virtual extern short ErrorCode { get; set; }

        [DispId(39)]
        public virtual extern short ActionDZ { get; set; }

        [DispId(40)]
        public virtual extern bool RelativePathFlag { get; set; }

        [DispId(41)]
        public virtual extern bool MinorCancelFlag { get; set; }

        [DispId(42)]
        public virtual extern bool IgnoreLongNamesFlag { get; set; }

        [DispId(43)]
        public virtual extern bool MangleLongNamesFlag { get; set; }

        [DispId(44)]
        public virtual extern bool MVSysHide { get; set; }

        [DispId(45)]
        public virtual extern bool MVCDFirst { get; set; }

        [DispId(46)]
        public virtual extern bool MVFormat { get; set; }

        [DispId(47)]
        public virtual extern bool MVLowDense { get; set; }

        [DispId(48)]
        public virtual extern bool MVSubDir { get; set; }

        [DispId(49)]
        public virtual extern bool MVUseMulti { get; set; }

        [DispId(50)]
        public virtual extern bool MVWipe { get; set; }

        [DispId(51)]
        public virtual extern bool RenameCallbackFlag { get; set; }

        [DispId(52)]
        public virtual extern int MemoryBlockSize { get; set; }

        [DispId(53)]
        public virtual extern string ExtProgTitle { get; set; }

        [DispId(54)]
        public virtual extern bool ExtProgFlag { get; set; }

        [DispId(55)]
        public virtual extern bool ExtProgCanCancelFlag { get; set; }

        /// <summary>
        /// Typed object, so the value is marshaled as a VARIANT and may hold whatever the control
        /// stores there.
        /// </summary>
        [DispId(56)]
        public virtual extern object MemoryBlock { get; set; }

        [DispId(57)]
        public virtual extern string ZIPString { get; set; }

        [DispId(58)]
        public virtual extern bool SkipLockedFilesFlag { get; set; }

        [DispId(59)]
        public virtual extern bool ForceRemovableFlag { get; set; }

        [DispId(60)]
        public virtual extern bool LogZipResultsFlag { get; set; }

        [DispId(61)]
        public virtual extern bool JustArchivedFlag { get; set; }

        [DispId(62)]
        public virtual extern bool ResetArchivedFlag { get; set; }

        /// <summary>
        /// DispId -515 is the standard dispatch ID for a control's window handle property.
        /// </summary>
        [DispId(-515)]
        public virtual extern short hWnd { get; set; }

        /// <summary>
        /// These extern events are wired up by the interop runtime; subscriptions go through the
        /// event provider's add_* and remove_* methods.
        /// </summary>
        public virtual extern event _DDzocx1Events_ZIPMajorStatusEventHandler ZIPMajorStatus;

        public virtual extern event _DDzocx1Events_ZIPMinorStatusEventHandler ZIPMinorStatus;

        public virtual extern event _DDzocx1Events_ZIPMessageCallBackEventHandler ZIPMessageCallBack;

        public virtual extern event _DDzocx1Events_ZIPRenameCallBackEventHandler ZIPRenameCallBack;


        /// <summary>
        /// DispId -552 is the standard dispatch ID for a control's About box.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Dispatch ID 0x3f (63) follows the last property's ID, 62. The short result comes back
        /// directly as the method's return value.
        /// </summary>
        [DispId(0x3f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short DoZip(short ZipAction);
    }

    /// <summary>
    /// Dispatch-only interface: each call is routed through IDispatch by the DispId on the member,
    /// so these IDs must match the control's, while member order does not matter.
    /// </summary>
    [ComImport()]
    [DefaultMember("_ActionDZ")]
    [Guid("CEE3CDC1-A269-101C-BCB6-426094C33F90")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDzocx1
    {
        [DispId(0)]
        short _ActionDZ { get; set; }

        [DispId(1)]
        string ZIPFile { get; set; }

        [DispId(2)]
        string ItemList { get; set; }

        [DispId(3)]
        bool BackgroundProcessFlag { get; set; }

        [DispId(4)]
        bool MajorStatusFlag { get; set; }

        [DispId(5)]
        bool MinorStatusFlag { get; set; }

        [DispId(6)]
        bool DosifyFlag { get; set; }

        [DispId(7)]
        bool RecurseFlag { get; set; }

        [DispId(8)]
        short CompressionFactor { get; set; }

        [DispId(9)]
        bool QuietFlag { get; set; }

        [DispId(10)]
        bool PathForTempFlag { get; set; }

        [DispId(11)]
        string TempPath { get; set; }

        [DispId(12)]
        bool FixFlag { get; set; }

        [DispId(13)]
        bool FixHarderFlag { get; set; }

        [DispId(14)]
        bool IncludeVolumeFlag { get; set; }

        [DispId(15)]
        bool DeleteOriginalFlag { get; set; }

        [DispId(16)]
        bool GrowExistingFlag { get; set; }

        [DispId(17)]
        bool NoDirectoryNamesFlag { get; set; }

        [DispId(18)]
        bool ConvertLFtoCRLFFlag { get; set; }

        [DispId(19)]
        bool AddCommentFlag { get; set; }

        [DispId(20)]
        string Comment { get; set; }

        [DispId(21)]
        bool AfterDateFlag { get; set; }

        [DispId(22)]
        string Date { get; set; }

        [DispId(23)]
        bool OldAsLatestFlag { get; set; }

        [DispId(24)]
        bool IncludeOnlyFollowingFlag { get; set; }

        [DispId(25)]
        string IncludeFollowing { get; set; }

        [DispId(26)]
        bool ExcludeFollowingFlag { get; set; }

        [DispId(27)]
        string ExcludeFollowing { get; set; }

        [DispId(28)]
        bool NoDirectoryEntriesFlag { get; set; }

        [DispId(29)]
        bool IncludeSysandHiddenFlag { get; set; }

        [DispId(30)]
        bool DontCompressTheseSuffixesFlag { get; set; }

        [DispId(31)]
        string StoreSuffixes { get; set; }

        [DispId(32)]
        bool DiagnosticFlag { get; set; }

        [DispId(33)]
        bool EncryptFlag { get; set; }

        [DispId(34)]
        string EncryptCode { get; set; }

        [DispId(35)]
        bool MessageCallbackFlag { get; set; }

        [DispId(36)]
        short MultiVolumeControl { get; set; }

        [DispId(37)]
        short ZipSubOptions { get; set; }

        [DispId(38)]
        short ErrorCode { get; set; }

        [DispId(39)]
        short ActionDZ { get; set; }

        [DispId(40)]
        bool RelativePathFlag { get; set; }

        [DispId(41)]
        bool MinorCancelFlag { get; set; }

        [DispId(42)]
        bool IgnoreLongNamesFlag { get; set; }

        [DispId(43)]
        bool MangleLongNamesFlag { get; set; }

        [DispId(44)]
        bool MVSysHide { get; set; }

        [DispId(45)]
        bool MVCDFirst { get; set; }

        [DispId(46)]
        bool MVFormat { get; set; }

        [DispId(47)]
        bool MVLowDense { get; set; }

        [DispId(48)]
        bool MVSubDir { get; set; }

        [DispId(49)]
        bool MVUseMulti { get; set; }

        [DispId(50)]
        bool MVWipe { get; set; }

        [DispId(51)]
        bool RenameCallbackFlag { get; set; }

        [DispId(52)]
        int MemoryBlockSize { get; set; }

        [DispId(53)]
        string ExtProgTitle { get; set; }

        [DispId(54)]
        bool ExtProgFlag { get; set; }

        [DispId(55)]
        bool ExtProgCanCancelFlag { get; set; }

        [DispId(56)]
        object MemoryBlock { get; set; }

        [DispId(57)]
        string ZIPString { get; set; }

        [DispId(58)]
        bool SkipLockedFilesFlag { get; set; }

        [DispId(59)]
        bool ForceRemovableFlag { get; set; }

        [DispId(60)]
        bool LogZipResultsFlag { get; set; }

        [DispId(61)]
        bool JustArchivedFlag { get; set; }

        [DispId(62)]
        bool ResetArchivedFlag { get; set; }

        [DispId(-515)]
        short hWnd { get; set; }

        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();

        [DispId(0x3f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short DoZip(short ZipAction);
    }
    
    /// <summary>
    /// The outgoing interface the control calls on advised sinks. The sink helper implements it,
    /// and its four DispIds select which helper method runs.
    /// </summary>
    [Guid("CEE3CDC2-A269-101C-BCB6-426094C33F90"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DDzocx1Events
    {
        /// <summary>
        /// Every parameter is by-ref, and strings are marshaled as BSTR, so the sink can write
        /// values that the control reads back after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void ZIPMajorStatus([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref int Percent, ref short Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void ZIPMinorStatus([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref int Percent, ref short Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void ZIPMessageCallBack(ref short MsgID, ref short mbType, ref short p1, ref short p2, [MarshalAs(UnmanagedType.BStr)] ref string sz1, [MarshalAs(UnmanagedType.BStr)] ref string sz2, ref short rc);

        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ZIPRenameCallBack([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref short iDate, ref short iTime, ref int lAttrib, [MarshalAs(UnmanagedType.BStr)] ref string OrigItemName, ref short rc);
    }

    /// <summary>
    /// Handler types mirror the event interface signatures exactly, letting the sink helper pass
    /// its by-ref arguments straight through. ComVisible false keeps them out of COM registration.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DDzocx1Events_ZIPMajorStatusEventHandler([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref int Percent, ref short Cancel);

    [ComVisible(false)]
    public delegate void _DDzocx1Events_ZIPMessageCallBackEventHandler(ref short MsgID, ref short mbType, ref short p1, ref short p2, [MarshalAs(UnmanagedType.BStr)] ref string sz1, [MarshalAs(UnmanagedType.BStr)] ref string sz2, ref short rc);

    [ComVisible(false)]
    public delegate void _DDzocx1Events_ZIPMinorStatusEventHandler([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref int Percent, ref short Cancel);

    [ComVisible(false)]
    public delegate void _DDzocx1Events_ZIPRenameCallBackEventHandler([MarshalAs(UnmanagedType.BStr)] ref string ItemName, ref short iDate, ref short iTime, ref int lAttrib, [MarshalAs(UnmanagedType.BStr)] ref string OrigItemName, ref short rc);
}
