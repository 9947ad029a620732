/*
 * Writes leveled log lines to monthly text files according to a shared Configuration. The
 * constructor logs a snapshot of the settings; LogMessage wraps text in a RemoteEntryMessage and
 * hands it to LogOrPublishErrorMessage. That method fills in a default file log configuration when
 * none exists, filters by level through MessageShouldBeLogged unless forced, and appends one
 * pipe-separated line. All write errors are swallowed.
 */
using RemoteEntryWebModels;
using RemoteEntryWebModels.Logging;
using System;
using System.IO;

namespace RemoteEntryPayrollModule.Logging
{
    public class Logger
    {
        Configuration _configuration { get; }

        public Logger(Configuration configuration)
        {
            _configuration = configuration;
            // Runs only when LogConfiguration already exists, so a configuration without one logs
            // no snapshot; the default is created later by the first LogMessage call.
            LogConfigurationSettings();
        }

        private void LogConfigurationSettings()
        {
            if (_configuration != null && _configuration.LogConfiguration != null)
            {
                LogMessage("Configuration Settings Start.............................................................................");
                LogMessage("Log Method: " + _configuration.LogConfiguration.LogMethod);
                LogMessage("Log Level: " + _configuration.LogConfiguration.LogLevel);

                LogMessage("Developer Mode: " + _configuration.DeveloperMode.ToString());
                LogMessage("Ignore Offline Message: " + _configuration.IgnoreOfflineMessage.ToString());
                LogMessage("Last Payroll Account Used: " + _configuration.LastPayrollAccountUsed);
                LogMessage("Max Page Size: " + _configuration.MaxPageSize);
                LogMessage("Product Name: " + _configuration.ProductName);
                LogMessage("Product Version: " + _configuration.ProductVersion);
                LogMessage("Throw Exceptions Instead Of Using Events: " + _configuration.ThrowExceptionsInsteadOfUsingEvents.ToString());
                LogMessage("Service Url: " + _configuration.ServiceUrl);
                LogMessage("Configuration Settings End..............................................................................");
            }
        }

        public void LogMessage(string message, string detail = "", LogType logLevel = LogType.Information, bool forceLog = false)
        {
            RemoteEntryMessage newLogMessage = new RemoteEntryMessage(logLevel, message);
            if (detail != "")
            {
                newLogMessage.Detail = detail;
            }
            LogOrPublishErrorMessage(newLogMessage, forceLog);
        }
        private void LogOrPublishErrorMessage(RemoteEntryMessage msg, bool forceLog = false)
        {
            try
            {
                // A missing LogConfiguration is replaced on the shared Configuration object
                // itself, so the default file method at Information level persists for later calls
                // and for any other holder of that object. A null Configuration throws on the
                // inner check and the catch drops the message.
                if (_configuration == null || _configuration.LogConfiguration == null)
                {
                    //override the config beause in early stages we dont know if there is config
                    if(_configuration.LogConfiguration == null)
                    {
                        _configuration.LogConfiguration = new LogConfiguration();
                        _configuration.LogConfiguration.LogLevel = LogType.Information;
                        _configuration.LogConfiguration.LogMethod = LogMethodType.File;
                        _configuration.LogConfiguration.LogFile = @"c:\contoso software\logs\RPE";
                    }
                }
                    
                if (msg != null)
                {
                    // forceLog skips the level filter but not the checks for a LogFile value and
                    // the File method; any other method writes nothing here.
                    if (forceLog || MessageShouldBeLogged(msg))
                    {
                        if (!string.IsNullOrWhiteSpace(_configuration.LogConfiguration.LogFile))
                        {
                            if( _configuration.LogConfiguration.LogMethod == LogMethodType.File)
                            {
                                // LogFile is a prefix, not a folder: the four-digit year,
                                // two-digit month and .txt are appended directly, giving one file
                                // per month.
                                string file = _configuration.LogConfiguration.LogFile + DateTime.Now.ToString("yyyyMM") + ".txt";
                                if (!File.Exists(file))
                                {
                                    // Create returns an open stream, closed at once so it does not
                                    // hold the file.
                                    File.Create(file).Close();
                                }

                                using (StreamWriter sw = File.AppendText(file))
                                {
                                    Log(msg.Severity.ToString(), msg.Message, msg.Detail, sw);
                                }
                            }

                            
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private static void Log(string logLevel, string logMessage, string detail, TextWriter w)
        {
            // Fields are timestamp to milliseconds, level, message and detail, joined by pipes.
            w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "|" + logLevel + "|" + logMessage + "|" + detail);
        }

        private bool MessageShouldBeLogged(RemoteEntryMessage msg)
        {
            if (_configuration == null || _configuration.LogConfiguration == null)
            {
                return false;
            }

            // Levels run Information, Warning, Error: a configured level admits its own severity
            // and those after it, and Success is always written. Example: with LogLevel Warning,
            // Error and Warning messages are written and Information is dropped; a configured
            // level outside these three admits only Success.
            switch (msg.Severity)
            {
                case LogType.Success:
                    return true;
                case LogType.Error:
                    return (_configuration.LogConfiguration.LogLevel == LogType.Error || _configuration.LogConfiguration.LogLevel == LogType.Information || _configuration.LogConfiguration.LogLevel == LogType.Warning);
                case LogType.Warning:
                    return (_configuration.LogConfiguration.LogLevel == LogType.Information || _configuration.LogConfiguration.LogLevel == LogType.Warning);
                case LogType.Information:
                    return (_configuration.LogConfiguration.LogLevel == LogType.Information);
                default:
                    return false;
            }
        }
    }
}
