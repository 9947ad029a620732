/*
 * String extensions pass text to a MessageLogger under the Progress, Error or Status category.
 * Publish receives the category and text and does nothing with them, so these calls produce no
 * output. The logger must not be null, because each extension calls Publish on it.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public static class MessageLoggerExtensions
    {
        public static void LogProgress(this string text, MessageLogger messageLogger)
        {
            messageLogger.Publish(Category.Progress, text);
        }

        public static void LogError(this string text, MessageLogger messageLogger)
        {
            messageLogger.Publish(Category.Error, text);
        }

        public static void LogStatus(this string text, MessageLogger messageLogger)
        {
            messageLogger.Publish(Category.Status, text);
        }
    }
    public class MessageLogger
    {
        public MessageLogger()
        {
        }

        public void Publish(Category category, string text)
        {
        }
    }    
}
