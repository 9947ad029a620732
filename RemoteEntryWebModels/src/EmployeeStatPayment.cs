/*
 * Holds one statutory payment adjustment for an employee: an element type and an optional value,
 * tied to a timesheet field. Type and Value are hidden from COM, and their setters go through
 * SetField. COM reads the value as a double through Value_VB6. The loading constructor writes both
 * straight into their backing fields.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("490B2351-86AA-4E90-A353-F8EF691C72BA")]
    public class EmployeeStatPayment : ChangeTrackingBase
    {
        /// <summary>
        /// Non-nullable, so it holds the enum's zero value until it is set.
        /// </summary>
        private ElementType elementType;
        private decimal? adjvalue;

        public string PID { get; private set; }
        public long PPID { get; private set; }
        [ComVisible(false)]
        public long? PFID { get; set; }
        public string PFID_VB6 { get { this.SetNullAccessor(PFID); return PFID == null ? "" : PFID.ToString(); } set { long o; if (long.TryParse(value, out o)) PFID = o; } }
        public TimesheetField Field { get; set; }
        [ComVisible(false)]
        public long EID { get; set; }
        public string EID_VB6 { get { this.SetNullAccessor(EID); return EID.ToString(); } }
        [ComVisible(false)]
        public ElementType Type { get { this.SetNullAccessor(this.elementType); return this.elementType; } set { this.SetField(ref this.elementType, value, "Type"); } }
        [ComVisible(false)] 
        public decimal? Value { get { this.SetNullAccessor(this.adjvalue); return this.adjvalue; } set { this.SetField(ref this.adjvalue, value, "Value"); } }
        /// <summary>
        /// Null gives 0, and a stored 12.50m gives 12.5.
        /// </summary>
        public double Value_VB6 { get { try { this.SetNullAccessor(this.adjvalue); if (this.adjvalue == null) { return 0; } return (double)this.adjvalue; } catch { return -1; } } }

        public EmployeeStatPayment() { }

        /// <summary>
        /// PFID always receives a value on this path.
        /// </summary>
        public EmployeeStatPayment(string pid, long ppid, long pfid, long eid, ElementType type, decimal? value)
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
