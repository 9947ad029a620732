/*
 * Holds an employee's working-pattern reference and the days of the week that count as SSP
 * qualifying days. Apart from WDID_VB6 calling SetNullAccessor, nothing here uses
 * ChangeTrackingBase: the id and the day list are plain auto-properties. COM callers read the days
 * through an ArrayList copy and add them one at a time through AddSSPQualifyingDay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("DF9BF784-9057-4416-B44C-A7F1A8A8678C")]
    public class EmployeeWorkingPatterns : ChangeTrackingBase
    {
        public string PID { get; private set; }
        public long PPID { get; private set; }
        public long EID { get; set; }
        [ComVisible(false)]
        public long? WDID { get; set; }
        /// <summary>
        /// Null reads as empty text; only text that parses as a long is stored.
        /// </summary>
        public string WDID_VB6
        {
            get
            {
                SetNullAccessor(WDID);
                return WDID == null ? "" : WDID.ToString();
            }
            set
            {
                long o;
                if (long.TryParse(value, out o)) WDID = o;
            }
        }

        [HiddenInput(DisplayValue = false)]
        public List<DayOfWeek> SSPQualifyingDays { get; set; }

        /// <summary>
        /// A fresh copy on each read, or null when no list exists; JsonIgnore keeps it out of JSON
        /// beside SSPQualifyingDays.
        /// </summary>
        [JsonIgnore]
        public ArrayList SSPQualifyingDaysList
        {
            get
            {
                if (this.SSPQualifyingDays == null)
                {
                    return null;
                }

                return new ArrayList(this.SSPQualifyingDays);
            }
        }

        /// <summary>
        /// Creates the list on first add. Duplicates aren't checked, so adding Monday twice stores
        /// it twice.
        /// </summary>
        public void AddSSPQualifyingDay(DayOfWeek dayOfWeek)
        {
            if (this.SSPQualifyingDays == null)
            {
                this.SSPQualifyingDays = new List<DayOfWeek>();
            }

            this.SSPQualifyingDays.Add(dayOfWeek);
        }

        public EmployeeWorkingPatterns() { }

        /// <summary>
        /// Leaves SSPQualifyingDays null until a day is added.
        /// </summary>
        public EmployeeWorkingPatterns(string pid, long ppid, long wdid, long eid)
        {
            this.PID = pid;
            this.PPID = ppid;
            this.EID = eid;
            this.WDID = wdid;
        }
    }
}
