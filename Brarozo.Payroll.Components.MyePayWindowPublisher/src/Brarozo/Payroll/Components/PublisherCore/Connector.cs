/*
 * Sends submissions and GET requests to a web service and turns each HTTP reply into a Response
 * that holds the status code and body text. Send picks the route: a POST submission that is itself
 * a sequence of file-attachment items goes out as one multipart request per item, any other POST
 * as one JSON body, and everything else as a JSON PUT. Every request builds a new RestMethods and
 * a new HTTPClient from BaseUri and ServiceClientCredential and uses the Bearer scheme, so both
 * properties must be set first. Progress lines go through MessageLogger, which must also be set,
 * because logging calls Publish on it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using static Brarozo.Payroll.Components.PublisherCore.Extensions;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Connector
    {
        public Connector()
        {
        }

        public MessageLogger MessageLogger { get; set; }
        public Uri BaseUri { get; set; }
        public string ServiceClientCredential { get; set; }

        /// <summary>
        /// Each read returns a new instance, and because the property is virtual a derived class
        /// can supply a different REST layer.
        /// </summary>
        protected internal virtual RestMethods Rest => new RestMethods();

        /// <summary>
        /// Rebuilt on every read, so a change to BaseUri or ServiceClientCredential applies to the
        /// next request.
        /// </summary>
        private IHTTPClient HttpClient => new HTTPClient(BaseUri, ServiceClientCredential, null);

        public Response Send(ISubmission submission)
        {
            if (submission.IsPost)
            {
                // The test is on the submission object itself, not on its items, so only a
                // submission that is itself enumerable takes the multipart route.
                if (submission is IEnumerable<IFileAttachmentSubmissionItem>)
                    return PostWithAttachments(submission);
                else
                    return Post(submission);
            }
            else
            {
                return Put(submission);
            }
        }

        public Response Get(string url)
        {
            "Sending request to service...".LogProgress(MessageLogger);

            // The reply body is read in full before the Response is built, and the third Response
            // argument is left null.
            var result = Rest.Get(url.ToString(), HttpClient, Scheme.Bearer);

            var response = new Response(result.StatusCode, result.ContentString(), null);

            ($"Sending request to service returned " + (response.IsValid ? "Success" : "Failure") + $":, {response.StatusMessage}").LogProgress(MessageLogger);

            return response;
        }

        /// <summary>
        /// Only submission.Content is serialised, not the submission object. GetSubmissionItems is
        /// enumerated once per log line, purely to print the count.
        /// </summary>
        public virtual Response Post(ISubmission submission)
        {
            $"Sending {submission.GetSubmissionItems().Count()} new {submission.GetType().Name} to service...".LogProgress(MessageLogger);

            var content = JsonConvert.SerializeObject(submission.Content).ToHttpContent();

            var result = Rest.Post(submission.Url, content, HttpClient, Scheme.Bearer);

            var response = new Response(result.StatusCode, result.ContentString(), null);

            ($"{(response.IsValid ? "Success" : "Failed")} sending {submission.GetSubmissionItems().Count()} new {submission.GetType().Name} to service, {response.StatusMessage}").LogProgress(MessageLogger);

            return response;
        }

        internal Response PostWithAttachments(ISubmission submission)
        {
            $"Sending {submission.GetSubmissionItems().Count()} new {submission.GetType().Name} to service...".LogProgress(MessageLogger);

            // Starting from OK with no body means a submission with no items returns success
            // without sending anything.
            Response response = new Response(HttpStatusCode.OK, null, null);
            // Each item becomes its own request. The returned Response is that of the last item
            // sent.
            foreach (var item in (IEnumerable<IFileAttachmentSubmissionItem>)submission)
            {
                using (MultipartFormDataContent multipartFormDataContent = new MultipartFormDataContent())
                {
                    StringContent jsonContent = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                    // The item itself is serialised as the part named "json", alongside the file
                    // part added below.
                    multipartFormDataContent.Add(jsonContent, "json");

                    var fileInfo = new System.IO.FileInfo(item.DocumentPath);
                    var fileInfoStream = System.IO.File.OpenRead(item.DocumentPath);

                    var fileContent = new StreamContent(fileInfoStream);
                    fileContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/octet-stream");
                    fileContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                    {
                        Name = fileInfo.Name,
                        FileName = fileInfo.Name,
                        Size = fileContent.Headers.ContentLength
                    };

                    // The file is streamed from DocumentPath rather than loaded into memory.
                    multipartFormDataContent.Add(fileContent, "file", item.DocumentPath);

                    // Item URLs append the user id, so Url "api/docs" with UserUID 42 posts to
                    // "api/docs/42".
                    var requestUri = Rest.Post(submission.Url + "/" + item.UserUID, multipartFormDataContent, HttpClient, Scheme.Bearer);
                    response = new Response(requestUri.StatusCode, requestUri.ContentString(), null);
                    // Sending stops at the first rejected item. With three items where the second
                    // fails, the third is never sent and the second's Response is returned.
                    if (!response.IsValid)
                    {
                        break;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Same flow as Post, but uses the PUT verb and logs the items as amended.
        /// </summary>
        internal Response Put(ISubmission submission)
        {
            $"Sending {submission.GetSubmissionItems().Count()} amended {submission.GetType().Name} to service...".LogProgress(MessageLogger);

            var content = JsonConvert.SerializeObject(submission.Content).ToHttpContent();

            var result = Rest.Put(submission.Url, content, HttpClient, Scheme.Bearer);

            var response = new Response(result.StatusCode, result.ContentString(), null);

            ($"{(response.IsValid ? "Success" : "Failed")} sending {submission.GetSubmissionItems().Count()} amended {submission.GetType().Name} to service, {response.StatusMessage}").LogProgress(MessageLogger);

            return response;
        }
    }
}
