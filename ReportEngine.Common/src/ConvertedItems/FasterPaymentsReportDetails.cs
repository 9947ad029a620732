/*
 * Holds FasterPaymentsReportDetailLine rows added by a COM client and returns them as an ArrayList
 * snapshot. Only adding is offered, with no remove or clear. The rows live in an internal List,
 * separate from the inherited ArrayList storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("1B9E6E97-12A8-4D9E-8297-1D957F23369A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.FasterPaymentsReportDetails")]
    public class FasterPaymentsReportDetails : ArrayList
    {
        public FasterPaymentsReportDetails()
        {
            this.FasterPaymentsReportDetailLines = new List<FasterPaymentsReportDetailLine>();
        }

        [ComVisible(false)]
        internal List<FasterPaymentsReportDetailLine> FasterPaymentsReportDetailLines { get; set; }

        /// <summary>
        /// Copies the list on every read. The rows themselves are shared, so changing a field on
        /// one of them changes it in the held list too.
        /// </summary>
        public ArrayList FasterPaymentsReportDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.FasterPaymentsReportDetailLines.ToArray());
            }
        }

        /// <summary>
        /// Appends without checks, so duplicates and nulls stay in call order.
        /// </summary>
        [ComVisible(true)]
        public void AddFasterPaymentsDetail(FasterPaymentsReportDetailLine detailLine)
        {
            this.FasterPaymentsReportDetailLines.Add(detailLine);
        }
    }
}
