/*
 * Sends one HTTP request per call through a client that an IHTTPClient creates for the chosen
 * scheme. The verb-named helpers all route into Send.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class RestMethods
    {
        /// <summary>
        /// Blocks until the response arrives. The caller owns the returned response message.
        /// </summary>
        public HttpResponseMessage Send(string url, string method, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic)
        {
            // Sets the process-wide protocol to TLS 1.2 only on every call, which affects every
            // other connection in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The client is disposed once the response has been received.
            using (var client = httpClient.Create(scheme))
            {
                var action = new HttpRequestMessage(new HttpMethod(method), url);

                // Passed by ref, so the IHTTPClient may replace the request message as well as add
                // headers.
                httpClient.ConstructHeaders(ref action);

                if (content != null) action.Content = content;
                // Waiting on Result wraps any failure of the send in an AggregateException.
                return client.SendAsync(action).Result;
            }
        }

        public HttpResponseMessage Get(string url, IHTTPClient httpClient, Scheme scheme = Scheme.Basic) =>
            Get(url, null, httpClient, scheme);

        public HttpResponseMessage Get(string url, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic) =>
            Send(url, "GET", content, httpClient, scheme);

        public HttpResponseMessage Delete(string url, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic) =>
            Send(url, "DELETE", content, httpClient, scheme);

        public HttpResponseMessage Post(string url, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic) =>
            Send(url, "POST", content, httpClient, scheme);

        public HttpResponseMessage Put(string url, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic) =>
            Send(url, "PUT", content, httpClient, scheme);

        public HttpResponseMessage Patch(string url, HttpContent content, IHTTPClient httpClient,
            Scheme scheme = Scheme.Basic) =>
            Send(url, "PATCH", content, httpClient, scheme);
    }
}
