/*
 * Builds a new configured HttpClient per call from a base address, credential and languages fixed
 * at construction. Create sets a 150-second timeout, the Accept-Language and User-Agent headers,
 * and an Authorization header.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class HTTPClient : IHTTPClient
    {
        /// <summary>
        /// The base address.
        /// </summary>
        private readonly Uri baseAddress;

        /// <summary>
        /// The user languages.
        /// </summary>
        private readonly IEnumerable<string> userLanguages;


        /// <summary>
        /// The service client credential.
        /// </summary>
        private readonly string serviceClientCredential;

        public HTTPClient(Uri baseAddress, string serviceClientCredential, IEnumerable<string> userLanguages = null)
        {
            this.baseAddress = baseAddress;
            // A null list becomes a single "Gb" entry, so the Accept-Language header is always
            // added.
            this.userLanguages = userLanguages ?? new[] { "Gb" };
            this.serviceClientCredential = serviceClientCredential;
        }

        /// <summary>
        /// Heads the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        public void ConstructHeaders(ref HttpRequestMessage request)
        {
        }

        /// <summary>
        /// Each call returns a new HttpClient that the caller owns; nothing here is cached.
        /// </summary>
        public HttpClient Create(Scheme scheme)
        {
            var client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(150),
                BaseAddress = this.baseAddress
            };

            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Language", this.userLanguages);
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "none");
            // The scheme's enum name becomes the auth scheme, so Scheme.Bearer with credential X
            // gives "Bearer X".
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme.ToString(), this.serviceClientCredential);

            return client;
        }
    }

}
