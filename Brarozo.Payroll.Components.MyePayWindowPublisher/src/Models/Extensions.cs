/*
 * Turns service responses into usable values: one helper regroups validation errors by record, the
 * other reads an HTTP body into an authentication token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public static class Extensions
    {    
        /// <summary>
        /// Keys without brackets are merged under "$" as "key: msg1, msg2"; bracketed keys are
        /// grouped by the text inside their first brackets. For example, Items[2].Amount with ["too
        /// big"] becomes entry "2" holding "Amount: too big". When there are no errors, the result
        /// is an empty dictionary.
        /// </summary>
        public static IDictionary<string, string[]>  ValidationErrors(this Response source)
        {
            var errors = source.Extract<ValidationErrorDetails>()?.Errors;
            var recordErrors = errors?.Where(it => !it.Key.Contains("["));            
            var result = new Dictionary<string, string[]>();
            if (recordErrors != null && recordErrors.Any())
            {
                result.Add("$", recordErrors.Select(i => i.Key + ": " + string.Join(", ", i.Value)).ToArray());
            }

            recordErrors = errors?.Where(it => it.Key.Contains("["));
            recordErrors?.Select(it => it.Key.Split('[', ']')[1]).Distinct().Each(it =>
            {
                result.Add(it, recordErrors.Where(i => i.Key.Contains("[" + it + "]")).Select(i =>
                    string.Join(".", i.Key.Split('.').Skip(1)) + ": " + string.Join(", ", i.Value)).ToArray());
            });

            return result;
        }


        [DebuggerStepThrough]
        public static AuthenticationToken ExtractAuthenticationToken(this HttpResponseMessage source)
        {
            // Blocks on the asynchronous read until the whole body is available.
            return source.Content.ReadAsStringAsync().Result.JConvert<AuthenticationToken>();
        }

    }
}
