/*
 * Batch submission of Payment items, the type built by ModlrPublisher.CreateSubmissions.
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class Payments : ModulrSubmission<Payment>
    {
        public Payments(IEnumerable<Payment> batchpayments = null) : base( batchpayments )
        {
        }

        public override string Url => $"batchpayments";

        /// <summary>
        /// Posts {"payments": ..., "strictProcessing": true} as UTF-8 JSON, with dates formatted as
        /// year-month-day.
        /// </summary>
        public override object Content => new StringContent($"{{\"payments\":" +
                                        JsonConvert.SerializeObject(this.As<Payments>(), new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" }) +
                                        ", \"strictProcessing\": true}", Encoding.UTF8, "application/json" );
    }
}
