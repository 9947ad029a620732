/*
 * Collects DEAScheduleDetailLine rows for a COM client, which adds, removes or clears them and
 * reads them back as an ArrayList. The rows live in an internal List, separate from the inherited
 * ArrayList storage, so only the named methods and the array property see them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("EC45E97F-A09B-497B-94DE-1D9DD401CD04")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.DEAScheduleData")]
    [ComVisible(true)]
    public class DEAScheduleData : ArrayList
    {
        public DEAScheduleData()
        {
            this.DEAScheduleDetailLines = new List<DEAScheduleDetailLine>();
        }

        [ComVisible(false)]
        internal List<DEAScheduleDetailLine> DEAScheduleDetailLines { get; set; }

        /// <summary>
        /// Builds a fresh copy on every read, so a loop that reads this property on each pass
        /// copies the whole list each time. Keeping one copy in a local variable avoids that.
        /// </summary>
        public System.Collections.ArrayList DEAScheduleDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.DEAScheduleDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddDEADetail(DEAScheduleDetailLine detailLine)
        {
            this.DEAScheduleDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveDEADetail(DEAScheduleDetailLine detailLine)
        {
            // Removes the first entry that is the same object, since DEAScheduleDetailLine has no
            // Equals override. A line with equal values but a different instance stays.
            this.DEAScheduleDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearDEAScheduleDetails()
        {
            this.DEAScheduleDetailLines.Clear();
        }
    }
}
