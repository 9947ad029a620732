/*
 * Collects AutoEnrolDetailLine records that a COM client adds one at a time, and hands them back
 * as an ArrayList snapshot. The records sit in an internal List rather than in the inherited
 * ArrayList storage, so the base class's own Count and indexer stay empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0AA46163-03BF-4512-8DA7-895498224675")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.AutoEnrolData")]
    [ComVisible(true)]
    public class AutoEnrolData : ArrayList
    {
        public AutoEnrolData()
        {
            this.AutoEnrolDetailLines = new List<AutoEnrolDetailLine>();
        }

        [ComVisible(false)]
        internal List<AutoEnrolDetailLine> AutoEnrolDetailLines { get; set; }

        /// <summary>
        /// Each read copies the list into a new ArrayList. Adding to or removing from the returned
        /// array does not touch the stored lines, but its elements are the same objects, so
        /// changing a line's properties does.
        /// </summary>
        public System.Collections.ArrayList AutoEnrolDetailLineArray
        {
            get {
                return new System.Collections.ArrayList(this.AutoEnrolDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddAutoEnrolDetail(AutoEnrolDetailLine detailLine)
        {
            this.AutoEnrolDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveAutoEnrolDetail(AutoEnrolDetailLine detailLine)
        {
            // Matches by reference, because AutoEnrolDetailLine does not override Equals, and
            // ignores a line that is not held.
            this.AutoEnrolDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearAutoEnrolDetails()
        {
            this.AutoEnrolDetailLines.Clear();
        }
    }
}
