using RemoteEntryPayrollModule;
using RemoteEntryPayrollModule.Helpers;
using RemoteEntryWebModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace RemotePayrollEntryComponents.Log
{
    /// <summary>
    /// Order matters: IsLogLevelPermitted compares the underlying values, Fatal = 0 up to Debug =
    /// 4.
    /// </summary>
    public enum ApplicationLogLevel
    {
        Fatal,
        Error,
        Warn,
        Info,
        Debug
    }

    public class Logger
    {
        /// <summary>
        /// Set once on first use of Instance; the log level and enabled flag are never reloaded
        /// afterwards.
        /// </summary>
        private static Logger instance;
        private bool LoggingEnabled;
        ApplicationLogLevel currentLogLevel = ApplicationLogLevel.Warn;

        private Logger()
        {
            GetLogLevelInfo();
        }

        public static Logger Instance
        {
            get
            {
                // Lazy creation without a lock; concurrent first calls could each construct a
                // Logger and read the settings twice.
                if (instance == null)
                {
                    instance = new Logger();
                }
                return instance;
            }
        }


        private string GetLogFile()
        {
            // The file name changes each month, e.g. RPEErrorLog202403.txt, so entries after month
            // end go to a new file. The path follows the current directory at call time, not at
            // start-up.
            string logFile = Environment.CurrentDirectory + "\\RPEErrorLog" + DateTime.Now.ToString("yyyyMM") + ".txt";
            if (!File.Exists(logFile))
            {
                // Close releases the handle from File.Create so the append below can open the
                // file.
                File.Create(logFile).Close();
            }
            return logFile;
        }

        /// <summary>
        /// Log fatal level error will always be logged
        /// </summary>
        /// <param name="fatalMesage">Error Mesage for fatal error will always be logged</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        public static void LogFatal(string fatalMesage, string detail = "")
        {
            Instance.Log(ApplicationLogLevel.Fatal, fatalMesage, detail);
        }

        /// <summary>
        ///  Log error level (error and fatal)
        /// </summary>
        /// <param name="errorMesage">Error Mesage for user reflactive error message</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        public static void LogError(string errorMesage, string detail = "", bool forceToLog = false)
        {
            Instance.Log(ApplicationLogLevel.Error, errorMesage, detail, forceToLog);
        }

        /// <summary>
        ///  Log warn and depend on the log level
        /// </summary>
        /// <param name="warnMesage">Custom warning messaeg</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        public static void LogWarn(string warnMesage, string detail = "", bool forceToLog = false)
        {
            Instance.Log(ApplicationLogLevel.Warn, warnMesage, detail, forceToLog);
        }

        /// <summary>
        /// Log info log and depend on log level    
        /// </summary>
        /// <param name="errorMessage">Custom info message</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        public static void LogInfo(string errorMessage, string detail = "", bool forceToLog = false)
        {
            Instance.Log(ApplicationLogLevel.Info, errorMessage, detail, forceToLog);
        }

        /// <summary>
        /// log debug log and depend on log level    
        /// </summary>
        /// <param name="errorMessage">Custom debug messsage</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        public static void LogDebug(string errorMessage, string detail = "")
        {
            Instance.Log(ApplicationLogLevel.Debug, errorMessage, detail);
        }
       

        /// <summary>
        /// log exception for application error
        /// </summary>
        /// <param name="ex">exception</param>
        public static void LogException(Exception ex)
        {
            // Message goes in the message field and the full ToString, including stack trace, in
            // the detail field.
            Instance.Log(ApplicationLogLevel.Error, ex.Message, ex.ToString());
        }

        /// <summary>
        /// log exception for fatal application error
        /// </summary>
        /// <param name="ex">exception</param>
        public static void LogFatalException(Exception ex)
        {
            Instance.Log(ApplicationLogLevel.Fatal, ex.Message, ex.ToString());
        }

        /// <summary>
        /// log RPEException
        /// </summary>
        /// <param name="ex">RPEException</param>
        public static void LogException(RPEException ex)
        {
            // Logged at Error without forcing, so it is dropped when the current level is Fatal.
            Instance.Log(ApplicationLogLevel.Error, ex.RPEMessage.Message, ex.RPEMessage.Detail);
        }

        /// <summary>
        /// Log into File
        /// </summary>
        /// <param name="LogLevel">Level of the entry</param>
        /// <param name="logMessage">Message</param>
        /// <param name="detail">Usually internal error, and stack trace</param>
        internal void Log(ApplicationLogLevel LogLevel, string logMessage, string detail, bool forceToLog = false)
        {
            //check if it is allow to log
            if (!LoggingEnabled) return;

            //do not log levels above the current level unless forced
            if (!forceToLog)
            {
                // Fatal is 0 and so always passes whenever logging is enabled.
                if (!IsLogLevelPermitted(LogLevel)) return;
            }

            //combile the message and detail
            string wholeMessage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " | " + LogLevel.ToString() + " | " + logMessage + " | " + detail;

            SaveTextToLogFile(wholeMessage);
        }

        private void SaveTextToLogFile(string wholeMessage)
        {
            // The file is opened and closed for every entry, so nothing is buffered between calls.
            using (StreamWriter w = File.AppendText(GetLogFile()))
            {
                w.WriteLine(wholeMessage);
                w.Close();
            }
        }

        private bool IsLogLevelPermitted(ApplicationLogLevel type)
        {
            // Lower enum values are more severe, so a level is permitted when it is at or below
            // the current one. With current Warn (2), Error (1) passes and Info (3) is dropped.
            int typeint = (int)type;
            int currentLogLevelint = (int)currentLogLevel;
            if (typeint > currentLogLevelint)
                return false;
            return true;
        }

        public void GetLogLevelInfo()
        {
            Hashtable arguments = CommandLineHelper.Singleton.Instance.GetAllArguments();

            // get from log level from args passed in
            if (arguments.Contains("loglevel"))
            {
                ApplicationLogLevel LogLevel;
                // A value given but not matching a level name (case ignored) falls through to the
                // settings lookup below, skipping the INI file.
                if (Enum.TryParse(arguments["loglevel"].ToString(), true, out LogLevel))
                {
                    this.currentLogLevel = LogLevel;
                    this.LoggingEnabled = true;
                    return;
                }
            }
            // get from ini file from rpe
            else if (File.Exists(Path.Combine(Environment.CurrentDirectory, "obvezo.iros")))
            {
                ApplicationLogLevel LogLevel;
                // An unparsable INI value also falls through to the settings lookup.
                if (Enum.TryParse(ProcessINIFileHelper.getValue(Path.Combine(Environment.CurrentDirectory, "obvezo.iros"), "rpe_application_loglevel"), true, out LogLevel))
                {
                    this.currentLogLevel = LogLevel;
                    this.LoggingEnabled = true;
                    return;
                }
            }

            // get log level from config file
            try
            {
                List<LogType> supportLogTypes = new List<LogType> { LogType.Debug, LogType.Info, LogType.Warn, LogType.Error, LogType.Fatal };
                RemoteEntryPayrollController ep = new RemoteEntryPayrollController();
                ep.LoadRPESettingsFromDirectory(Environment.CurrentDirectory, false);
                if (ep != null && ep.Configuration != null)
                {
                    // Settings decide whether logging is on at all; the level stays Warn unless a
                    // supported log type is configured.
                    this.LoggingEnabled = ep.Configuration.LoggingEnabled;
                    if (ep.Configuration.LogConfiguration != null)
                    {
                        LogType Log_Type = ep.Configuration.LogConfiguration.LogLevel;
                        // Only these five types are mapped, by position (Debug first, Fatal last),
                        // since LogType's second names make ToString ambiguous.
                        if (supportLogTypes.Contains(Log_Type))
                            currentLogLevel = (ApplicationLogLevel)(supportLogTypes.Count - 1 - supportLogTypes.IndexOf(Log_Type));
                    }
                }
            }
            catch (Exception)
            {
                // Any failure reading settings, including a failed parse above, disables logging
                // for the process lifetime, since this only runs from the constructor.
                this.LoggingEnabled = false;
            }

        }

        private T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }


    }
}
