/*
 * Wraps an HTTP status and body and classifies the result as valid, data error or error. Publisher
 * uses this to mark items sent, reprocess them or stop.
 */
using System;
using System.Net;
using System.Net.Http;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Response
    {
        /// <summary>
        /// Reads the status and the body text from the message.
        /// </summary>
        public Response(HttpResponseMessage responseMessage)
            : this(responseMessage.StatusCode, responseMessage.ContentString()) { }

        public Response(HttpStatusCode statusCode, string content, Exception exception = null)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }

        /// <summary>
        /// For example, a status of 422 gives "422 - UnprocessableEntity".
        /// </summary>
        public string StatusMessage => $"{(int) StatusCode} - {StatusCodeDescription}";

        private string StatusCodeDescription
        {
            get
            {
                // These two codes get fixed names instead of relying on the enum's ToString.
                if (StatusCode == (HttpStatusCode) 422) return "UnprocessableEntity";
                if (StatusCode == (HttpStatusCode) 429) return "TooManyRequests";
                return StatusCode.ToString();
            }
        }

        /// <summary>
        /// Only 200 and 201 count as valid, and only 400 counts as a data error. Every other
        /// status, such as 204 or 500, is an error that stops publishing.
        /// </summary>
        public bool IsValid => StatusCode == HttpStatusCode.OK || StatusCode == HttpStatusCode.Created;
        public bool IsDataError => StatusCode == HttpStatusCode.BadRequest;
        public bool IsError => !IsValid && !IsDataError;

        /// <summary>
        ///     Gets the content returned by the HTTPS request
        /// </summary>
        public string Content { get; }

        /// <summary>
        ///     Returns the result of Content.JConvert{T}()
        /// </summary>
        /// <typeparam name="T">The result of Content.JConvert{T} converted to the class</typeparam>
        public T Extract<T>() where T : class
        {
            // A null body yields null without conversion.
            var result = Content;

            return result == null ? null : result.JConvert<T>();
        }
    }
}
