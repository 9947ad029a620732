/*
 * Holds one employee's statutory paternity pay record, shaped like the maternity record with a
 * baby due date. ESPPID and BabyDueDate are hidden from COM and read through _VB6 twins that turn
 * a null id into an empty string and a null date into DateTime.MinValue. Only the due date is
 * written through SetField. The payroll ids, the employee id and the first payment day go to the
 * base constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("852217C7-3E32-44B8-A100-468A1D3A9D18")]
    public class EmployeeStatutoryPaternityDetails : EmployeeStatutoryBaseDetails
    {
        [ComVisible(false)]
        public long? ESPPID { get; set; }
        public string ESPPID_VB6
        {
            get { SetNullAccessor(this.ESPPID); return (this.ESPPID != null) ? this.ESPPID.ToString() : ""; }
            set
            {
                // A string that does not parse as a long, an empty one included, keeps the old
                // ESPPID; "12" stores 12.
                long esppid = 0;
                if (Int64.TryParse(value, out esppid))
                    this.ESPPID = esppid;
            }
        }

        private DateTime? babyDueDate;
        [ComVisible(false)]
        public DateTime? BabyDueDate
        {
            get { this.SetNullAccessor(babyDueDate); return babyDueDate; }
            set { SetField(ref this.babyDueDate, value, "BabyDueDate"); }
        }
        public DateTime BabyDueDate_VB6
        {
            get { this.SetNullAccessor(this.babyDueDate); return babyDueDate ?? DateTime.MinValue; }
        }

        public EmployeeStatutoryPaternityDetails() { }

        public EmployeeStatutoryPaternityDetails(string pid, long ppid, 
            long esppid, long eid)
            :base(pid, ppid, eid)
        {
            this.ESPPID = esppid;
        }

        public EmployeeStatutoryPaternityDetails(string pid, long ppid,
            long esppid, long eid, DateTime? babyDueDate, DateTime? firstDayToHaveSPP)
            : base(pid, ppid, eid, firstDayToHaveSPP)
        {
            // BabyDueDate is set through its property, so a null argument still passes through
            // SetField.
            this.ESPPID = esppid;
            this.BabyDueDate = babyDueDate;
        }
    }
}
