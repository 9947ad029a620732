/*
 * Holds one employee row for the auto-enrolment data and exposes it to COM. Dates and statuses are
 * carried as strings, and AdjustmentType is an integer whose values are left to the code that
 * fills it.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [ComVisible(true)]
    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F469")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AutoEnrolDetailLine
    {
        public int EmployeeNo { get; set; }
        public string EmployeeCode { get; set; }
        public string Forename { get; set; }
        public string Forename2 { get; set; }
        public string Surname { get; set; }
        public int AdjustmentType { get; set; }
        public string AutoEnrolDate { get; set; }
        public string DeferralDate { get; set; }
        public string WorkerStatus { get; set; }
        public string PriorWorkerStatus { get; set; }

        /// <summary>
        /// Strings start as "" so COM readers never receive null for a property nobody set.
        /// EmployeeNo and AdjustmentType start at zero.
        /// </summary>
        public AutoEnrolDetailLine()
        {
            this.EmployeeNo = 0;
            this.EmployeeCode = "";
            this.Forename = "";
            this.Forename2 = "";
            this.Surname = "";
            this.AdjustmentType = 0;
            this.AutoEnrolDate = "";
            this.DeferralDate = "";
            this.WorkerStatus = "";
            this.PriorWorkerStatus = "";
        }

    }
}
