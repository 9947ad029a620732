// Stand-in for the CDO for Windows 2000 COM library: Configuration and Message, sending over SMTP
// through System.Net.Mail with the configuration's server, port, SSL and basic authentication.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace CDO
{
    public enum CdoConfigSource
    {
        cdoDefaults = -1
    }

    public enum CdoSMTPAuthenticate
    {
        cdoAnonymous = 0,
        cdoBasic = 1
    }

    public enum CdoSendUsing
    {
        cdoSendUsingPickup = 1,
        cdoSendUsingPort = 2
    }

    public class Configuration
    {
        internal const string Schema = "http://schemas.microsoft.com/cdo/configuration/";

        public Configuration()
        {
            Fields = new ADODB.Fields();
        }

        public ADODB.Fields Fields { get; private set; }

        /// <summary>Loads the defaults: SMTP over port 25 on localhost, no SSL, anonymous.</summary>
        public void Load(CdoConfigSource loadFrom, string url)
        {
            Fields[Schema + "smtpserver"].Value = "localhost";
            Fields[Schema + "smtpserverport"].Value = 25;
            Fields[Schema + "smtpusessl"].Value = false;
            Fields[Schema + "smtpauthenticate"].Value = (int)CdoSMTPAuthenticate.cdoAnonymous;
            Fields[Schema + "sendusing"].Value = (int)CdoSendUsing.cdoSendUsingPort;
            Fields.Update();
        }

        internal object Value(string name)
        {
            return Fields.Committed(Schema + name);
        }
    }

    public interface IMessage
    {
        void AddAttachment(string url);
    }

    public class Message : IMessage
    {
        private readonly List<string> attachments = new List<string>();

        public Configuration Configuration { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string TextBody { get; set; }

        public void AddAttachment(string url)
        {
            attachments.Add(url);
        }

        /// <summary>
        /// Mail always goes over SMTP to the configured server and port, whatever sendusing holds,
        /// unlike CDO, which writes the message to the pickup directory under cdoSendUsingPickup.
        /// </summary>
        public void Send()
        {
            var config = Configuration ?? new Configuration();
            using (var message = new MailMessage { From = new MailAddress(From), Subject = Subject, Body = TextBody })
            using (var client = new SmtpClient(Convert.ToString(config.Value("smtpserver")), Convert.ToInt32(config.Value("smtpserverport"))))
            {
                Add(message.To, To);
                Add(message.CC, CC);
                Add(message.Bcc, BCC);
                attachments.ForEach(a => message.Attachments.Add(new Attachment(a)));
                client.EnableSsl = Convert.ToBoolean(config.Value("smtpusessl"));
                if (Convert.ToInt32(config.Value("smtpauthenticate")) == (int)CdoSMTPAuthenticate.cdoBasic)
                    client.Credentials = new NetworkCredential(Convert.ToString(config.Value("sendusername")), Convert.ToString(config.Value("sendpassword")));
                client.Send(message);
            }
        }

        private static void Add(MailAddressCollection addresses, string list)
        {
            foreach (var address in (list ?? "").Split(',', ';').Select(a => a.Trim()).Where(a => a.Length > 0))
                addresses.Add(address);
        }
    }
}
