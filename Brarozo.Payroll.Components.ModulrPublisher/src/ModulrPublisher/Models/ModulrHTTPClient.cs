/*
 * Supplies HttpClient instances aimed at the Modulr base address and adds per-request
 * authentication headers built from a token and HMAC pair.
 */
using Brarozo.Payroll.Components.PublisherCore;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrHTTPClient : IHTTPClient
    {
        private readonly Uri baseAddress;
        private readonly Tuple<string, string> tokenAndHMAC;

        public ModulrHTTPClient(Uri baseAddress, Tuple<string, string> tokenAndHMAC)
        {
            this.baseAddress = baseAddress;
            this.tokenAndHMAC = tokenAndHMAC;
        }

        /// <summary>
        /// A fresh GUID is generated for each call, so every request gets its own unique value in
        /// the headers built by AuthHelper from the token (Item1) and the HMAC secret (Item2).
        /// </summary>
        public void ConstructHeaders(ref HttpRequestMessage request)
        {
            var uid = $"{Guid.NewGuid()}";
            var authHelper = new AuthHelper(this.tokenAndHMAC.Item1, this.tokenAndHMAC.Item2);
            foreach (var h in authHelper.GetHeaders(uid))
            {
                request.Headers.Add(h.Key, h.Value);
            }
        }

        /// <summary>
        /// The scheme argument is not used. Each call sets TLS 1.2 process-wide and returns a new
        /// client with a 150-second timeout that accepts only JSON.
        /// </summary>
        public HttpClient Create(Scheme scheme)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds( 150 ),
                BaseAddress = this.baseAddress
            };

            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add( new MediaTypeWithQualityHeaderValue( "application/json" ) );
            client.DefaultRequestHeaders.Add( "User-Agent", "none" );

            return client;
        }
    }
}
