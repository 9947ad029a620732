/*
 * Holds one hours entry for an employee: PID, PPID and field keys, the employee id, a standard
 * flag, a standard hourly rate, a pay rate and a number of hours, with change tracking from
 * ChangeTrackingBase. Nullable members are hidden from COM and mirrored by _VB6 properties that
 * return a non-null value, mapping null to an empty string, false or 0. StdHourlyRate has no _VB6
 * counterpart and is reachable only from .NET. Tracked setters pass the backing field and property
 * name to SetField. The constructor fills the rate and hours fields directly.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("CA52EEE6-8BB2-4FD6-9492-E58D4544D494")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HREmployeeHour : ChangeTrackingBase
    {
        /// <summary>
        /// Only the constructor sets PID and PPID, because their setters are private.
        /// </summary>
        public String PID { get; private set; }
        public long PPID { get; private set; }
        [ComVisible(false)]
        public long? PFID { get; set; }
        public String PFID_VB6
        {
            get
            {
                SetNullAccessor(PFID);
                // A null PFID reads as an empty string, and 42 reads as "42".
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
                // Unparseable or empty text leaves PFID unchanged; "17" sets it to 17.
                if (long.TryParse(value, out temp))
                {
                    PFID = temp;
                }
            }
        }
        public HRTimesheetField Field { get; set; }
        [ComVisible(false)]
        public long EID { get; set; }
        public String EID_VB6
        {
            get
            {
                SetNullAccessor(EID);
                return EID.ToString();
            }
        }

        private bool? isStandard;
        [ComVisible(false)]
        public bool? IsStandard
        {
            get
            {
                SetNullAccessor(isStandard);
                return isStandard;
            }
            set
            {
                SetField(ref isStandard, value, "IsStandard");
            }
        }
        public bool IsStandard_VB6
        {
            get
            {
                // Null and false both read as false.
                SetNullAccessor(isStandard);
                if (isStandard != null)
                {
                    return isStandard.Value;
                }
                return false;
            }
        }

        /// <summary>
        /// A method is offered instead of a setter on IsStandard_VB6. It writes through the
        /// IsStandard property, so the change is tracked.
        /// </summary>
        public void SetIsStandard_VB6(bool value)
        {
            IsStandard = value;
        }
        
        /// <summary>
        /// The standard rate is stored as a nullable decimal and is hidden from COM.
        /// </summary>
        private decimal? stdHourlyRate;
        [ComVisible(false)]
        public decimal? StdHourlyRate
        {
            get
            {
                SetNullAccessor(stdHourlyRate);
                return stdHourlyRate;
            }
            set
            {
                SetField(ref stdHourlyRate, value, "StdHourlyRate");
            }
        }

        private decimal? payRate;
        [ComVisible(false)]
        public decimal? PayRate
        {
            get
            {
                SetNullAccessor(payRate);
                return payRate;
            }
            set
            {
                SetField(ref payRate, value, "PayRate");
            }
        }
        public double PayRate_VB6
        {
            get
            {
                try
                {
                    SetNullAccessor(payRate);
                    // A null pay rate reads as 0 and 15.25 reads as 15.25. -1 is returned only if
                    // the conversion throws.
                    if (payRate == null)
                    {
                        return 0;
                    }
                    return (double)payRate.Value;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            set
            {
                decimal temp = 0;
                // The double is formatted and parsed back as a decimal, and NaN or infinity fail
                // to parse and leave the rate unchanged. A parsed value is stored in the payRate
                // field itself rather than through PayRate, so SetField is not called.
                if (decimal.TryParse(value.ToString(), out temp))
                {
                    payRate = temp;
                }
            }
        }

        private decimal? hours;
        [ComVisible(false)]
        public decimal? Hours
        {
            get
            {
                SetNullAccessor(hours);

                return hours;
            }
            set
            {
                SetField(ref hours, value, "Hours");
            }
        }
        public double Hours_VB6
        {
            get
            {
                try
                {
                    SetNullAccessor(hours);
                    // A null hour count reads as 0 and 37.5 reads as 37.5.
                    if (hours == null)
                    {
                        return 0;
                    }
                    return (double)hours.Value;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            set
            {
                decimal temp = 0;
                // As with PayRate_VB6, a parsed value goes into the hours field directly and
                // SetField is not called.
                if (decimal.TryParse(value.ToString(), out temp))
                {
                    hours = temp;
                }
            }
        }



        public HREmployeeHour()
        {
            
        }

        public HREmployeeHour(String pid, long ppid, long pfid, long eid, decimal? stdHourlyrate, decimal? payRate, decimal? hours)
        {
            EID = eid;
            PID = pid;
            PPID = ppid;
            PFID = pfid;
            // Hours and both rates are assigned to backing fields, so construction raises no
            // tracked changes for them.
            this.hours = hours;
            this.payRate = payRate;
            stdHourlyRate = stdHourlyrate;
        }
    }
}
