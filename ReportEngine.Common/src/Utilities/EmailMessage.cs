/*
 * Carries the addresses, names, content, attachment and send options of one email for
 * EmailController's Send and SecureSend.
 */
using System;

namespace ReportEngine.Common.Utilities
{
    public class EmailMessage
    {
        /// <summary>
        /// Names must stay matched to System.Net.Mail.MailPriority, because Send converts by name
        /// with Enum.Parse and a name missing there would throw.
        /// </summary>
        public enum Priority { Normal, High, Low };

        public String RecipientName { get; set; }
        public String RecipientEmail { get; set; }
        public String CCName { get; set; }
        public String CCEmail { get; set; }
        public String BCCName { get; set; }
        public String BCCEmail { get; set; }
        public String FromName { get; set; }
        public String FromEmail { get; set; }
        public String Subject { get; set; }
        public String Body { get; set; }
        public String AttachmentPath { get; set; }

        public Priority SendPriority { get; set; }
        public Boolean NeedsReceipt { get; set; }
        public Boolean UseAuthentication { get; set; }
    }
}
