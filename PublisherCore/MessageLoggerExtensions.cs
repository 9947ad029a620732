namespace Brarozo.Payroll.Components.PublisherCore
{

    /// <summary>
    /// These are called on the text itself, e.g. "Done".LogStatus(logger); a null logger throws
    /// NullReferenceException.
    /// </summary>
    public static class MessageLoggerExtensions
    {
        /// <summary>
        /// Writes out the progress message text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="messageLogger">The message logger.</param>
        public static void LogProgress(this string text, MessageLogger messageLogger)
        {
            messageLogger.Publish(Category.Progress, text);
        }

        /// <summary>
        /// Writes out the error message text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="messageLogger">The messageLogger.</param>
        public static void LogError(this string text, MessageLogger messageLogger)
        {
            // The three methods differ only in the Category passed to Publish.
            messageLogger.Publish(Category.Error, text);
        }

        /// <summary>
        /// Writes out the status message text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="messageLogger">The message logger.</param>
        public static void LogStatus(this string text, MessageLogger messageLogger)
        {
            messageLogger.Publish(Category.Status, text);
        }
    }
}
