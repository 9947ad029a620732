/*
 * Collects exclusion rows for COM report clients, each giving an employee's number, code, name, NI
 * number, AE date and exclude-until date. WPRExcludeData stores them in an internal list that is
 * changed through its add, remove and clear methods and read through WPRExcludeDetailLineArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0AA46163-03BF-4512-8DA7-895498225692")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.WPRExcludeData")]
    public class WPRExcludeData : ArrayList
    {
        [ComVisible(false)]
        internal List<WPRExcludeDetailLine> WPRExcludeDetailLines { get; set; }

        public WPRExcludeData()
        {
            WPRExcludeDetailLines = new List<WPRExcludeDetailLine>();
        }

        public ArrayList WPRExcludeDetailLineArray
        {
            // Returns a new ArrayList each time, holding the same row objects, so edits to a row
            // persist but edits to the returned list do not.
            get { return new ArrayList(WPRExcludeDetailLines.ToArray()); }
        }

        [ComVisible(true)]
        public void AddWPRDetail(WPRExcludeDetailLine detailLine)
        {
            WPRExcludeDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveWPRDetail(WPRExcludeDetailLine detailLine)
        {
            WPRExcludeDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearWPRDetails()
        {
            WPRExcludeDetailLines.Clear();
        }
    }

    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F760")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class WPRExcludeDetailLine
    {
        public int EmployeeNo { get; set; }
        public string EmployeeCode { get; set; }
        public string Name { get; set; }
        public string EmployeeNINumber { get; set; }
        public DateTime AEDate { get; set; }
        public DateTime ExcludeUntilDate { get; set; }

        /// <summary>
        /// Only the number and text fields are set; AEDate and ExcludeUntilDate stay
        /// DateTime.MinValue until assigned.
        /// </summary>
        public WPRExcludeDetailLine()
        {
            EmployeeNo = 0;
            EmployeeCode = "";
            Name = "";
            EmployeeNINumber = "";
        }
    }
}
