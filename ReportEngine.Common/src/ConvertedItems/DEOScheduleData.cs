/*
 * Collects DEOScheduleDetailLine rows for a COM client, which adds, removes or clears them through
 * the visible methods and reads them back as an ArrayList. The rows sit in an internal List,
 * separate from the inherited ArrayList storage, so base-class members such as Count do not see
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0AA46163-03BF-4512-8DA7-895498225697")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.DEOScheduleData")]
    [ComVisible(true)]
    public class DEOScheduleData : ArrayList
    {
        public DEOScheduleData()
        {
            this.DEOScheduleDetailLines = new List<DEOScheduleDetailLine>();
        }

        [ComVisible(false)]
        internal List<DEOScheduleDetailLine> DEOScheduleDetailLines { get; set; }

        /// <summary>
        /// Each read returns a new ArrayList built from the list. Edits to that ArrayList do not
        /// change what this object holds, while the row objects inside it are shared.
        /// </summary>
        public System.Collections.ArrayList DEOScheduleDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.DEOScheduleDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddDEODetail(DEOScheduleDetailLine detailLine)
        {
            this.DEOScheduleDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveDEODetail(DEOScheduleDetailLine detailLine)
        {
            // Removes the first entry that List.Remove's equality check matches. Nothing happens
            // if the row is absent, and the caller gets no sign either way.
            this.DEOScheduleDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearDEOScheduleDetails()
        {
            this.DEOScheduleDetailLines.Clear();
        }
    }
}
