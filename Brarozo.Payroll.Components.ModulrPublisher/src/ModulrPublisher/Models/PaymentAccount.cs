/*
 * COM-visible source account that pairs a display name with an account identifier.
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.Guid("4BDF7BBD-2480-4178-895A-6FC52EB7FB88")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PaymentAccount : SubmissionItem, ISubmissionItem, IPaymentAccount
    {
        public PaymentAccount()
        {

        }

        public PaymentAccount(string accountName, string sourceAccount)
        {
            this.AccountName = accountName;
            this.SourceAccount = sourceAccount;
        }

        [JsonProperty("AccountName")]
        public string AccountName { get; set; }

        [JsonProperty("SourceAccount")]
        public string SourceAccount { get; set; }

        /// <summary>
        /// Combines both parts for display. For example, name "Main" with account "A1" gives "Main
        /// [A1]".
        /// </summary>
        public string FullName => $"{this.AccountName} [{this.SourceAccount}]";
    }        
}
