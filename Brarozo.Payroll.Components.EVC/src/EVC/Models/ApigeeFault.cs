using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// Read from the "fault" property. Its presence alone makes ProblemDetails.IsApigeeProblem
    /// true.
    /// </summary>
    public class ApigeeFault
    {
        /// <summary>
        /// The description for the problem.
        /// </summary>
        [JsonProperty("faultstring")]
        public string FaultString { get; set; }

        /// <summary>
        /// The detail for the problem.
        /// </summary>
        [JsonProperty("detail")]
        public ApigeeProblemDetail Detail { get; set; }
    }
}
