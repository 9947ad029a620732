/*
 * Carries the first day an employee is to have a statutory payment, as a tracked nullable date
 * with a COM-readable companion. The longer constructor chains to the shorter one for the ids. It
 * then assigns the date through the property, so SetField sees it, unlike the loading constructors
 * of the neighbouring models.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("691EC16A-F0FC-4E3E-9F80-5EAC5FAEF8BE")]
    public class EmployeeStatutoryBaseDetails : ChangeTrackingBase
    {
        private DateTime? firstDayToHaveStatPayment;

        public string PID { get; private set; }
        public long PPID { get; private set; }
        public long EID { get; set; }
        [ComVisible(false)]
        public DateTime? FirstDayToHaveStatPayment { get { this.SetNullAccessor(this.firstDayToHaveStatPayment); return this.firstDayToHaveStatPayment; } set { this.SetField(ref this.firstDayToHaveStatPayment, value, "FirstDayToHaveStatPayment"); } }
        /// <summary>
        /// Null reads as DateTime.MinValue.
        /// </summary>
        public DateTime FirstDayToHaveStatPayment_VB6 { get { this.SetNullAccessor(this.firstDayToHaveStatPayment); return this.firstDayToHaveStatPayment ?? DateTime.MinValue; } }

        public EmployeeStatutoryBaseDetails() { }

        /// <summary>
        /// Leaves the date null.
        /// </summary>
        public EmployeeStatutoryBaseDetails(string pid, long ppid, long eid)
        {
            this.PID = pid;
            this.PPID = ppid;
            this.EID = eid;
        }

        public EmployeeStatutoryBaseDetails(string pid, long ppid, long eid, DateTime? firstDayToHaveStatPayment) : this(pid, ppid, eid)
        {
            this.FirstDayToHaveStatPayment = firstDayToHaveStatPayment;
        }
    }
}
