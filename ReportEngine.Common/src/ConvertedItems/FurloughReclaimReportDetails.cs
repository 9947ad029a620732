/*
 * Collects FurloughReclaimReportDetailLine rows plus a LateReason string for a COM client, which
 * adds, removes and clears rows and reads them back as an ArrayList copy. The rows are kept in an
 * internal List, apart from the inherited ArrayList storage, so base-class Count and the indexer
 * see none of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("02C4AF7B-6052-4BC9-9133-88F6359079EC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.FurloughReclaimReportDetails")]
    public class FurloughReclaimReportDetails : ArrayList
    {
        /// <summary>
        /// The constructor does not set this field, so it stays null until a caller assigns it.
        /// </summary>
        public string LateReason;

        public FurloughReclaimReportDetails()
        {
            this.FurloughReclaimReportDetailLines = new List<FurloughReclaimReportDetailLine>();
        }

        [ComVisible(false)]
        internal List<FurloughReclaimReportDetailLine> FurloughReclaimReportDetailLines { get; set; }

        /// <summary>
        /// Returns the furlough rows under this member name, copied into a new ArrayList on each
        /// read. COM clients bind to the name, so changing it changes their interface.
        /// </summary>
        public ArrayList FPSReportDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.FurloughReclaimReportDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddFurloughDetail(FurloughReclaimReportDetailLine detailLine)
        {
            this.FurloughReclaimReportDetailLines.Add(detailLine);
        }
        [ComVisible(true)]
        public void RemoveFurloughDetail(FurloughReclaimReportDetailLine detailLine)
        {
            // Removes by reference, since the row class defines no Equals. A row that is not held
            // is ignored.
            this.FurloughReclaimReportDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearFurloughDetails()
        {
            this.FurloughReclaimReportDetailLines.Clear();
        }
    }
}
