/*
 * Record of one logged request: its id, time, resource, product, version, user, outcome and error
 * text.
 */
using System;

namespace RemoteEntryWebModels
{
    public class LogEntry
    {
        public long RequestID { get; set; }
        public DateTime RequestTimestamp { get; set; }
        public string Resource { get; set; }
        public string Product { get; set; }
        public string Version { get; set; }
        public string Username { get; set; }
        public string Outcome { get; set; }
        public string Error { get; set; }
        public bool HasError { get; set; }

        public LogEntry()
        {
        }

        public LogEntry(long requestId, DateTime timeStamp, string resource, string product, string version, string username, string outcome, string error)
        {
            RequestID = requestId;
            RequestTimestamp = timeStamp;
            Resource = resource;
            Product = product;
            Version = version;
            Username = username;
            Outcome = outcome;
            Error = error;
            // HasError is derived only here. Any non-blank error sets it, while " " gives false.
            // The parameterless constructor leaves it false until set directly.
            HasError = !string.IsNullOrWhiteSpace(error);
        }
    }
}
