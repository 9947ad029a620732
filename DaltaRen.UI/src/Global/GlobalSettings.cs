/*
 * Holds session-wide values in one eagerly created instance returned by getInstance. Every caller
 * therefore shares the same connection strings, audit templates and operator details.
 */
using System.Collections.Generic;
using DaltaRen.UI.Audit;
using static DaltaRen.UI.Invocation.InvocationProperties;

namespace DaltaRen.UI.Global
{
    /// <summary>
    /// A singleton global settings class to load and store items that are used throughout the whole session
    /// </summary>
    public class GlobalSettings
    {
        // ****************************************
        // Singleton access
        // ********************************
        #region Singleton access
        static GlobalSettings _instance = new GlobalSettings();
        /// <summary>
        /// The constructor is private, so the static instance is the only one. It starts with empty
        /// collections and OperatorName "Unknown" until a caller sets the operator.
        /// </summary>
        private GlobalSettings()
        {
            ConnectionStrings = new Dictionary<InvocationProviderCategories, string>();
            AuditActionTemplates = new List<AuditActionTemplate>();
            OperatorName = "Unknown";
        }
        public static GlobalSettings getInstance()
        {
            return _instance;
        }
        #endregion

        #region Session data
        public Dictionary<InvocationProviderCategories, string> ConnectionStrings { get; set; }
        public List<AuditActionTemplate> AuditActionTemplates { get; set; }
        public int OperatorNo { get; set; }
        public string OperatorName { get; set; }
        #endregion

        public void CacheAuditTemplates()
        {
            // Replaces the cached list with a fresh result instead of appending, so a second call
            // drops the templates loaded before.
            AuditActionTemplates = AuditActionTemplate.Get(-1, -1);
        }

        /// <summary>
        /// Day, then month, then four-digit year, separated by slashes. This is a static field,
        /// shared apart from the instance's session data.
        /// </summary>
        public static string DefaultDateFormat = "dd/MM/yyyy";

  }
}
