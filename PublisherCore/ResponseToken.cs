/*
 * Holds a token response; its property names match the JSON field names as they stand.
 */
using System;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class ResponseToken
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public Int64 expires_in { get; set; }
        public string csrftoken { get; set; }
        public DateTime expires_date { get; set; }
    }
}
