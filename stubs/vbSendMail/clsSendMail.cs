// Stand-in for the vbSendMail COM component's clsSendMail: one message over SMTP through
// System.Net.Mail, reporting through the Status, Progress, SendSuccesful and SendFailed events.
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace vbSendMail
{
    public class clsSendMail
    {
        public string SMTPHost { get; set; }
        public int SMTPPort { get; set; }
        public bool UseAuthentication { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string From { get; set; }
        public string FromDisplayName { get; set; }
        public string Recipient { get; set; }
        public string RecipientDisplayName { get; set; }
        public string CcRecipient { get; set; }
        public string BccRecipient { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string Attachment { get; set; }
        public MailPriority Priority { get; set; }
        public bool Receipt { get; set; }

        public event __clsSendMail_StatusEventHandler Status;
        public event __clsSendMail_ProgressEventHandler Progress;
        public event __clsSendMail_SendSuccesfulEventHandler SendSuccesful;
        public event __clsSendMail_SendFailedEventHandler SendFailed;

        /// <summary>Sends the message; a failure is reported through SendFailed, not thrown.</summary>
        public void Send()
        {
            try
            {
                OnStatus("Connecting to " + SMTPHost);
                using (var message = new MailMessage { From = new MailAddress(From, FromDisplayName), Subject = Subject, Body = Message, Priority = Priority })
                using (var client = new SmtpClient(SMTPHost, SMTPPort))
                {
                    message.To.Add(new MailAddress(Recipient, RecipientDisplayName));
                    foreach (var cc in Split(CcRecipient))
                        message.CC.Add(cc);
                    foreach (var bcc in Split(BccRecipient))
                        message.Bcc.Add(bcc);
                    foreach (var file in Split(Attachment))
                        message.Attachments.Add(new Attachment(file));
                    if (Receipt)
                        message.Headers.Add("Disposition-Notification-To", From);
                    if (UseAuthentication)
                        client.Credentials = new NetworkCredential(Username, Password);
                    OnStatus("Sending message");
                    client.Send(message);
                }
                var percent = 100;
                if (Progress != null)
                    Progress(ref percent);
                OnStatus("Message sent");
                if (SendSuccesful != null)
                    SendSuccesful();
            }
            catch (Exception exception)
            {
                var explanation = exception.Message;
                if (SendFailed != null)
                    SendFailed(ref explanation);
            }
        }

        private void OnStatus(string text)
        {
            if (Status != null)
                Status(ref text);
        }

        private static string[] Split(string list)
        {
            return (list ?? "").Split(',', ';').Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
        }
    }
}
