using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Logging
{
    /// <summary>
    /// Collects the report engine's errors. An error logged with report options that have logging
    /// enabled is appended at once to their ErrorLogPath; others are kept until Flush writes them.
    /// </summary>
    public sealed class Logger
    {
        /// <summary>
        /// Severities, lowest first; Flush writes the errors at or above the level it is given.
        /// </summary>
        public enum LogType
        {
            logDEBUG,
            Notice,
            Warning,
            Error,
            Database,
            SYSTEM,
            Critical,
            Fatal,
            FATAL = Fatal
        }

        private static readonly Logger instance = new Logger();
        private readonly List<MSReportsError> pending = new List<MSReportsError>();

        public static Logger Instance
        {
            get { return instance; }
        }

        public void LogError(MSReportsError error, ReportOptions options = null)
        {
            lock (pending)
            {
                if (options == null || !options.LoggingEnabled || !Write(options.ErrorLogPath, new[] { error }))
                {
                    pending.Add(error);
                }
            }
        }

        /// <summary>
        /// Appends the kept errors of <paramref name="level"/> or above to the file at
        /// <paramref name="path"/>, then forgets all kept errors when <paramref name="clear"/> is set.
        /// </summary>
        public void Flush(string path, LogType level, bool clear)
        {
            lock (pending)
            {
                Write(path, pending.Where(error => error.Type >= level));
                if (clear)
                {
                    pending.Clear();
                }
            }
        }

        private static bool Write(string path, IEnumerable<MSReportsError> errors)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllLines(path, errors.Select(error => error.ToString()));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
