/*
 * Holds one shared parental pay record; EmployeeStatutoryDetails can hold several of these.
 * Besides the id and the first payment day, it stores the partner's name and NI number as plain
 * strings and the number of weeks to pay. Of these, only the week count goes through SetField. COM
 * callers see ESSHPID and the week count through _VB6 twins that read null as an empty string and
 * as 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("BBB45242-E53B-4CE2-A39B-46DC76E1E389")]
    public class EmployeeStatutorySharedParentalDetails : EmployeeStatutoryBaseDetails
    {
        [ComVisible(false)]
        public long? ESSHPID { get; set; }
        public string ESSHPID_VB6
        {
            get { SetNullAccessor(this.ESSHPID); return (this.ESSHPID != null) ? this.ESSHPID.ToString() : ""; }
            set
            {
                // Unparsable text, including an empty string, leaves ESSHPID unchanged; "7" stores
                // 7.
                long esshpid = 0;
                if (Int64.TryParse(value, out esshpid))
                    this.ESSHPID = esshpid;
            }
        }

        /// <summary>
        /// The partner fields are plain auto-properties, so unlike NumberOfWeeksToPay they bypass
        /// SetField and SetNullAccessor.
        /// </summary>
        public string PartnersSurname { get; set; }
        public string PartnersForename { get; set; }
        public string PartnersNiNumber { get; set; }

        private short? numberOfWeeksToPay;
        [ComVisible(false)]
        public short? NumberOfWeeksToPay 
        {
            get { this.SetNullAccessor(numberOfWeeksToPay); return numberOfWeeksToPay; }
            set { SetField(ref this.numberOfWeeksToPay, value, "NumberOfWeeksToPay"); }
        }
        public short NumberOfWeeksToPay_VB6
        {
            get
            {
                // A null count reads as 0, so COM callers cannot tell an unset week count from
                // zero; a stored 39 reads as 39.
                this.SetNullAccessor(numberOfWeeksToPay);
                try
                {
                    return (short)((numberOfWeeksToPay == null) ? 0 : numberOfWeeksToPay);
                }
                catch { return -1; }
            }
        }

        public EmployeeStatutorySharedParentalDetails() { }

        public EmployeeStatutorySharedParentalDetails(string pid, long ppid, 
            long esshpid, long eid)
            :base(pid, ppid, eid)
        {
            this.ESSHPID = esshpid;
        }

        public EmployeeStatutorySharedParentalDetails(string pid, long ppid,
            long esshpid, long eid,
            DateTime? firstDayToHaveShPP,
            string partnersSurname, string partnersForename, string partnersNiNumber,
            short? numberOfWeeksToPay)
            : base(pid, ppid, eid, firstDayToHaveShPP)
        {
            this.ESSHPID = esshpid;
            this.PartnersForename = partnersForename;
            this.PartnersSurname = partnersSurname;
            this.PartnersNiNumber = partnersNiNumber;
            this.NumberOfWeeksToPay = numberOfWeeksToPay;
        }
    }
}
