/*
 * Holds one holiday entry for an employee: the date span, tax year and period, and the number of
 * days or hours taken. Nullable backing fields sit behind properties whose setters go through
 * SetField, and _VB6 companions give COM clients non-nullable or string values. The data
 * annotations drive MVC validation, labels and date formatting. The longer loading constructor
 * chains to the shorter one, which writes the dates into their fields. It then sets tax year,
 * period and duration through their properties, so those three reach SetField while the dates do
 * not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("93C72AA0-3976-4E76-A221-70A1CB7B65B5")]
    public class EmployeeHoliday : ChangeTrackingBase
    {
        private DateTime? startDate;
        private DateTime? endDate;
        private short? taxYear;
        private short? taxPeriod;
        private decimal? holidayNumberOfDaysOrHours;

        /// <summary>
        /// Set only by the ten-argument constructor; otherwise it stays 0.
        /// </summary>
        public long DID { get; set; }
        public string PID { get; set; }
        public long PPID { get; set; }

        /// <summary>
        /// Required fails when PFID is null, for example on an object from the parameterless
        /// constructor that was never bound. COM works through PFID_VB6 instead.
        /// </summary>
        [ComVisible(false)]
        [Required(ErrorMessage = "Holiday Field is required")]
        public long? PFID { get; set; }

        /// <summary>
        /// Only text that parses as a long is stored; anything else leaves PFID as it was.
        /// </summary>
        public string PFID_VB6 { get { this.SetNullAccessor(PFID); return PFID == null ? "" : PFID.ToString(); } set { long o; if (long.TryParse(value, out o)) PFID = o; } }
        public TimesheetField Field { get; set; }
        /// <summary>
        /// Range starts at 1, so an unset 0 fails as well as negative ids.
        /// </summary>
        [ComVisible(false)]
        [Range(1, long.MaxValue, ErrorMessage = "Employee is required")]
        public long EID { get; set; }
        /// <summary>
        /// Read-only, so COM callers can see EID but not set it; an unset EID reads as "0".
        /// </summary>
        public string EID_VB6 { get { this.SetNullAccessor(EID); return EID.ToString(); } }
        
        /// <summary>
        /// Display shows yyyy-MM-dd for the start, as EndDate does; edit inputs
        /// follow these formats.
        /// </summary>
        [ComVisible(false)]
        [Display(Name = "Start On"), DataType(DataType.Date), DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? StartDate { get { this.SetNullAccessor(this.startDate); return this.startDate; } set { this.SetField(ref this.startDate, value, "StartDate"); } }
        /// <summary>
        /// A null start comes back as DateTime.MinValue, so COM callers test for that value rather
        /// than for null.
        /// </summary>
        public DateTime StartDate_VB6 { get { this.SetNullAccessor(this.startDate); return this.StartDate ?? DateTime.MinValue; } }

        [ComVisible(false)]
        [Display(Name = "End On"), DataType(DataType.Date), DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? EndDate { get { this.SetNullAccessor(this.endDate); return this.endDate; } set { this.SetField(ref this.endDate, value, "EndDate"); } }
        public DateTime EndDate_VB6 { get { this.SetNullAccessor(this.endDate); return this.EndDate ?? DateTime.MinValue; } }
        [ComVisible(false)]
        public short? TaxYear { get { this.SetNullAccessor(this.taxYear); return this.taxYear; } set { this.SetField(ref this.taxYear, value, "TaxYear"); } }
        /// <summary>
        /// Null reads as 0; a stored year is returned unchanged.
        /// </summary>
        public short TaxYear_VB6 { get { this.SetNullAccessor(this.taxYear); try { if (this.taxYear == null) { return 0; } return (short)this.taxYear; } catch { return -1; } } }
        [ComVisible(false)]
        public short? TaxPeriod { get { this.SetNullAccessor(this.taxPeriod); return this.taxPeriod; } set { this.SetField(ref this.taxPeriod, value, "TaxPeriod"); } }
        /// <summary>
        /// Like TaxYear_VB6: null gives 0, and a stored period of 5 gives 5.
        /// </summary>
        public short TaxPeriod_VB6 { get { this.SetNullAccessor(this.taxPeriod); try { if (this.taxPeriod == null) { return 0; } return (short)this.taxPeriod; } catch { return -1; } } }
        [ComVisible(false)]
        public decimal? HolidayNumberOfDaysOrHours { get { this.SetNullAccessor(this.holidayNumberOfDaysOrHours); return this.holidayNumberOfDaysOrHours; } set { this.SetField(ref this.holidayNumberOfDaysOrHours, value, "HolidayNumberOfDaysOrHours"); } }
        /// <summary>
        /// Converted to double for COM. Null gives 0 and a stored 7.5m gives 7.5; a decimal with
        /// many digits can be rounded to the nearest double.
        /// </summary>
        public double HolidayNumberOfDaysOrHours_VB6 { get { this.SetNullAccessor(this.holidayNumberOfDaysOrHours); try { if (this.holidayNumberOfDaysOrHours == null) { return 0; } return (double)this.holidayNumberOfDaysOrHours; } catch { return -1; } } }

        public EmployeeHoliday() { }

        /// <summary>
        /// The chained constructor runs first, so EID, PID, PPID, PFID and the dates are set before
        /// DID. The last three values then pass through their property setters and SetField, unlike
        /// the dates.
        /// </summary>
        public EmployeeHoliday(long did, string pid, long ppid, long pfid, long eid, DateTime? startDate, DateTime? endDate, short? taxYear, short? period, decimal? duration) : this(pid, ppid, pfid, eid, startDate, endDate)
        {
            this.DID = did;
            this.TaxYear = taxYear;
            this.TaxPeriod = period;
            this.HolidayNumberOfDaysOrHours = duration;
        }

        /// <summary>
        /// PFID is non-nullable here, so objects built this way pass its Required check. The dates
        /// skip SetField.
        /// </summary>
        public EmployeeHoliday(string pid, long ppid, long pfid, long eid, DateTime? startDate, DateTime? endDate)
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
