/*
 * Collects EYFPSReportDetailLine rows, which a COM client adds one at a time and reads back as an
 * ArrayList copy. There is no remove or clear, so starting over needs a new object. Rows are held
 * in an internal List, not in the inherited ArrayList storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("6BDBE0CA-B6E4-4B66-AB6E-BBBF3AE369E0")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.EYFPSReportDetails")]
    public class EYFPSReportDetails : ArrayList
    {
        public EYFPSReportDetails()
        {
            this.EYFPSReportDetailLines = new List<EYFPSReportDetailLine>();
        }

        [ComVisible(false)]
        internal List<EYFPSReportDetailLine> EYFPSReportDetailLines { get; set; }

        /// <summary>
        /// Copies the list into a new ArrayList on each read; the copy does not follow later adds.
        /// </summary>
        public ArrayList EYFPSReportDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.EYFPSReportDetailLines.ToArray());
            }
        }

        /// <summary>
        /// Appends in call order, including nulls and duplicates.
        /// </summary>
        [ComVisible(true)]
        public void AddEYFPSDetail(EYFPSReportDetailLine detailLine)
        {
            this.EYFPSReportDetailLines.Add(detailLine);
        }
    }
}
