/*
 * Carries the details of a failed API request as a plain message object and as a throwable
 * exception. ApiErrorException copies the four fields from a message. ToErrorMessage turns the
 * exception back into a message, so the error can be thrown in one layer and returned as data in
 * another.
 */
using System;
using System.Net;

namespace RemoteEntryWebModels
{
    public class ApiErrorMessage
    {
        public HttpStatusCode Code { get; set; }
        public string RequestURL { get; set; }
        public string ErrorMessage { get; set; }
        public Exception Exception { get; set; }

        public string ReadOut { get { return Code + ": " + ErrorMessage; } }
        /// <summary>
        /// Flattens the exception text onto one line by replacing newlines with spaces. When there
        /// is no exception, nothing follows the bar.
        /// </summary>
        public string ReadOutTechnical { get { return "Request URL" + RequestURL + "|" + (Exception == null ? "" : Exception.ToString().Replace(Environment.NewLine, " ")); } }
    }

    public class ApiErrorException : Exception
    {
        public ApiErrorException() { }

        /// <summary>
        /// Copies the message field by field, so a null msg throws NullReferenceException. The base
        /// Exception's Message and InnerException are left at their defaults; the details live only
        /// in these properties.
        /// </summary>
        public ApiErrorException(ApiErrorMessage msg)
        {
            this.Code = msg.Code;
            this.RequestURL = msg.RequestURL;
            this.ErrorMessage = msg.ErrorMessage;
            this.Exception = msg.Exception;
        }

        //
        // Summary:
        //     Gets the HTTP status code of the response.
        public HttpStatusCode Code { get; set; }
        public string RequestURL { get; set; }
        public string ErrorMessage { get; set; }
        public Exception Exception { get; set; }

        public string ReadOut { get { return Code + ": " + ErrorMessage; } }
        public string ReadOutTechnical { get { return "Request URL" + RequestURL + "|" + (Exception == null ? "" : Exception.ToString().Replace(Environment.NewLine, " ")); } }

        /// <summary>
        /// Builds a new message from the four stored fields, giving the inverse of the message
        /// constructor.
        /// </summary>
        public ApiErrorMessage ToErrorMessage() { return new ApiErrorMessage() { Code = this.Code, RequestURL = this.RequestURL, ErrorMessage = this.ErrorMessage, Exception = this.Exception }; }
    }
}
