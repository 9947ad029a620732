/*
 * Problem details extended with validation messages, each string key mapping to several messages.
 */
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public class ValidationErrorDetails : ProblemDetails
    {
        public IDictionary<string, string[]> Errors { get; set; }
    }
}
