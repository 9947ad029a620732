/*
 * Mutable argument holder for the rename callback event, carrying itemName, iDate, iTime, lAttrib,
 * origItemName and rc. Handlers may rewrite any field, for example itemName, and the multicaster
 * copies each one back into the caller's ref arguments.
 */
namespace AxDzocx1Lib
{
    public class _DDzocx1Events_ZIPRenameCallBackEvent
    {
        
        public string itemName;
        
        public short iDate;
        
        public short iTime;
        
        public int lAttrib;
        
        public string origItemName;
        
        public short rc;

        public _DDzocx1Events_ZIPRenameCallBackEvent(string itemName
            , short iDate
            , short iTime
            , int lAttrib
            , string origItemName
            , short rc)
        {
            this.itemName = itemName;
            this.iDate = iDate;
            this.iTime = iTime;
            this.lAttrib = lAttrib;
            this.origItemName = origItemName;
            this.rc = rc;
        }
    }
}
