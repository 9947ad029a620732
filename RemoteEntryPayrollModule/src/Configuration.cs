/*
 * Holds the settings for the payroll module, exposed to COM with a dual interface so COM clients
 * can set and read them. The ServiceUrl property chooses between the live and test service
 * addresses based on TestMode. It always returns the chosen address with a trailing slash, so
 * relative paths can be appended to it. Callers can create a default instance or pass only the
 * test-mode flag; every other setting keeps its default value until assigned.
 */
using RemoteEntryWebModels.Logging;
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9A0DA352-20BC-4C44-BBDB-C4434DBCA691")]
    public class Configuration
    {
        public int MaxPageSize { get; set; }
        public bool TestMode { get; set; }
        public bool DeveloperMode { get; set; }
        public bool IgnoreOfflineMessage { get; set; }
        public string SupportedSchemaName { get; set; }
        public string LiveServiceUrl { get; set; }
        public string TestServiceUrl { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string LastPayrollAccountUsed { get; set; }
        public bool ThrowExceptionsInsteadOfUsingEvents { get; set; }        
        
        // Logging Settings
        public bool LoggingEnabled { get; set; }
        public LogConfiguration LogConfiguration { get; set; }
        #region Properties

        /// <summary>
        /// The address TestMode picks must be set before this property is read, because the code
        /// calls EndsWith on it directly.
        /// </summary>
        public string ServiceUrl
        {
            get
            {
                var uri = (TestMode ? TestServiceUrl : LiveServiceUrl);
                // Adds a slash only when one is missing. For example, an address ending in "api"
                // becomes "api/", while "api/" is returned unchanged, so it never ends with a
                // doubled slash.
                if (!uri.EndsWith("/")) uri += "/";
                return uri;
            }
        }

        public bool IgnoreCertificateErrors { get; set; }

        #endregion

        #region Constructor(s)

        public Configuration()
        {
        }

        /// <summary>
        /// Sets only TestMode. Numbers stay 0, flags stay false and strings stay null until they
        /// are assigned.
        /// </summary>
        public Configuration(bool testMode)
        {
            TestMode = testMode;
        }
        #endregion
    }
}
