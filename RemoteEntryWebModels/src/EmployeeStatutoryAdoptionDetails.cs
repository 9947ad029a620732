/*
 * Holds one employee's statutory adoption pay record with its matching and placement dates.
 * Nullable members are hidden from COM and read through _VB6 twins: a null ESAPID reads as an
 * empty string and a null date reads as DateTime.MinValue. Both dates are written through SetField
 * under their property names, while ESAPID is a plain auto-property. The payroll ids, the employee
 * id and the first payment day go to the base constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("93F2E6B8-C237-48AC-B9F6-DA4E6C70E001")]
    public class EmployeeStatutoryAdoptionDetails : EmployeeStatutoryBaseDetails
    {
        [ComVisible(false)]
        public long? ESAPID { get; set; }
        public string ESAPID_VB6
        {
            get { SetNullAccessor(this.ESAPID); return (this.ESAPID != null) ? this.ESAPID.ToString() : ""; }
            set
            {
                // A failed parse leaves ESAPID as it was, so an empty string cannot clear it; "42"
                // stores 42.
                long esapid = 0;
                if (Int64.TryParse(value, out esapid))
                    this.ESAPID = esapid;
            }
        }

        private DateTime? matchingDate;
        [ComVisible(false)]
        public DateTime? MatchingDate
        {
            get { this.SetNullAccessor(matchingDate); return matchingDate; }
            set { SetField(ref this.matchingDate, value, "MatchingDate"); }
        }
        public DateTime MatchingDate_VB6
        {
            get { this.SetNullAccessor(this.matchingDate); return this.matchingDate ?? DateTime.MinValue; }
        }

        private DateTime? placementDate;
        [ComVisible(false)]
        public DateTime? PlacementDate
        {
            get { this.SetNullAccessor(placementDate); return placementDate; }
            set { SetField(ref this.placementDate, value, "PlacementDate"); }
        }
        public DateTime PlacementDate_VB6
        {
            get { this.SetNullAccessor(this.placementDate); return this.placementDate ?? DateTime.MinValue; }
        }

        public EmployeeStatutoryAdoptionDetails() { }

        public EmployeeStatutoryAdoptionDetails(string pid, long ppid, 
            long esapid, long eid)
            :base(pid, ppid, eid)
        {
            this.ESAPID = esapid;
        }

        public EmployeeStatutoryAdoptionDetails(string pid, long ppid,
            long esapid, long eid, 
            DateTime? matchingDate, DateTime? placementDate,
            DateTime? firstDayToHaveStatpayment)
            :base(pid, ppid, eid, firstDayToHaveStatpayment)
        {
            this.ESAPID = esapid;
            // The dates go through their setters rather than the fields, so SetField runs for each
            // one, null included.
            this.MatchingDate = matchingDate;
            this.PlacementDate = placementDate;
        }
    }
}
