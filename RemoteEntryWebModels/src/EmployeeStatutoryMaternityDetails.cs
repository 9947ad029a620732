/*
 * Holds one employee's statutory maternity pay record. ESMPID and BabyDueDate are hidden from COM
 * as nullables and are read through _VB6 twins, where a null id reads as an empty string and a
 * null due date reads as DateTime.MinValue. The due date is written through SetField under its
 * property name. The payroll ids, the employee id and the first payment day go to the base
 * constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A421A5A4-4FC7-48F5-8367-C1FE3B8D5346")]
    public class EmployeeStatutoryMaternityDetails : EmployeeStatutoryBaseDetails
    {
        [ComVisible(false)]
        public long? ESMPID { get; set; }
        public string ESMPID_VB6
        {
            get { SetNullAccessor(this.ESMPID); return (this.ESMPID != null) ? this.ESMPID.ToString() : ""; }
            set
            {
                // Only a string that parses as a long is stored, e.g. "105" gives 105; an
                // unparsable or empty string keeps the old id.
                long esmpid = 0;
                if (Int64.TryParse(value, out esmpid))
                    this.ESMPID = esmpid;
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

        public EmployeeStatutoryMaternityDetails() { }

        public EmployeeStatutoryMaternityDetails(string pid, long ppid, 
            long esmpid, long eid)
            :base(pid, ppid, eid)
        {
            this.ESMPID = esmpid;
        }

        public EmployeeStatutoryMaternityDetails(string pid, long ppid,
            long esmpid, long eid, DateTime? babyDueDate, DateTime? firstDayToHaveSMP)
            : base(pid, ppid, eid, firstDayToHaveSMP)
        {
            this.ESMPID = esmpid;
            // BabyDueDate is set through its property, so even a null argument passes through
            // SetField.
            this.BabyDueDate = babyDueDate;
        }
    }
}
