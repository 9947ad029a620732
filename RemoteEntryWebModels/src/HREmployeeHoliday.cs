/*
 * Holds one holiday entry for an employee: identity keys, a timesheet field, start and end dates,
 * a tax year and period, and a number of days or hours, with change tracking from
 * ChangeTrackingBase. Each nullable value has a property hidden from COM and a _VB6 counterpart
 * for COM callers, which maps null to DateTime.MinValue or 0. Every getter passes its value to
 * SetNullAccessor before returning it. Every tracked setter hands the backing field and property
 * name to SetField. The full constructor chains to the shorter one and then sets the remaining
 * values through their properties.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;

namespace RemoteEntryWebModels
{ 
    
    [Guid("002F8BCA-C078-4A00-926F-C1F9B787F33B")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HREmployeeHoliday : ChangeTrackingBase
    {
       
        /// <summary>
        /// DID is set only by the full constructor or by callers directly; the shorter constructor
        /// leaves it 0.
        /// </summary>
        public long DID { get; set; }   
        public String PID { get; set; }
        public long PPID { get; set; }
        
        [ComVisible(false)]
        [Required(ErrorMessage="Holiday Field is required")]
        public long? PFID { get; set; }
        public String PFID_VB6
        {
            get
            {
                // A null PFID reads as an empty string, and 42 reads as "42".
                SetNullAccessor(PFID);
                if (PFID != null)
                {
                    return PFID.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                long temp = 0;
                // Unparseable or empty text leaves PFID unchanged, so PFID cannot be cleared
                // through this setter.
                if (long.TryParse(value, out temp))
                {
                    PFID = temp;
                }
            }
        }
        public HRTimesheetField Field { get; set; }
        [ComVisible(false)]
        [Range(0, long.MaxValue, ErrorMessage = "Employee is required")]
        public long EID { 
            get;
            set; 
        }
        public String EID_VB6 
        { 
          get
            {
                // EID is not nullable, so an unset EID reads as "0" rather than an empty string.
                SetNullAccessor(EID);
                return EID.ToString(); 
            } 
        }

        private DateTime? startDate;
        [ComVisible(false)]
        [Display(Name = "Start On")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? StartDate
        {
            get
            {
                // SetNullAccessor is called on every read, including reads made from
                // StartDate_VB6.
                SetNullAccessor(startDate);

                return startDate;
            }
            set 
            {
                SetField(ref startDate, value, "StartDate");
            }
        }
        public DateTime StartDate_VB6
        {
            get
            {
                SetNullAccessor(startDate);
                // A null start date reads as DateTime.MinValue, so MinValue stands in for a
                // missing date on the COM side.
                return StartDate ?? DateTime.MinValue;
            }
        }

        private DateTime? endDate;
        /// <summary>
        /// The display format is yyyy-MM-dd, matching StartDate's. Edit forms
        /// therefore render the two dates alike.
        /// </summary>
        [ComVisible(false)]
        [Display(Name = "End On")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? EndDate
        {
            get
            {
                SetNullAccessor(endDate);

                return endDate;
            }
            set
            {
                SetField(ref endDate, value, "EndDate");
            }
        }
        public DateTime EndDate_VB6
        {
            get
            {
                SetNullAccessor(endDate);
                // Same mapping as StartDate_VB6: a null end date reads as DateTime.MinValue.
                return EndDate ?? DateTime.MinValue;
            }
        }

        //Tax Point Info
        private short? taxYear;
        [ComVisible(false)]
        public short? TaxYear
        {
            get
            {
                SetNullAccessor(taxYear);

                return taxYear;
            }
            set
            {
                SetField(ref taxYear, value, "TaxYear");
            }
        }
        public short TaxYear_VB6
        {
            get
            {
                SetNullAccessor(taxYear);

                try
                {
                    // A null tax year reads as 0. -1 is returned only if the expression throws.
                    return taxYear ?? 0;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        private short? taxPeriod;
        [ComVisible(false)]
        public short? TaxPeriod
        {
            get
            {
                SetNullAccessor(taxPeriod);
                return taxPeriod;
            }
            set
            {
                SetField(ref taxPeriod, value, "TaxPeriod");
            }
        }
        public short TaxPeriod_VB6
        {
            get
            {
                SetNullAccessor(taxPeriod);
                try
                {
                    // A null tax period reads as 0, so 0 cannot be told apart from an unset
                    // period.
                    return taxPeriod ?? 0;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        private decimal? holidayNumberOfDaysOrHours;
        [ComVisible(false)]
        public decimal? HolidayNumberOfDaysOrHours
        {
            get
            {
                SetNullAccessor(holidayNumberOfDaysOrHours);
                return holidayNumberOfDaysOrHours;
            }
            set
            {
                SetField(ref holidayNumberOfDaysOrHours, value, "HolidayNumberOfDaysOrHours");
            }
        }
        public double HolidayNumberOfDaysOrHours_VB6
        {
            get
            {
                SetNullAccessor(holidayNumberOfDaysOrHours);
                try
                {
                    // 7.5 days or hours reads as 7.5 and null reads as 0. -1 is returned only if
                    // the cast throws.
                    return holidayNumberOfDaysOrHours != null ? (double)holidayNumberOfDaysOrHours : 0;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }


        public HREmployeeHoliday()
        {
            
        }

        /// <summary>
        /// The six-argument constructor runs first and sets the keys and dates. DID and the tax and
        /// duration values are then assigned through their properties, so each of those goes
        /// through SetField.
        /// </summary>
        public HREmployeeHoliday(Int64 did, String pid, Int64 ppid, Int64 pfid, Int64 eid, DateTime? startDate, DateTime? endDate, short? taxYear, short? period, decimal? duration):this(pid,ppid,pfid,eid,startDate,endDate)
        {
            DID = did;
            TaxYear = taxYear;
            TaxPeriod = period;
            HolidayNumberOfDaysOrHours = duration;
        }
        public HREmployeeHoliday(string pid, Int64 ppid, Int64 pfid, Int64 eid, DateTime? startDate, DateTime? endDate)
        {
            EID = eid;
            PID = pid;
            PPID = ppid;
            PFID = pfid;
            // The dates are written to the backing fields, so SetField is not called for them
            // here.
            this.startDate = startDate;
            this.endDate = endDate;
        }

    }
}
