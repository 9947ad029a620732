/*
 * An exception for service failures that can carry the parsed ProblemDetails of a reply together
 * with the usual message and inner exception. The constructors follow the standard Exception set,
 * plus two overloads that also store ProblemDetails, which stays null otherwise.
 */
using Newtonsoft.Json;

using System;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrServiceException : Exception
    {
        public ModulrServiceException() { }

        public ModulrServiceException(string message) : base(message) { }

        public ModulrServiceException(string message, ProblemDetails problemDetails)
            : base(message) 
        {
            ProblemDetails = problemDetails;
        }
        public ModulrServiceException(string message, Exception innerException)
            : base(message, innerException) { }

        public ModulrServiceException(string message, ProblemDetails problemDetails, Exception innerException)
            : base(message, innerException)
        {
            ProblemDetails = problemDetails;
        }

        /// <summary>
        /// It is settable after construction, so the details can be attached once a reply body has
        /// been parsed.
        /// </summary>
        public ProblemDetails ProblemDetails { get; set; }

        
    }
}
