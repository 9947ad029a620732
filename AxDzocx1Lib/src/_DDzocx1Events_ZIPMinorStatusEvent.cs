/*
 * Mutable argument holder for the minor status event; handlers may edit its public fields, and the
 * multicaster copies them back to the caller afterward.
 */
namespace AxDzocx1Lib
{
    public class _DDzocx1Events_ZIPMinorStatusEvent
    {
        
        public string itemName;
        
        public int percent;
        
        public short cancel;

        public _DDzocx1Events_ZIPMinorStatusEvent(string itemName
            , int percent
            , short cancel)
        {
            this.itemName = itemName;
            this.percent = percent;
            this.cancel = cancel;
        }
    }
}
