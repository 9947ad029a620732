/*
 * Records a sickness period for an employee as a start and end date tied to a timesheet field. The
 * nullable dates are hidden from COM and offered to it as non-nullable _VB6 values. The dates sit
 * in backing fields that are read through SetNullAccessor and written through SetField. The
 * loading constructor fills those fields directly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("8D84B271-8BE6-4D21-BC31-7EB27FEBB10E")]
    public class EmployeeSickness : ChangeTrackingBase
    {
        private DateTime? startDate;
        private DateTime? endDate;

        /// <summary>
        /// Only the constructor assigns these; the parameterless one leaves null and 0.
        /// </summary>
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
        public DateTime? StartDate { get { this.SetNullAccessor(this.startDate); return this.startDate; } set { this.SetField(ref this.startDate, value, "StartDate"); } }
        /// <summary>
        /// A missing date reads as DateTime.MinValue, so COM callers can't tell null from that
        /// value.
        /// </summary>
        public DateTime StartDate_VB6 { get { this.SetNullAccessor(this.startDate); return this.StartDate ?? DateTime.MinValue; } }
        [ComVisible(false)]
        public DateTime? EndDate { get { this.SetNullAccessor(this.endDate); return this.endDate; } set { this.SetField(ref this.endDate, value, "EndDate"); } }
        public DateTime EndDate_VB6 { get { this.SetNullAccessor(this.endDate); return this.EndDate ?? DateTime.MinValue; } }

        public EmployeeSickness() { }

        /// <summary>
        /// The dates go straight into their fields, unlike later assignments through StartDate or
        /// EndDate, which go through SetField.
        /// </summary>
        public EmployeeSickness(string pid, long ppid, long pfid, long eid, DateTime? startDate, DateTime? endDate)
        {
            this.EID = eid;
            this.PID = pid;
            this.PPID = ppid;
            this.PFID = pfid;
            this.startDate = startDate;
            this.endDate = endDate;
        }
    }
}
