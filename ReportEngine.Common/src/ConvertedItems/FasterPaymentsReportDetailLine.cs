/*
 * Holds one payment row with public fields: period, names, bank details, a double Amount, an
 * AccountChanged flag and the submission time. After the parameterless constructor, strings are
 * null, AccountChanged is false and DateSubmitted is DateTime.MinValue until the caller sets them.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("6CB27D31-C4DE-4FF9-9F87-980B7A41A904")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class FasterPaymentsReportDetailLine
    {
        public int PeriodNumber;
        public string PayFrequency;
        public int EmployeeNo;
        public string EmployeeCode;
        public string Surname;
        public string Forename1;
        public string Forename2;
        public string Sortcode;
        public string AccountNumber;
        public string SourceAccount;
        public Boolean AccountChanged;
        public double Amount;
        public DateTime DateSubmitted;

        public FasterPaymentsReportDetailLine() { }
    }
}
