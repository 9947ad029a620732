namespace Brarozo.Payroll.Components.EVC.Models.Properties {
    using System.IO;
    using System.Linq;
    using Brarozo.Payroll.Components.PublisherCore;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private const string EncryptionPrefix = "x.";

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings() {
            DefaultConfigFilename = GetType().Assembly.Location;
        }

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Live URI of the EVC authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LiveAuthenticationServiceUri {
            get {
                return ((string)(this["LiveAuthenticationServiceUri"]));
            }
            set {
                this["LiveAuthenticationServiceUri"] = value;
            }
        }
        
        /// <summary>
        /// DEV URI of the EVC authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestAuthenticationServiceUri {
            get {
                return ((string)(this["TestAuthenticationServiceUri"]));
            }
            set {
                this["TestAuthenticationServiceUri"] = value;
            }
        }
        
        /// <summary>
        /// Live client id for authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LiveAuthenticationServiceClientId {
            get {
                return ((string)(this["LiveAuthenticationServiceClientId"]));
            }
            set {
                this["LiveAuthenticationServiceClientId"] = value;
            }
        }
        
        /// <summary>
        /// Test client id for authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestAuthenticationServiceClientId {
            get {
                return ((string)(this["TestAuthenticationServiceClientId"]));
            }
            set {
                this["TestAuthenticationServiceClientId"] = value;
            }
        }
        
        /// <summary>
        /// Live client secret for authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LiveAuthenticationServiceClientSecret {
            get {
                return ((string)(this["LiveAuthenticationServiceClientSecret"]));
            }
            set {
                this["LiveAuthenticationServiceClientSecret"] = value;
            }
        }
        
        /// <summary>
        /// Test client secret for authentication service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestAuthenticationServiceClientSecret {
            get {
                return ((string)(this["TestAuthenticationServiceClientSecret"]));
            }
            set {
                this["TestAuthenticationServiceClientSecret"] = value;
            }
        }
        
        /// <summary>
        /// Live URI path for employee verification.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LiveEmployeeVerificationConnectorURI {
            get {
                return ((string)(this["LiveEmployeeVerificationConnectorURI"]));
            }
            set {
                this["LiveEmployeeVerificationConnectorURI"] = value;
            }
        }
        
        /// <summary>
        /// Test URI path for employee verification.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestEmployeeVerificationConnectorURI {
            get {
                return ((string)(this["TestEmployeeVerificationConnectorURI"]));
            }
            set {
                this["TestEmployeeVerificationConnectorURI"] = value;
            }
        }

        /// <summary>
        /// Number of items sent to the API at a time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public string BatchSize {
            get {
                return ((string)(this["BatchSize"]));
            }
            set {
                this["BatchSize"] = value;
            }
        }
        
        /// <summary>
        /// Whether or not the debug mode is activated.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string DebugActive {
            get {
                return ((string)(this["DebugActive"]));
            }
            set {
                this["DebugActive"] = value;
            }
        }
        
        /// <summary>
        /// Whether or not the component is running without any user interaction.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string SilentMode {
            get {
                return ((string)(this["SilentMode"]));
            }
            set {
                this["SilentMode"] = value;
            }
        }
        
        /// <summary>
        ///  Determines the payroll product that this component has been built for.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PayrollProduct {
            get {
                return ((string)(this["PayrollProduct"]));
            }
            set {
                this["PayrollProduct"] = value;
            }
        }
        
        /// <summary>
        ///  Determines the documentation url for the help button.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.payrollhelp.example/evcearnie")]
        public string HelpLink {
            get {
                return ((string)(this["HelpLink"]));
            }
            set {
                this["HelpLink"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public string Branded {
            get {
                return ((string)(this["Branded"]));
            }
            set {
                this["Branded"] = value;
            }
        }

        /// <summary>
        /// The configuration file the settings were last loaded from.
        /// </summary>
        internal string LoadedSourceFile { get; set; }

        /// <summary>
        /// The configuration file used when none is given.
        /// </summary>
        internal string DefaultConfigFilename { get; }

        /// <summary>
        /// Key used to decrypt the encrypted settings.
        /// </summary>
        public string InternalEncryptionKey => "<internal-encryption-key>";

        public bool Debug => this["DebugActive"]?.ToString().ToLower().Equals("true") ?? false;

        public bool IsSilent => this["SilentMode"]?.ToString().ToLower().Equals("true") ?? false;

        public bool IsBranded => this["Branded"]?.ToString().ToLower().Equals("true") ?? false;

        public SubmissionMode ComponentMode { get; set; }

        public string AuthenticationServiceUri => ComponentMode == SubmissionMode.Live ? LiveAuthenticationServiceUri : TestAuthenticationServiceUri;

        public string AuthenticationServiceClientId => ComponentMode == SubmissionMode.Live ? LiveAuthenticationServiceClientId : TestAuthenticationServiceClientId;

        public string AuthenticationServiceClientSecret => ComponentMode == SubmissionMode.Live ? LiveAuthenticationServiceClientSecret : TestAuthenticationServiceClientSecret;

        public string EmployeeVerificationConnectorURI => ComponentMode == SubmissionMode.Live ? LiveEmployeeVerificationConnectorURI : TestEmployeeVerificationConnectorURI;

        public Settings Load() {
            return Load(DefaultConfigFilename);
        }

        /// <summary>
        /// Loads the settings from the given configuration file, decrypting the prefixed values.
        /// </summary>
        public Settings Load(string configFile) {
            if (configFile.IsNullOrEmpty() || !File.Exists(configFile)) {
                throw new global::System.Configuration.ConfigurationErrorsException("Unable to load configuration file.");
            }
            global::System.Configuration.Configuration configuration = GetAppConfig(configFile);
            global::System.Configuration.KeyValueConfigurationCollection appSettings = ((global::System.Configuration.AppSettingsSection)configuration.GetSection("appSettings")).Settings;
            appSettings.AllKeys.Where(it => it.ToLower().StartsWith(EncryptionPrefix)).Each(it =>
            {
                this[it.Substring(EncryptionPrefix.Length)] = appSettings[it].Value.DecryptString(InternalEncryptionKey);
            });
            appSettings.AllKeys.Where(it => !it.ToLower().StartsWith(EncryptionPrefix)).Each(it =>
            {
                this[it] = appSettings[it].Value;
            });
            LoadedSourceFile = configFile;
            return this;
        }

        private static global::System.Configuration.Configuration GetAppConfig(string configFile) {
            global::System.Configuration.Configuration configuration = null;
            if (configFile.EndsWith(".config")) {
                configuration = global::System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                    new global::System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = configFile },
                    global::System.Configuration.ConfigurationUserLevel.None);
            }
            else {
                configuration = global::System.Configuration.ConfigurationManager.OpenExeConfiguration(configFile);
            }
            return configuration;
        }
    }
}

namespace DevExpress.UserSkins {
    internal class BRAROZOSkin {
    public string[] SkinInfo1 {
    get {
 return new string[] { "BRAROZO Light", "brarozo light." }; 
}
}
public string[] SkinInfo2 {
    get {
 return new string[] { "BRAROZO Dark", "brarozo dark." }; 
}
}
public string[] SkinInfo3 {
    get {
 return new string[] { "My BRAROZO Light", "my brarozo light." }; 
}
}
}
}
