/*
 * A COM-visible annual income model that adds a gross basic annual salary, serialized to JSON but
 * hidden from COM.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(true)]
    [Guid("083C4945-FEF1-4BE5-B521-5265C5D9A93A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCAnnualIncomeSAR : EVCAnnualIncome, IEVCAnnualIncomeSAR
    {
        [ComVisible(false)]
        [JsonProperty("grossBasicAnnualSalary")]
        public decimal? GrossBasicAnnualSalary { get; set; }

    }
}
