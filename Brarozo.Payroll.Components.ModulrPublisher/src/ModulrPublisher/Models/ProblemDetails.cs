/*
 * Mirrors the fields of a problem-details error reply. IsEmpty is true only when every field is
 * unset, and in that case Value returns null, so a parse that found no fields counts as no error.
 */
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ProblemDetails
    {

        public string Detail { get; set; }
        public string TraceId { get; set; }
        public string Instance { get; set; }
        public int? Status { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }

        [JsonIgnore]
        public bool IsEmpty => Detail == null && TraceId == null && Instance == null && !Status.HasValue && Title == null && Type == null;

        [JsonIgnore]
        public ProblemDetails Value => IsEmpty ? null : this;
    }
}
