/*
 * A pay-period payment that adds an optional multiplier, serialized as "multiplier".
 */
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EVCEmployeePayPeriodFactoredPayment : EVCEmployeePayPeriodPayment
    {
        public EVCEmployeePayPeriodFactoredPayment() : base() { }


        [JsonProperty("multiplier")]
        public decimal? Multiplier { get; set; }
    }
}
