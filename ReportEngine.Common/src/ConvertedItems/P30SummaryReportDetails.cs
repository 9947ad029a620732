/*
 * Holds P30SummaryReportDetailLine rows, one per call to the add method, and gives them back as an
 * ArrayList copy. There is no remove or clear. The rows sit in an internal List rather than in the
 * inherited ArrayList storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("E82E764D-4C9E-4CF9-8BF2-DF509FDB2A1A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.P30SummaryReportDetails")]
    public class P30SummaryReportDetails : ArrayList
    {
        public P30SummaryReportDetails()
        {
            this.P30SummaryReportDetailLines = new List<P30SummaryReportDetailLine>();
        }

        [ComVisible(false)]
        internal List<P30SummaryReportDetailLine> P30SummaryReportDetailLines { get; set; }
        
        /// <summary>
        /// Each read builds a new ArrayList, so the copy does not follow later adds.
        /// </summary>
        public ArrayList P30SummaryReportDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.P30SummaryReportDetailLines.ToArray());
            }
        }

        /// <summary>
        /// Appends without checking MonthNo, so two rows for the same month both stay and appear in
        /// call order.
        /// </summary>
        [ComVisible(true)]
        public void AddP30SummaryDetail(P30SummaryReportDetailLine detailLine)
        {
            this.P30SummaryReportDetailLines.Add(detailLine);
        }
    }
}
