using System;
using System.Collections.Generic;
using System.Globalization;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Sign-in settings for the cloud identity service. These are the application credentials,
    /// tenant, redirect address, policy ids and certificate trust settings.
    /// </summary>
    public class AzureB2CSettings
    {
        /// <summary>
        /// Gets the sign-in authority address built from AadInstance and Tenant. It is computed
        /// again on every read, so changes to either property show up at once.
        /// </summary>
        public string Authority
        {
            get
            {
                // Tenant fills placeholder {0} of the AadInstance template, and {1} and {2} are
                // filled with empty strings. A template with only {0} works, and so does one with
                // up to three placeholders. A placeholder of {3} or above throws FormatException.
                // A null AadInstance throws ArgumentNullException, while a null Tenant leaves {0}
                // empty.
                return string.Format(CultureInfo.InvariantCulture, AadInstance, Tenant, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the Application ID for your application. Note that it must be registered in the v2.0 App Portal.
        /// </summary>
        /// <value>
        /// The client id.
        /// </value>
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the client secret for your application when you registered it in the v2.0 App portal.
        /// </summary>
        /// <value>
        /// The client secret.
        /// </value>
        public string ClientSecret { get; set; }

        /// <summary>
        /// Gets or sets the AAD instance.
        /// </summary>
        /// <value>
        /// The AAD instance.
        /// </value>
        public string AadInstance { get; set; }

        /// <summary>
        /// Gets or sets the tenant.
        /// </summary>
        /// <value>
        /// The tenant.
        /// </value>
        public string Tenant { get; set; }

        /// <summary>
        /// Gets or sets the application redirect URI. Note that this URL must also be 
        /// registered on the v2.0 App Portal for this application and must 
        /// exactly match the URL used in each request (with no trailing '/'). 
        /// </summary>
        /// <value>
        /// The redirect URI.
        /// </value>
        public Uri RedirectUri { get; set; }

        /// <summary>
        /// Gets or sets the sign up policy id for Azure B2C.
        /// </summary>
        /// <value>
        /// The sign up policy id.
        /// </value>
        public string SignUpPolicyId { get; set; }
        
        /// <summary>
        /// Gets or sets the sign in policy id for Azure B2C.
        /// </summary>
        /// <value>
        /// The sign in policy id.
        /// </value>
        public string SignInPolicyId { get; set; }
        
        /// <summary>
        /// Gets or sets the edit profile policy id for Azure B2C.
        /// </summary>
        /// <value>
        /// The edit profile policy id.
        /// </value>
        public string ProfilePolicyId { get; set; }

        /// <summary>
        /// The service certificate subject to restrict for communications.
        /// </summary>
        /// <value>
        /// The service certificate subject to restrict.
        /// </value>
        public string ServerCertificateSubject
        {
            get;
            set;
        }

        /// <summary>
        /// The trusted certificate authority thumbprints.
        /// </summary>
        /// <value>
        /// The trusted certificate authority thumbprints.
        /// </value>
        public List<string> TrustedCAThumbprints
        {
            // Null until it is assigned, so readers must check for null before they enumerate.
            get;
            set;
        }
    }
}
