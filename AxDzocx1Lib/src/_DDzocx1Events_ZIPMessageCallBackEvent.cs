/*
 * Mutable argument holder for the message callback event, carrying msgID, mbType, p1, p2, sz1, sz2
 * and rc. Public fields let handlers overwrite any of them, and the multicaster writes each field
 * back into its ref arguments after the handlers have run.
 */
namespace AxDzocx1Lib
{
    public class _DDzocx1Events_ZIPMessageCallBackEvent
    {
        
        public short msgID;
        
        public short mbType;
        
        public short p1;
        
        public short p2;
        
        public string sz1;
        
        public string sz2;
        
        public short rc;

        public _DDzocx1Events_ZIPMessageCallBackEvent(short msgID
            , short mbType
            , short p1
            , short p2
            , string sz1
            , string sz2
            , short rc)
        {
            this.msgID = msgID;
            this.mbType = mbType;
            this.p1 = p1;
            this.p2 = p2;
            this.sz1 = sz1;
            this.sz2 = sz2;
            this.rc = rc;
        }
    }
}
