/*
 * Implements the Dzocx1Lib._DDzocx1Events sink interface by turning each incoming call into a
 * managed event on the owning AxDzocx1. Each method wraps its ref arguments in the matching event
 * object, passes it to the owner's RaiseOn method, then copies every field back into the ref
 * arguments so the caller sees what handlers left there. ClassInterface None keeps COM interop
 * from generating a class interface, so only the implemented interface is exposed.
 */
namespace AxDzocx1Lib
{    
    using System.Runtime.InteropServices;
    
    
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDzocx1EventMulticaster : Dzocx1Lib._DDzocx1Events
	{
        /// <summary>
        /// Owner whose RaiseOn methods raise the managed events; it is set only by the constructor.
        /// </summary>
        private AxDzocx1 parent;

        public AxDzocx1EventMulticaster(AxDzocx1 parent)
        {
            this.parent = parent;
        }

        public virtual void ZIPMajorStatus(ref string itemName, ref int percent, ref short cancel)
        {
			_DDzocx1Events_ZIPMajorStatusEvent e = new _DDzocx1Events_ZIPMajorStatusEvent(itemName, percent, cancel);
            // Handlers run before the copy-back below, so values they write into e, such as a
            // changed cancel, are what return through the ref arguments; if no handler touches e,
            // the original values go back unchanged.
            parent.RaiseOnZIPMajorStatus(parent, e);
			itemName = e.itemName;
			percent = e.percent;
			cancel = e.cancel;

        }

        public virtual void ZIPMinorStatus(ref string itemName, ref int percent, ref short cancel)
        {
			_DDzocx1Events_ZIPMinorStatusEvent e = new _DDzocx1Events_ZIPMinorStatusEvent(itemName, percent, cancel);
            parent.RaiseOnZIPMinorStatus(parent, e);
			itemName = e.itemName;
			percent = e.percent;
			cancel = e.cancel;

        }

        public virtual void ZIPMessageCallBack(ref short msgID, ref short mbType, ref short p1, ref short p2, ref string sz1, ref string sz2, ref short rc)
        {
			_DDzocx1Events_ZIPMessageCallBackEvent e = new _DDzocx1Events_ZIPMessageCallBackEvent(msgID, mbType, p1, p2, sz1, sz2, rc);
            parent.RaiseOnZIPMessageCallBack(parent, e);
			msgID = e.msgID;
			mbType = e.mbType;
			p1 = e.p1;
			p2 = e.p2;
			sz1 = e.sz1;
			sz2 = e.sz2;
			rc = e.rc;

        }

        public virtual void ZIPRenameCallBack(ref string itemName, ref short iDate, ref short iTime, ref int lAttrib, ref string origItemName, ref short rc)
        {
			_DDzocx1Events_ZIPRenameCallBackEvent e = new _DDzocx1Events_ZIPRenameCallBackEvent(itemName, iDate, iTime, lAttrib, origItemName, rc);
            parent.RaiseOnZIPRenameCallBack(parent, e);
			itemName = e.itemName;
			iDate = e.iDate;
			iTime = e.iTime;
			lAttrib = e.lAttrib;
			origItemName = e.origItemName;
			rc = e.rc;

        }
    }
}
