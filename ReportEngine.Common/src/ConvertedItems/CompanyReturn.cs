/*
 * Holds one month's company-level payroll return as a COM-creatable object: amounts paid and due,
 * tax and NI totals, student loan deductions, statutory pay recoveries, free-text notes and the
 * month number. CompanyReturns collects these objects and checks their Notes.
 */
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// AutoDual exposes every public property to COM clients both by dispatch and through a fixed
    /// vtable, and the ProgId lets scripts create the class by name.
    /// </summary>
    [Guid("205483BA-53FD-481A-22DF-ACBF76DB8FE8")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.CompanyReturn")]
    public class CompanyReturn
    {
        public double AmountPaid { get; set; }
        public double AmountDue { get; set; }
        public double IncomeTax { get; set; }
        public double NetIncomeTax { get; set; }
        public double GrossNI { get; set; }
        public double StudentLoanDeductions { get; set; }
        public double SSPRecovered { get; set; }
        public double SMPRecovered { get; set; }
        public double SAPRecovered { get; set; }
        public double SPPRecovered { get; set; }
        public double ASPPRecovered { get; set; }
        public double NetNICs { get; set; }
        public string Notes { get; set; }
        public int MonthNo { get; set; }
    }
}
