/*
 * Collects enrolment rows for COM report clients. WPREnrolData keeps WPREnrolDetailLine rows in an
 * internal list that COM changes through the add, remove and clear methods and reads through
 * WPREnrolDetailLineArray. Each row holds employee identity, NI number, start date, enrolment
 * type, pension group and pay source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0AA46163-03BF-4512-8DA7-895498224692")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.WPREnrolData")]
    public class WPREnrolData : ArrayList
    {
        /// <summary>
        /// Kept apart from the inherited ArrayList contents, so rows added through AddWPRDetail are
        /// not counted by the base Count.
        /// </summary>
        [ComVisible(false)]
        internal List<WPREnrolDetailLine> WPREnrolDetailLines { get; set; }

        public WPREnrolData()
        {
            WPREnrolDetailLines = new List<WPREnrolDetailLine>();
        }

        public ArrayList WPREnrolDetailLineArray
        {
            get { return new ArrayList(WPREnrolDetailLines.ToArray()); }
        }

        [ComVisible(true)]
        public void AddWPRDetail(WPREnrolDetailLine detailLine)
        {
            WPREnrolDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveWPRDetail(WPREnrolDetailLine detailLine)
        {
            // List.Remove matches these rows by reference and returns quietly when the row is
            // absent.
            WPREnrolDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearWPRDetails()
        {
            WPREnrolDetailLines.Clear();
        }
    }

    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F960")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class WPREnrolDetailLine
    {
        public int EmployeeNo { get; set; }
        public string EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string EmployeeNINumber { get; set; }
        public DateTime StartDate { get; set; }
        public string EnrolmentType { get; set; }
        public int PensionGroup { get; set; }
        public int PaySource { get; set; }

        /// <summary>
        /// StartDate is not assigned, so it stays DateTime.MinValue until a caller sets it.
        /// </summary>
        public WPREnrolDetailLine()
        {
            EmployeeNo = 0;
            EmployeeCode = "";
            Name = "";
            EmployeeNINumber = "";
            EnrolmentType = "";
            PensionGroup = 0;
            PaySource = 0;
        }
    }
}
