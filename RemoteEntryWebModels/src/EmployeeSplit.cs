/*
 * Describes one split of an employee's pay to an account group: a split number, a target group id,
 * a value, and the analysis rows attached to the split. It is a plain class, not a
 * ChangeTrackingBase, so its setters only store values. The _VB6 string members let COM callers
 * read and write the ids and value as text. COM reaches the typed analysis list through an
 * ArrayList copy and adds to it with AddEmployeeSplitAnalysis.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Runtime.InteropServices;
using System.Collections;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("58133DF1-F800-4D29-AD75-AFFB8B600120")]
    public class EmployeeSplit
    {
        [Display(Name = "Employee Split Id")]
        public long ESID { get; set; }
        public string SID { get; set; }

        [Display(Name = "Employee Id")]
        public long EID { get; set; }
        /// <summary>
        /// Never returns empty text, because EID is non-nullable. The setter ignores text that
        /// doesn't parse, so "12a" leaves EID as it was.
        /// </summary>
        public string EID_VB6
        {
            get
            {
                return EID.ToString();
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) EID = o;
            }
        }

        /// <summary>
        /// A minimum of 1 makes the default 0 fail validation, so a split number must be assigned.
        /// </summary>
        [Display(Name = "Split Number"), Range(1, int.MaxValue)]
        public int SplitNo { get; set; }

        /// <summary>
        /// As with SplitNo, an unset 0 fails the Range check.
        /// </summary>
        [Display(Name = "Account Group Id"), Range(1, long.MaxValue)]
        public long AGID { get; set; }
        public string AGID_VB6
        {
            get
            {
                return AGID.ToString();
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) AGID = o;
            }
        }
        public AccountGroup AccountGroup { get; set; }

        /// <summary>
        /// Validation needs at least 1, so a split value of 0.5 fails.
        /// </summary>
        [Display(Name = "Split Value"), Range(1, 1.7976931348623157E+308)]
        public decimal SplitValue { get; set; }
        public string SplitValue_VB6
        {
            get
            {
                return SplitValue.ToString();
            }
            set
            {
                decimal o;
                // decimal.TryParse uses the current culture here, so which decimal separator is
                // accepted depends on it.
                if (decimal.TryParse(value, out o)) SplitValue = o;
            }
        }

        [HiddenInput(DisplayValue = false)]
        public List<EmployeeSplitAnalysis> EmployeeSplitAnalyses { get; set; }

        /// <summary>
        /// Each read builds a new ArrayList, so adding to the result doesn't change
        /// EmployeeSplitAnalyses. A null list gives null, and JsonIgnore keeps the copy out of
        /// JSON.
        /// </summary>
        [JsonIgnore]
        public ArrayList EmployeeSplitAnalysisList
        {
            get
            {
                if (this.EmployeeSplitAnalyses == null)
                {
                    return null;
                }

                return new ArrayList(this.EmployeeSplitAnalyses);
            }
        }

        /// <summary>
        /// Creates the list on first use, since no constructor does. Duplicate rows are kept.
        /// </summary>
        public void AddEmployeeSplitAnalysis(EmployeeSplitAnalysis employeeSplitAnalysis)
        {
            if (this.EmployeeSplitAnalyses == null)
            {
                this.EmployeeSplitAnalyses = new List<EmployeeSplitAnalysis>();
            }

            this.EmployeeSplitAnalyses.Add(employeeSplitAnalysis);
        }

        public EmployeeSplit() { }

        public EmployeeSplit(long esid, long eid, int splitNo, long agid, decimal splitValue)
        {
            this.ESID = esid;
            this.EID = eid;
            this.SplitNo = splitNo;
            this.AGID = agid;
            this.SplitValue = splitValue;
        }

        /// <summary>
        /// Chains first, then sets SID, which the five-argument constructor leaves null.
        /// </summary>
        public EmployeeSplit(string sid, long esid, long eid, int splitNo, long agid, decimal splitValue) : this(esid, eid, splitNo, agid, splitValue)
        {
            this.SID = sid;
        }
    }
}
