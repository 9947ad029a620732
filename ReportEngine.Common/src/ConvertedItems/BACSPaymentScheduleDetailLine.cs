/*
 * Represents one payment schedule row with public fields rather than properties. A client can
 * create it through its ProgId and fill it field by field, or a .NET caller can set everything at
 * once through the seven-argument constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("3DE8E15F-F704-436F-90BA-DE0CFC9BB883")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.BACSPaymentScheduleDetailLine")]
    public class BACSPaymentScheduleDetailLine
    {
        public string CompanyNo;
        public string CompanyName;
        public string BACSType;
        public DateTime LastBACSDay;
        public DateTime DateSent;
        public DateTime SignOff;
        public DateTime PayDay;

        /// <summary>
        /// Leaves the four strings null and every DateTime at DateTime.MinValue, so a caller that
        /// fills fields one by one must set each field it later reads.
        /// </summary>
        public BACSPaymentScheduleDetailLine() { }

        /// <summary>
        /// Copies the arguments as given, without checks. COM activation only calls the
        /// parameterless constructor, so this form serves .NET callers.
        /// </summary>
        public BACSPaymentScheduleDetailLine(string companyNo, string companyName, string bacsType,
                                        DateTime lastBACSDay, DateTime dateSent, 
                                        DateTime signOff, DateTime payDay)
        {
            this.CompanyNo = companyNo;
            this.CompanyName = companyName;
            this.BACSType = bacsType;
            this.LastBACSDay = lastBACSDay;
            this.DateSent = dateSent;
            this.SignOff = signOff;
            this.PayDay = payDay;
        }
    }
}
