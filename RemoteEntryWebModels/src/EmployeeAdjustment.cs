using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("A7569C92-135C-4611-AE13-E828991AB8AA")]
#endif
    public class EmployeeAdjustment : ChangeTrackingBase
    {
        private bool? isStandard;
        private decimal? adjvalue;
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
        public string EID_VB6 { get { return EID.ToString(); } }
        /// <summary>
        /// Hours returned from Timesheet HR Payroll IDs are part of timesheet transaction XML so no EID or PPID stored locally
        /// </summary>
        [ComVisible(false)]
        public bool? IsStandard { get { return isStandard; } set { SetField(ref isStandard, value); } }
        /// <summary>
        /// Is this a standard item.  VB6-safe.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsStandard_VB6 { get { SetNullAccessor(isStandard); if (isStandard != null) return isStandard.Value; else return false; } }
        public void SetIsStandard_VB6(bool value) { IsStandard = value; }
        /// <summary>
        /// Value of adjustment - timesheet can specify value, so can a clocking so not backed by Database column - raw
        /// </summary>
        [ComVisible(false)]
        public decimal? Value { get { return adjvalue; } set { SetField(ref adjvalue, value); } }
        /// <summary>
        /// Value of adjustment - timesheet can specify value, so can a clocking so not backed by Database column - VB6-safe
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public double Value_VB6 { get { SetNullAccessor(adjvalue); try { if (adjvalue.HasValue) return (double)adjvalue; else return 0; } catch { return -1; } } set { decimal dout = 0; if (decimal.TryParse(value.ToString(), out dout)) Value = dout; } }

        public EmployeeAdjustment() { }

        public EmployeeAdjustment(string pid, Int64 ppid, Int64 pfid, Int64 eid, decimal? value)
        {
            this.EID = eid;
            this.PID = pid;
            this.PPID = ppid;
            this.PFID = pfid;
            this.adjvalue = value;
        }

    }
}
