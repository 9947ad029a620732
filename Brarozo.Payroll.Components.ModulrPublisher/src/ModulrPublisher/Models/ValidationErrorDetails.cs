/*
 * Adds to the problem-details fields a map from each field key to its array of error messages.
 */
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ValidationErrorDetails : ProblemDetails
    {

        public IDictionary<string, string[]> Errors { get; set; }
        public ValidationErrorDetails() { }
    }
}
