/*
 * Holds one row of the shared parental grid, whose columns bind to these property names.
 * AddStatutorySharedParentalRow builds one from a new detail, and the weeks editor accepts 0 to
 * 37.
 */
using System;

namespace RemotePayrollEntryComponents.UI
{
    public class StatutorySharedParentalGridViewModel
    {
        /// <summary>
        /// Nullable so a new row can show an empty date and week count.
        /// </summary>
        public Nullable<DateTime> FirstDayToHaveShPP { get; set; }
        public Nullable<short> NumberOfWeeksToPay { get; set; }
        public string PartnersSurname { get; set; }
        public string PartnersForename { get; set; }
        public string PartnersNINumber { get; set; }
        /// <summary>
        /// Filled from the detail's PPID when a row is added.
        /// </summary>
        public long PFID { get; set; }

        public StatutorySharedParentalGridViewModel(Nullable<DateTime> FirstDayToHaveShPP, Nullable<short> NumberOfWeeksToPay, string PartnersSurname, string PartnersForename, string PartnersNINumber, long pfid)
        {
            this.FirstDayToHaveShPP = FirstDayToHaveShPP;
            this.NumberOfWeeksToPay = NumberOfWeeksToPay;
            this.PartnersSurname = PartnersSurname;
            this.PartnersForename = PartnersForename;
            this.PartnersNINumber = PartnersNINumber;
            this.PFID = pfid;
        }
    }
}
