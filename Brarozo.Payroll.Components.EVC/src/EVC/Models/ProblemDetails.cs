using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// The minimal response to an API problem.
    /// </summary>
    public class ProblemDetails
    {
        /// <summary>
        /// Specific error code indicating the type of error.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// Detailed error message.
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Unique identifier for this error.
        /// </summary>
        [JsonProperty("log_trace")]
        public string LogTrace { get; set; }

        /// <summary>
        /// Returned when the problem details describes an Apigee Problem.
        /// </summary>
        [JsonProperty("fault")]
        public ApigeeFault Fault { get; set; }

        /// <summary>
        /// Checks whether the problem details instance is empty.
        /// </summary>
        [JsonIgnore]
        public bool IsEmpty => Code == null && Description == null && LogTrace == null;

        /// <summary>
        /// Checks whether this is a specific type of problem detail.
        /// </summary>
        [JsonIgnore]
        public bool IsApigeeProblem => Fault != null;

        /// <summary>
        /// Primary value for this object. Set to null when <see cref="IsEmpty" />.
        /// </summary>
        [JsonIgnore]
        public ProblemDetails Value => IsEmpty ? null : this;

        /// <summary>
        /// Aggregate of all the values that are not empty.
        /// </summary>
        public string GetProblemMessage()
        {
            // When a fault is present, its error code and fault string replace Code, Description
            // and LogTrace in the message, so the fault must carry a Detail object. IsEmpty
            // ignores Fault, so a payload holding only a fault has a null Value.
            return IsApigeeProblem
                ? $"Error: {Fault.Detail.ErrorCode} Description: {Fault.FaultString}"
                : $"Error: {Code} Description: {Description} Log Trace: {LogTrace}";
        }
    }
}
