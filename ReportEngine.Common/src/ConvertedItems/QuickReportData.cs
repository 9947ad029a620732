/*
 * Holds QuickReportDetailLine rows for a COM client, which adds, removes and clears them and reads
 * them back through the array property. Unlike the other collections here, it does not inherit
 * ArrayList, so the internal List is its only storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;


namespace ReportEngine.Common.ConvertedItems
{
    [Guid("1E65EAF3-2211-42A3-B813-E0D4B26CBEBA")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.QuickReportData")]
    [ComVisible(true)]
    public class QuickReportData
    {
        public QuickReportData()
        {
            this.QuickReportDetailLines = new List<QuickReportDetailLine>();
        }

        [ComVisible(false)]
        internal List<QuickReportDetailLine> QuickReportDetailLines { get; set; }

        /// <summary>
        /// Copies the list into a new ArrayList on each read; the copy does not follow later adds
        /// or removes.
        /// </summary>
        public System.Collections.ArrayList QuickReportDetailLineArray
        {
            get {
                return new System.Collections.ArrayList(this.QuickReportDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddQuickReportDetail(QuickReportDetailLine detailLine)
        {
            this.QuickReportDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveQuickReportDetail(QuickReportDetailLine detailLine)
        {
            // Removes the first entry that is the same object, because QuickReportDetailLine
            // defines no Equals. Rows that are not held are ignored.
            this.QuickReportDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearQuickReportDetails()
        {
            this.QuickReportDetailLines.Clear();
        }
    }
}
