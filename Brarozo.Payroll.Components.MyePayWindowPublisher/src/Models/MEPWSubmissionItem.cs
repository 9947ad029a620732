using System;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Enums;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// Base of the myePayWindow submission items. The To* converters turn the host's text values
    /// into the numbers the portal stores, so COM callers need no enums; unknown text gives the
    /// enum's unknown member.
    /// </summary>
    public class MEPWSubmissionItem : SubmissionItem
    {
        public int ToFrequency(string payrollFrequency) => ToEnum(payrollFrequency, Frequency.Unknown);

        public int ToGender(bool isMale) => (int)(isMale ? Gender.Male : Gender.Female);

        public int ToMaritalStatus(string maritalStatus) => ToEnum(maritalStatus, MaritalStatus.Unknown);

        public int ToPayMethodID(string payMethod) => ToEnum(payMethod, PayMethodID.Unknown);

        public int ToEmployeeWorkerStatus(string employeeWorkerStatus) => ToEnum(employeeWorkerStatus, EmployeeWorkerStatus.NothingSet);

        public int ToTaxReliefIndicator(string taxReliefIndicator) => ToEnum(taxReliefIndicator, TaxReliefIndicator.Unknown);

        public int ToLetter(string letter) => ToEnum(letter, Letter.Unknown);

        /// <summary>
        /// Matches a member name ignoring case, spaces and hyphens, e.g. "Four Weekly" gives
        /// FourWeekly (13).
        /// </summary>
        private static int ToEnum<T>(string value, T unknown) where T : struct
        {
            T result;
            return Enum.TryParse((value ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty), true, out result)
                   && Enum.IsDefined(typeof(T), result)
                ? Convert.ToInt32(result)
                : Convert.ToInt32(unknown);
        }
    }
}
