/*
 * Holds one adjustment amount for an employee, keyed by PID, PPID and a field id, with change
 * tracking inherited from ChangeTrackingBase. The nullable properties are hidden from COM, because
 * generic Nullable<T> types cannot be marshalled there. COM callers use the _VB6 counterparts
 * instead, which turn null into an empty string, false or zero. Writes through the tracked
 * properties pass the backing field and property name to SetField. The constructors assign some
 * values straight to the backing fields.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("7591D8E5-6822-41CE-B2E3-1933D064F1EC")]
    public class HREmployeeAdjustment : ChangeTrackingBase
    {
        /// <summary>
        /// PID and PPID have private setters, so only the constructor sets them. The parameterless
        /// constructor leaves PID null and PPID 0.
        /// </summary>
        public String PID { get; private set; }
        public long PPID { get; private set; }
        [ComVisible(false)]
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
                // Text that does not parse as a long leaves PFID unchanged, and so does an empty
                // string. PFID therefore cannot be set back to null this way. "17" sets it to 17.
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
            get { return EID.ToString(); }
        }

        private bool? isStandard;
        [ComVisible(false)]
        public bool? IsStandard
        {
            get { return isStandard; }
            set
            {
                SetField(ref isStandard, value, "IsStandard");
            }
        }
        [JsonIgnore]
        public bool IsStandard_VB6
        {
            get
            {
                // Null and false both read as false, so COM callers cannot tell an unset flag from
                // a false one.
                SetNullAccessor(isStandard);
                if (isStandard != null)
                {
                    return isStandard.Value;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes through the IsStandard property, so the change is tracked.
        /// </summary>
        public void SetIsStandard_VB6(bool value)
        {
            IsStandard = value;
        }

        private decimal? adjvalue;
        [ComVisible(false)]
        public decimal? Value
        {
            get
            {
                return adjvalue;
            }
            set
            {
                SetField(ref adjvalue, value, "Value");
            }
        }
        [JsonIgnore]
        public double Value_VB6
        {
            get
            {
                SetNullAccessor(adjvalue);
                try
                {
                    // A null amount reads as 0 and a stored 12.50 reads as 12.5. -1 is returned
                    // only if the conversion throws.
                    if (adjvalue == null)
                    {
                        return 0;
                    }
                    return (double)adjvalue.Value;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            set
            {
                decimal temp = 0;
                // The double is formatted as text and parsed back as a decimal. If parsing fails,
                // as for NaN or infinity, Value keeps its old amount. A parsed amount goes through
                // Value, so SetField is called.
                if (decimal.TryParse(value.ToString(), out temp))
                {
                    Value = temp;
                }
            }
        }

        public HREmployeeAdjustment()
        {
            
        }

        public HREmployeeAdjustment(String pid, long ppid, long pfid, long eid, decimal? value)
        {
            EID = eid;
            PID = pid;
            PPID = ppid;
            PFID = pfid;
            // The amount goes to the backing field, so SetField is not called for it during
            // construction. PFID comes from a non-nullable argument and is never null here.
            this.adjvalue = value;
        }
    }
}
