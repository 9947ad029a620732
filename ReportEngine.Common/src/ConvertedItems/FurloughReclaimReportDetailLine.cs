/*
 * Holds one reclaim row with public fields: identity strings, payment and reclaim amounts as
 * doubles, start and end DateTimes, two hour counts and a PeriodSpansMonth flag. TotalReclaim is
 * stored, not derived, so nothing here keeps it equal to the other reclaim fields. The caller sets
 * every value.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("2B8EE403-E5EE-47FE-BE59-27315CCE1DD9")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class FurloughReclaimReportDetailLine
    {
        public int PeriodNumber;
        public int EmployeeNo;
        public string EmployeeCode;
        public string Surname;
        public string Forename1;
        public string Forename2;
        public string NINumber;
        public double FurloughPayment;
        public double FurloughTopup;
        public double EmployerPension;
        public double EmployerNI;
        public double FurloughReclaim;
        public double NIReclaim;
        public double PensionReclaim;
        public double TotalReclaim;
        public DateTime FurloughStartDate;
        public DateTime FurloughEndDate;
        public double FurloughHours;
        public double PartTimeHours;
        public Boolean PeriodSpansMonth;

        public FurloughReclaimReportDetailLine() { }
    }
}
