/*
 * Wraps a COM zip-archiving control in a Windows Forms AxHost so .NET code can set its options,
 * start an action and receive its status events. AxHost creates the COM object from the class id
 * given to the base constructor, then calls AttachInterfaces to store the object in ocx and
 * CreateSink to connect to its event interface. Until ocx is set, every property and method throws
 * InvalidActiveXStateException instead of forwarding. Each property passes one get or set straight
 * to the COM object with no caching, validation or coupling to other properties, and DoZip passes
 * an action code and returns the control's short result. Four delegate fields hold event handlers:
 * the event accessors update them with lock-free compare-exchange loops, and the internal RaiseOn
 * methods invoke them.
 */
namespace AxDzocx1Lib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    

    /// <summary>
    ///This class contains all properties and methods for the ActiveX control PKWARE Data Compression Library
    ///</summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{cee3cdc0-a269-101c-bcb6-426094c33f90}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("ZIPMajorStatus")]
    [DefaultProperty("_ActionDZ")]
    public class AxDzocx1 : AxHost
    {
        /// <summary>
        /// The COM interface of the hosted control. Only AttachInterfaces assigns it, and it is
        /// null until AxHost has created the object. Every member tests it before forwarding, so
        /// this one field decides whether a call reaches the control or throws.
        /// </summary>
        private Dzocx1Lib._DDzocx1 ocx;

        /// <summary>
        /// Sink object built in CreateSink with this control as its constructor argument. It is
        /// handed to ConnectionPointCookie as the receiver for the control's event interface, and
        /// the field keeps a reference to it for as long as that connection lasts.
        /// </summary>
        private AxDzocx1EventMulticaster eventMulticaster;

        /// <summary>
        /// Handle to the event connection made in CreateSink. DetachSink calls Disconnect on it to
        /// end event delivery. It stays null when the cookie constructor throws in CreateSink.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegate for the ZIPMajorStatus event, holding the combined invocation list of
        /// every subscribed handler. It is null when nobody is subscribed, is changed only by the
        /// event's add and remove accessors, and is read by RaiseOnZIPMajorStatus. The next three
        /// fields follow the same pattern for their own events.
        /// </summary>
        private _DDzocx1Events_ZIPMajorStatusEventHandler ZIPMajorStatusEvent;

        private _DDzocx1Events_ZIPMinorStatusEventHandler ZIPMinorStatusEvent;

        /// <summary>
        /// Handlers stored here run only when RaiseOnZIPMessageCallBack is called. Adding a handler
        /// does not set MessageCallbackFlag on the control, and setting that flag does not touch
        /// this field, so subscribing and enabling the callback are two separate steps.
        /// </summary>
        private _DDzocx1Events_ZIPMessageCallBackEventHandler ZIPMessageCallBackEvent;

        /// <summary>
        /// Same arrangement as the message callback field: subscribing to ZIPRenameCallBack changes
        /// only this local delegate, and the control's RenameCallbackFlag must be assigned on its
        /// own.
        /// </summary>
        private _DDzocx1Events_ZIPRenameCallBackEventHandler ZIPRenameCallBackEvent;

        /// <summary>
        ///Create a new instance of AxDzocx1 control.
        ///</summary>
        public AxDzocx1() :
                base("cee3cdc0-a269-101c-bcb6-426094c33f90")
        {
            // The base call above passes the class id string that AxHost uses to create the COM
            // object. This line registers AboutBox as the handler for AxHost's about-box verb, so
            // that verb reaches the control through the same null check as a direct AboutBox call.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        ///PKWARE Data Compression Library.ZIPFile uses name specified for compression/decompression/etc
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual string ZIPFile
        {
            // Every property below has this shape: the getter and setter each check ocx and
            // forward to the member with the same name on the COM interface. Each read is a live
            // call that returns the control's current value, not a copy held here. The properties
            // are hidden from designer serialization, so values picked in a designer are not
            // written to generated code and must be assigned at run time, after the control
            // exists.
            get
            {
                if ((this.ocx == null))
                {
                    // The exception names the property and whether a get or a set failed. For
                    // example, reading ZIPFile before the COM object is attached reports ZIPFile
                    // with PropertyGet, and nothing is sent to the control.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZIPFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ZIPFile;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZIPFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The path string goes over unchanged. The wrapper does no existence check,
                // trimming or normalisation, and it does not reject empty or null values, so the
                // control alone decides what such a value means.
                this.ocx.ZIPFile = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Itemlist separated by crlf
        ///
        ///its equivalent to keytools.*CompressionFG_Files= using SZIP.INI files
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual string ItemList
        {
            // Several entries travel in one string, for example "a.txt\r\nb.txt" for two files.
            // The wrapper neither splits nor joins lines, so the separators must already be in the
            // value, and a read returns the whole string in one piece.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemList", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ItemList;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemList", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment replaces the control's whole list in one call. Nothing here
                // appends to the earlier value, so adding one file means reading the list,
                // extending it and assigning it back.
                this.ocx.ItemList = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will start a background thread for all processing.  Use this to keep your application event loop running
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool BackgroundProcessFlag
        {
            // The wrapper adds no thread marshaling of its own. Handlers run on whichever thread
            // calls the RaiseOn methods, so a handler that touches other Windows Forms controls
            // has to check which thread it is on.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundProcessFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundProcessFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundProcessFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundProcessFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will pass through major status events over COM/ActiveX event path
        ///</summary>
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MajorStatusFlag
        {
            // Setting this flag and subscribing to ZIPMajorStatus are independent. The event
            // accessors change only the local delegate field, and this setter changes only the
            // control's flag, so neither one implies the other.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MajorStatusFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MajorStatusFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MajorStatusFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MajorStatusFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will pass through minor status (per file) events over COM/ActiveX event path
        ///</summary>
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MinorStatusFlag
        {
            // Works the same way alongside ZIPMinorStatus and MinorCancelFlag. None of these three
            // members reads or sets the others in this class.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinorStatusFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MinorStatusFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinorStatusFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MinorStatusFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP Dosify option (space filling names to exactly 8.3 thus, lossy file names)
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual bool DosifyFlag
        {
            // The value crosses to COM as a boolean and comes back converted to bool. A read right
            // after a write therefore reports what the control holds, which can differ from what
            // was passed if the control adjusts it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DosifyFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DosifyFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DosifyFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DosifyFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP recurse option
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual bool RecurseFlag
        {
            // Nothing in this class reads the flag. Any effect it has comes from the control when
            // it runs an action, and the value stays on the control until it is assigned again.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecurseFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RecurseFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecurseFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RecurseFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.compression factor favored.  best ratio is 8, good is 2, fastest is 1, not used is 0.  Effects zip compression only.
        ///
        ///9 - its equivalent to keytools.*CompressionFG_DictionarySize= using SZIP.INI files
        ///8 - best ratio
        ///7 - slower
        ///6 - slower
        ///5 - slow
        ///4 - medium
        ///3 - medium
        ///2 - fast
        ///1 - fastest
        ///0 - not used, uses memory block threshold to trigger lower algorthm
        ///</summary>
        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CompressionFactor
        {
            // The setter forwards any short without a range check. A value outside the listed
            // levels, such as -1 or 100, reaches the control unchanged, and only the control
            // decides how to treat it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CompressionFactor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CompressionFactor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CompressionFactor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The short type limits what can be written to -32768 through 32767. A larger int
                // has to be cast by the caller before it compiles, and an unchecked cast wraps
                // around, so 40000 becomes -25536 before it ever reaches this line.
                this.ocx.CompressionFactor = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP quiet mode
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual bool QuietFlag
        {
            // Another plain pass-through flag. The wrapper keeps no local copy, so changing it
            // between two DoZip calls affects only the later one, from the control's point of
            // view.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QuietFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.QuietFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QuietFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.QuietFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP temp path as a optional path
        ///</summary>
        [DispId(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PathForTempFlag
        {
            // This flag and TempPath are separate COM properties. Assigning TempPath does not set
            // this flag and clearing this flag does not erase TempPath, and the order of the two
            // assignments makes no difference to this wrapper.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PathForTempFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PathForTempFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PathForTempFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PathForTempFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.PKZIP optional temp path value as optional path
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(11)]
        public virtual string TempPath
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TempPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns whatever string the control currently holds. Reading it after assigning
                // a relative path shows whether the control stored it as given.
                return this.ocx.TempPath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TempPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TempPath = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP Fix option which adds found non-Zipped ZIPs to the ZIP
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual bool FixFlag
        {
            // FixFlag and FixHarderFlag are independent COM properties. The wrapper lets both be
            // true at once and leaves any conflict between them to the control.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FixFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FixFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FixFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FixFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP FixHarder option which adds found ZIPs to the ZIP after ZIP is finished
        ///</summary>
        [DispId(13)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FixHarderFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FixHarderFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FixHarderFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FixHarderFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FixHarderFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(14)]
        public virtual bool IncludeVolumeFlag
        {
            // Although documented as unsupported, this and the other members marked that way are
            // still forwarded on both get and set. The wrapper does not block, ignore or warn
            // about them, so a write succeeds here whatever the control then does with it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeVolumeFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IncludeVolumeFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeVolumeFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IncludeVolumeFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP DeleteOriginal option which removes files successfully added to ZIP
        ///</summary>
        [DispId(15)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DeleteOriginalFlag
        {
            // Forwarded with no confirmation step. Once set, it stays set on the control for every
            // later DoZip call until false is assigned, because nothing in this class resets
            // options between actions.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteOriginalFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DeleteOriginalFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteOriginalFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DeleteOriginalFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP GrowExisting option (compress for action only).  Compress will load current ZIP before compression
        ///</summary>
        [DispId(16)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool GrowExistingFlag
        {
            // Takes effect together with ZIPFile. The wrapper forwards the two independently and
            // never checks that the named archive exists before the flag is used.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GrowExistingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GrowExistingFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GrowExistingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GrowExistingFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP NoDirectoryNames which force a flat structure for the archive
        ///</summary>
        [DispId(17)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool NoDirectoryNamesFlag
        {
            // Plain pass-through flag. Its value persists on the control across actions just like
            // the others, since the wrapper never restores defaults.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDirectoryNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NoDirectoryNamesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDirectoryNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoDirectoryNamesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will set PKZIP LFtoCRLF which converts LFs to CRLFs for CR/LF unix type files
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(18)]
        public virtual bool ConvertLFtoCRLFFlag
        {
            // Only the flag crosses here. No text conversion happens in the wrapper, and any
            // line-ending change to file contents is the control's work.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertLFtoCRLFFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConvertLFtoCRLFFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertLFtoCRLFFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConvertLFtoCRLFFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will add one master comment when creating new ZIPs
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(19)]
        public virtual bool AddCommentFlag
        {
            // Pairs with Comment. The wrapper does not check that Comment has text when this flag
            // is turned on, and it does not clear the flag when Comment is emptied.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCommentFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AddCommentFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCommentFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AddCommentFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Master comment added to new ZIP when AddCommentFlag is true
        ///</summary>
        [DispId(20)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Comment
        {
            // The comment text is a single string sent as is. Line breaks or length limits are not
            // enforced here, so anything the control cannot store is its own concern.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Comment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Comment;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Comment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Comment = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will use Date option for decompression.  Not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(21)]
        public virtual bool AfterDateFlag
        {
            // Pairs with Date. Both are forwarded separately, and the wrapper does not require
            // Date to be filled in before this flag is set.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AfterDateFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AfterDateFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AfterDateFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AfterDateFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Date used when AfterDate Flag is true
        ///</summary>
        [DispId(22)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Date
        {
            // Date is a string rather than a DateTime, so the wrapper does no parsing or
            // culture-based formatting. The text reaches the control exactly as written, and the
            // expected format is whatever the control accepts.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Date", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Date;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Date", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Date = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(23)]
        public virtual bool OldAsLatestFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OldAsLatestFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OldAsLatestFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OldAsLatestFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OldAsLatestFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(24)]
        public virtual bool IncludeOnlyFollowingFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeOnlyFollowingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IncludeOnlyFollowingFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeOnlyFollowingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IncludeOnlyFollowingFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual string IncludeFollowing
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeFollowing", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IncludeFollowing;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeFollowing", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IncludeFollowing = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        public virtual bool ExcludeFollowingFlag
        {
            // Like the other unsupported members, both this flag and its paired string are read
            // from and written to the control on every access. Holding a value here does not make
            // them take effect.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExcludeFollowingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExcludeFollowingFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExcludeFollowingFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExcludeFollowingFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual string ExcludeFollowing
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExcludeFollowing", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExcludeFollowing;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExcludeFollowing", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExcludeFollowing = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        public virtual bool NoDirectoryEntriesFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDirectoryEntriesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NoDirectoryEntriesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDirectoryEntriesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoDirectoryEntriesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DispId(29)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IncludeSysandHiddenFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeSysandHiddenFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IncludeSysandHiddenFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeSysandHiddenFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IncludeSysandHiddenFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual bool DontCompressTheseSuffixesFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DontCompressTheseSuffixesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DontCompressTheseSuffixesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DontCompressTheseSuffixesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DontCompressTheseSuffixesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.this suffixes will be stored, not compressed
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(31)]
        public virtual string StoreSuffixes
        {
            // A single string. The wrapper does not split it into separate suffixes, so the
            // separator convention is whatever the control expects.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StoreSuffixes", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StoreSuffixes;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StoreSuffixes", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StoreSuffixes = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual bool DiagnosticFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DiagnosticFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DiagnosticFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DiagnosticFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DiagnosticFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will encrypt using the EncryptCode.
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual bool EncryptFlag
        {
            // Pairs with EncryptCode. The wrapper does not check that a code is present before
            // enabling this flag.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncryptFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncryptFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Encyption code used when EncrypyFlag is true.
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(34)]
        public virtual string EncryptCode
        {
            // The code is stored by the control and comes back through the same getter path as any
            // other string. Nothing in the wrapper clears it after DoZip, so it stays in effect
            // for later actions until it is replaced.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncryptCode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncryptCode = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will fire the ZIPMessageCallBack event for each file
        ///</summary>
        [DispId(35)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MessageCallbackFlag
        {
            // Enabling this has effect only if a handler is also attached to ZIPMessageCallBack.
            // Otherwise RaiseOnZIPMessageCallBack finds a null field and returns without doing
            // anything.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MessageCallbackFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MessageCallbackFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MessageCallbackFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MessageCallbackFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(36)]
        public virtual short MultiVolumeControl
        {
            // A short that is forwarded without any check, like CompressionFactor. The control
            // alone interprets the number.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiVolumeControl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiVolumeControl;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiVolumeControl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MultiVolumeControl = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.zipsuboptions merges with zipmsg constants to specify sub options for PKZip like secured zips
        ///</summary>
        [DispId(37)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ZipSubOptions
        {
            // Passed as one short. Any combining of option values has to be done by the caller
            // before assignment, because the setter only forwards the final number.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZipSubOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ZipSubOptions;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZipSubOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ZipSubOptions = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.error code returns from ZIPOCX.OCX.  0 means no error
        ///</summary>
        [DispId(38)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ErrorCode
        {
            // Read from the control on every access, so checking it after DoZip returns gives the
            // control's value at that moment. A setter also exists, so a caller can write a value
            // back, for example to put it back to 0 before the next action.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ErrorCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ErrorCode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ErrorCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ErrorCode = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.returns light weight 16 bit window handle, do not use to replace an existing hWnd or corruption will likely occur
        ///</summary>
        [DispId(-515)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short hWnd
        {
            // Its dispatch id, -515, is the standard OLE id for a control's window handle
            // property. The value is typed as short here and is returned exactly as the control
            // reports it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hWnd;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.hWnd = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.DZAction Value corresponding to DoZip(x) and the ZIPDZAction... enums.
        ///</summary>
        [DispId(39)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ActionDZ
        {
            // Separate from _ActionDZ, which has dispatch id 0 and is named as the class's
            // DefaultProperty. The wrapper forwards each one to its own COM member and never
            // copies one into the other.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActionDZ", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ActionDZ;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActionDZ", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ActionDZ = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will keep file paths relative on extraction.  True implies prepending of disk name and thats expressly disallowed under security model
        ///</summary>
        [DispId(40)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool RelativePathFlag
        {
            // Plain pass-through flag. It is read by the control, not by this wrapper, when an
            // action runs.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RelativePathFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RelativePathFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RelativePathFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RelativePathFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.cancel PKZip on minor status (per file processed) events.  Will cancel at next file interval, not immediately. Cancel on Major processing is automatic
        ///</summary>
        [DispId(41)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MinorCancelFlag
        {
            // The wrapper puts no limit on when this can be written. It can be set from inside a
            // ZIPMinorStatus handler while DoZip has not yet returned, and that nested write goes
            // through the same ocx check and COM call as any other.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinorCancelFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MinorCancelFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinorCancelFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MinorCancelFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DispId(42)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IgnoreLongNamesFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IgnoreLongNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IgnoreLongNamesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IgnoreLongNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IgnoreLongNamesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.not supported
        ///</summary>
        [DispId(43)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MangleLongNamesFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MangleLongNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MangleLongNamesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MangleLongNamesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MangleLongNamesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.default property
        ///</summary>
        [DispId(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short _ActionDZ
        {
            // Dispatch id 0 is the standard id for the value member of a dispatch interface.
            // Late-bound callers that use the control object without naming a member reach this
            // property.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("_ActionDZ", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx._ActionDZ;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("_ActionDZ", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx._ActionDZ = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will hide system drive guts (magic numbers at head of a multivolume and such)
        ///</summary>
        [DispId(44)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVSysHide
        {
            // The MV-prefixed bools are six independent COM flags. The wrapper applies no
            // grouping, ordering or mutual exclusion among them, so any combination can be set.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVSysHide", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVSysHide;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVSysHide", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVSysHide = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.matching file found on "hidden" drive.
        ///</summary>
        [DispId(45)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVCDFirst
        {
            // Although it is written like a status, this member has a setter too. The wrapper does
            // not make it read-only, and a written value goes straight to the control.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVCDFirst", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVCDFirst;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVCDFirst", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVCDFirst = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.passthrough to PKZIP for Multi-volume extraction
        ///</summary>
        [DispId(46)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVFormat
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVFormat;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVFormat = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will prefer floppies on multi-volume extraction
        ///</summary>
        [DispId(47)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVLowDense
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVLowDense", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVLowDense;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVLowDense", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVLowDense = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.sub dir multi vol helps on locating next ZIP which seems to work 10% of the time
        ///</summary>
        [DispId(48)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVSubDir
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVSubDir", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVSubDir;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVSubDir", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVSubDir = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.used MV feature on extration
        ///</summary>
        [DispId(49)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVUseMulti
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVUseMulti", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVUseMulti;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVUseMulti", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVUseMulti = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will wipe ZIPS on multi-volume extraction (i.e. your normally over writing prompt).  Honestly, poorly understood feature
        ///</summary>
        [DispId(50)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MVWipe
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVWipe", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MVWipe;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MVWipe", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MVWipe = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will fire ZIPRenameCallBack which enables rename ZIP by clients (optional renaming, and supports multivol extraction too)
        ///</summary>
        [DispId(51)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool RenameCallbackFlag
        {
            // Enabling the callback without a handler on ZIPRenameCallBack leaves
            // RaiseOnZIPRenameCallBack with nothing to call. Any reply the control expects through
            // the event argument then stays exactly as the control filled it in.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RenameCallbackFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RenameCallbackFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RenameCallbackFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RenameCallbackFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.default memory block size used if no memory block passed
        ///</summary>
        [DispId(52)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MemoryBlockSize
        {
            // The only int-typed property, so values above short's limit of 32767 are accepted.
            // For example, 65536 reaches the control unchanged, while the short properties would
            // need a cast that changes it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MemoryBlockSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MemoryBlockSize;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MemoryBlockSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MemoryBlockSize = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.extended program title UI display
        ///</summary>
        [DispId(53)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ExtProgTitle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgTitle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtProgTitle;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgTitle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExtProgTitle = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.at true, ZIPOCX.OCX will pass through (extended) minor status (per file during compression action) events over COM/ActiveX event path
        ///</summary>
        [DispId(54)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ExtProgFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtProgFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExtProgFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will allow cancelling on long running file compressions
        ///</summary>
        [DispId(55)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ExtProgCanCancelFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgCanCancelFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtProgCanCancelFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtProgCanCancelFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExtProgCanCancelFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.memory block processing
        ///</summary>
        [DispId(56)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object MemoryBlock
        {
            // Typed as object, so the wrapper accepts any value, byte array or otherwise, and
            // returns whatever object the interop layer builds from the control's reply. Callers
            // must cast the result themselves, and a null read needs handling.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MemoryBlock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MemoryBlock;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MemoryBlock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MemoryBlock = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.string only flag.  Speaks string to or from memory block depending on action
        ///</summary>
        [DispId(57)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ZIPString
        {
            // Forwarded as a plain string. It is a separate COM property from MemoryBlock, and the
            // wrapper does not keep the two in step.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZIPString", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ZIPString;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZIPString", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ZIPString = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will skip locked files during zip process
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(58)]
        public virtual bool SkipLockedFilesFlag
        {
            // Plain pass-through flag. Whether a locked file is skipped or causes an error is
            // decided inside the control during DoZip.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SkipLockedFilesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SkipLockedFilesFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SkipLockedFilesFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SkipLockedFilesFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will act as workaround for Original CD commands on drives that states they are removable but are not
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(59)]
        public virtual bool ForceRemovableFlag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForceRemovableFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ForceRemovableFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForceRemovableFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ForceRemovableFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will log all zip/unzip/multivol/fieldzip/getcrc results to z.txt
        ///</summary>
        [DispId(60)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LogZipResultsFlag
        {
            // Only the flag crosses here. The wrapper neither writes nor reads any log itself.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogZipResultsFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LogZipResultsFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogZipResultsFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LogZipResultsFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.At true, ZIPOCX.OCX will make the JustArchivedFlag attribute true in source files
        ///</summary>
        [DispId(61)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool JustArchivedFlag
        {
            // Plain pass-through flag. Its effect on source file attributes comes from the
            // control, not from this class.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JustArchivedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JustArchivedFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JustArchivedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.JustArchivedFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Currently enables the POSIX create UTC timestamping on compression.It does not change the Date field in the zip
        ///</summary>
        [DispId(62)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ResetArchivedFlag
        {
            // Plain pass-through flag, independent of JustArchivedFlag, even though their names
            // suggest a pair.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetArchivedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResetArchivedFlag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetArchivedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ResetArchivedFlag = value;
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.ZIP ZipMajorStatus event
        ///</summary>
        public event _DDzocx1Events_ZIPMajorStatusEventHandler ZIPMajorStatus
        {
            add
            {
                // Starts from a snapshot of the field. The loop then retries until its swap
                // succeeds against an unchanged snapshot, so two threads subscribing at once both
                // end up in the list without any lock.
                _DDzocx1Events_ZIPMajorStatusEventHandler preValue = this.ZIPMajorStatusEvent;
                _DDzocx1Events_ZIPMajorStatusEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    // Delegate.Combine builds a new delegate and leaves the old one unchanged, so
                    // a list already taken by a raising thread keeps the same members. If
                    // currentValue is null, Combine just returns value, so the first subscriber
                    // becomes the whole list.
                    _DDzocx1Events_ZIPMajorStatusEventHandler newValue = ((_DDzocx1Events_ZIPMajorStatusEventHandler)(System.Delegate.Combine(currentValue, value)));
                    // CompareExchange writes newValue only if the field still holds currentValue,
                    // and it returns what the field held. The loop test compares references
                    // because delegate equality compares invocation lists. For example, if thread
                    // B added its handler after preValue was read, the returned delegate includes
                    // B and is not the same object as currentValue, so the loop runs again and
                    // combines with it, and B's handler is kept.
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMajorStatusEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
            remove
            {
                _DDzocx1Events_ZIPMajorStatusEventHandler preValue = this.ZIPMajorStatusEvent;
                _DDzocx1Events_ZIPMajorStatusEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    // Delegate.Remove takes out the last occurrence of value's invocation list. If
                    // value was never added, the result equals currentValue, and the swap writes
                    // the same list back. Removing the only handler gives null, which makes the
                    // RaiseOn method skip the call.
                    _DDzocx1Events_ZIPMajorStatusEventHandler newValue = ((_DDzocx1Events_ZIPMajorStatusEventHandler)(System.Delegate.Remove(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMajorStatusEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.ZIP ZipMinorStatus event
        ///</summary>
        public event _DDzocx1Events_ZIPMinorStatusEventHandler ZIPMinorStatus
        {
            add
            {
                // Same compare-exchange loop as ZIPMajorStatus, applied to the minor-status field.
                _DDzocx1Events_ZIPMinorStatusEventHandler preValue = this.ZIPMinorStatusEvent;
                _DDzocx1Events_ZIPMinorStatusEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPMinorStatusEventHandler newValue = ((_DDzocx1Events_ZIPMinorStatusEventHandler)(System.Delegate.Combine(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMinorStatusEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
            remove
            {
                _DDzocx1Events_ZIPMinorStatusEventHandler preValue = this.ZIPMinorStatusEvent;
                _DDzocx1Events_ZIPMinorStatusEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPMinorStatusEventHandler newValue = ((_DDzocx1Events_ZIPMinorStatusEventHandler)(System.Delegate.Remove(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMinorStatusEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.ZIP Message Call back event
        ///</summary>
        public event _DDzocx1Events_ZIPMessageCallBackEventHandler ZIPMessageCallBack
        {
            add
            {
                // Same compare-exchange loop again, for the message callback field. Adding the
                // same handler twice puts it in the list twice, so it runs twice per event until
                // it has been removed twice.
                _DDzocx1Events_ZIPMessageCallBackEventHandler preValue = this.ZIPMessageCallBackEvent;
                _DDzocx1Events_ZIPMessageCallBackEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPMessageCallBackEventHandler newValue = ((_DDzocx1Events_ZIPMessageCallBackEventHandler)(System.Delegate.Combine(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMessageCallBackEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
            remove
            {
                _DDzocx1Events_ZIPMessageCallBackEventHandler preValue = this.ZIPMessageCallBackEvent;
                _DDzocx1Events_ZIPMessageCallBackEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPMessageCallBackEventHandler newValue = ((_DDzocx1Events_ZIPMessageCallBackEventHandler)(System.Delegate.Remove(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPMessageCallBackEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.Zip rename call back event
        ///</summary>
        public event _DDzocx1Events_ZIPRenameCallBackEventHandler ZIPRenameCallBack
        {
            add
            {
                // Same loop for the rename callback field. A handler added here and never removed
                // keeps both itself and its target object reachable from this control.
                _DDzocx1Events_ZIPRenameCallBackEventHandler preValue = this.ZIPRenameCallBackEvent;
                _DDzocx1Events_ZIPRenameCallBackEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPRenameCallBackEventHandler newValue = ((_DDzocx1Events_ZIPRenameCallBackEventHandler)(System.Delegate.Combine(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPRenameCallBackEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
            remove
            {
                _DDzocx1Events_ZIPRenameCallBackEventHandler preValue = this.ZIPRenameCallBackEvent;
                _DDzocx1Events_ZIPRenameCallBackEventHandler currentValue;
                do
                {
                    currentValue = preValue;
                    _DDzocx1Events_ZIPRenameCallBackEventHandler newValue = ((_DDzocx1Events_ZIPRenameCallBackEventHandler)(System.Delegate.Remove(currentValue, value)));
                    preValue = System.Threading.Interlocked.CompareExchange(ref this.ZIPRenameCallBackEvent, newValue, currentValue);
                }
                while (((object)preValue != (object)currentValue));
            }
        }

        /// <summary>
        ///PKWARE Data Compression Library.orchestrator
        ///</summary>
        public virtual short DoZip(short zipAction)
        {
            // Sends only the action code. Every property assigned earlier and still held by the
            // control is what the action works with, and the short result comes back exactly as
            // the control returns it. This method does not read ErrorCode and does not catch
            // exceptions, so a COM failure surfaces as the exception the interop layer throws.
            if ((this.ocx == null))
            {
                // The MethodInvoke kind marks this as a failed method call rather than a property
                // access, with DoZip named as the member.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DoZip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DoZip(zipAction);
        }

        /// <summary>
        /// Called both directly and through the delegate registered in the constructor. It forwards
        /// to the control's AboutBox and returns nothing, so any result of that call is not visible
        /// here.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// AxHost calls this override when it sets up event connections. The multicaster is created
        /// first because it is the sink that the cookie connects to the control's _DDzocx1Events
        /// interface. Any exception, for example when the control offers no such connection point,
        /// is caught and ignored. The cookie is then left unset, and no control events reach the
        /// handlers.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxDzocx1EventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Dzocx1Lib._DDzocx1Events));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Disconnect ends the connection made in CreateSink. Exceptions are ignored, which also
        /// covers the case where the cookie was never created and is still null.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the underlying COM object exists. Casting GetOcx's result to the
        /// COM interface queries the object for that interface. If the cast throws, the exception
        /// is ignored and ocx keeps its previous value, which is null on first attach, so every
        /// member keeps throwing InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((Dzocx1Lib._DDzocx1)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Handlers run synchronously, in the order they were added, on the calling thread. An
        /// exception from one handler propagates back to whoever called this method, and later
        /// handlers in the list do not run. With no subscribers the call does nothing.
        /// </summary>
        internal void RaiseOnZIPMajorStatus(object sender, _DDzocx1Events_ZIPMajorStatusEvent e)
        {
            if ((ZIPMajorStatusEvent != null))
            {
                ZIPMajorStatusEvent(sender, e);
            }
        }

        /// <summary>
        /// Same pattern for minor status. The event argument object is passed through unchanged, so
        /// any field a handler writes on it is visible to the caller after this returns.
        /// </summary>
        internal void RaiseOnZIPMinorStatus(object sender, _DDzocx1Events_ZIPMinorStatusEvent e)
        {
            if ((ZIPMinorStatusEvent != null))
            {
                ZIPMinorStatusEvent(sender, e);
            }
        }

        /// <summary>
        /// The sender is forwarded as given and is not replaced with this control, so handlers see
        /// whatever object the caller supplied.
        /// </summary>
        internal void RaiseOnZIPMessageCallBack(object sender, _DDzocx1Events_ZIPMessageCallBackEvent e)
        {
            if ((ZIPMessageCallBackEvent != null))
            {
                ZIPMessageCallBackEvent(sender, e);
            }
        }

        /// <summary>
        /// Null-checked like the others. When no handler is attached, nothing changes on e, so the
        /// caller gets the argument back exactly as it passed it, including any name it had filled
        /// in.
        /// </summary>
        internal void RaiseOnZIPRenameCallBack(object sender, _DDzocx1Events_ZIPRenameCallBackEvent e)
        {
            if ((ZIPRenameCallBackEvent != null))
            {
                ZIPRenameCallBackEvent(sender, e);
            }
        }
    }
}
