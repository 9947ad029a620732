/*
 * Holds one employee's statutory paternity adoption pay record, with the same matching and
 * placement dates as the adoption record. The nullable id and dates are hidden from COM and read
 * through _VB6 twins: a null ESAPPID reads as an empty string and a null date reads as
 * DateTime.MinValue. The dates are written through SetField under their property names, while
 * ESAPPID is a plain auto-property. The shared ids and the first payment day go to the base
 * constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("FC70AF2E-2DB8-49CE-8DD1-BB55DD888564")]
    public class EmployeeStatutoryPaternityAdoptionDetails : EmployeeStatutoryBaseDetails
    {
        [ComVisible(false)]
        public long? ESAPPID { get; set; }
        public string ESAPPID_VB6
        {
            get { SetNullAccessor(this.ESAPPID); return (this.ESAPPID != null) ? this.ESAPPID.ToString() : ""; }
            set
            {
                // A failed parse, including an empty string, leaves ESAPPID unchanged; "88" stores
                // 88.
                long esappid = 0;
                if (Int64.TryParse(value, out esappid))
                    this.ESAPPID = esappid;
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

        public EmployeeStatutoryPaternityAdoptionDetails() { }

        /// <summary>
        /// Both constructors take the id as esapid and store it in ESAPPID.
        /// </summary>
        public EmployeeStatutoryPaternityAdoptionDetails(string pid, long ppid,
            long esapid, long eid)
            : base(pid, ppid, eid)
        {
            this.ESAPPID = esapid;
        }

        public EmployeeStatutoryPaternityAdoptionDetails(string pid, long ppid,
            long esapid, long eid, 
            DateTime? matchingDate, DateTime? placementDate,
            DateTime? firstDayToHaveStatpayment)
            : base(pid, ppid, eid, firstDayToHaveStatpayment)
        {
            this.ESAPPID = esapid;
            // The dates go through their setters, so SetField runs for each one, null included.
            this.MatchingDate = matchingDate;
            this.PlacementDate = placementDate;
        }
    }
}
