/*
 * Abstract COM contract for reaching the web service. It holds the endpoint URL, credentials,
 * request timeout, post-file size cap, product name and version, a from/to date range, company
 * number and name, and a certificate-error switch.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    /// <summary>
    /// The host view adapter for WebConfiguration
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class WebConfiguration
    {
        public abstract Int32 RequestTimeoutInSeconds { get; set; }

        public abstract string Username { get; set; }

        public abstract string Password { get; set; }

        /// <summary>
        /// Being an Int32, this cap cannot express more than 2,147,483,647 bytes.
        /// </summary>
        public abstract Int32 MaxBytesPerPostFile { get; set; }

        public abstract string URL { get; set; }

        public abstract string ProductName { get; set; }

        public abstract string ProductVersion { get; set; }

        public abstract DateTime FromDate { get; set; }

        public abstract DateTime ToDate { get; set; }

        public abstract string CompanyNo { get; set; }

        public abstract string CompanyName { get; set; }

        public abstract bool IgnoreCertificateErrors { get; set; }

    }
}
