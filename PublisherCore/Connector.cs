/*
 * Sends submissions to a REST service and wraps each reply in a Response. Send picks Post, Put,
 * Patch, Delete or Get from the submission's RestMethod. Each of those methods logs a progress
 * line, calls the matching RestMethods operation, then logs success or failure with the status
 * message. Rest and HttpClient build new objects on every access, so each request reads the
 * current BaseUri, ServiceClientCredential and UserLanguages, and these must be set before
 * sending. Post hands a submission that is itself an enumerable of file attachment items to
 * PostWithAttachments, which sends one multipart request per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.PublisherCore
{
    /// <summary>
    /// The default MessageLogger's Publish does nothing, so progress lines are dropped unless a
    /// derived logger is assigned.
    /// </summary>
    public class Connector
    {
        /// <summary>
        /// Gets or sets the MessageLogger.
        /// </summary>
        public MessageLogger MessageLogger { get; set; } = new MessageLogger();

        /// <summary>
        /// Gets or sets the Scheme provider.
        /// </summary>
        protected Scheme Scheme { get; set; } = Scheme.Bearer;

        /// <summary>
        /// Gets or sets the BaseUri.
        /// </summary>
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Kept out of Json.NET serialization of the connector; HTTPClient.Create uses it as the
        /// Authorization header value.
        /// </summary>
        [JsonIgnore]
        public virtual string ServiceClientCredential { get; set; }

        /// <summary>
        /// Returns a new RestMethods on every access, so no state carries between calls; derived
        /// classes can override it to change the transport.
        /// </summary>
        protected internal virtual RestMethods Rest
        {
            get
            {
                return new RestMethods();
            }
        }

        /// <summary>
        /// Gets or sets the UserLanguages.
        /// </summary>
        /// <value>
        /// The user languages.
        /// </value>
        protected IEnumerable<string> UserLanguages { get; set; }

        /// <summary>
        /// Builds a new HTTPClient from the current settings on every access; a null UserLanguages
        /// falls back to the "Gb" default there.
        /// </summary>
        protected IHTTPClient HttpClient
        {
            get
            {
                return new HTTPClient(BaseUri, ServiceClientCredential, UserLanguages);
            }
        }

        /// <summary>
        /// RestMethod.Get, and any value not listed, falls through to Get(submission), which reads
        /// submission.Url and sends no body.
        /// </summary>
        public virtual Response Send(ISubmission submission)
        {
            switch (submission.RestMethod)
            {
                case RestMethod.Post:
                    return Post(submission);
                case RestMethod.Put:
                    return Put(submission);
                case RestMethod.Patch:
                    return Patch(submission);
                case RestMethod.Delete:
                    return Delete(submission);
                default:
                    return Get(submission);
            }
        }

        /// <summary>
        /// Gets the specified url.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public Response Get(string url)
        {
            "Sending request to service...".LogProgress(MessageLogger);
            // Passes Scheme.Bearer directly rather than the Scheme property, so GET requests
            // ignore a changed Scheme.
            var response = new Response(Rest.Get(url.ToString(), HttpClient, Scheme.Bearer));
            string.Format("Sending request to service returned {0}:, {1}", response.IsValid ? "Success" : "Failure", response.StatusMessage).LogProgress(MessageLogger);

           return response;
        }

        /// <summary>
        /// Gets the specified submission from the service.
        /// </summary>
        /// <param name="submission">The submission.</param>
        /// <returns></returns>
        public virtual Response Get(ISubmission submission)
        {
            string.Format("Requesting {0} from service...", submission.GetType().Name).LogProgress(MessageLogger);
            // As in Get(string), the scheme is fixed to Bearer here.
            var response = new Response(Rest.Get(submission.Url, HttpClient, Scheme.Bearer));
            string.Format("{0} requesting {1} from service, {2}", response.IsValid ? "Success" : "Failed", submission.GetType().Name, response.StatusMessage).LogProgress(MessageLogger);
            
            return response;
        }

        /// <summary>
        /// Posts the specified submission.
        /// </summary>
        /// <param name="submission">The submission.</param>
        /// <returns></returns>
        public virtual Response Post(ISubmission submission)
        {
            // The test is on the submission object, not on its items: only a submission type that
            // itself enumerates file attachment items takes the multipart route.
            if (submission is IEnumerable<IFileAttachmentSubmissionItem>)
            {
                return PostWithAttachments(submission);
            }

            string.Format("Sending {0} new {1} to service...", submission.GetSubmissionItems().Count(), submission.GetType().Name).LogProgress(MessageLogger);
            // The body is submission.Content serialized to JSON, not the items counted for the log
            // line.
            var response = new Response(Rest.Post(submission.Url, SerializeToHttpContent(submission), HttpClient, Scheme));
            string.Format("{0} sending {1} new {2} to service, {3}", response.IsValid ? "Success" : "Failed", submission.GetSubmissionItems().Count(), submission.GetType().Name, response.StatusMessage).LogProgress(MessageLogger);

            return response;
        }

        internal Response PostWithAttachments(ISubmission submission)
        {
            string.Format("Sending {0} new {1} to service...", submission.GetSubmissionItems().Count(), submission.GetType().Name).LogProgress(MessageLogger);
            // Starting value for the loop; with no attachment items no request is sent and this OK
            // response with no content is returned.
            Response response = new Response(HttpStatusCode.OK, null, null);

            foreach (var submissionItem in submission.GetSubmissionItems().OfType<IFileAttachmentSubmissionItem>())
            {
                // Disposing the multipart content after each item also disposes its parts, which
                // closes the file stream opened below.
                using (var content = new MultipartFormDataContent())
                {
                    // Each item's own properties go in a JSON part named json, sent alongside its
                    // file.
                    var stringContent = new StringContent(JsonConvert.SerializeObject(submissionItem), Encoding.UTF8, "application/json");
                    content.Add(stringContent, "json");

                    var fileInfo = new System.IO.FileInfo(submissionItem.DocumentPath);
                    // Opening the file throws if DocumentPath is missing or unreadable; the
                    // exception leaves the method without a Response, possibly after earlier items
                    // were already posted.
                    var streamContent = new StreamContent(System.IO.File.OpenRead(submissionItem.DocumentPath));
                    streamContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                    streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = fileInfo.Name,
                        FileName = fileInfo.Name,
                        Size = streamContent.Headers.ContentLength
                    };
                    content.Add(streamContent, "file", submissionItem.DocumentPath);

                    // Posts to the submission URL plus the item's UserUID; for Url api/docs and
                    // UserUID 7 the target is api/docs/7.
                    response = new Response(Rest.Post($"{submission.Url}/{submissionItem.UserUID}", content, HttpClient, Scheme));
                    // Stops at the first failure and returns that response; items already posted
                    // stay posted and later ones are not sent.
                    if (!response.IsValid)
                    {
                        break;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Puts the specified submission.
        /// </summary>
        /// <param name="submission">The submission.</param>
        /// <returns></returns>
        internal Response Put(ISubmission submission)
        {
            // Internal, so from outside the assembly a PUT is reached only through Send.
            string.Format("Sending {0} amended {1} to service...", submission.GetSubmissionItems().Count(), submission.GetType().Name).LogProgress(MessageLogger);
            var response = new Response(Rest.Put(submission.Url, SerializeToHttpContent(submission), HttpClient, Scheme));
            string.Format("{0} sending {1} amended {2} to service, {3}", response.IsValid ? "Success" : "Failed", submission.GetSubmissionItems().Count(), submission.GetType().Name, response.StatusMessage).LogProgress(MessageLogger);

            return response;
        }

        /// <summary>
        /// Patches the specified submission.
        /// </summary>
        /// <param name="submission">The submission.</param>
        /// <returns></returns>
        internal Response Patch(ISubmission submission)
        {
            string.Format("Sending {0} patched {1} to service...", submission.GetSubmissionItems().Count(), submission.GetType().Name).LogProgress(MessageLogger);
            var response = new Response(Rest.Patch(submission.Url, SerializeToHttpContent(submission), HttpClient, Scheme));
            string.Format("{0} sending {1} patched {2} to service, {3}", response.IsValid ? "Success" : "Failed", submission.GetSubmissionItems().Count(), submission.GetType().Name, response.StatusMessage).LogProgress(MessageLogger);

            return response;
        }

        /// <summary>
        /// Deletes the specified submission.
        /// </summary>
        /// <param name="submission">The submission.</param>
        /// <returns></returns>
        public virtual Response Delete(ISubmission submission)
        {
            string.Format("Sending {0} deleted {1} to service...", submission.GetSubmissionItems().Count(), submission.GetType().Name).LogProgress(MessageLogger);
            // Unlike Get, Delete sends submission.Content as a JSON body.
            var response = new Response(Rest.Delete(submission.Url, SerializeToHttpContent(submission), HttpClient, Scheme));
            string.Format("{0} sending {1} deleted {2} to service, {3}", response.IsValid ? "Success" : "Failed", submission.GetSubmissionItems().Count(), submission.GetType().Name, response.StatusMessage).LogProgress(MessageLogger);

            return response;
        }

        /// <summary>
        /// Serializes Content with default Json.NET settings into UTF-8 application/json
        /// StringContent.
        /// </summary>
        private HttpContent SerializeToHttpContent(ISubmission submission)
        {
            return JsonConvert.SerializeObject(submission.Content).ToHttpContent();
        }
    }
}
