using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("B3E9E449-4042-435B-A0DE-6895ED2A3274")]
#endif
    public class EmployeeSalary : ChangeTrackingBase
    {
        private bool? isStandard;
        private decimal? annualSalary;
        private decimal? periodSalary;
        private int? periodsToAdvance;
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
        public bool IsStandard_VB6 { get { SetNullAccessor(IsStandard); if (isStandard == null) return false; else return isStandard.Value; } }
        [ComVisible(false)]
        public decimal? AnnualSalary { get { SetNullAccessor(annualSalary); return annualSalary; } set { SetField(ref annualSalary, value); } }
        /// <summary>
        /// Salary of this employee/adjustment - VB6-safe (raw is not)
        /// </summary>
        public double AnnualSalary_VB6 { get { try { SetNullAccessor(annualSalary); if (annualSalary != null) return (double)annualSalary; else return 0; } catch { return -1; } } set { decimal dout = 0; if (decimal.TryParse(value.ToString(), out dout)) AnnualSalary = dout; } }
        [ComVisible(false)]
        public decimal? PeriodSalary { get { SetNullAccessor(periodSalary); return periodSalary; } set { SetField(ref periodSalary, value); } }
        public double PeriodSalary_VB6 { get { try { SetNullAccessor(periodSalary); if (periodSalary != null) return (double)periodSalary; else return 0; } catch { return -1; } } }
        public int? PeriodsToAdvance { get { SetNullAccessor(periodsToAdvance); return periodsToAdvance; } set { SetField(ref periodsToAdvance, value); } }
        public int PeriodsToAdvance_VB6 { get { SetNullAccessor(periodsToAdvance); return periodsToAdvance ?? -1; } }

        public EmployeeSalary() { }

        public EmployeeSalary(string pid, Int64 ppid, Int64 pfid, Int64 eid, decimal? annualSalary, decimal? periodSalary, int? periodsToAdvance = null) {
            this.EID = eid;
            this.PID = pid;
            this.PPID = ppid;
            this.PFID = pfid;
            this.periodSalary = periodSalary;
            this.annualSalary = annualSalary;
            this.periodsToAdvance = periodsToAdvance;
        }
    }
}
