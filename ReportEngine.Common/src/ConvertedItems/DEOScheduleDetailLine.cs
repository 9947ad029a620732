/*
 * Carries one detail row of a DEO schedule report for COM clients: employee and period
 * identifiers, a reference number, reason texts, pay frequency and range, and the standard and
 * actually paid amounts.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F759")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DEOScheduleDetailLine
    {
        public int EmployeeNo { get; set; }
        public int PeriodNo { get; set; }
        public int TaxYear { get; set; }
        public int TaxPeriod { get; set; }
        public string CSARefNumber { get; set; }
        public string Reason1 { get; set; }
        public string Reason2 { get; set; }
        public string PayFrequency { get; set; }
        public string PayFrom { get; set; }
        public string PayTo { get; set; }
        public string LongReason { get; set; }
        public double StandardAmount { get; set; }
        public double AmountPaid { get; set; }

        /// <summary>
        /// Sets every string to "" so a COM or report consumer reading a fresh line gets empty text
        /// rather than null; the numeric assignments only restate their defaults.
        /// </summary>
        public DEOScheduleDetailLine()
        {
            EmployeeNo = 0;
            PeriodNo = 0;
            CSARefNumber = "";
            AmountPaid = 0.0;
            Reason1 = "";
            Reason2 = "";
            TaxYear = 0;
            TaxPeriod = 0;
            PayFrequency = "";
            PayFrom = "";
            PayTo = "";
            StandardAmount = 0.0;
            LongReason = "";
        }
    }
}
