/*
 * Holds one month's row of totals: MonthNo and MonthName identify the month, and every other field
 * is a double. NetTax, GrossNI, NetNI and TotalDue are plain stored fields, so any relation to the
 * other amounts is up to the code that fills them.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("21988953-82F1-4B09-8630-A3F6156E660D")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class P30SummaryReportDetailLine
    {
        public int MonthNo;
        public string MonthName;
        public double PAYE;
        public double StudentLoan; 
        public double NetTax;
        public double NIees;
        public double NIers;
        public double GrossNI;
        public double SMP;
        public double SAP;
        public double SPP;
        public double ShPP;
        public double SPBP;
        public double SNCP;
        public double SSP;
        public double EmpAllow;
        public double AppLevy;
        public double NetNI;
        public double TotalDue;

        public P30SummaryReportDetailLine() { }
    }
}
