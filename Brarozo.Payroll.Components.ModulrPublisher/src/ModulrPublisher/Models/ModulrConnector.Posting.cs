/*
 * Sends submissions to the resource service, authenticated with the token and HMAC from an
 * Authenticator. The constructor wires a new auth connector into that Authenticator. Each Post
 * builds a new HTTP client, which reads the token at that moment, posts the submission's content
 * to its Url, and wraps the status and body text in a Response. It logs progress before and after
 * the post.
 */
using Newtonsoft.Json;

using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Linq;

using Brarozo.Payroll.Components.PublisherCore;


namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrConnector : Connector
    {

        public ModulrConnector(
            string username,
            string password,
            Uri resourceUri,
            Uri authServiceUri,
            string authServiceClientId,
            string authServiceClientSecret)
        {
            try
            {
                BaseUri = resourceUri;
                var authConnector = new ModulrAuthConnector(authServiceUri, authServiceClientId, authServiceClientSecret);
                Authenticator = new Authenticator(username, password, authConnector);

                MessageLogger?.Publish(Category.Debug, "New ModulrConnector created.");
            }
            catch (Exception e)
            {
                MessageLogger?.Publish(Category.Error, e.GetMessage());
                throw;
            }
        }

        protected internal virtual Authenticator Authenticator { get; }
        /// <summary>
        /// This is evaluated on every access, so each Post asks the Authenticator for the pair, and
        /// it fetches only when its cache is missing or invalid.
        /// </summary>
        private IHTTPClient HttpClient => new ModulrHTTPClient(BaseUri, Authenticator.GetAccessTokenAndHMAC());

        public override Response Post(ISubmission submission)
        {
            // GetSubmissionItems is counted twice, once here and once again in the closing
            // message.
            MessageLoggerExtensions.LogProgress($"Sending {submission.GetSubmissionItems().Count()} new {submission.GetType().Name} to service...", MessageLogger);
            // The submission's Content must be an HttpContent, because the cast throws otherwise.
            var response = Rest.Post(submission.Url, (HttpContent)submission.Content, HttpClient, Scheme.Basic);
            // A failed status is only reported through the Response and the log, so Post returns
            // normally instead of throwing.
            var responseContent = new Response(response.StatusCode, response.ContentString(), null);
            MessageLoggerExtensions.LogProgress(
                $"{(responseContent.IsValid ? "Success" : "Failed")} sending {submission.GetSubmissionItems().Count()} new {submission.GetType().Name} to service, {responseContent.StatusMessage}",
                MessageLogger);
            return responseContent;
        }
    }
}
