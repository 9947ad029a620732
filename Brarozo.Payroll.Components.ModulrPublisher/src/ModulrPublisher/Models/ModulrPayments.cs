/*
 * Batch payment submission posted to "batchpayments".
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrPayments : ModulrSubmission<ModulrPayment>
    {
        public ModulrPayments(IEnumerable<Payment> batchpayments = null) : base( batchpayments )
        {
        }

        public override string Url => $"batchpayments";

        /// <summary>
        /// Wraps the serialized payments as {"payments": ..., "strictProcessing": true} in a UTF-8
        /// JSON body. Dates are written as year-month-day with no time part.
        /// </summary>
        public override object Content => new StringContent($"{{\"payments\":" +
                                        JsonConvert.SerializeObject(this.As<ModulrPayments>(), new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" }) +
                                        ", \"strictProcessing\": true}", Encoding.UTF8, "application/json" );
    }
}
