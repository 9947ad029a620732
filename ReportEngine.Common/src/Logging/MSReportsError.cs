/*
 * One logged error entry. It is stamped with the local time when it is created. Logger.Flush
 * filters on its Type.
 */
using System;

namespace ReportEngine.Common.Logging
{
    /// <summary>
    /// One logged error: its severity, the exception and the class and method it was caught in.
    /// </summary>
    public class MSReportsError
    {
        public MSReportsError(Logger.LogType type, Exception exception, string className, string methodName)
        {
            Time = DateTime.Now;
            Type = type;
            Exception = exception;
            ClassName = className;
            MethodName = methodName;
        }

        public DateTime Time { get; private set; }
        public Logger.LogType Type { get; private set; }
        public Exception Exception { get; private set; }
        public string ClassName { get; private set; }
        public string MethodName { get; private set; }

        /// <summary>
        /// The format is a sortable 24-hour timestamp, the severity in brackets, then Class.Method.
        /// After the colon comes the exception's type name and message, or nothing when there is no
        /// exception.
        /// </summary>
        public override string ToString()
        {
            return Time.ToString("yyyy-MM-dd HH:mm:ss") + " [" + Type + "] " + ClassName + "." + MethodName + ": " +
                (Exception == null ? "" : Exception.GetType().Name + ": " + Exception.Message);
        }
    }
}
