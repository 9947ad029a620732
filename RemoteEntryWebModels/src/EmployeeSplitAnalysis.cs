/*
 * Links one employee split to an analysis level, optionally to an entry of that level and to a
 * department, and carries those related objects once loaded. It is a plain class whose _VB6 string
 * members serve COM. Null ids read as empty text, and the setters store only text that parses as a
 * long.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("3C4021DB-738F-4203-AA08-6C15703DC9B0")]
    public class EmployeeSplitAnalysis
    {
        public string SID { get; set; }

        [Display(Name = "Employee Split Id")]
        public long ESID { get; set; }

        [Display(Name = "Analysis Level Id")]
        public long ALID { get; set; }
        public string ALID_VB6
        {
            get
            {
                return ALID.ToString();
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) ALID = o;
            }
        }

        [Display(Name = "Analysis Level Entry Id")]
        public long? AEID { get; set; }

        /// <summary>
        /// A COM setter can't clear AEID back to null, because text that doesn't parse leaves the
        /// old value.
        /// </summary>
        public string AEID_VB6
        {
            get
            {
                return AEID != null ? AEID.ToString() : "";
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) AEID = o;
            }
        }

        [Display(Name = "Department Id")]
        public long? PDID { get; set; }
        public string PDID_VB6
        {
            get
            {
                return PDID != null ? PDID.ToString() : "";
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) PDID = o;
            }
        }

        public Department Department { get; set; }

        public AnalysisLevelEntry AnalysisLevelEntry { get; set; }

        public AnalysisLevel AnalysisLevel { get; set; }

        public EmployeeSplitAnalysis() { }

        /// <summary>
        /// SID and PDID aren't set here and stay null.
        /// </summary>
        public EmployeeSplitAnalysis(long esid, long alid, long? aeid)
        {
            this.ESID = esid;
            this.ALID = alid;
            this.AEID = aeid;
        }
    }
}
