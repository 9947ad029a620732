using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// Holds the "errorcode" value that GetProblemMessage reports for faults.
    /// </summary>
    public class ApigeeProblemDetail
    {
        /// <summary>
        /// The unique error code for the problem.
        /// </summary>
        [JsonProperty("errorcode")]
        public string ErrorCode { get; set; }
    }
}
