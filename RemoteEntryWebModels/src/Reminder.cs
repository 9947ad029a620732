/*
 * Describes one email reminder tied to a payroll period by `PPID`: when it is sent, when the work
 * is due, the recipient, the reminder type, and company and period text for the message. The class
 * is exposed to COM and derives from the change-tracking base.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [Guid("FB93B04F-FF8E-434B-9C28-2FB6CAA50F75")] // These GUIDs can be generated with GUIDGEN.exe
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisibleAttribute(true)]
    public class Reminder : ChangeTrackingBase
    {
        /// <summary>
        /// The id is hidden from COM, so COM clients cannot read or write it.
        /// </summary>
        [ComVisibleAttribute(false)]
        public String RID { get; set; }

        public String PID { get; set; }

        public long PPID { get; set; }

        public DateTime ReminderDate { get; set; }

        public DateTime DueDate { get; set; }

        public String ToEmailAddress { get; set; }

        public ReminderType Type { get; set; }

        public String CompanyName { get; set; }

        public String PayrollYear { get; set; }

        public String PayrollPeriod { get; set; }

        public Reminder (){}

        /// <summary>
        /// `PID`, `CompanyName`, `PayrollYear` and `PayrollPeriod` are not set here and stay null
        /// until assigned.
        /// </summary>
        public Reminder(string rid, long ppid, DateTime reminderDate, DateTime dueDate, ReminderType type, string toEmailAddress)
	    {
            this.RID = rid;
            this.PPID = ppid;
            this.ReminderDate = reminderDate;
            this.DueDate = dueDate;
            this.Type = type;
            this.ToEmailAddress = toEmailAddress;
	    }

    }
}
