/*
 * Adds per-key arrays of error messages, which IsEmpty ignores, so Value can return null while
 * Errors holds entries.
 */
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class ValidationErrorDetails : ProblemDetails
    {
        public IDictionary<string, string[]> Errors
        {
            get;
            set;
        }
    }
}
