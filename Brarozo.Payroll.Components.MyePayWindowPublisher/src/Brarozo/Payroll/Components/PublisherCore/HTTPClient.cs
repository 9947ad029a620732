/*
 * Builds HttpClient instances that share a base address, an Accept-Language list and a service
 * credential, all captured once at construction. Each Create call returns a new client, and that
 * client's Authorization header pairs the given scheme with the stored credential.
 */
namespace Brarozo.Payroll.Components.PublisherCore
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;

    using JetBrains.Annotations;

    public class HTTPClient : IHTTPClient
    {
        private readonly Uri baseAddress;
        private readonly IEnumerable<string> userLanguages;
        private readonly string serviceClientCredential;

        public HTTPClient([NotNull] Uri baseAddress, [NotNull] string serviceClientCredential, IEnumerable<string> userLanguages)
        {
            this.baseAddress = baseAddress;
            // A null language list falls back to the single tag "Gb", so Create always has a value
            // to send.
            this.userLanguages = userLanguages ?? new[] { "Gb" };
            this.serviceClientCredential = serviceClientCredential;
        }

        public void ConstructHeaders(ref HttpRequestMessage request)
        {

        }

        public HttpClient Create(Scheme scheme)
        {
            // The 150-second timeout is longer than the 100-second HttpClient default. The caller
            // owns the returned client and disposes it.
            var client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(150),
                BaseAddress = baseAddress
            };

            // Passing the enumerable adds each language as a separate Accept-Language value and
            // skips header-format validation.
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Language", userLanguages);
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "none");
            // The scheme's ToString text becomes the scheme token, so the header reads "<scheme>
            // <credential>".
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme.ToString(), serviceClientCredential);
            return client;
        }
    }
}
