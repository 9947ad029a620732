using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("F80421D1-6E2E-423A-8186-A7E2E9C60822")]
#endif
    public class EmployeeHour : ChangeTrackingBase
    {
        private bool? isStandard;
        private decimal? stdHourlyRate;
        private decimal? payRate;
        private decimal? hours;
        /// <summary>
        /// Payroll ID
        /// </summary>
        public string PID { get; private set; }

        /// <summary>
        /// RemoteEntry Payroll ID
        /// </summary>
        public Int64 PPID { get; private set; }

        /// <summary>
        /// Payroll Field ID - raw
        /// </summary>
        [ComVisible(false)]
        public Int64? PFID { get; set; }

        /// <summary>
        /// Payroll Field ID - VB6-safe
        /// </summary>
        public string PFID_VB6 { get { SetNullAccessor(PFID); if (PFID != null) return PFID.ToString(); else return ""; } set { Int64 tmp = 0; if (Int64.TryParse(value, out tmp)) PFID = tmp; } }

        /// <summary>
        /// Payroll Field (this provides much requred information like Name, Shortname, GroupShortName and AccountCode to use.
        /// </summary>
        public TimesheetField Field { get; set; }
        /// <summary>
        /// Employee ID - raw
        /// </summary>
        [ComVisible(false)]
        public Int64 EID { get; set; }
        /// <summary>
        /// Employee ID - VB6-safe
        /// </summary>
        public string EID_VB6 { get { SetNullAccessor(EID); return EID.ToString(); } }
        /// <summary>
        /// Hours returned from Timesheet HR Payroll IDs are part of timesheet transaction XML so no EID or PPID stored locally
        /// </summary>
        [ComVisible(false)]
        public bool? IsStandard { get { SetNullAccessor(isStandard); return isStandard; } set { SetField(ref isStandard, value); } }
        /// <summary>
        /// Is this a standard item.  VB6-safe.
        /// </summary>
        public bool IsStandard_VB6 { get { SetNullAccessor(isStandard); if (isStandard == null) return false; else return isStandard.Value; } }
        public void SetIsStandard_VB6(bool value) { IsStandard = value; }
        [ComVisible(false)]
        public decimal? StdHourlyRate { get { SetNullAccessor(stdHourlyRate); return stdHourlyRate; } set { SetField(ref stdHourlyRate, value); } }
        /// <summary>
        /// Pay rate for this employee/adjustment - raw - not VB6-safe
        /// </summary>
        [ComVisible(false)]
        public decimal? PayRate { get { SetNullAccessor(payRate); return payRate; } set { SetField(ref payRate, value); } }
        /// <summary>
        /// Pay rate for this employee/adjustment - VB6-safe (raw is not)
        /// </summary>
        public double PayRate_VB6 { get { try { SetNullAccessor(payRate); if (payRate != null) return (double)payRate; else return 0; } catch { return -1; } } set { decimal dout = 0; if (decimal.TryParse(value.ToString(), out dout)) payRate = dout; } }
        /// <summary>
        /// Hours for this employee/adjustment - raw - not VB6-safe
        /// </summary>
        [ComVisible(false)]
        public decimal? Hours { get { SetNullAccessor(hours); return hours; } set { SetField(ref hours, value); } }
        /// <summary>
        /// Hours for this employee/adjustment - VB6-safe (raw is not)
        /// </summary>
        public double Hours_VB6 { get { try { SetNullAccessor(hours); if (hours != null) return (double)hours; else return 0; } catch { return -1; } } set { decimal dout = 0; if (decimal.TryParse(value.ToString(), out dout)) hours = dout; } }

        public EmployeeHour() { }

        public EmployeeHour(string pid, Int64 ppid, Int64 pfid, Int64 eid, decimal? stdHourlyrate, decimal? payRate, decimal? hours) {
            this.EID = eid;
            this.PID = pid;
            this.PPID = ppid;
            this.PFID = pfid;
            this.hours = hours;
            this.payRate = payRate;
            this.stdHourlyRate = stdHourlyrate;
        }
    }
}
