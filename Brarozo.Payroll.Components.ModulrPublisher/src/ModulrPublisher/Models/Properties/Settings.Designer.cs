#pragma warning disable 1591

namespace Brarozo.Payroll.Components.ModulrPublisher.Models.Properties {
    using System;
    using System.Linq;
    using PublisherCore;
    
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private const string EncryptionPrefix = "x.";

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username {
            get {
                return ((string)(this["Username"]));
            }
            set {
                this["Username"] = value;
            }
        }
        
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
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password {
            get {
                return ((string)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceUri {
            get {
                return ((string)(this["AuthenticationServiceUri"]));
            }
            set {
                this["AuthenticationServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceClientId {
            get {
                return ((string)(this["AuthenticationServiceClientId"]));
            }
            set {
                this["AuthenticationServiceClientId"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthenticationServiceClientSecret {
            get {
                return ((string)(this["AuthenticationServiceClientSecret"]));
            }
            set {
                this["AuthenticationServiceClientSecret"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ModulrUri {
            get {
                return ((string)(this["ModulrUri"]));
            }
            set {
                this["ModulrUri"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EncryptionKey {
            get {
                return ((string)(this["EncryptionKey"]));
            }
            set {
                this["EncryptionKey"] = value;
            }
        }
        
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
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReferringPartnerBID {
            get {
                return ((string)(this["ReferringPartnerBID"]));
            }
            set {
                this["ReferringPartnerBID"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string NonInteractive {
            get {
                return ((string)(this["NonInteractive"]));
            }
            set {
                this["NonInteractive"] = value;
            }
        }

        internal string LoadedSourceFile { get; set; }
        internal string DefaultConfigFilename { get; }
        internal string InternalEncryptionKey => "<internal-encryption-key>"; //Hard Coded, DO NOT CHANGE THIS VALUE.

        internal bool Debug => this["DebugActive"]?.ToString().ToLower().Equals("true") ?? false;


        public Settings()
        {
            DefaultConfigFilename = this.GetType().Assembly.Location;
        }

        public Settings Load()
        {
            return Load(this.DefaultConfigFilename);
        }

        public Settings Load(string configFile)
        {
            if (configFile.IsNullOrEmpty() || !System.IO.File.Exists(configFile))
            {
                throw new global::System.Configuration.ConfigurationErrorsException("Unable to load configuration file.");
            }

            var exeConfigurationFileMap = global::System.Configuration.ConfigurationManager.OpenExeConfiguration(configFile);

            global::System.Configuration.KeyValueConfigurationCollection settings = ((global::System.Configuration.AppSettingsSection)(exeConfigurationFileMap.GetSection("appSettings"))).Settings;

            settings.AllKeys
                .Where(it => (!it.ToLower().StartsWith(EncryptionPrefix)))
                .Each(it =>
                {
                    this[it] = settings[it].Value;
                }
                );

            LoadedSourceFile = configFile;

            return this;
        }


    }
}
