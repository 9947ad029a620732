/*
 * One pay-period deduction for JSON: a type name, amount, percentage, category and a set of
 * optional flags.
 */
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(false)]
    public class EVCEmployeePayPeriodDeduction
    {
        public EVCEmployeePayPeriodDeduction()
        {
            
        }

        [JsonProperty("type")]
        public string Name { get; set; }

        /// <summary>
        /// Not nullable, so it is always written, as 0 when never set.
        /// </summary>
        [JsonProperty("amount")]
        public decimal Amount { get; set; }
        
        /// <summary>
        /// Unlike the fields below, a null percentage is still written to JSON, as null.
        /// </summary>
        [JsonProperty("percentage")]
        public decimal? Percentage { get; set; }

        /// <summary>
        /// This field and each flag after it are left out of the JSON when null rather than written
        /// as null.
        /// </summary>
        [JsonProperty("deductionCategory", NullValueHandling = NullValueHandling.Ignore)]
        public DeductionCategory? DeductionCategory { get; set; }

        [JsonProperty("isAfterTax", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAfterTax { get; set; }

        [JsonProperty("isAfterNI", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAfterNI { get; set; }

        [JsonProperty("isSalarySacrificed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSalarySacrificed { get; set; }

        [JsonProperty("isBIK", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsBIK { get; set; }

        [JsonProperty("isNotional", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNotional { get; set; }

        [JsonProperty("isDisplayOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDisplayOnly { get; set; }
        
    }
}
