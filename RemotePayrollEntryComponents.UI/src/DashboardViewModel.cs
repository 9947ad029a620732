/*
 * Plain data holder for one payroll period's dashboard tile: the period, its text fields for tax
 * year, pay date and status, four nullable employee counts each with a description, an enabled
 * flag and a tile message.
 */
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class DashboardViewModel
    {
        public PayrollPeriod PayPeriod { get; set; }
        public string Name { get; set; }
        public string TaxYear { get; set; }
        public string TaxYearDescription { get; set; }
        public string PayDate { get; set; }
        public string PeriodDescription { get; set; }
        public string Period { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// Nullable, so a count can be absent rather than zero.
        /// </summary>
        public int? EntryEmpsCount { get; set; }
        public int? NewEmpsCount { get; set; }
        public int? ChangedEmpsCount { get; set; }
        public int? LeaverEmpsCount { get; set; }
        public string EntryEmpsCountDesc { get; set; }
        public string NewEmpsCountDesc { get; set; }
        public string ChangedEmpsCountDesc { get; set; }
        public string LeaverEmpsCountDesc { get; set; }
        public bool Enabled { get; set; }
        public string TileMessage { get; set; }
    }
}
