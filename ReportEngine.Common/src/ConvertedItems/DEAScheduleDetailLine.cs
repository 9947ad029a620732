/*
 * Holds one schedule row for a payment and exposes it to COM. The payment date, frequency and
 * reasons are strings, the employee and period numbers are integers, and AmountPaid is a double.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("C2B64A4C-AC7F-413A-A95B-B66E181AC954")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DEAScheduleDetailLine
    {
        public string PaymentDate { get; set; }
        public int EmployeeNo { get; set; }
        public string PayFrequency { get; set; }
        public int PeriodNo { get; set; }
        public int TaxPeriod { get; set; }
        public string Reason1 { get; set; }
        public string Reason2 { get; set; }
        public string LongReason { get; set; }
        public double AmountPaid { get; set; }
        
        /// <summary>
        /// Strings start as "" and numbers at zero, so an unset row reads as blank text and a zero
        /// amount rather than null.
        /// </summary>
        public DEAScheduleDetailLine()
        {
            this.PaymentDate = "";
            this.EmployeeNo = 0;
            this.PayFrequency = "";
            this.PeriodNo = 0;
            this.TaxPeriod = 0;
            this.Reason1 = "";
            this.Reason2 = "";
            this.LongReason = "";
            this.AmountPaid = 0;
        }
    }
}
