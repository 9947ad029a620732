/*
 * Holds one payment entry for an employee: an ElementType, an optional decimal Value and an
 * optional PFID, with PID and PPID assigned only by the full constructor. Writes to Type and Value
 * go through SetField and their reads report through SetNullAccessor. COM clients see only the
 * string and double _VB6 forms in place of the hidden members.
 */
namespace RemoteEntryWebModels
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8D362EEF-CCD0-4CF9-9F98-EE026DFB8A8F")]
    public class HREmployeeStatPayment : ChangeTrackingBase
    {
       public string PID { get; private set; }
       public long PPID { get; private set; }

       [ComVisible(false)]
       public long? PFID { get; set; }

       public string PFID_VB6
       {
           get
           {
               SetNullAccessor(this.PFID);
               return this.PFID.HasValue ? this.PFID.ToString() : "";
           }
           set
           {
               long id = 0;
               // An empty or null string clears PFID to null; "42" stores 42, and a non-numeric
               // string such as "x" leaves the current value.
               if (string.IsNullOrEmpty(value))
               {
                   this.PFID = null;
               }
               else if (long.TryParse(value, out id))
               {
                   this.PFID = id;
               }
           }
       }

       private ElementType elementType;
       public HRTimesheetField Field { get; set; }

       [ComVisible(false)]
       public long EID { get; set; }

       public string EID_VB6
       {
           get
           {
               SetNullAccessor(this.EID);
               return this.EID.ToString();
           }
       }

       [ComVisible(false)]
       public ElementType Type
       {
           get
           {
               SetNullAccessor(this.elementType);
               return this.elementType;
           }
           set
           {
               // Type is a non-nullable enum, yet it is tracked through SetField and
               // SetNullAccessor like the nullable members.
               SetField(ref this.elementType, value, "Type");
           }
       }

       private decimal? adjvalue;

       [ComVisible(false)]
       public decimal? Value
       {
           get
           {
               SetNullAccessor(this.adjvalue);
               return this.adjvalue;
           }
           set
           {
               SetField(ref this.adjvalue, value, "Value");
           }
       }

       public double Value_VB6
       {
           get
           {
               // Read-only for COM. SetNullAccessor sits inside the try, so an exception from it,
               // like one from the conversion, gives -1; null gives 0.
               try
               {
                   SetNullAccessor(this.adjvalue);
                   return this.adjvalue.HasValue ? (double)this.adjvalue.Value : 0;
               }
               catch
               {
                   return -1;
               }
           }
       }

        public HREmployeeStatPayment() {}

        /// <summary>
        /// Writes the Type and Value backing fields directly, so constructing an entry does not
        /// call SetField for them.
        /// </summary>
        public HREmployeeStatPayment(string pid, long ppid, long pfid, long eid, ElementType type, decimal? value)
        {
            this.EID = eid;
            this.PID = pid;
            this.PPID = ppid;
            this.PFID = pfid;
            this.elementType = type;
            this.adjvalue = value;
        }
    }
}
