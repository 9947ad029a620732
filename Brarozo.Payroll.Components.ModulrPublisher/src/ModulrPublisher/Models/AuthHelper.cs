using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    /// <summary>
    /// Builds the Modulr request-signing headers: Date, x-mod-nonce and an Authorization signature
    /// that is the HMAC-SHA1 of "date: {date}\nx-mod-nonce: {nonce}" keyed with the HMAC secret.
    /// </summary>
    public class AuthHelper
    {
        private readonly string token;
        private readonly string hmac;

        public AuthHelper(string token, string hmac)
        {
            this.token = token;
            this.hmac = hmac;
        }

        /// <summary>
        /// The date defaults to now, in RFC 1123 form.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetHeaders(string nonce, DateTime? date = null)
        {
            var dateText = (date ?? DateTime.UtcNow).ToUniversalTime().ToString("r", CultureInfo.InvariantCulture);
            string signature;
            using (var sha = new HMACSHA1(Encoding.UTF8.GetBytes(hmac)))
            {
                signature = Uri.EscapeDataString(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes($"date: {dateText}\nx-mod-nonce: {nonce}"))));
            }

            return new[]
            {
                new KeyValuePair<string, string>("Authorization", $"Signature keyId=\"{token}\",algorithm=\"hmac-sha1\",headers=\"date x-mod-nonce\",signature=\"{signature}\""),
                new KeyValuePair<string, string>("Date", dateText),
                new KeyValuePair<string, string>("x-mod-nonce", nonce)
            };
        }
    }
}
