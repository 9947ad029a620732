/*
 * Records one sickness entry for an employee, with nullable start and end dates and an optional
 * PFID. An entry is built either empty or through a constructor that fills the backing fields. The
 * nullable members are hidden from COM and read there through _VB6 properties that turn null into
 * an empty string or DateTime.MinValue. The date properties route writes through SetField and call
 * SetNullAccessor on every read.
 */
namespace RemoteEntryWebModels
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9543A0B0-E660-41DE-9B7A-B8114373271A")]
    public class HREmployeeSickness : ChangeTrackingBase
    {
        private DateTime? startDate;
        private DateTime? endDate;

        public string PID { get; private set; }
        public long PPID { get; private set; }

        [ComVisible(false)]
        public long? PFID { get; set; }

        public string PFID_VB6
        {
            get
            {
                this.SetNullAccessor(this.PFID);
                return this.PFID.HasValue ? this.PFID.ToString() : "";
            }
            set
            {
                long id = 0;
                // A non-numeric, empty or null string leaves PFID unchanged, so this setter never
                // clears it; "7" stores 7.
                if (long.TryParse(value, out id))
                {
                    this.PFID = id;
                }
            }
        }

        /// <summary>
        /// Field is a plain auto-property: it does not go through SetField, and neither constructor
        /// sets it.
        /// </summary>
        public HRTimesheetField Field { get; set; }

        [ComVisible(false)]
        public long EID { get; set; }

        public string EID_VB6
        {
            get
            {
               this.SetNullAccessor(this.EID);
               return this.EID.ToString();
            }
        }

        [ComVisible(false)]
        public DateTime? StartDate
        {
            get
            {
                this.SetNullAccessor(this.startDate);
                return this.startDate;
            }
            set
            {
                SetField(ref this.startDate, value, "StartDate");
            }
        }

        /// <summary>
        /// The date _VB6 properties are read-only, so VB6 can see the dates but only .NET code can
        /// change them, through StartDate or EndDate.
        /// </summary>
        public DateTime StartDate_VB6
        {
            get
            {
                this.SetNullAccessor(this.startDate);
                return this.StartDate ?? DateTime.MinValue;
            }
        }

        [ComVisible(false)]
        public DateTime? EndDate
        {
            get
            {
                this.SetNullAccessor(this.endDate);
                return this.endDate;
            }
            set
            {
                SetField(ref this.endDate, value, "EndDate");
                
            }
        }

        public DateTime EndDate_VB6
        {
            get
            {
                this.SetNullAccessor(this.endDate);
                return this.EndDate ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// COM activation needs a public parameterless constructor; an object made this way starts
        /// with every member at its default.
        /// </summary>
        public HREmployeeSickness() {}
        /// <summary>
        /// Assigns the date backing fields directly, so construction does not pass through
        /// SetField. pfid is a non-nullable long, so a constructed entry starts with a non-null
        /// PFID.
        /// </summary>
        public HREmployeeSickness(string pid, long ppid, long pfid, long eid, DateTime? startDate, DateTime? endDate)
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
