/*
 * Holds the problem fields of an error response. Computed properties let a caller treat an
 * all-null instance as no problem at all.
 */
using System;

using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class ProblemDetails
    {
        public string Detail
        {
            get;
            set;
        }

        public string TraceId
        {
            get;
            set;
        }

        public string Instance
        {
            get;
            set;
        }

        /// <summary>
        /// A nullable status lets an absent status be told apart from 0.
        /// </summary>
        public int? Status
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        /// <summary>
        /// Whether this instance is empty of all it's values
        /// </summary>
        [JsonIgnore]
        public bool IsEmpty
        {
            get
            {
                // An empty string still counts as a value, so only null in all six fields makes
                // the instance empty.
                return Detail == null &&
                    TraceId == null &&
                    Instance == null &&
                    Status == null &&
                    Title == null &&
                    Type == null;
            }
        }

        /// <summary>
        /// If this instance contains all empty values, returns null, otherwise this instance
        /// </summary>
        [JsonIgnore]
        public ProblemDetails Value
        {
            get
            {
                // Callers can write details?.Value to collapse an all-null deserialized body into
                // null.
                return IsEmpty ? null : this;
            }
        }
    }
}
