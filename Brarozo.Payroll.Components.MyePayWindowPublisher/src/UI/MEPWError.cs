using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    [ComVisible(true)]
    [Guid("FCF71F68-572E-415D-8798-6E003E465877")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MEPWError : InteropInterfaces.IMEPWError
    {
        /// <summary>
        /// sourceType, description and message are trimmed here, so a null for any of them throws.
        /// </summary>
        public MEPWError(int id, string sourceType, int sourceId, string description, string message)
        {
            Id = id;
            SourceType = sourceType.Trim();
            SourceId = sourceId;
            Description = description.Trim();
            Message = FormattedMessage(message.Trim());
        }

        public int Id { get; }
        public string SourceType { get; }
        public int SourceId { get; }
        public string Description { get; }
        public string Message { get; }

        /// <summary>
        ///     Reformats the message so that it is more user-friendly.
        /// </summary>
        /// <param name="message">Incoming message to reformat.</param>
        /// <returns>An intact or reformatted message.</returns>
        /// <example>
        ///     Absence &lt; ID = "SCAN" field is invalid.. &gt;
        ///     Reformats to : Absence &lt; ID = "SCAN" is invalid.. &gt;
        /// </example>
        private string FormattedMessage(string message)
        {
            // Only the text after the first colon is kept. For example, "Employee: The Email field
            // is required" becomes "Email is missing".
            return (message.Contains(":")
                ? message.Substring(message.IndexOf(':') + 1)
                : message)
                .Replace(" field ", " ")
                .Replace("The ", string.Empty)
                .Replace("required", "missing")
                .Trim();
        }
    }
}
