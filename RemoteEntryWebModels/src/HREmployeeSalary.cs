/*
 * Holds one salary entry for an employee: PID, PPID and field keys, the employee id, a standard
 * flag, an annual salary, a period salary and a count of periods to advance, with change tracking
 * from ChangeTrackingBase. Nullable members are hidden from COM and mirrored by _VB6 properties.
 * Those properties map null to an empty string, false, 0, or -1 for PeriodsToAdvance. Tracked
 * setters hand the backing field and property name to SetField. The constructor writes the salary
 * values straight into their fields.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    
    [Guid("473AC454-19A3-40D5-AC68-6E8CF81706CC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HREmployeeSalary : ChangeTrackingBase
    {
        /// <summary>
        /// PID and PPID are set only through the constructor, since their setters are private.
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
                // The IsStandard getter also calls SetNullAccessor, so one read of IsStandard_VB6
                // makes two SetNullAccessor calls.
                SetNullAccessor(IsStandard);
                if (isStandard != null)
                {
                    return isStandard.Value;
                }
                return false;
            }
        }

        private decimal? annualSalary;
        [ComVisible(false)]
        public decimal? AnnualSalary
        {
            get
            {
                SetNullAccessor(annualSalary);

                return annualSalary;
            }
            set
            {
                SetField(ref annualSalary, value, "AnnualSalary");
            }
        }
        public double AnnualSalary_VB6
        {
            get
            {
                try
                {
                    SetNullAccessor(annualSalary);
                    // A null annual salary reads as 0 and 30000.00 reads as 30000. -1 is returned
                    // only if the conversion throws.
                    if (annualSalary == null)
                    {
                        return 0;
                    }
                    return (double)annualSalary.Value;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            set
            {
                decimal temp = 0;
                // The value is round-tripped through its string form. A parsed value is written
                // through AnnualSalary, so SetField raises a tracked change.
                if (decimal.TryParse(value.ToString(), out temp))
                {
                    AnnualSalary = temp;
                }
            }
        }

        private decimal? periodSalary;
        [ComVisible(false)]
        public decimal? PeriodSalary
        {
            get
            {
                SetNullAccessor(periodSalary);
                return periodSalary;
            }
            set
            {
                SetField(ref periodSalary, value, "PeriodSalary");
            }
        }
        public double PeriodSalary_VB6
        {
            get
            {
                try
                {
                    SetNullAccessor(periodSalary);
                    // This property has no setter, so COM callers can read the period salary but
                    // not write it. Null reads as 0.
                    if (periodSalary == null)
                    {
                        return 0;
                    }
                    return (double)periodSalary.Value;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        private int? periodsToAdvance;
        public int? PeriodsToAdvance
        {
            get
            {
                SetNullAccessor(periodsToAdvance);
                return periodsToAdvance;
            }
            set
            {
                SetField(ref periodsToAdvance, value, "PeriodsToAdvance");
            }
        }
        public int PeriodsToAdvance_VB6
        {
            get
            {
                SetNullAccessor(periodsToAdvance);
                // Null reads as -1 rather than 0, so a stored 0 stays a real count of periods.
                return periodsToAdvance ?? -1;
            }
        }
        public  HREmployeeSalary()
        {
            
        }

        public HREmployeeSalary(String pid, long ppid, long pfid, long eid, decimal? annualSalary, decimal? periodSalary, int? periodsToAdvance)
        {
            EID = eid;
            PID = pid;
            PPID = ppid;
            PFID = pfid;
            // The salary values and period count are assigned to backing fields, so SetField is
            // not called for them during construction.
            this.periodSalary = periodSalary;
            this.annualSalary = annualSalary;
            this.periodsToAdvance = periodsToAdvance;
        }

    }
}
