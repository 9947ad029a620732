/*
 * Holds the publisher's application settings and loads them from a chosen .config file rather than
 * the default settings store. Default is a synchronized singleton, so the whole process shares it.
 * Load opens the configuration beside a given executable path. It decrypts entries whose keys
 * carry the "x." prefix, stores them under the unprefixed name, and then copies the plain entries.
 * Debug and SilentMode parse string flags. LoadedSourceFile records which file was read, and only
 * after a successful load.
 */
using System;
using System.Linq;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Properties
{
    using System;
    using System.Configuration;
    using System.Reflection;

    using Brarozo.Payroll.Components.PublisherCore;

    using static System.Configuration.ConfigurationManager;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The prefix is compared against the lowercased key, so "X.Password" and "x.Password" both
        /// match, and its length is what gets stripped from the key.
        /// </summary>
        private const string EncryptionPrefix = "x.";

        /// <summary>
        /// Synchronized wraps the instance so that indexer access is thread-safe. Code that reads
        /// Settings.Default sees whatever the last Load call wrote.
        /// </summary>
        public static Settings Default { get; } =
            (Settings) Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username
        {
            get => ((string) this["Username"]);
            set => this["Username"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password
        {
            get => ((string) this["Password"]);
            set => this["Password"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceUri
        {
            get => ((string)this["AuthenticationServiceUri"]);
            set => this["AuthenticationServiceUri"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceClientId
        {
            get => ((string)this["AuthenticationServiceClientId"]);
            set => this["AuthenticationServiceClientId"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceClientSecret
        {
            get => ((string) this["AuthenticationServiceClientSecret"]);
            set => this["AuthenticationServiceClientSecret"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string myePayWindowUri
        {
            get => ((string) this["myePayWindowUri"]);
            set => this["myePayWindowUri"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EncryptionKey
        {
            get => ((string) this["EncryptionKey"]);
            set => this["EncryptionKey"] = value;
        }
        /// <summary>
        /// DebugActive and NonInteractive are kept as strings and parsed by Debug and SilentMode,
        /// so a value other than "true" in any casing counts as off.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string DebugActive
        {
            get => ((string)this["DebugActive"]);
            set => this["DebugActive"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string NonInteractive
        {
            get => ((string) this["NonInteractive"]);
            set => this["NonInteractive"] = value;
        }
        
        /// <summary>
        /// This stays null until Load succeeds, which lets a caller tell whether settings came from
        /// a file.
        /// </summary>
        internal string LoadedSourceFile { get; set; }
        
        internal string DefaultConfigFilename { get; }
        /// <summary>
        /// Every prefixed entry is decrypted with this compiled-in value. The EncryptionKey setting
        /// takes no part in Load.
        /// </summary>
        internal string InternalEncryptionKey => "<internal-encryption-key>";

        /// <summary>
        /// A null value gives false through ?? false. Otherwise the comparison ignores case, so
        /// "True" gives true and "yes" gives false.
        /// </summary>
        internal bool Debug => ((string)this["DebugActive"])?.ToString().ToLower().Equals("true") ?? false;
        internal bool SilentMode => ((string) this["NonInteractive"])?.ToString().ToLower().Equals("true") ?? false;

        public Settings()
        {
            // Assembly.Location is the DLL path. OpenExeConfiguration with a path opens the file
            // at that path plus ".config", so the default file sits beside this assembly.
            DefaultConfigFilename = GetType().Assembly.Location;
        }

        public Settings Load() => Load(DefaultConfigFilename);
        public Settings Load(string configFile)
        {
            // A missing file throws before any setting changes, so a failed load leaves earlier
            // values in place.
            if (configFile.IsNullOrEmpty() || !System.IO.File.Exists(configFile))
                throw new ConfigurationErrorsException("Unable to load configuration file.");
            
            var config           = OpenExeConfiguration(configFile);
            var appSettings      = ((AppSettingsSection) config.GetSection("appSettings")).Settings;

            // For example, a key "x.Password" is cut to "Password" and receives the decrypted
            // text. The ApplicationSettingsBase indexer throws SettingsPropertyNotFoundException
            // for a name with no matching property. An unknown key therefore stops the load
            // partway, with earlier entries already applied.
            appSettings.AllKeys.Where(it => it.ToLower().StartsWith(EncryptionPrefix)).Each(it => 
            {
                this[it.Substring(EncryptionPrefix.Length)] = appSettings[it].Value.DecryptString(InternalEncryptionKey);
            });

            // Plain keys are applied after decrypted ones, so when a file holds both "x.Password"
            // and "Password", the plain value wins.
            appSettings.AllKeys.Where(it => !it.ToLower().StartsWith(EncryptionPrefix)).Each(it => {
                this[it] = appSettings[it].Value;
            });

            LoadedSourceFile = configFile;

            // Returning this allows chained use such as Settings.Default.Load().
            return this;
        }
    }
}
